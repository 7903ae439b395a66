using System.Resources;
using System.IO;

using System.Xml.Serialization;

using System.Xml.Linq;

namespace Selvorix.XPSViewer.Viewer
{
    /// <summary>
    /// Represents appearance of the Viewer in terms of position of a toolbar, thumbnails, background, shadow, etc. Can be loaded from XML file using LoadFromXml method
    /// </summary>
    public class Appearance
    {
        #region properties

        /// <summary>
        /// Background of a viewer
        /// </summary>
        public BackgroundMode BackgroundMode { get; set; }
        /// <summary>
        /// Background color in HTML HEX format
        /// </summary>
        public string BackgroundColor { get; set; }
        /// <summary>
        /// Path to a background image
        /// </summary>
        public string BackgroundImagePath { get; set; }
        /// <summary>
        /// Defines stretch method for a background image
        /// </summary>
        public BackgroundImageStretch BackgroundImageStretch { get; set; }

        /// <summary>
        /// Defines a background of the toolbar
        /// </summary>
        public BackgroundMode ToolbarBackgroundMode { get; set; }
        /// <summary>
        /// Background color in HTML HEX format
        /// </summary>
        public string ToolbarBackgroundColor { get; set; }
        /// <summary>
        /// Path to a background image
        /// </summary>
        public string ToolbarBackgroundImagePath { get; set; }
        /// <summary>
        /// Defines stretch method for a background image
        /// </summary>
        public BackgroundImageStretch ToolbarBackgroundImageStretch { get; set; }

        /// <summary>
        /// Width of the toolbar in pixel (applicable only for popup orientation)
        /// </summary>
        public int ToolbarWidth { get; set; }
        /// <summary>
        /// Height of the toolbar in pixel (applicable only for popup orientation)
        /// </summary>
        public int ToolbarHeight { get; set; }
        /// <summary>
        /// Represents horizontal alignment of the toolbar (applicable only for popup orientation)
        /// </summary>
        public ToolbarHorizontalAlignment ToolbarHorizontalAlignment { get; set; }
        /// <summary>
        /// Represents vertical alignment of the toolbar (applicable only for popup orientation)
        /// </summary>
        public ToolbarVerticalAlignment ToolbarVerticalAlignment { get; set; }
        /// <summary>
        /// Represents toolbar orientation (popup | member)
        /// </summary>
        public ToolbarPosition ToolbarPosition { get; set; }
        /// <summary>
        /// Height of the toolbar area in pixel (applicable only if toolbar position set to Top or Bottom)
        /// </summary>
        public int ToolbarAreaHeight { get; set; }

        /// <summary>
        /// Left toolbar indent
        /// </summary>
        public int ToolbarLeftIndent { get; set; }
        /// <summary>
        /// Right toolbar indent
        /// </summary>
        public int ToolbarRightIndent { get; set; }
        /// <summary>
        /// Top toolbar indent
        /// </summary>
        public int ToolbarTopIndent { get; set; }
        /// <summary>
        /// Bottom toolbar indent
        /// </summary>
        public int ToolbarBottomIndent { get; set; }


        /// <summary>
        /// If ToolbarBordersShow true then toolbar will have border
        /// </summary>
        public bool ToolbarBordersShow { get; set; }
        /// <summary>
        /// Width of toolbar's border in pixel
        /// </summary>
        public int ToolbarBordersWidth { get; set; }
        /// <summary>
        /// Border corners' radius in X direction
        /// </summary>
        public int ToolbarBordersRadiusX { get; set; }
        /// <summary>
        /// Border corners' radius in Y direction
        /// </summary>
        public int ToolbarBordersRadiusY { get; set; }
        /// <summary>
        /// Toolbar border color (HTML HEX format)
        /// </summary>
        public string ToolbarBordersColor { get; set; }

        /// <summary>
        /// If ToolbarShadowShow true then toolbar will have shadow
        /// </summary>
        public bool ToolbarShadowShow { get; set; }
        /// <summary>
        /// Blur radius of toolbar's shadow
        /// </summary>
        public int ToolbarShadowRadius { get; set; }
        /// <summary>
        /// Toolbar shadow color (HTML HEX format)
        /// </summary>
        public string ToolbarShadowColor { get; set; }
        /// <summary>
        /// Opacity of toolbar's shadow in percents
        /// </summary>
        public int ToolbarShadowOpacity { get; set; }
        /// <summary>
        /// Projected direction of the shadow in pixels
        /// </summary>
        public int ToolbarShadowDepth { get; set; }

