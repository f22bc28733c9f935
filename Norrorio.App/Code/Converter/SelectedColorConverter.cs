/*
 * Picks one of two bindable colors for a boolean binding: true gives SelectedColor and false gives
 * UnselectedColor. Deriving from BindableObject lets both colors be set or bound in markup.
 * ConvertBack recognises only the selected color.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Norrorio.App.Code.Converter
{
    public class SelectedColorConverter : BindableObject, IValueConverter
    {
        public static readonly BindableProperty SelectedColorProperty =
            BindableProperty.Create(propertyName: "SelectedColor", returnType: typeof(Color),
                declaringType: typeof(SelectedColorConverter), defaultValue: null, BindingMode.OneWay);

        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        public static readonly BindableProperty UnselectedColorProperty =
            BindableProperty.Create(propertyName: "UnselectedColor", returnType: typeof(Color),
                declaringType: typeof(SelectedColorConverter), defaultValue: null, BindingMode.OneWay);

        public Color UnselectedColor
        {
            get { return (Color)GetValue(UnselectedColorProperty); }
            set { SetValue(UnselectedColorProperty, value); }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-bool value makes this unboxing cast throw, so the bound source must be
            // a bool.
            if ((bool)value)
                return SelectedColor;
            else
                return UnselectedColor;

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any color other than SelectedColor, UnselectedColor included, maps back to false. If
            // both colors are equal, either one maps to true.
            if ((Color)value == SelectedColor)
                return true;
            else
                return false;
        }
    }
}
