namespace Selvorix.Documents.Controls
{
    using System.Windows.Markup;
    using System.Windows.Media;


    /// <summary>
    /// Provides helpers for color operations.
    /// </summary>
    public static class ColorHelper
    {
        /// <summary>
        /// Converts the color from the given <see cref="string"/>.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The color.</returns>
        public static Color? ColorFromString(string value)
        {
            Color? result;

            // Null or empty input yields null, not a default color.
            if (string.IsNullOrEmpty(value))
            {
                result = null;
            }
            else
            {
                // The value becomes the content of a SolidColorBrush element parsed by XamlReader,
                // so any color text XAML accepts works, such as "Red" or "#FF00FF00". Text XAML
                // cannot parse makes Load throw.
                var brush = (SolidColorBrush)XamlReader.Load(string.Format("<SolidColorBrush xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'>{0}</SolidColorBrush>", value));

                result = brush.Color;
            }

            return result;
        }
    }
}
