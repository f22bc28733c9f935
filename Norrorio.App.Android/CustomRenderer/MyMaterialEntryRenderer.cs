/*
 * Replaces the renderer of every Entry that uses the Material visual. An Entry whose
 * BackgroundColor is Transparent also gets a transparent inner EditText. The check runs only in
 * OnElementChanged, so a color set later is not followed.
 */
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Material.Android;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.Entry), typeof(Norrorio.App.Droid.CustomRenderer.MyMaterialEntryRenderer), new[] { typeof(Xamarin.Forms.VisualMarker.MaterialVisual) })]

namespace Norrorio.App.Droid.CustomRenderer
{
    public class MyMaterialEntryRenderer : MaterialEntryRenderer
    {
        public MyMaterialEntryRenderer(Context context) : base(context)
        {

        }
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            if (this.Element.BackgroundColor == Xamarin.Forms.Color.Transparent)
            {
                this.Control?.EditText.SetBackgroundColor(Android.Graphics.Color.Transparent);
            }
        }
    }
}
