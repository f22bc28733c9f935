/*
 * Tile that rebuilds its whole content from ten bindable properties. Every property is made by
 * Create, whose change callback calls Draw, so each change replaces the content with a fresh
 * StackLayout. Draw picks the icon source first, then adds the points, duration and ribbon labels
 * only when they carry a value.
 */
using System.IO;
using Xamarin.Forms;

namespace Norrorio.App.Controls
{
    /// <summary>
    /// An overview tile: the icon (image, image data or a glyph), the points, the duration and an
    /// optional ribbon, drawn anew when a value changes.
    /// </summary>
    public class OfferwallIcon : ContentView
    {
        public static readonly BindableProperty PointsProperty = Create(nameof(Points), typeof(int), 0);
        public static readonly BindableProperty IconProperty = Create(nameof(Icon), typeof(string), null);
        public static readonly BindableProperty ImageDataProperty = Create(nameof(ImageData), typeof(byte[]), null);
        public static readonly BindableProperty DurationProperty = Create(nameof(Duration), typeof(int), 0);
        public static readonly BindableProperty DurationUnitProperty = Create(nameof(DurationUnit), typeof(string), null);
        public static readonly BindableProperty RibbonTextProperty = Create(nameof(RibbonText), typeof(string), null);
        public static readonly BindableProperty IconColorProperty = Create(nameof(IconColor), typeof(Color), Color.Default);
        public static readonly BindableProperty PointsColorProperty = Create(nameof(PointsColor), typeof(Color), Color.Default);
        public static readonly BindableProperty RibbonColorProperty = Create(nameof(RibbonColor), typeof(Color), Color.Default);
        public static readonly BindableProperty RibbonTextColorProperty = Create(nameof(RibbonTextColor), typeof(Color), Color.Default);

        public int Points { get => (int)GetValue(PointsProperty); set => SetValue(PointsProperty, value); }
        public string Icon { get => (string)GetValue(IconProperty); set => SetValue(IconProperty, value); }
        public byte[] ImageData { get => (byte[])GetValue(ImageDataProperty); set => SetValue(ImageDataProperty, value); }
        public int Duration { get => (int)GetValue(DurationProperty); set => SetValue(DurationProperty, value); }
        public string DurationUnit { get => (string)GetValue(DurationUnitProperty); set => SetValue(DurationUnitProperty, value); }
        public string RibbonText { get => (string)GetValue(RibbonTextProperty); set => SetValue(RibbonTextProperty, value); }
        public Color IconColor { get => (Color)GetValue(IconColorProperty); set => SetValue(IconColorProperty, value); }
        public Color PointsColor { get => (Color)GetValue(PointsColorProperty); set => SetValue(PointsColorProperty, value); }
        public Color RibbonColor { get => (Color)GetValue(RibbonColorProperty); set => SetValue(RibbonColorProperty, value); }
        public Color RibbonTextColor { get => (Color)GetValue(RibbonTextColorProperty); set => SetValue(RibbonTextColorProperty, value); }

        /// <summary>
        /// This shared factory registers every property with the redraw callback. Because the
        /// callback fires only on a real change, the tile gets its content the first time any
        /// property moves off its default.
        /// </summary>
        private static BindableProperty Create(string Name, System.Type Type, object Default)
        {
            return BindableProperty.Create(Name, Type, typeof(OfferwallIcon), Default, propertyChanged: (b, o, n) => ((OfferwallIcon)b).Draw());
        }

        private void Draw()
        {
            View IconView;
            // Icon wins over ImageData when both are set. With neither, a tasks glyph tinted with
            // IconColor takes their place, and IconColor has no effect when an image is shown.
            if (!string.IsNullOrEmpty(Icon))
                IconView = new Image { Source = Icon };
            else if (ImageData != null)
                IconView = new Image { Source = ImageSource.FromStream(() => new MemoryStream(ImageData)) };
            else
                IconView = new FontAwesomeIcon { Text = FontAwesomeIcon.FATasks, TextColor = IconColor, FontSize = 30, HorizontalOptions = LayoutOptions.Center };

            var Tile = new StackLayout { Padding = 5, Children = { IconView } };
            // Zero or negative points show no label.
            if (Points > 0)
                Tile.Children.Add(new Label { Text = Points.ToString(), TextColor = PointsColor, FontAttributes = FontAttributes.Bold, HorizontalOptions = LayoutOptions.Center });
            // For example, Duration 5 with DurationUnit "min" gives "5 min", while a null unit
            // leaves "5 ".
            if (Duration > 0)
                Tile.Children.Add(new Label { Text = Duration + " " + DurationUnit, FontSize = 10, HorizontalOptions = LayoutOptions.Center });
            // The ribbon is inserted at index 0 so that it sits above the icon, whatever else was
            // added after it.
            if (!string.IsNullOrEmpty(RibbonText))
                Tile.Children.Insert(0, new Label { Text = RibbonText, BackgroundColor = RibbonColor, TextColor = RibbonTextColor, FontSize = 10 });
            // Assigning Content drops the previous tile, so no view carries over from one redraw
            // to the next.
            Content = Tile;
        }
    }
}
