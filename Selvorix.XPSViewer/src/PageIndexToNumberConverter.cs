/*
 * Converts a zero-based page index to a one-based page number and back, only for int targets; for
 * example, index 4 shows as 5.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Selvorix.XPSViewer
{
    public class PageIndexToNumberConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int? index = value as int?;
            // Input that is not an int, or a target that is not int, gives 0 here and -1 in
            // ConvertBack.
            return index.HasValue && targetType == typeof(int) ? index + 1 : 0;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int? page = value as int?;
            return page.HasValue && targetType == typeof(int) ? page - 1 : -1;
        }
    }

}
