// Stands in for Xamarin.Forms.Platform.Android's control renderers that the Android head derives from; each makes
// its native control (an EditText, a SeekBar) for the element.
using Android.Content;
using Android.Widget;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsEditText : EditText
    {
        public FormsEditText(Context context) : base(context)
        {
        }
    }

    public class EntryRenderer : ViewRenderer<Entry, FormsEditText>
    {
        public EntryRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// Only makes the control; unlike the real renderer, none of the Entry's properties reach
        /// it.
        /// </summary>
        protected override FormsEditText CreateNativeControl() => new FormsEditText(Context);
    }

    public class EditorRenderer : ViewRenderer<Editor, FormsEditText>
    {
        public EditorRenderer(Context context) : base(context)
        {
        }

        protected override FormsEditText CreateNativeControl() => new FormsEditText(Context);
    }

    public class PickerRenderer : ViewRenderer<Picker, EditText>
    {
        public PickerRenderer(Context context) : base(context)
        {
        }

        protected override EditText CreateNativeControl() => new EditText(Context);
    }

    public class DatePickerRenderer : ViewRenderer<DatePicker, EditText>
    {
        public DatePickerRenderer(Context context) : base(context)
        {
        }

        protected override EditText CreateNativeControl() => new EditText(Context);
    }

    /// <summary>
    /// A plain View here, not the real renderer's SeekBar.
    /// </summary>
    public class SliderRenderer : ViewRenderer<Slider, global::Android.Views.View>
    {
        public SliderRenderer(Context context) : base(context)
        {
        }

        protected override global::Android.Views.View CreateNativeControl() => new global::Android.Views.View(Context);
    }
}
