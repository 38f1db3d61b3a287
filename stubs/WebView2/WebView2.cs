// Stand-in for Microsoft.Web.WebView2 (WinForms control and Core; the Edge renderer): keeps the page given to it and shows it as plain text.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.Core
{
	public class CoreWebView2
	{
		private readonly WinForms.WebView2 owner;

		internal CoreWebView2(WinForms.WebView2 owner)
		{
			this.owner = owner;
		}

		public string Source { get; private set; }

		/// <summary>Keeps the page in Source and shows its text.</summary>
		public void NavigateToString(string htmlContent)
		{
			Source = htmlContent;
			owner.ShowText(htmlContent);
			owner.OnNavigationCompleted(new CoreWebView2NavigationCompletedEventArgs());
		}
	}

	public class CoreWebView2NavigationCompletedEventArgs : EventArgs
	{
	}

	public class CoreWebView2InitializationCompletedEventArgs : EventArgs
	{
	}

	/// <summary>A page posts these from its script; the text view runs none, so WebMessageReceived is never raised.</summary>
	public class CoreWebView2WebMessageReceivedEventArgs : EventArgs
	{
	}
}

namespace Microsoft.Web.WebView2.WinForms
{
	// A Panel: under Mono a plain Control does not lay out its docked text box when it is sized, which left it one line high.
	public class WebView2 : Panel, ISupportInitialize
	{
		private readonly TextBox view = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };
		private readonly float baseFontSize;
		private double zoomFactor = 1d;

		public WebView2()
		{
			baseFontSize = view.Font.Size;
			Controls.Add(view);
		}

		public event EventHandler<CoreWebView2InitializationCompletedEventArgs> CoreWebView2InitializationCompleted;
		public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;
		public event EventHandler<CoreWebView2WebMessageReceivedEventArgs> WebMessageReceived;
		public event EventHandler<EventArgs> ZoomFactorChanged;

		public CoreWebView2 CoreWebView2 { get; private set; }

		public object CreationProperties { get; set; }

		public double ZoomFactor
		{
			get { return zoomFactor; }
			set
			{
				if (value <= 0 || value == zoomFactor) return;
				zoomFactor = value;
				view.Font = new Font(view.Font.FontFamily, (float)(baseFontSize * value));
				ZoomFactorChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		/// <summary>Creates CoreWebView2 on the first call and reports it; there is no runtime to wait for.</summary>
		public Task EnsureCoreWebView2Async(object environment = null)
		{
			if (CoreWebView2 == null)
			{
				CoreWebView2 = new CoreWebView2(this);
				CoreWebView2InitializationCompleted?.Invoke(this, new CoreWebView2InitializationCompletedEventArgs());
			}
			return Task.FromResult(0);
		}

		internal void ShowText(string text)
		{
			view.Text = text;
		}

		internal void OnNavigationCompleted(CoreWebView2NavigationCompletedEventArgs e)
		{
			NavigationCompleted?.Invoke(this, e);
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}
}
