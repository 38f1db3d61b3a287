/*
 * Keeps at most one borderless splash form in a static field: ShowIt builds it on first use, shows
 * and repaints it at once while setting the wait cursor, and HideIt closes it, restores the arrow
 * cursor and always clears the field.
 */
using System.Windows.Forms;

namespace Zaltenor.MV.Forms
{
    public partial class SplashScreen : Form
    {
        private static SplashScreen _self;

        private SplashScreen()
        {
            InitializeComponent();
        }

        public static void ShowIt()
        {
            try
            {
                if (_self == null)
                    _self = new SplashScreen();

                Cursor.Current = Cursors.AppStarting;
                _self.Show();
                _self.Refresh();
            }
            catch
            {
                // On any failure the field is reset, so the next ShowIt starts over with a fresh
                // form.
                _self = null;
            }
        }

        public static void HideIt()
        {
            try
            {
                if (_self != null)
                {
                    _self.Close();
                    Cursor.Current = Cursors.Arrow;
                    Zaltenor.Toys.Context.Yield();
                }
            }
            finally
            {
                _self = null;
            }
        }
    }
}