        /// <summary>
        /// Represents thumbnails position (applicable only if Toolbar position is set to member)
        /// </summary>
        public ThumbnailsPosition ThumbPosition { get; set; }
        /// <summary>
        /// Left thumbnails indent
        /// </summary>
        public int ThumbLeftIndent { get; set; }
        /// <summary>
        /// Right thumbnails indent
        /// </summary>
        public int ThumbRightIndent { get; set; }
        /// <summary>
        /// Top thumbnails indent
        /// </summary>
        public int ThumbTopIndent { get; set; }
        /// <summary>
        /// Bottom thumbnails indent
        /// </summary>
        public int ThumbBottomIndent { get; set; }

        /// <summary>
        /// Background of a viewer
        /// </summary>
        public BackgroundMode ViewerBackgroundMode { get; set; }
        /// <summary>
        /// Background color in HTML HEX format
        /// </summary>
        public string ViewerBackgroundColor { get; set; }
        /// <summary>
        /// Path to a background image
        /// </summary>
        public string ViewerBackgroundImagePath { get; set; }
        /// <summary>
        /// Defines stretch method for a background image
        /// </summary>
        public BackgroundImageStretch ViewerBackgroundImageStretch { get; set; }

        /// <summary>
        /// If set Viewer border shows
        /// </summary>
        public bool ViewerBordersShow { get; set; }
        /// <summary>
        /// Viewer's border width
        /// </summary>
        public int ViewerBordersWidth { get; set; }
        /// <summary>
        /// Viewer's indent from left and right borders of its owner (the browser's window or the page's layout DIV tag) in pixels
        /// </summary>
        public int ViewerBordersLeftRightIndent { get; set; }
        /// <summary>
        /// Viewer's indent from top and bottom borders of its owner (the browser's window or the page's layout DIV tag) in pixels
        /// </summary>
        public int ViewerBordersTopButtomIndent { get; set; }
        /// <summary>
        /// Border corners' radius in X direction in pixels
        /// </summary>
        public int ViewerBordersRadiusX { get; set; }
        /// <summary>
        /// Border corners' radius in Y direction in pixels
        /// </summary>
        public int ViewerBordersRadiusY { get; set; }
        /// <summary>
        /// Viewer's border color in HTML HEX format
        /// </summary>
        public string ViewerBordersColor { get; set; }

        /// <summary>
        /// If set Viewer has shadow
        /// </summary>
        public bool ViewerShadowShow { get; set; }
        /// <summary>
        /// Blur radius of viewer's shadow in pixels
        /// </summary>
        public int ViewerShadowRadius { get; set; }
        /// <summary>
        /// Shadow color in HTML HEX format
        /// </summary>
        public string ViewerShadowColor { get; set; }
        /// <summary>
        /// Opacity of viewer's shadow in percents
        /// </summary>
        public int ViewerShadowOpacity { get; set; }
        /// <summary>
        /// Projected direction of the shadow in pixels
        /// </summary>
        public int ViewerShadowDepth { get; set; }

        /// <summary>
        /// If set - controls (viewer buttons) will apply appearance scheme below 
        /// </summary>
        public bool ControlsApplyTheme { get; set; }
        /// <summary>
        /// Controls foreground color in HTML HEX format
        /// </summary>
        public string ControlsForegroundColor { get; set; }
        /// <summary>
        /// Controls background color in HTML HEX format
        /// </summary>
        public string ControlsBackgroundColor { get; set; }
        /// <summary>
        /// Controls background elements color in HTML HEX format
        /// </summary>
        public string ControlsBackgroundElementsColor { get; set; }
        /// <summary>
        /// Controls text background color in HTML HEX format
        /// </summary>
        public string ControlsBackgroundTextColor { get; set; }
        /// <summary>
        /// Combobox items background color in HTML HEX format
        /// </summary>
        public string ControlsComboboxOverColor { get; set; }
        /// <summary>
        /// Control's border color in HTML HEX format
        /// </summary>
        public string ControlsBordersColor { get; set; }
        /// <summary>
        /// Control's border width
        /// </summary>
        public int ControlsBordersWidth { get; set; }
        /// <summary>
        /// Controls' corners radius
        /// </summary>
        public int ControlsCornersRadius { get; set; }
        /// <summary>
        /// Controls' font size
        /// </summary>
        public int ControlsFontSize { get; set; }

