using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using App.Resources;

namespace Dialogs
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[DebuggerNonUserCode]
	internal class Strings
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal Strings()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("Dialogs.Strings", typeof(Strings).Assembly);
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		internal static string Text2 { get { return ResourceManager.GetString(StringTable.CachedString787(), resourceCulture); } }
		internal static string Text3 { get { return ResourceManager.GetString(StringTable.CachedString788(), resourceCulture); } }
		internal static string Text4 { get { return ResourceManager.GetString(StringTable.CachedString789(), resourceCulture); } }
		internal static string Text5 { get { return ResourceManager.GetString(StringTable.CachedString790(), resourceCulture); } }
		internal static string Text6 { get { return ResourceManager.GetString(StringTable.CachedString791(), resourceCulture); } }
		internal static string Text7 { get { return ResourceManager.GetString(StringTable.CachedString792(), resourceCulture); } }
		internal static string Text8 { get { return ResourceManager.GetString(StringTable.CachedString793(), resourceCulture); } }
		internal static string Text9 { get { return ResourceManager.GetString(StringTable.CachedString794(), resourceCulture); } }
		internal static Bitmap Image10 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString795(), resourceCulture); } }
		internal static string Text11 { get { return ResourceManager.GetString(StringTable.CachedString796(), resourceCulture); } }
		internal static Bitmap Image12 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString797(), resourceCulture); } }
		internal static Bitmap Image13 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString798(), resourceCulture); } }
		internal static Bitmap Image14 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString799(), resourceCulture); } }
		internal static Bitmap Image15 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString800(), resourceCulture); } }
		internal static Bitmap Image16 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString801(), resourceCulture); } }
		internal static string Text17 { get { return ResourceManager.GetString(StringTable.CachedString802(), resourceCulture); } }
		internal static Bitmap Image18 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString803(), resourceCulture); } }
		internal static Bitmap Image19 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString804(), resourceCulture); } }
		internal static Bitmap Image20 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString805(), resourceCulture); } }
		internal static string Text21 { get { return ResourceManager.GetString(StringTable.CachedString806(), resourceCulture); } }
		internal static Bitmap Image22 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString807(), resourceCulture); } }
		internal static string Text23 { get { return ResourceManager.GetString(StringTable.CachedString295(), resourceCulture); } }
		internal static string Text24 { get { return ResourceManager.GetString(StringTable.CachedString808(), resourceCulture); } }
		internal static string Text25 { get { return ResourceManager.GetString(StringTable.CachedString809(), resourceCulture); } }
		internal static Bitmap Image26 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString810(), resourceCulture); } }
		internal static Bitmap Image27 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString811(), resourceCulture); } }
		internal static string Text28 { get { return ResourceManager.GetString(StringTable.CachedString812(), resourceCulture); } }
		internal static Bitmap Image29 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString813(), resourceCulture); } }
		internal static Bitmap Image30 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString814(), resourceCulture); } }
		internal static Bitmap Image31 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString815(), resourceCulture); } }
		internal static string Text32 { get { return ResourceManager.GetString(StringTable.CachedString816(), resourceCulture); } }
		internal static string Text33 { get { return ResourceManager.GetString(StringTable.CachedString817(), resourceCulture); } }
		internal static string Text34 { get { return ResourceManager.GetString(StringTable.CachedString818(), resourceCulture); } }
		internal static string Text35 { get { return ResourceManager.GetString(StringTable.CachedString819(), resourceCulture); } }
		internal static string Text36 { get { return ResourceManager.GetString(StringTable.CachedString820(), resourceCulture); } }
		internal static string Text37 { get { return ResourceManager.GetString(StringTable.CachedString821(), resourceCulture); } }
		internal static string Text38 { get { return ResourceManager.GetString(StringTable.CachedString822(), resourceCulture); } }
		internal static string Text39 { get { return ResourceManager.GetString(StringTable.CachedString823(), resourceCulture); } }
		internal static string Text40 { get { return ResourceManager.GetString(StringTable.CachedString824(), resourceCulture); } }
		internal static string Text41 { get { return ResourceManager.GetString(StringTable.CachedString825(), resourceCulture); } }
		internal static string Text42 { get { return ResourceManager.GetString(StringTable.CachedString826(), resourceCulture); } }
		internal static string Text43 { get { return ResourceManager.GetString(StringTable.CachedString827(), resourceCulture); } }
		internal static string Text44 { get { return ResourceManager.GetString(StringTable.CachedString828(), resourceCulture); } }
		internal static Bitmap Image45 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString829(), resourceCulture); } }
		internal static string Text46 { get { return ResourceManager.GetString(StringTable.CachedString341(), resourceCulture); } }
		internal static string Text47 { get { return ResourceManager.GetString(StringTable.CachedString830(), resourceCulture); } }
		internal static string Text48 { get { return ResourceManager.GetString(StringTable.CachedString831(), resourceCulture); } }
		internal static string Text49 { get { return ResourceManager.GetString(StringTable.CachedString832(), resourceCulture); } }
		internal static Bitmap Image50 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString833(), resourceCulture); } }
		internal static Bitmap Image51 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString834(), resourceCulture); } }
		internal static Bitmap Image52 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString835(), resourceCulture); } }
		internal static string Text53 { get { return ResourceManager.GetString(StringTable.CachedString836(), resourceCulture); } }
		internal static string Text54 { get { return ResourceManager.GetString(StringTable.CachedString837(), resourceCulture); } }
		internal static string Text55 { get { return ResourceManager.GetString(StringTable.CachedString838(), resourceCulture); } }
		internal static string Text56 { get { return ResourceManager.GetString(StringTable.CachedString839(), resourceCulture); } }
		internal static string Text57 { get { return ResourceManager.GetString(StringTable.CachedString840(), resourceCulture); } }
		internal static Bitmap Image58 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString841(), resourceCulture); } }
		internal static string Text59 { get { return ResourceManager.GetString(StringTable.CachedString842(), resourceCulture); } }
		internal static string Text60 { get { return ResourceManager.GetString(StringTable.CachedString843(), resourceCulture); } }
		internal static string Text61 { get { return ResourceManager.GetString(StringTable.CachedString844(), resourceCulture); } }
		internal static Bitmap Image62 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString845(), resourceCulture); } }
		internal static Bitmap Image63 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString846(), resourceCulture); } }
		internal static string Text64 { get { return ResourceManager.GetString(StringTable.CachedString847(), resourceCulture); } }
		internal static Bitmap Image65 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString848(), resourceCulture); } }
		internal static Bitmap Image66 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString849(), resourceCulture); } }
		internal static string Text67 { get { return ResourceManager.GetString(StringTable.CachedString850(), resourceCulture); } }
		internal static Bitmap Image68 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString851(), resourceCulture); } }
		internal static Bitmap Image69 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString852(), resourceCulture); } }
		internal static string Text70 { get { return ResourceManager.GetString(StringTable.CachedString853(), resourceCulture); } }
		internal static string Text71 { get { return ResourceManager.GetString(StringTable.CachedString854(), resourceCulture); } }
		internal static string Text72 { get { return ResourceManager.GetString(StringTable.CachedString516(), resourceCulture); } }
		internal static string Text73 { get { return ResourceManager.GetString(StringTable.CachedString231(), resourceCulture); } }
		internal static string Text74 { get { return ResourceManager.GetString(StringTable.CachedString855(), resourceCulture); } }
		internal static Bitmap Image75 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString856(), resourceCulture); } }
		internal static Bitmap Image76 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString857(), resourceCulture); } }
		internal static Bitmap Image77 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString858(), resourceCulture); } }
		internal static Bitmap Image78 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString859(), resourceCulture); } }
		internal static Bitmap Image79 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString860(), resourceCulture); } }
		internal static Bitmap Image80 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString861(), resourceCulture); } }
		internal static Bitmap Image81 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString862(), resourceCulture); } }
		internal static Bitmap Image82 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString863(), resourceCulture); } }
		internal static Bitmap Image83 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString864(), resourceCulture); } }
		internal static string Text84 { get { return ResourceManager.GetString(StringTable.CachedString865(), resourceCulture); } }
		internal static string Text85 { get { return ResourceManager.GetString(StringTable.CachedString866(), resourceCulture); } }
		internal static string Text86 { get { return ResourceManager.GetString(StringTable.CachedString867(), resourceCulture); } }
		internal static string Text87 { get { return ResourceManager.GetString(StringTable.CachedString868(), resourceCulture); } }
		internal static string Text88 { get { return ResourceManager.GetString(StringTable.CachedString869(), resourceCulture); } }
		internal static string Text89 { get { return ResourceManager.GetString(StringTable.CachedString870(), resourceCulture); } }
		internal static string Text90 { get { return ResourceManager.GetString(StringTable.CachedString871(), resourceCulture); } }
		internal static string Text91 { get { return ResourceManager.GetString(StringTable.CachedString872(), resourceCulture); } }
		internal static string Text92 { get { return ResourceManager.GetString(StringTable.CachedString873(), resourceCulture); } }
		internal static string Text93 { get { return ResourceManager.GetString(StringTable.CachedString874(), resourceCulture); } }
		internal static string Text94 { get { return ResourceManager.GetString(StringTable.CachedString875(), resourceCulture); } }
		internal static string Text95 { get { return ResourceManager.GetString(StringTable.CachedString876(), resourceCulture); } }
		internal static string Text96 { get { return ResourceManager.GetString(StringTable.CachedString877(), resourceCulture); } }
		internal static string Text97 { get { return ResourceManager.GetString(StringTable.CachedString878(), resourceCulture); } }
		internal static string Text98 { get { return ResourceManager.GetString(StringTable.CachedString879(), resourceCulture); } }
		internal static string Text99 { get { return ResourceManager.GetString(StringTable.CachedString880(), resourceCulture); } }
		internal static string Text100 { get { return ResourceManager.GetString(StringTable.CachedString881(), resourceCulture); } }
		internal static string Text101 { get { return ResourceManager.GetString(StringTable.CachedString882(), resourceCulture); } }
		internal static string Text102 { get { return ResourceManager.GetString(StringTable.CachedString883(), resourceCulture); } }
		internal static string Text103 { get { return ResourceManager.GetString(StringTable.CachedString884(), resourceCulture); } }
		internal static Bitmap Image104 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString238(), resourceCulture); } }
		internal static string Text105 { get { return ResourceManager.GetString(StringTable.CachedString885(), resourceCulture); } }
		internal static string Text106 { get { return ResourceManager.GetString(StringTable.CachedString886(), resourceCulture); } }
		internal static string Text107 { get { return ResourceManager.GetString(StringTable.CachedString887(), resourceCulture); } }
		internal static string Text108 { get { return ResourceManager.GetString(StringTable.CachedString888(), resourceCulture); } }
		internal static string Text109 { get { return ResourceManager.GetString(StringTable.CachedString347(), resourceCulture); } }
		internal static string Text110 { get { return ResourceManager.GetString(StringTable.CachedString889(), resourceCulture); } }
		internal static string Text111 { get { return ResourceManager.GetString(StringTable.CachedString890(), resourceCulture); } }
		internal static string Text112 { get { return ResourceManager.GetString(StringTable.CachedString891(), resourceCulture); } }
		internal static Bitmap Image113 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString892(), resourceCulture); } }
		internal static string Text114 { get { return ResourceManager.GetString(StringTable.CachedString893(), resourceCulture); } }
		internal static string Text115 { get { return ResourceManager.GetString(StringTable.CachedString894(), resourceCulture); } }
		internal static string Text116 { get { return ResourceManager.GetString(StringTable.CachedString895(), resourceCulture); } }
		internal static string Text117 { get { return ResourceManager.GetString(StringTable.CachedString896(), resourceCulture); } }
		internal static Bitmap Image118 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString897(), resourceCulture); } }
		internal static string Text119 { get { return ResourceManager.GetString(StringTable.CachedString898(), resourceCulture); } }
		internal static string Text120 { get { return ResourceManager.GetString(StringTable.CachedString899(), resourceCulture); } }
		internal static string Text121 { get { return ResourceManager.GetString(StringTable.CachedString900(), resourceCulture); } }
		internal static string Text122 { get { return ResourceManager.GetString(StringTable.CachedString901(), resourceCulture); } }
		internal static string Text123 { get { return ResourceManager.GetString(StringTable.CachedString902(), resourceCulture); } }
		internal static string Text124 { get { return ResourceManager.GetString(StringTable.CachedString903(), resourceCulture); } }
		internal static string Text125 { get { return ResourceManager.GetString(StringTable.CachedString904(), resourceCulture); } }
		internal static string Text126 { get { return ResourceManager.GetString(StringTable.CachedString905(), resourceCulture); } }
		internal static string Text127 { get { return ResourceManager.GetString(StringTable.CachedString906(), resourceCulture); } }
		internal static Bitmap Image128 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString907(), resourceCulture); } }
		internal static Bitmap Image129 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString908(), resourceCulture); } }
		internal static Bitmap Image130 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString909(), resourceCulture); } }
		internal static Bitmap Image131 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString910(), resourceCulture); } }
		internal static Bitmap Image132 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString911(), resourceCulture); } }
		internal static Bitmap Image133 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString912(), resourceCulture); } }
		internal static Bitmap Image134 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString913(), resourceCulture); } }
		internal static string Text135 { get { return ResourceManager.GetString(StringTable.CachedString914(), resourceCulture); } }
		internal static string Text136 { get { return ResourceManager.GetString(StringTable.CachedString400(), resourceCulture); } }
		internal static Bitmap Image137 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString915(), resourceCulture); } }
		internal static Bitmap Image138 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString916(), resourceCulture); } }
		internal static string Text139 { get { return ResourceManager.GetString(StringTable.CachedString917(), resourceCulture); } }
		internal static string Text140 { get { return ResourceManager.GetString(StringTable.CachedString918(), resourceCulture); } }
		internal static string Text141 { get { return ResourceManager.GetString(StringTable.CachedString919(), resourceCulture); } }
		internal static string Text142 { get { return ResourceManager.GetString(StringTable.CachedString920(), resourceCulture); } }
		internal static string Text143 { get { return ResourceManager.GetString(StringTable.CachedString921(), resourceCulture); } }
		internal static string Text144 { get { return ResourceManager.GetString(StringTable.CachedString922(), resourceCulture); } }
		internal static string Text145 { get { return ResourceManager.GetString(StringTable.CachedString923(), resourceCulture); } }
		internal static string Text146 { get { return ResourceManager.GetString(StringTable.CachedString924(), resourceCulture); } }
		internal static string Text147 { get { return ResourceManager.GetString(StringTable.CachedString925(), resourceCulture); } }
		internal static string Text148 { get { return ResourceManager.GetString(StringTable.CachedString926(), resourceCulture); } }
		internal static string Text149 { get { return ResourceManager.GetString(StringTable.CachedString927(), resourceCulture); } }
		internal static Bitmap Image150 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString928(), resourceCulture); } }
		internal static string Text151 { get { return ResourceManager.GetString(StringTable.CachedString929(), resourceCulture); } }
		internal static string Text152 { get { return ResourceManager.GetString(StringTable.CachedString930(), resourceCulture); } }
		internal static string Text153 { get { return ResourceManager.GetString(StringTable.CachedString670(), resourceCulture); } }
		internal static string Text154 { get { return ResourceManager.GetString(StringTable.CachedString931(), resourceCulture); } }
		internal static Bitmap Image155 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString932(), resourceCulture); } }
		internal static Bitmap Image156 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString933(), resourceCulture); } }
		internal static Bitmap Image157 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString934(), resourceCulture); } }
		internal static Bitmap Image158 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString935(), resourceCulture); } }
		internal static Bitmap Image159 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString936(), resourceCulture); } }
		internal static Bitmap Image160 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString937(), resourceCulture); } }
		internal static Bitmap Image161 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString938(), resourceCulture); } }
		internal static string Text162 { get { return ResourceManager.GetString(StringTable.CachedString939(), resourceCulture); } }
		internal static Bitmap Image163 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString940(), resourceCulture); } }
		internal static Bitmap Image164 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString941(), resourceCulture); } }
		internal static string Text165 { get { return ResourceManager.GetString(StringTable.CachedString942(), resourceCulture); } }
		internal static Bitmap Image166 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString943(), resourceCulture); } }
		internal static Bitmap Image167 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString944(), resourceCulture); } }
		internal static string Text168 { get { return ResourceManager.GetString(StringTable.CachedString945(), resourceCulture); } }
		internal static string Text169 { get { return ResourceManager.GetString(StringTable.CachedString946(), resourceCulture); } }
		internal static string Text170 { get { return ResourceManager.GetString(StringTable.CachedString947(), resourceCulture); } }
		internal static string Text171 { get { return ResourceManager.GetString(StringTable.CachedString948(), resourceCulture); } }
		internal static Bitmap Image172 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString949(), resourceCulture); } }
		internal static Bitmap Image173 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString950(), resourceCulture); } }
		internal static Bitmap Image174 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString951(), resourceCulture); } }
		internal static Bitmap Image175 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString952(), resourceCulture); } }
		internal static string Text176 { get { return ResourceManager.GetString(StringTable.CachedString953(), resourceCulture); } }
		internal static string Text177 { get { return ResourceManager.GetString(StringTable.CachedString954(), resourceCulture); } }
		internal static string Text178 { get { return ResourceManager.GetString(StringTable.CachedString955(), resourceCulture); } }
		internal static Bitmap Image179 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString956(), resourceCulture); } }
		internal static string Text180 { get { return ResourceManager.GetString(StringTable.CachedString957(), resourceCulture); } }
		internal static Bitmap Image181 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString958(), resourceCulture); } }
		internal static string Text182 { get { return ResourceManager.GetString(StringTable.CachedString959(), resourceCulture); } }
		internal static Bitmap Image183 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString960(), resourceCulture); } }
		internal static string Text184 { get { return ResourceManager.GetString(StringTable.CachedString215(), resourceCulture); } }
		internal static string Text185 { get { return ResourceManager.GetString(StringTable.CachedString961(), resourceCulture); } }
		internal static string Text186 { get { return ResourceManager.GetString(StringTable.CachedString962(), resourceCulture); } }
		internal static Bitmap Image187 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString963(), resourceCulture); } }
		internal static Bitmap Image188 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString964(), resourceCulture); } }
		internal static string Text189 { get { return ResourceManager.GetString(StringTable.CachedString965(), resourceCulture); } }
		internal static Bitmap Image190 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString966(), resourceCulture); } }
		internal static Bitmap Image191 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString967(), resourceCulture); } }
		internal static string Text192 { get { return ResourceManager.GetString(StringTable.CachedString968(), resourceCulture); } }
		internal static string Text193 { get { return ResourceManager.GetString(StringTable.CachedString969(), resourceCulture); } }
		internal static Bitmap Image194 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString970(), resourceCulture); } }
		internal static Bitmap Image195 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString971(), resourceCulture); } }
		internal static Bitmap Image196 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString972(), resourceCulture); } }
		internal static Bitmap Image197 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString973(), resourceCulture); } }
		internal static Bitmap Image198 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString974(), resourceCulture); } }
		internal static Bitmap Image199 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString975(), resourceCulture); } }
		internal static Bitmap Image200 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString976(), resourceCulture); } }
		internal static Bitmap Image201 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString977(), resourceCulture); } }
		internal static Bitmap Image202 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString978(), resourceCulture); } }
		internal static Bitmap Image203 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString979(), resourceCulture); } }
		internal static Bitmap Image204 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString980(), resourceCulture); } }
		internal static Bitmap Image205 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString981(), resourceCulture); } }
		internal static Bitmap Image206 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString982(), resourceCulture); } }
		internal static Bitmap Image207 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString983(), resourceCulture); } }
		internal static string Text208 { get { return ResourceManager.GetString(StringTable.CachedString984(), resourceCulture); } }
		internal static string Text209 { get { return ResourceManager.GetString(StringTable.CachedString985(), resourceCulture); } }
		internal static string Text210 { get { return ResourceManager.GetString(StringTable.CachedString986(), resourceCulture); } }
		internal static string Text211 { get { return ResourceManager.GetString(StringTable.CachedString987(), resourceCulture); } }
		internal static string Text212 { get { return ResourceManager.GetString(StringTable.CachedString988(), resourceCulture); } }
		internal static string Text213 { get { return ResourceManager.GetString(StringTable.CachedString989(), resourceCulture); } }
		internal static string Text214 { get { return ResourceManager.GetString(StringTable.CachedString990(), resourceCulture); } }
		internal static string Text215 { get { return ResourceManager.GetString(StringTable.CachedString991(), resourceCulture); } }
		internal static string Text216 { get { return ResourceManager.GetString(StringTable.CachedString992(), resourceCulture); } }
		internal static string Text217 { get { return ResourceManager.GetString(StringTable.CachedString993(), resourceCulture); } }
		internal static string Text218 { get { return ResourceManager.GetString(StringTable.CachedString994(), resourceCulture); } }
		internal static string Text219 { get { return ResourceManager.GetString(StringTable.CachedString995(), resourceCulture); } }
		internal static string Text220 { get { return ResourceManager.GetString(StringTable.CachedString996(), resourceCulture); } }
		internal static string Text221 { get { return ResourceManager.GetString(StringTable.CachedString997(), resourceCulture); } }
		internal static string Text222 { get { return ResourceManager.GetString(StringTable.CachedString998(), resourceCulture); } }
		internal static string Text223 { get { return ResourceManager.GetString(StringTable.CachedString999(), resourceCulture); } }
		internal static string Text224 { get { return ResourceManager.GetString(StringTable.CachedString1000(), resourceCulture); } }
		internal static string Text225 { get { return ResourceManager.GetString(StringTable.CachedString1001(), resourceCulture); } }
		internal static string Text226 { get { return ResourceManager.GetString(StringTable.CachedString1002(), resourceCulture); } }
		internal static string Text227 { get { return ResourceManager.GetString(StringTable.CachedString1003(), resourceCulture); } }
		internal static string Text228 { get { return ResourceManager.GetString(StringTable.CachedString1004(), resourceCulture); } }
		internal static Bitmap Image229 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString1005(), resourceCulture); } }
		internal static Bitmap Image230 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString1006(), resourceCulture); } }
		internal static Bitmap Image231 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString1007(), resourceCulture); } }
		internal static string Text232 { get { return ResourceManager.GetString(StringTable.CachedString1008(), resourceCulture); } }
		internal static string Text233 { get { return ResourceManager.GetString(StringTable.CachedString1009(), resourceCulture); } }
		internal static string Text234 { get { return ResourceManager.GetString(StringTable.CachedString1010(), resourceCulture); } }
		internal static string Text235 { get { return ResourceManager.GetString(StringTable.CachedString1011(), resourceCulture); } }
		internal static Bitmap Image236 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString1012(), resourceCulture); } }
		internal static string Text237 { get { return ResourceManager.GetString(StringTable.CachedString1013(), resourceCulture); } }
		internal static string Text238 { get { return ResourceManager.GetString(StringTable.CachedString1014(), resourceCulture); } }
		internal static Bitmap Image239 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString1015(), resourceCulture); } }
		internal static Bitmap Image240 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString1016(), resourceCulture); } }
		internal static Bitmap Image241 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString1017(), resourceCulture); } }
		internal static string Text242 { get { return ResourceManager.GetString(StringTable.CachedString1018(), resourceCulture); } }
		internal static Bitmap Image243 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString235(), resourceCulture); } }
		internal static Bitmap Image244 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString1019(), resourceCulture); } }
		internal static string Text245 { get { return ResourceManager.GetString(StringTable.CachedString1020(), resourceCulture); } }
		internal static string Text246 { get { return ResourceManager.GetString(StringTable.CachedString1021(), resourceCulture); } }
		internal static string Text247 { get { return ResourceManager.GetString(StringTable.CachedString1022(), resourceCulture); } }
		internal static Bitmap Image248 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString1023(), resourceCulture); } }
		internal static string Text249 { get { return ResourceManager.GetString(StringTable.CachedString1024(), resourceCulture); } }
		internal static string Text250 { get { return ResourceManager.GetString(StringTable.CachedString1025(), resourceCulture); } }
		internal static string Text251 { get { return ResourceManager.GetString(StringTable.CachedString1026(), resourceCulture); } }
		internal static string Text252 { get { return ResourceManager.GetString(StringTable.CachedString1027(), resourceCulture); } }
		internal static Bitmap Image253 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString1028(), resourceCulture); } }
		internal static Bitmap Image254 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString1029(), resourceCulture); } }
		internal static Bitmap Image255 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString1030(), resourceCulture); } }
		internal static string Text256 { get { return ResourceManager.GetString(StringTable.CachedString1031(), resourceCulture); } }
		internal static Bitmap Image257 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString338(), resourceCulture); } }
		internal static string Text258 { get { return ResourceManager.GetString(StringTable.CachedString1032(), resourceCulture); } }
		internal static string Text259 { get { return ResourceManager.GetString(StringTable.CachedString1033(), resourceCulture); } }
		internal static string Text260 { get { return ResourceManager.GetString(StringTable.CachedString1034(), resourceCulture); } }
		internal static string Text261 { get { return ResourceManager.GetString(StringTable.CachedString1035(), resourceCulture); } }
		internal static string Text262 { get { return ResourceManager.GetString(StringTable.CachedString1036(), resourceCulture); } }
		internal static string Text263 { get { return ResourceManager.GetString(StringTable.CachedString1037(), resourceCulture); } }
		internal static string Text264 { get { return ResourceManager.GetString(StringTable.CachedString1038(), resourceCulture); } }
		internal static string Text265 { get { return ResourceManager.GetString(StringTable.CachedString1039(), resourceCulture); } }
		internal static string Text266 { get { return ResourceManager.GetString(StringTable.CachedString1040(), resourceCulture); } }
		internal static string Text267 { get { return ResourceManager.GetString(StringTable.CachedString1041(), resourceCulture); } }
		internal static string Text268 { get { return ResourceManager.GetString(StringTable.CachedString1042(), resourceCulture); } }
		internal static Bitmap Image269 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString1043(), resourceCulture); } }
		internal static Bitmap Image270 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString642(), resourceCulture); } }
		internal static string Text271 { get { return ResourceManager.GetString(StringTable.CachedString1044(), resourceCulture); } }
		internal static Bitmap Image272 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString1045(), resourceCulture); } }
		internal static string Text273 { get { return ResourceManager.GetString(StringTable.CachedString1046(), resourceCulture); } }
		internal static string Text274 { get { return ResourceManager.GetString(StringTable.CachedString1047(), resourceCulture); } }
		internal static string Text275 { get { return ResourceManager.GetString(StringTable.CachedString1048(), resourceCulture); } }
		internal static string Text276 { get { return ResourceManager.GetString(StringTable.CachedString1049(), resourceCulture); } }
		internal static string Text277 { get { return ResourceManager.GetString(StringTable.CachedString1050(), resourceCulture); } }
		internal static string Text278 { get { return ResourceManager.GetString(StringTable.CachedString1051(), resourceCulture); } }
		internal static string Text279 { get { return ResourceManager.GetString(StringTable.CachedString1052(), resourceCulture); } }
		internal static string Text280 { get { return ResourceManager.GetString(StringTable.CachedString1053(), resourceCulture); } }
		internal static string Text281 { get { return ResourceManager.GetString(StringTable.CachedString1054(), resourceCulture); } }
		internal static string Text282 { get { return ResourceManager.GetString(StringTable.CachedString1055(), resourceCulture); } }
		internal static string Text283 { get { return ResourceManager.GetString(StringTable.CachedString1056(), resourceCulture); } }
		internal static string Text284 { get { return ResourceManager.GetString(StringTable.CachedString1057(), resourceCulture); } }
		internal static string Text285 { get { return ResourceManager.GetString(StringTable.CachedString1058(), resourceCulture); } }
		internal static string Text286 { get { return ResourceManager.GetString(StringTable.CachedString1059(), resourceCulture); } }
		internal static string Text287 { get { return ResourceManager.GetString(StringTable.CachedString1060(), resourceCulture); } }
		internal static string Text288 { get { return ResourceManager.GetString(StringTable.CachedString1061(), resourceCulture); } }
		internal static string Text289 { get { return ResourceManager.GetString(StringTable.CachedString1062(), resourceCulture); } }
		internal static string Text290 { get { return ResourceManager.GetString(StringTable.CachedString1063(), resourceCulture); } }
		internal static string Text291 { get { return ResourceManager.GetString(StringTable.CachedString1064(), resourceCulture); } }
		internal static string Text292 { get { return ResourceManager.GetString(StringTable.CachedString1065(), resourceCulture); } }
		internal static string Text293 { get { return ResourceManager.GetString(StringTable.CachedString1066(), resourceCulture); } }
		internal static string Text294 { get { return ResourceManager.GetString(StringTable.CachedString1067(), resourceCulture); } }
		internal static Bitmap Image295 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString1068(), resourceCulture); } }
		internal static string Text296 { get { return ResourceManager.GetString(StringTable.CachedString1069(), resourceCulture); } }
		internal static Bitmap Image297 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString1070(), resourceCulture); } }
		internal static Bitmap Image298 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString1071(), resourceCulture); } }
		internal static Bitmap Image299 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString1072(), resourceCulture); } }
		internal static Bitmap Image300 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString1073(), resourceCulture); } }
		internal static string Text301 { get { return ResourceManager.GetString(StringTable.CachedString1074(), resourceCulture); } }
		internal static Bitmap Image302 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString1075(), resourceCulture); } }
		internal static string Text303 { get { return ResourceManager.GetString(StringTable.CachedString1076(), resourceCulture); } }
		internal static string Text304 { get { return ResourceManager.GetString(StringTable.CachedString1077(), resourceCulture); } }
		internal static string Text305 { get { return ResourceManager.GetString(StringTable.CachedString297(), resourceCulture); } }
		internal static string Text306 { get { return ResourceManager.GetString(StringTable.CachedString1078(), resourceCulture); } }
		internal static Bitmap Image307 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString1079(), resourceCulture); } }
		internal static string Text308 { get { return ResourceManager.GetString(StringTable.CachedString1080(), resourceCulture); } }
		internal static string Text309 { get { return ResourceManager.GetString(StringTable.CachedString1081(), resourceCulture); } }
		internal static string Text310 { get { return ResourceManager.GetString(StringTable.CachedString1082(), resourceCulture); } }
		internal static string Text311 { get { return ResourceManager.GetString(StringTable.CachedString1083(), resourceCulture); } }
		internal static string Text312 { get { return ResourceManager.GetString(StringTable.CachedString1084(), resourceCulture); } }
			internal static Bitmap aM() { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2446(), resourceCulture); }
		internal static Bitmap aN() { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2447(), resourceCulture); }
		internal static Bitmap aO() { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2448(), resourceCulture); }
		internal static Bitmap aP() { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2449(), resourceCulture); }
		internal static Bitmap al() { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2450(), resourceCulture); }
		internal static Bitmap am() { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2451(), resourceCulture); }
		internal static Bitmap an() { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2452(), resourceCulture); }
		internal static Bitmap ao() { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2453(), resourceCulture); }
		internal static Bitmap ap() { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2454(), resourceCulture); }
		internal static string BI() { return ResourceManager.GetString(StringTable.CachedString2455(), resourceCulture); }
		internal static string BJ() { return ResourceManager.GetString(StringTable.CachedString2456(), resourceCulture); }
		internal static string BK() { return ResourceManager.GetString(StringTable.CachedString2457(), resourceCulture); }
		internal static string BL() { return ResourceManager.GetString(StringTable.CachedString2458(), resourceCulture); }
		internal static string BZ() { return ResourceManager.GetString(StringTable.CachedString2459(), resourceCulture); }
		internal static string Ba() { return ResourceManager.GetString(StringTable.CachedString2460(), resourceCulture); }
		internal static string Bf() { return ResourceManager.GetString(StringTable.CachedString2461(), resourceCulture); }
		internal static string Bg() { return ResourceManager.GetString(StringTable.CachedString2462(), resourceCulture); }
		internal static string Bi() { return ResourceManager.GetString(StringTable.CachedString2463(), resourceCulture); }
		internal static string Bj() { return ResourceManager.GetString(StringTable.CachedString2464(), resourceCulture); }
		internal static string Bk() { return ResourceManager.GetString(StringTable.CachedString2465(), resourceCulture); }
		internal static string BodyFormat { get { return ResourceManager.GetString(StringTable.CachedString2466(), resourceCulture); } }
		internal static string CI() { return ResourceManager.GetString(StringTable.CachedString2467(), resourceCulture); }
		internal static string CM() { return ResourceManager.GetString(StringTable.CachedString2468(), resourceCulture); }
		internal static string CR() { return ResourceManager.GetString(StringTable.CachedString2469(), resourceCulture); }
		internal static string CT() { return ResourceManager.GetString(StringTable.CachedString2470(), resourceCulture); }
		internal static string CV() { return ResourceManager.GetString(StringTable.CachedString2471(), resourceCulture); }
		internal static string CZ() { return ResourceManager.GetString(StringTable.CachedString2472(), resourceCulture); }
		internal static Bitmap ColumnMenuCaption() { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2473(), resourceCulture); }
		internal static Bitmap ColumnMenuDescription() { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2474(), resourceCulture); }
		internal static string ControlNotExists { get { return ResourceManager.GetString(StringTable.CachedString2475(), resourceCulture); } }
		internal static string Cs() { return ResourceManager.GetString(StringTable.CachedString2476(), resourceCulture); }
		internal static string Cu() { return ResourceManager.GetString(StringTable.CachedString2477(), resourceCulture); }
		internal static string Cz() { return ResourceManager.GetString(StringTable.CachedString2478(), resourceCulture); }
		internal static string D() { return ResourceManager.GetString(StringTable.CachedString2479(), resourceCulture); }
		internal static string DA() { return ResourceManager.GetString(StringTable.CachedString2480(), resourceCulture); }
		internal static Bitmap DefaultImage { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2481(), resourceCulture); } }
		internal static string DefaultSender { get { return ResourceManager.GetString(StringTable.CachedString2482(), resourceCulture); } }
		internal static string DefaultSubject { get { return ResourceManager.GetString(StringTable.CachedString2483(), resourceCulture); } }
		internal static Bitmap DefaultThumbnail { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2484(), resourceCulture); } }
		internal static string DueDateFormat { get { return ResourceManager.GetString(StringTable.CachedString2485(), resourceCulture); } }
		internal static string EarlyGroup { get { return ResourceManager.GetString(StringTable.CachedString2486(), resourceCulture); } }
		internal static Bitmap EmailQuestionImage { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2487(), resourceCulture); } }
		internal static string EmailRecipientType { get { return ResourceManager.GetString(StringTable.CachedString2488(), resourceCulture); } }
		internal static Bitmap EmailTileImage { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2489(), resourceCulture); } }
		internal static string EncryptedAndSignedCaption() { return ResourceManager.GetString(StringTable.CachedString2490(), resourceCulture); }
		internal static string EncryptedCaption() { return ResourceManager.GetString(StringTable.CachedString2491(), resourceCulture); }
		internal static string ErrorCaption { get { return ResourceManager.GetString(StringTable.CachedString2492(), resourceCulture); } }
		internal static Bitmap FemaleImage { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2493(), resourceCulture); } }
		internal static string FirstGroupCaption() { return ResourceManager.GetString(StringTable.CachedString2494(), resourceCulture); }
		internal static string FolderFormat { get { return ResourceManager.GetString(StringTable.CachedString2495(), resourceCulture); } }
		internal static Bitmap GroupImage { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2496(), resourceCulture); } }
		internal static Bitmap Homepage16 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2497(), resourceCulture); } }
		internal static string Importance { get { return ResourceManager.GetString(StringTable.CachedString2498(), resourceCulture); } }
		internal static string LastYearGroup { get { return ResourceManager.GetString(StringTable.CachedString2499(), resourceCulture); } }
		internal static string LowImportance { get { return ResourceManager.GetString(StringTable.CachedString2500(), resourceCulture); } }
		internal static string MailListCaption() { return ResourceManager.GetString(StringTable.CachedString2501(), resourceCulture); }
		internal static string MailRespondedGroup { get { return ResourceManager.GetString(StringTable.CachedString2502(), resourceCulture); } }
		internal static Bitmap MaleImage { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2503(), resourceCulture); } }
		internal static string MeottingRespondedGroup { get { return ResourceManager.GetString(StringTable.CachedString2504(), resourceCulture); } }
		internal static string MissingCaption() { return ResourceManager.GetString(StringTable.CachedString2505(), resourceCulture); }
		internal static string NoRecipientName { get { return ResourceManager.GetString(StringTable.CachedString2506(), resourceCulture); } }
		internal static string NoSenderName { get { return ResourceManager.GetString(StringTable.CachedString2507(), resourceCulture); } }
		internal static string Normal { get { return ResourceManager.GetString(StringTable.CachedString2508(), resourceCulture); } }
		internal static string NotImportantGroup { get { return ResourceManager.GetString(StringTable.CachedString2509(), resourceCulture); } }
		internal static Bitmap NotImportant_16x16 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2510(), resourceCulture); } }
		internal static string OtherCaption() { return ResourceManager.GetString(StringTable.CachedString2511(), resourceCulture); }
		internal static string OtherGroup { get { return ResourceManager.GetString(StringTable.CachedString2512(), resourceCulture); } }
		internal static string Personal { get { return ResourceManager.GetString(StringTable.CachedString2513(), resourceCulture); } }
		internal static string PlainTextCaption() { return ResourceManager.GetString(StringTable.CachedString2514(), resourceCulture); }
		internal static string PreferenceEditor_MSG_NEED_DUE { get { return ResourceManager.GetString(StringTable.CachedString2515(), resourceCulture); } }
		internal static string PrivateLabel { get { return ResourceManager.GetString(StringTable.CachedString2516(), resourceCulture); } }
		internal static string Q() { return ResourceManager.GetString(StringTable.CachedString2517(), resourceCulture); }
		internal static string QuestionableCaption() { return ResourceManager.GetString(StringTable.CachedString2518(), resourceCulture); }
		internal static string QuoteHeaderFormat() { return ResourceManager.GetString(StringTable.CachedString2519(), resourceCulture); }
		internal static string QuoteSeparator() { return ResourceManager.GetString(StringTable.CachedString2520(), resourceCulture); }
		internal static string R() { return ResourceManager.GetString(StringTable.CachedString2521(), resourceCulture); }
		internal static string RecievedStorageType { get { return ResourceManager.GetString(StringTable.CachedString2522(), resourceCulture); } }
		internal static string SecondGroupCaption() { return ResourceManager.GetString(StringTable.CachedString2523(), resourceCulture); }
		internal static string SenderTypeEWS { get { return ResourceManager.GetString(StringTable.CachedString2524(), resourceCulture); } }
		internal static string SenderTypeExchange { get { return ResourceManager.GetString(StringTable.CachedString2525(), resourceCulture); } }
		internal static string SenderTypeMAPI { get { return ResourceManager.GetString(StringTable.CachedString2526(), resourceCulture); } }
		internal static string SenderTypeMad { get { return ResourceManager.GetString(StringTable.CachedString2527(), resourceCulture); } }
		internal static string SenderTypeOLOTTA { get { return ResourceManager.GetString(StringTable.CachedString2528(), resourceCulture); } }
		internal static string SenderTypeOther { get { return ResourceManager.GetString(StringTable.CachedString2529(), resourceCulture); } }
		internal static string SentMailStorageType { get { return ResourceManager.GetString(StringTable.CachedString2530(), resourceCulture); } }
		internal static string SignedCaption() { return ResourceManager.GetString(StringTable.CachedString2531(), resourceCulture); }
		internal static string TagsFormat { get { return ResourceManager.GetString(StringTable.CachedString2532(), resourceCulture); } }
		internal static string TaskStateCompleted { get { return ResourceManager.GetString(StringTable.CachedString2533(), resourceCulture); } }
		internal static string TaskStateDeferred { get { return ResourceManager.GetString(StringTable.CachedString2534(), resourceCulture); } }
		internal static string TaskStateInProgress { get { return ResourceManager.GetString(StringTable.CachedString2535(), resourceCulture); } }
		internal static string TaskStateNotStarted { get { return ResourceManager.GetString(StringTable.CachedString2536(), resourceCulture); } }
		internal static string TaskStateWaiting { get { return ResourceManager.GetString(StringTable.CachedString2537(), resourceCulture); } }
		internal static string UMD_MSG_DUE_AFTER_NEXT { get { return ResourceManager.GetString(StringTable.CachedString2538(), resourceCulture); } }
		internal static string UnreadGroup { get { return ResourceManager.GetString(StringTable.CachedString2539(), resourceCulture); } }
		internal static string ValidCaption() { return ResourceManager.GetString(StringTable.CachedString2540(), resourceCulture); }
		internal static string aC() { return ResourceManager.GetString(StringTable.CachedString2541(), resourceCulture); }
		internal static string aG() { return ResourceManager.GetString(StringTable.CachedString2542(), resourceCulture); }
		internal static string aJ() { return ResourceManager.GetString(StringTable.CachedString2543(), resourceCulture); }
		internal static string aL() { return ResourceManager.GetString(StringTable.CachedString2544(), resourceCulture); }
		internal static string aX() { return ResourceManager.GetString(StringTable.CachedString2545(), resourceCulture); }
		internal static string aY() { return ResourceManager.GetString(StringTable.CachedString2546(), resourceCulture); }
		internal static string aZ() { return ResourceManager.GetString(StringTable.CachedString2547(), resourceCulture); }
		internal static string aa() { return ResourceManager.GetString(StringTable.CachedString2548(), resourceCulture); }
		internal static string ab() { return ResourceManager.GetString(StringTable.CachedString2549(), resourceCulture); }
		internal static string ac() { return ResourceManager.GetString(StringTable.CachedString2550(), resourceCulture); }
		internal static string ah() { return ResourceManager.GetString(StringTable.CachedString2551(), resourceCulture); }
		internal static string ak() { return ResourceManager.GetString(StringTable.CachedString2552(), resourceCulture); }
		internal static string aw() { return ResourceManager.GetString(StringTable.CachedString2553(), resourceCulture); }
		internal static string ax() { return ResourceManager.GetString(StringTable.CachedString2554(), resourceCulture); }
		internal static string ay() { return ResourceManager.GetString(StringTable.CachedString2555(), resourceCulture); }
		internal static string az() { return ResourceManager.GetString(StringTable.CachedString2556(), resourceCulture); }
		internal static string bD() { return ResourceManager.GetString(StringTable.CachedString2557(), resourceCulture); }
		internal static string bG() { return ResourceManager.GetString(StringTable.CachedString2558(), resourceCulture); }
		internal static string bK() { return ResourceManager.GetString(StringTable.CachedString2559(), resourceCulture); }
		internal static string be() { return ResourceManager.GetString(StringTable.CachedString2560(), resourceCulture); }
		internal static string bq() { return ResourceManager.GetString(StringTable.CachedString2561(), resourceCulture); }
		internal static string cA() { return ResourceManager.GetString(StringTable.CachedString2562(), resourceCulture); }
		internal static string cB() { return ResourceManager.GetString(StringTable.CachedString2563(), resourceCulture); }
		internal static string cC() { return ResourceManager.GetString(StringTable.CachedString2564(), resourceCulture); }
		internal static string cD() { return ResourceManager.GetString(StringTable.CachedString2565(), resourceCulture); }
		internal static string cE() { return ResourceManager.GetString(StringTable.CachedString2566(), resourceCulture); }
		internal static string cJ() { return ResourceManager.GetString(StringTable.CachedString2567(), resourceCulture); }
		internal static string cK() { return ResourceManager.GetString(StringTable.CachedString2568(), resourceCulture); }
		internal static string cL() { return ResourceManager.GetString(StringTable.CachedString2569(), resourceCulture); }
		internal static string cP() { return ResourceManager.GetString(StringTable.CachedString2570(), resourceCulture); }
		internal static string cY() { return ResourceManager.GetString(StringTable.CachedString2571(), resourceCulture); }
		internal static string ca() { return ResourceManager.GetString(StringTable.CachedString2572(), resourceCulture); }
		internal static string cb() { return ResourceManager.GetString(StringTable.CachedString2573(), resourceCulture); }
		internal static string ci() { return ResourceManager.GetString(StringTable.CachedString2574(), resourceCulture); }
		internal static string cj() { return ResourceManager.GetString(StringTable.CachedString2575(), resourceCulture); }
		internal static string ck() { return ResourceManager.GetString(StringTable.CachedString2576(), resourceCulture); }
		internal static Bitmap clear_16 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2577(), resourceCulture); } }
		internal static Bitmap clear_16x16 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2578(), resourceCulture); } }
		internal static string co() { return ResourceManager.GetString(StringTable.CachedString2579(), resourceCulture); }
		internal static string cq() { return ResourceManager.GetString(StringTable.CachedString2580(), resourceCulture); }
		internal static string cz() { return ResourceManager.GetString(StringTable.CachedString2581(), resourceCulture); }
		internal static Bitmap delete16x16 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2582(), resourceCulture); } }
		internal static Bitmap email16 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2583(), resourceCulture); } }
		internal static Bitmap facebook16 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2584(), resourceCulture); } }
		internal static Bitmap find16 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2585(), resourceCulture); } }
		internal static Bitmap importance_high_16x16 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2586(), resourceCulture); } }
		internal static Bitmap importance_low_16x16 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2587(), resourceCulture); } }
		internal static Bitmap importantmail_16x16 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2588(), resourceCulture); } }
		internal static string k() { return ResourceManager.GetString(StringTable.CachedString2589(), resourceCulture); }
		internal static Bitmap lastyearmail_16x16 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2590(), resourceCulture); } }
		internal static Bitmap oldmail_16x16 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2591(), resourceCulture); } }
		internal static Bitmap os_linux_icon16x16 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2592(), resourceCulture); } }
		internal static Bitmap os_windows_icon16x16 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2593(), resourceCulture); } }
		internal static Bitmap othermail_16x16 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2594(), resourceCulture); } }
		internal static string q() { return ResourceManager.GetString(StringTable.CachedString2595(), resourceCulture); }
		internal static string r() { return ResourceManager.GetString(StringTable.CachedString2596(), resourceCulture); }
		internal static Bitmap replytoallmail_16x16 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2597(), resourceCulture); } }
		internal static Bitmap search_16x16 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2598(), resourceCulture); } }
		internal static Bitmap send16x16mail { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2599(), resourceCulture); } }
		internal static Bitmap sendertype_other_16x16 { get { return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2600(), resourceCulture); } }
		internal static string v() { return ResourceManager.GetString(StringTable.CachedString2601(), resourceCulture); }
	}
}
