/*
 * Binding converter that shows a fractional float score scaled by 100; converting back passes the
 * value through unchanged.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace galtatix.Shared.Infrastructure.Xamarin.Converters
{
    public class FloatToNormalizedScoreConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // For example, 0.756f becomes "75.6" and 0.5f becomes "50", since the 0.# format keeps
            // at most one decimal. Non-float values, doubles included, give null.
            return value is float floatValue ? (floatValue * 100).ToString("0.#") : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
