/*
 * Entry that adds a bindable corner radius, border thickness, border colour and padding for
 * platform rendering to pick up.
 */
using Xamarin.Forms;

namespace Norrorio.App.Controls
{
    /// <summary>
    /// Entry that carries border, corner and padding settings for its renderer, as StandardDatepicker.
    /// </summary>
    public class StandardEntry : Entry
    {
        /// <summary>
        /// The radius and thickness start at 0 and the colour starts at Transparent, so by default
        /// these settings describe no border.
        /// </summary>
        public static BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(int), typeof(StandardEntry), 0);
        public static BindableProperty BorderThicknessProperty = BindableProperty.Create(nameof(BorderThickness), typeof(int), typeof(StandardEntry), 0);
        /// <summary>
        /// Padding starts at 5 on every side.
        /// </summary>
        public static BindableProperty PaddingProperty = BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(StandardEntry), new Thickness(5));
        public static BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(StandardEntry), Color.Transparent);

        public int CornerRadius
        {
            get { return (int)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        /// <summary>
        /// Like CornerRadius, the thickness takes whole numbers only, so a fractional width has to
        /// be rounded before it is bound.
        /// </summary>
        public int BorderThickness
        {
            get { return (int)GetValue(BorderThicknessProperty); }
            set { SetValue(BorderThicknessProperty, value); }
        }

        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }

        public Thickness Padding
        {
            get { return (Thickness)GetValue(PaddingProperty); }
            set { SetValue(PaddingProperty, value); }
        }
    }
}
