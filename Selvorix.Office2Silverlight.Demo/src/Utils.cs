using System.Drawing;
using System.Globalization;

namespace Selvorix.Office2Silverlight.Demo {
    /// <summary>
    /// Colours to and from the hex strings that Appearance stores and the viewer reads.
    /// </summary>
    public static class Utils {
        /// <summary>
        /// Reads "RRGGBB" or "AARRGGBB", with or without '#', as the viewer does; alpha is 255
        /// when it is not given, so "#E5E5E5" is opaque and "#80FF0000" half transparent red.
        /// </summary>
        public static Color ColorFromHex(string hex) {
            string digits = hex.Replace("#", "");
            int start = digits.Length == 8 ? 2 : 0;
            int a = start == 2 ? ParseByte(digits, 0) : 255;
            return Color.FromArgb(a, ParseByte(digits, start), ParseByte(digits, start + 2), ParseByte(digits, start + 4));
        }

        /// <summary>
        /// Writes "#AARRGGBB", alpha first, so the alpha that ColorControl sets is kept.
        /// </summary>
        public static string ColorToHex(Color color) {
            return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", color.A, color.R, color.G, color.B);
        }

        private static int ParseByte(string digits, int start) {
            return byte.Parse(digits.Substring(start, 2), NumberStyles.AllowHexSpecifier);
        }
    }
}
