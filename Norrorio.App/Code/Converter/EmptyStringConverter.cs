/*
 * Turns a bound value into true when its text form is non-empty, so null or an empty string gives
 * false; ConvertBack returns the inverse test.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Norrorio.App.Code.Converter
{
    public class EmptyStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (!string.IsNullOrEmpty(value?.ToString()));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (string.IsNullOrEmpty(value?.ToString()));
        }
    }
}
