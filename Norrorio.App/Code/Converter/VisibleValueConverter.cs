using System;
using System.Globalization;
using Xamarin.Forms;

namespace Norrorio.App.Code.Converter
{
    public class VisibleValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Visible when there is a value: not null, not empty, not zero.
            var text = value?.ToString();
            return !string.IsNullOrEmpty(text) && text != "0";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
