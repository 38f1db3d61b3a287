using Zaltenor.MV.Forms;

namespace Dialogs
{
	/// <summary>
	/// The start-up splash (SplashScreen): shown when the GUI starts, closed once the main form has
	/// loaded.
	/// </summary>
	internal static class StartupSplash
	{
		internal static bool Showing;

		public static void ShowSplash()
		{
			Showing = true;
			SplashScreen.ShowIt();
		}

		public static void CloseSplash()
		{
			Showing = false;
			SplashScreen.HideIt();
		}
	}

	/// <summary>
	/// Takes the splash out of the way of a dialog during start-up, and brings it back while the
	/// start goes on.
	/// </summary>
	internal static class StartupHelper
	{
		public static void HideSplash()
		{
			SplashScreen.HideIt();
		}

		public static void RestoreSplasher()
		{
			if (StartupSplash.Showing)
			{
				SplashScreen.ShowIt();
			}
		}
	}
}
