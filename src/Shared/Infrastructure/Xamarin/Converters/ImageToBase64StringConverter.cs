/*
 * Binding converter that turns an image string into whatever UtilityImage.StringToImageSource
 * returns for display. Non-string values give null, and ConvertBack returns the value unchanged.
 */
using System;
using System.Globalization;
using galtatix.Shared.Utils;
using Xamarin.Forms;

namespace galtatix.Shared.Infrastructure.Xamarin.Converters
{
    public class ImageToBase64StringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is string image ? UtilityImage.StringToImageSource(image) : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
