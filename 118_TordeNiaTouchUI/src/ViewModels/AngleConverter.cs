/*
 * WPF value converter for one-way bindings that shows a value's text with a leading minus sign.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace TordeNia.Touch.UI.ViewModels
{
    public class AngleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value.ToString();
            // "0" stays "0", "30" becomes "-30", and "-30" becomes "--30", because only the text
            // is prefixed.
            if (text == "0")
                return "0";
            return "-" + text;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
