/*
 * A binding converter that shows text in upper case and returns null when asked to convert back.
 */
using Xamarin.Forms;
using System.Globalization;

namespace OptometryGuidelines
{
    public class UppercaseValueConverter : IValueConverter
    {
        public UppercaseValueConverter()
        {

        }

        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            var str = value as string;

            // Non-string, null or whitespace values become empty text; ToUpper uses the current
            // culture, not the culture argument.
            return string.IsNullOrWhiteSpace(str) ? string.Empty : str.ToUpper();
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
