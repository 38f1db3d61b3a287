/*
 * Shows a purchase web page in an embedded browser, with the quantity taken from the seat counts.
 * A label covers the form with a loading message. When the first document completes, its SRCH
 * element is clicked; when the next one completes, the browser replaces the label. The timer swaps
 * the message for an apology if loading drags on. Navigation that follows a Backspace press is
 * cancelled.
 */
using System;
using System.Windows.Forms;

namespace Zaltenor.MV.License
{
    public partial class BuyWithDiscount : Form
    {
        bool backCalled = false;
        bool firstLoad = true;
        private int licensesCount;
        private int floatingSeatsCount;

        /// <summary>
        /// Format string whose {0} receives the quantity parameter name and {1} the count chosen in
        /// the Load handler.
        /// </summary>
        private string target = "http://shop.example/buy_get.pl?reqs=1&prod=MV&method=fp&" +
            "fp=4&{0}={1}";

        public BuyWithDiscount()
        {
            this.licensesCount = 1;
            this.floatingSeatsCount = 1;

            InitializeComponent();
        }

        public BuyWithDiscount(int licensesCount, int floatingSeatsCount)
        {
            this.licensesCount = licensesCount;
            this.floatingSeatsCount = floatingSeatsCount;

            InitializeComponent();

            webBrowser1.Dock = DockStyle.Fill;
            webBrowser1.Visible = false;

            label.Visible = true;            
        }

        private void BuyWithDiscount_Load(object sender, EventArgs e)
        {
            webBrowser1.Visible = false;

            webBrowser1.ScriptErrorsSuppressed = true;
            webBrowser1.IsWebBrowserContextMenuEnabled = false;

            string xname = string.Empty;
            int c = 1;

            // prefer floating
            c = this.licensesCount; 

            // Five or more floating seats send "quan" with that seat count, otherwise "desktops"
            // with the license count; 3 licenses and 8 seats give quan=8, while 3 and 4 give
            // desktops=3.
            if (this.floatingSeatsCount >= 5)
            {
                xname = "quan";
                c = this.floatingSeatsCount;
            }
            else
            {
                xname = "desktops";
                c = this.licensesCount; 
            }

            // Zero or negative counts are raised to 1, so 0 licenses with 2 seats gives
            // desktops=1.
            if (c < 1)
                c = 1;

            timerSorry.Start();

            string src = string.Format(target, xname, c);
            
                webBrowser1.Navigate(src);
        }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (this.firstLoad)
            {
                this.firstLoad = false;

                WebBrowser sendBrowser = (WebBrowser)sender;

                // Clicking this element starts a further navigation, and its completion reaches
                // the else branch.
                sendBrowser.Document.GetElementById("SRCH").InvokeMember("click");
            }
            else
            {
                this.timerSorry.Stop();

                this.label.Visible = false;
                this.webBrowser1.Visible = true;
            }
        }

        private void webBrowser1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Back)
            {
                // The flag lasts only until the next key press or the next navigation, and it
                // cancels that navigation once.
                this.backCalled = true;
            }
            else
            {
                this.backCalled = false;
            }
        }

        private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (this.backCalled)
            {
                e.Cancel = true;
                this.backCalled = false;
            }
        }

        private void timerSorry_Tick(object sender, EventArgs e)
        {
            this.label.Text = "Sorry. The page is taking a lot of time to be downloaded. Please try again later.";
        }

    }
}
