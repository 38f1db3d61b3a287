using System.Windows.Forms;

namespace Zaltenor.Export.PickControls
{
    public interface IPickImageDestination
    {
        void InsertElement(PickElement element);
    }

    public interface IPickImageSource
    {
        PickElement GetElementByTag(string tag);
        IPickImageDestination Destination { get; }
    }

    /// <summary>
    /// The naming tags as chips to drag (or double click) into the naming schema; each chip offers
    /// the modifiers its tag takes.
    /// </summary>
    public class ExportNamePickElements : FlowLayoutPanel, IPickImageSource
    {
        private static readonly string[] tags = { "<From:Name>", "<To:Name>", "<Subject>", "<Sent:Date>", "<Received:Date>", "<Exported:Date>", "<Increment:001>", "<Source:Filename>", "<Internal:AsFolder>" };

        public ExportNamePickElements()
        {
            foreach (string tag in tags)
                Controls.Add(CreateElement(tag));
        }

        public IPickImageDestination Destination { get; set; }

        private static PickElement CreateElement(string tag)
        {
            string modifiers = ExportNamePickEdit.GetResourceString(TagHelper.GetTagName(tag));
            return new PickElement { Tag = tag, PossibleModifiers = modifiers == null ? null : modifiers.Split(',') };
        }

        /// <summary>A new chip for the tag, when its name is one of the chips here.</summary>
        public PickElement GetElementByTag(string tag)
        {
            string name = TagHelper.GetTagName(tag);
            foreach (PickElement element in Controls)
                if (TagHelper.GetTagName(element.Tag.ToString()) == name)
                    return CreateElement(tag);
            return null;
        }
    }
}
