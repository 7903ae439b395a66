using System;
using System.Text;
using System.Xml.Serialization;
using System.IO;

namespace Selvorix.XPSViewer.Viewer {
	/// <summary>
	/// This name is written to and read from the XML, so changing it stops previously saved
	/// settings from loading.
	/// </summary>
	[XmlType("ViewSettings")]
	public class XPSConvertSettings {

        /// <summary>
        /// The serializer runs this constructor before applying elements, so elements missing from
        /// the XML keep these defaults. Members not set here get their type defaults: false, or the
        /// first enum value.
        /// </summary>
        public XPSConvertSettings() {
            this.Appearance = new Appearance();
            this.CreateOutputFolderIfNotExists = true;
            this.GenerateHTML = true;
            this.AllowOOBMode = false;
            // Empty strings rather than null mean the serializer still writes these elements.
            this.OOBName = "";
            this.GenerateEXE = false;
            this.ExeWindowTitle = "";
            this.ExeWindowBorder = ExeWindowBorderStyle.Resizable;
            // The default window is 800 by 600.
            this.ExeWindowWidth = 800;
            this.ExeWindowHeight = 600;
            this.ShowToolbar = true;
            this.ShowThumbnailsListOnStart = true;
            this.ViewMode = ViewMode.Scroll;
            this.ShowFullscreenButton = true;
        }

        #region data members

        private Appearance appearance;
        /// <summary>
        /// The appearance and behavior of the converted document.
        /// </summary>
		public Appearance Appearance {
            get { return appearance; }
            set { appearance = value; }
        }

        private bool createOutputFolderIfNotExists;
        /// <summary>
        /// Indicates if the output folder must be created or not.
        /// </summary>
        public bool CreateOutputFolderIfNotExists {
            get { return createOutputFolderIfNotExists; }
            set { createOutputFolderIfNotExists = value; }
        }

        private bool generateHtml;
        /// <summary>
        /// Indicates if the output must be an HTML document.
        /// </summary>
		public bool GenerateHTML {
            get { return generateHtml; }
            set { generateHtml = value; }
        }

        private bool generateExe;
        /// <summary>
        /// Indicates if the output must be an EXE.
        /// </summary>
        public bool GenerateEXE {
            get { return generateExe; }
            set { generateExe = value; }
        }
        private bool generateThumbnail;
		/// <summary>
		/// Indicates if the output should have a Thumbnail.
		/// </summary>
		public bool GenerateThumbnail {
            get { return generateThumbnail; }
            set { generateThumbnail = value; }
        }

        private bool allowOobMode;
        /// <summary>
        /// Indicates if the output support running in OOB.
        /// </summary>
		public bool AllowOOBMode {
            get { return allowOobMode; }
            set { allowOobMode = value; }
        }

        private string oobName;
        /// <summary>
        /// The under which the OOPApp is saved and runned.
        /// </summary>
        public string OOBName {
            get { return oobName; }
            set { oobName = value; }
        }

        private string exeWindowTitle;
        /// <summary>
        /// The title of the output window.
        /// </summary>
        public string ExeWindowTitle {
            get { return exeWindowTitle; }
            set { exeWindowTitle = value; }
        }

        private ExeWindowBorderStyle exeWindowBorder;
        /// <summary>
        /// Indicates the border style of the output window.
        /// </summary>
		public ExeWindowBorderStyle ExeWindowBorder {
            get { return exeWindowBorder; }
            set { exeWindowBorder = value; }
        }

        private int exeWindowWidth;
        /// <summary>
        /// The exe output window width.
        /// </summary>
        public int ExeWindowWidth {
            get { return exeWindowWidth; }
            set { exeWindowWidth = value; }
        }

        private int exeWindowHeight;
        /// <summary>
        /// The exe output window height.
        /// </summary>
        public int ExeWindowHeight {
            get { return exeWindowHeight; }
            set { exeWindowHeight = value; }
        }
        private bool showToolbar;
		/// <summary>
		/// Indicates if the output should have a Toolbar.
		/// </summary>
		public bool ShowToolbar {
            get { return showToolbar; }
            set { showToolbar = value; }
        }

