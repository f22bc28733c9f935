using ResourcesApp;
using Xamarin.Forms;

namespace Norrorio.App.Controls
{
    /// <summary>
    /// List picker with the same border, corner and padding properties as StandardDatepicker. Like
    /// that class, it only stores the values and draws nothing itself. With all defaults the
    /// corners are square, the border is 0 thick and transparent, and the padding is 5 on every
    /// side.
    /// </summary>
    public class StandardPicker : Picker
    {
        /// <summary>
        /// Creates a bindable property for <see cref="CornerRadius"/>.
        /// </summary>
        public static BindableProperty CornerRadiusProperty =
          BindableProperty.Create(
            propertyName: "CornerRadius",
            returnType: typeof(int),
            declaringType: typeof(StandardEntry),
            defaultValue: 0);

        /// <summary>
        /// Gets or sets the corner radius for the text control.
        /// </summary>
        public int CornerRadius
        {
            // Typed int, so only whole units are stored. The default of 0 gives square corners.
            get { return (int)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        /// <summary>
        /// Creates a bindable property for <see cref="BorderThickness"/>.
        /// </summary>
        public static BindableProperty BorderThicknessProperty =
          BindableProperty.Create(
            propertyName: "BorderThickness",
            returnType: typeof(int),
            declaringType: typeof(StandardEntry),
            defaultValue: 0);

        /// <summary>
        /// Gets or sets the border thickness for the text control.
        /// </summary>
        public int BorderThickness
        {
            get { return (int)GetValue(BorderThicknessProperty); }
            set { SetValue(BorderThicknessProperty, value); }
        }

        /// <summary>
        /// Creates a bindable property for <see cref="Padding"/>.
        /// </summary>
        public static BindableProperty PaddingProperty =
          BindableProperty.Create(
            propertyName: "Padding",
            returnType: typeof(Thickness),
            declaringType: typeof(StandardEntry),
            defaultValue: new Thickness(5));


        /// <summary>
        /// Creates a bindable property for <see cref="BorderColor"/>.
        /// </summary>
        public static BindableProperty BorderColorProperty = BindableProperty.Create(
        propertyName: "BorderColor",
        returnType: typeof(Color),
        declaringType: typeof(StandardEntry),
        defaultValue: Color.Transparent);

        /// <summary>
        /// Gets or sets the color for the Border
        /// </summary>
        /// <value>The color of the text control border.</value>
        public Color BorderColor
        {
            // Defaults to Transparent, so a border stays invisible until a color is set, even if
            // BorderThickness is above 0.
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Padding
        /// </summary>
        public Thickness Padding
        {
            // Defaults to Thickness(5), which sets left, top, right and bottom all to 5.
            get { return (Thickness)GetValue(PaddingProperty); }
            set { SetValue(PaddingProperty, value); }
        }
    }

    

}
