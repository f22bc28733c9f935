// Stands in for Xamarin.Forms.Platform.Android's ColorExtensions, ContextExtensions and ViewExtensions.
using System;
using Android.Content;
using AColor = Android.Graphics.Color;
using AView = Android.Views.View;

namespace Xamarin.Forms.Platform.Android
{
    public static class ColorExtensions
    {
        public static AColor ToAndroid(this Color self) => new AColor((byte)(255 * self.R), (byte)(255 * self.G), (byte)(255 * self.B), (byte)(255 * self.A));
    }

    public static class ContextExtensions
    {
        /// <summary>Device-independent units to pixels at the phone's density (rounded up).</summary>
        public static float ToPixels(this Context self, double dp) => (float)Math.Ceiling(dp * Device.Info.ScalingFactor);
    }

    public static class ViewExtensions
    {
        public static bool SetElevation(this AView view, float value)
        {
            view.Elevation = value;
            return true;
        }
    }
}