        /// <summary>
        /// Defines horizontal position of info link
        /// </summary>
        public InfoLinkHorizontalPosition InfoLinkHorizontalPosition { get; set; }
        /// <summary>
        /// Defines vertical position of info link
        /// </summary>
        public InfoLinkVerticalPosition InfoLinkVerticalPosition { get; set; }
        /// <summary>
        /// Text for info link
        /// </summary>
        public string InfoLinkText { get; set; }
        /// <summary>
        /// Hyperlink for info link
        /// </summary>
        public string InfoLinkHyperlink { get; set; }
        /// <summary>
        /// Color in HTML HEX format for info link
        /// </summary>
        public string InfoLinkColor { get; set; }
        /// <summary>
        /// Target for info link
        /// </summary>
        public string InfoLinkHyperlinkTarget { get; set; }

        #endregion

        /// <summary>
        /// Sets every default that the rest of the viewer relies on. XmlSerializer calls this
        /// constructor first and then overwrites only the properties whose elements appear in the
        /// XML. A theme file that lists only a few settings therefore keeps these values for all
        /// the others. Properties not assigned here are the background and image settings: their
        /// enums start at their zero value and their strings start as null. XmlSerializer leaves
        /// null strings out of saved XML.
        /// </summary>
        public Appearance()
        {
            InfoLinkHorizontalPosition = InfoLinkHorizontalPosition.Right;
            InfoLinkVerticalPosition = InfoLinkVerticalPosition.Bottom;
            InfoLinkText = "";
            InfoLinkHyperlink = "";
            InfoLinkHyperlinkTarget = "";
            InfoLinkColor = "#9b9b9b";
            BackgroundColor = "#E5E5E5";
            ThumbLeftIndent = 10;
            ThumbRightIndent = 10;
            ThumbTopIndent = 10;
            ThumbBottomIndent = 10;
            ToolbarBackgroundColor = "#EDEDED";
            ToolbarLeftIndent = 30;
            ToolbarRightIndent = 30;
            ToolbarTopIndent = 10;
            ToolbarBottomIndent = 10;
            ToolbarWidth = 300;
            ToolbarHeight = 40;
            ToolbarHorizontalAlignment = ToolbarHorizontalAlignment.Stretch;
            ToolbarVerticalAlignment = ToolbarVerticalAlignment.Stretch;
            ToolbarPosition = ToolbarPosition.Bottom;
            ToolbarAreaHeight = 60;
            ToolbarBordersShow = false;
            ToolbarBordersWidth = 1;
            ToolbarBordersRadiusX = 5;
            ToolbarBordersRadiusY = 5;
            ToolbarBordersColor = "#000000";
            ToolbarShadowShow = false;
            ToolbarShadowRadius = 5;
            ToolbarShadowColor = "#000000";
            ToolbarShadowOpacity = 100;
            ToolbarShadowDepth = 5;
            ViewerBackgroundColor = "#CCCCCC";
            ViewerBordersShow = false;
            ViewerBordersWidth = 1;
            ViewerBordersLeftRightIndent = 30;
            ViewerBordersTopButtomIndent = 10;
            ViewerBordersRadiusX = 5;
            ViewerBordersRadiusY = 5;
            ViewerBordersColor = "#000000";
            ViewerShadowShow = false;
            ViewerShadowRadius = 5;
            ViewerShadowColor = "#000000";
            ViewerShadowOpacity = 100;
            ViewerShadowDepth = 5;
            ControlsApplyTheme = false;
            ControlsFontSize = 11;
            // Control colours use eight hex digits, with the alpha byte first. The other colours
            // here use six digits.
            ControlsForegroundColor = "#ff82898f";
            ControlsBackgroundColor = "#ff535251";
            ControlsBackgroundElementsColor = "#ffaeadac";
            ControlsBackgroundTextColor = "#ff292928";
            ControlsComboboxOverColor = "#ff8d8d8c";
            ControlsBordersColor = "#ffdddddd";
            // A width of zero keeps control borders hidden until a theme sets a width.
            ControlsBordersWidth = 0;
            ControlsCornersRadius = 4;
        }

