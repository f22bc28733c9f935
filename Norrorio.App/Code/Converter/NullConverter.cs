/*
 * Maps any bound value to true when it is non-null; ConvertBack applies the opposite test, so null
 * gives true.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Norrorio.App.Code.Converter
{
    public class NullConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null;
        }
    }
}
