/*
 * Xamarin binding converter that inverts a boolean in both directions, so it is its own inverse.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace galtatix.Shared.Infrastructure.Xamarin.Converters
{
    public class BooleanToNotBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            // The value is parsed from its string form: true becomes false, and the string "False"
            // becomes true. Anything that does not parse, such as "yes", yields null.
            return bool.TryParse(value.ToString(), out var booleanExtracted) ? !booleanExtracted : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            // Applies the same inversion as Convert, so a two-way binding round-trips to the
            // original value.
            return bool.TryParse(value.ToString(), out var boolean) ? !boolean : null;
        }
    }
}
