/*
 * Turns a bound value into a Visibility: by default null collapses the element and any other value
 * shows it. A converter parameter whose text is exactly "Inverse" swaps the two results.
 * Conversion only goes one way.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace Selvorix.XPSViewer {
    public class NullToVisibilityConverter : IValueConverter {
        #region IValueConverter Members
        public object Convert(object value,
                              Type targetType, object parameter,
                              CultureInfo culture) {
            // The match is case-sensitive, so "inverse" or a null parameter gives the default
            // mapping.
            bool isInverse = (parameter != null && parameter.ToString() == "Inverse");

            if (isInverse) {
                return value == null ?
                  Visibility.Visible : Visibility.Collapsed;
            } else {
                return value == null ?
                  Visibility.Collapsed : Visibility.Visible;
            }
        }

        public object ConvertBack(object value,
                                  Type targetType, object parameter,
                                  CultureInfo culture) {
            // Bindings using this converter must be one-way, because writing a value back throws.
            throw new NotSupportedException();
        }
        #endregion
    }
}
