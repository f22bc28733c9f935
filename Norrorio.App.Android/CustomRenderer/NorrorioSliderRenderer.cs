/*
 * Registers this renderer for Xamarin.Forms Slider on Android; it only forwards element changes to
 * the stock SliderRenderer.
 */
using Android.Content;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.Slider), typeof(Norrorio.App.Droid.CustomRenderer.NorrorioSliderRenderer))]

namespace Norrorio.App.Droid.CustomRenderer
{
    public class NorrorioSliderRenderer : SliderRenderer
    {
        public NorrorioSliderRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// Adds no behaviour beyond the stock slider.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Slider> e)
        {
            // The base call must stay, since it creates the native control and binds it to the
            // element.
            base.OnElementChanged(e);
        }
    }
}