        /// <summary>
        /// Loads appearance info from XML file
        /// </summary>
        /// <param name="themeFilePath">Path to the XML file</param>
        public static Appearance LoadFromXml(string themeFilePath)
        {
            // Stays null only if deserialization throws. In that case the catch returns defaults
            // instead, so callers never receive null.
            Appearance result = null;
            
            // Any failure yields a fresh default Appearance rather than an exception. That covers
            // a missing file, a locked file, malformed XML, or an element value that does not
            // match its enum or int type. The cause of the failure is not reported.
            try
            {
                XmlSerializer xmlSer = new XmlSerializer(typeof(Appearance));
                // FileMode.Open requires the file to exist; if it does not, the defaults are
                // returned.
                FileStream fs = new FileStream(themeFilePath, System.IO.FileMode.Open);
                // Disposing the reader, however deserialization ends, also closes the FileStream
                // under it.
                using (StreamReader sr = new StreamReader(fs))
                    result = (Appearance)xmlSer.Deserialize(sr);
            }
            catch
            {
                return new Appearance();
            }

            return result;
        }

        /// <summary>
        /// Reads a theme from a stream the caller supplies. On success, closing the reader also
        /// closes that stream, so the caller must not use it afterwards. If deserialization fails,
        /// the stream is left open and the defaults are returned.
        /// </summary>
        internal static Appearance LoadFromStream(Stream stream)
        {
            Appearance result = null;

            // Unreadable or invalid content falls back to the defaults, as in LoadFromXml.
            try
            {
                XmlSerializer xmlSer = new XmlSerializer(typeof(Appearance));
                // StreamReader works out the encoding from a byte order mark if there is one;
                // otherwise it reads UTF-8.
                StreamReader sr = new StreamReader(stream);

                result = (Appearance)xmlSer.Deserialize(sr);

                sr.Close();
            }
            catch
            {
                return new Appearance();
            }

            return result;
        }

        /// <summary>
        /// Loads appearance info from string
        /// </summary>
        /// <param name="content">Content of the appearance file</param>
        public static Appearance LoadFromString(string content)
        {
            Appearance result = null;

            // A null or empty string, or text that is not an Appearance document, returns the
            // defaults.
            try
            {
                XmlSerializer xmlSer = new XmlSerializer(typeof(Appearance));
                // The XML declaration's encoding attribute has no effect on a string that is
                // already decoded. Output from SaveToString, which declares utf-16, therefore
                // loads back through this method.
                StringReader sr = new StringReader(content);

                result = (Appearance)xmlSer.Deserialize(sr);

                sr.Close();
            }
            catch
            {
                return new Appearance();
            }

            return result;
        }

        /// <summary>
        /// Saves appearance info to XML file
        /// </summary>
        /// <param name="filePath">Path to the XML file</param>
        public void SaveToXML(string filePath)
        {
            XmlSerializer xmlSer = new XmlSerializer(typeof(Appearance));
            // Creates the file or overwrites an existing one, writing UTF-8.
            StreamWriter sw = new StreamWriter(filePath);

            // Writes every public read-write property as an element named after the property, with
            // enums stored by member name. Renaming a property or an enum member makes older theme
            // files fall back to the constructor default for that setting.
            xmlSer.Serialize(sw, this);
            
            // Close flushes the buffered writer; without it the file could be left incomplete.
            sw.Close();
        }

        /// <summary>
        /// Returns content of the appearance file as string
        /// </summary>
        public string SaveToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            XmlSerializer xmlSer = new XmlSerializer(typeof(Appearance));
            // StringWriter reports UTF-16, so the XML declaration in the result names utf-16. If
            // the text is later saved to disk as UTF-8, that declaration no longer matches the
            // bytes.
            StringWriter sw = new StringWriter(sb);

            xmlSer.Serialize(sw, this);

            sw.Close();

            return sb.ToString();
        }
    }
}