        private bool showThumbnailsListOnStart;
        /// <summary>
        /// Indicates if the output Toolbar should display the thumbnails list onstart.
        /// </summary>
		public bool ShowThumbnailsListOnStart {
            get { return showThumbnailsListOnStart; }
            set { showThumbnailsListOnStart = value; }
        }

        private ThumbnailsStyle thumbnailsStyle;
        /// <summary>
        /// Indicates the style for the thumbnails list.
        /// </summary>
		public ThumbnailsStyle ThumbnailsStyle {
            get { return thumbnailsStyle; }
            set { thumbnailsStyle = value; }
        }

        private bool showInfoLink;
        /// <summary>
        /// Indicates if the output Toolbar should display the info link.
        /// </summary>
        public bool ShowInfoLink {
            get { return showInfoLink; }
            set { showInfoLink = value; }
        }

        private bool showSizeModePicker;
        /// <summary>
        /// Indicates if the output Toolbar should display the size picker.
        /// </summary>
		public bool ShowSizeModePicker {
            get { return showSizeModePicker; }
            set { showSizeModePicker = value; }
        }

        private bool showFullscreenButton;
        /// <summary>
        /// Indicates if the output Toolbar should display the fullscreen button.
        /// </summary>
        public bool ShowFullscreenButton {
            get { return showFullscreenButton; }
            set { showFullscreenButton = value; }
        }

        private ViewMode viewMode;
        /// <summary>
        /// Indicates the view mode used in the output document.
        /// </summary>
        public ViewMode ViewMode {
            get { return viewMode; }
            set { viewMode = value; }
        }
        #endregion

        #region other methods

        /// <summary>
        /// Any failure, such as an unreadable stream or malformed XML, returns a fresh default
        /// object instead of throwing.
        /// </summary>
        internal static XPSConvertSettings LoadFromStream(Stream stream) {
            XPSConvertSettings settings = null;
            try {
                XmlSerializer serializer = new XmlSerializer(typeof(XPSConvertSettings));
                StreamReader reader = new StreamReader(stream);
                settings = (XPSConvertSettings)serializer.Deserialize(reader);
                // Closing the reader also closes the caller's stream on success.
                reader.Close();
            } catch {
                return new XPSConvertSettings();
            }
            return settings;
        }

        /// <summary>
        /// Unlike LoadFromStream, failures propagate. A null string or malformed XML is rethrown as
        /// a plain Exception whose message holds the original message, inner exception and stack
        /// trace, so the original exception type is lost.
        /// </summary>
        internal static XPSConvertSettings LoadFromString(string xml) {
            XPSConvertSettings settings = null;
            try {
                XmlSerializer serializer = new XmlSerializer(typeof(XPSConvertSettings));
                StringReader reader = new StringReader(xml);
                settings = (XPSConvertSettings)serializer.Deserialize(reader);
                reader.Close();
            } catch (Exception ex) {
                throw new Exception(ex.Message + "\r\ninner exception:" + ex.InnerException + "\r\nstacktrace:" + ex.StackTrace);
            }
            return settings;
        }

        /// <summary>
        /// An existing file at the path is overwritten, and I/O errors propagate to the caller.
        /// </summary>
        internal void SaveToFile(string path) {
            XmlSerializer serializer = new XmlSerializer(typeof(XPSConvertSettings));
            StreamWriter writer = new StreamWriter(path);
            serializer.Serialize(writer, this);
            writer.Close();
        }

        /// <summary>
        /// Serializes the current settings object into a string.
        /// </summary>
        /// <returns>A string with all the settings serialized in XML format</returns>
        public string SaveToString() {
            StringBuilder builder = new StringBuilder();
            XmlSerializer serializer = new XmlSerializer(typeof(XPSConvertSettings));
            // A StringWriter reports UTF-16, so the XML declaration says utf-16. LoadFromString
            // reads this output back unchanged.
            StringWriter writer = new StringWriter(builder);
            serializer.Serialize(writer, this);
            writer.Close();
            return builder.ToString();
        }

        #endregion

    }

}
