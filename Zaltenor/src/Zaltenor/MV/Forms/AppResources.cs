using System.Drawing;
using System.Resources;
using App.Resources;

/// <summary>
/// The start-up pictures (the splash), read from the AppResources set under a hidden key.
/// </summary>
internal static class AppResources
{
    private static ResourceManager resourceMan;

    internal static ResourceManager ResourceManager
    {
        get { return resourceMan ?? (resourceMan = new ResourceManager("AppResources", typeof(AppResources).Assembly)); }
    }

    internal static Bitmap SplashImage()
    {
        return (Bitmap)ResourceManager.GetObject(StringTable.CachedString2602(), null);
    }
}
