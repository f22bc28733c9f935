// Stands in for Xamarin.Forms.Material.Android's MaterialFrameRenderer and MaterialEntryRenderer (Visual="Material").
using Android.Content;
using Android.Widget;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms.Material.Android
{
    public class MaterialFrameRenderer : VisualElementRenderer<Frame>
    {
        public MaterialFrameRenderer(Context context) : base(context)
        {
        }
    }

    /// <summary>The Material text field: a layout around the EditText the user types into.</summary>
    public class MaterialFormsTextInputLayout : FrameLayout
    {
        public MaterialFormsTextInputLayout(Context context) : base(context) => EditText = new EditText(context);

        public EditText EditText { get; }
    }

    public class MaterialEntryRenderer : ViewRenderer<Entry, MaterialFormsTextInputLayout>
    {
        public MaterialEntryRenderer(Context context) : base(context)
        {
        }

        protected override MaterialFormsTextInputLayout CreateNativeControl() => new MaterialFormsTextInputLayout(Context);
    }
}
