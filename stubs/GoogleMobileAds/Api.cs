// Stand-in for the Google Mobile Ads SDK types that the vendored files in src/GoogleMobileAds use.
// Compiled into Assembly-CSharp beside them, as a plugin's scripts are in a Unity project.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class AdSize
    {
        public static AdSize Banner = new AdSize(320, 50);
        public int Width { get; private set; }
        public int Height { get; private set; }
        public AdSize(int width, int height) { Width = width; Height = height; }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class CustomNativeEventArgs : EventArgs { }
}
