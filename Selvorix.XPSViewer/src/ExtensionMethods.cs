/*
 * Lets a hex colour string be read as a Color by calling str.GetColorValue(), which hands it to
 * App.ToColor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Selvorix.XPSViewer
{
    public static class ExtensionMethods
    {
        internal static Color GetColorValue(this string str)
        {
            return App.ToColor(str);

        }
    }
}
