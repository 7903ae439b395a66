using System.Diagnostics;
using System.Globalization;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using SLMitsuControls;
using Selvorix.Documents.Controls;
using System.Security.Cryptography;
using System;
using Selvorix.Documents.IO;
using System.IO;
using System.Windows.Resources;
using Selvorix.XPSViewer.Viewer;
using System.Windows.Threading;

namespace Selvorix.XPSViewer
{
    [ScriptableType]
    public partial class App : Application
    {
        internal static XPSConvertSettings settings;
        internal static Appearance app;
        internal static Pres pres;
        public static Grid LayoutRoot;
        public static ThumbnailListBox ThumbView;
        public static Border RectThumb;
        public static Border RectViewer;

        public App()
        {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;
            InitializeComponent();
        }    

        /// <summary>
        /// A missing or unreadable Appearance.xml falls back to a default Appearance. Settings fall
        /// back to defaults in slideshow mode.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            try
            {
                var xres = Application.GetResourceStream(new Uri("Appearance.xml", UriKind.Relative));
                app = Appearance.LoadFromStream(xres.Stream);
            }
            catch
            {
                app = new Appearance();
            }
            //設定ファイルから設定を取得
            try
            {
                var sres = Application.GetResourceStream(new Uri("XPSConvertSettings.xml", UriKind.Relative));
                settings = XPSConvertSettings.LoadFromStream(sres.Stream);
            }
            catch
            {              
                settings = new XPSConvertSettings();
                settings.ViewMode = ViewMode.Slideshow;
            }

            // RootVisual must be set before ApplyChanges, which adds the view to
            // MainPage.Instance.LayoutRoot. Creating Pres registers it as "pres" for page scripts.
            this.RootVisual = MainPage.Instance;
            pres= new Pres();
            ApplyChanges(settings, app);
        }

        private void Application_Exit(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Outside the debugger the error is marked handled so the plug-in keeps running. The
        /// report to the page is queued on the dispatcher.
        /// </summary>
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // If the app is running outside of the debugger then report the exception using
            // the browser's exception mechanism. On IE this will display it a yellow alert 
            // icon in the status bar and Firefox will display a script error.
            if (!Debugger.IsAttached)
            {

                // NOTE: This will allow the application to continue running after an exception has been thrown
                // but not handled. 
                e.Handled = true;
                Deployment.Current.Dispatcher.BeginInvoke(delegate { ReportErrorToDOM(e); });
            }
        }

        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            try
            {
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Double quotes become single quotes and CRLF becomes a literal \n, so the text
                // fits inside the JavaScript string literal. Any failure while reporting is
                // swallowed.
                errorMsg = errorMsg.Replace('"', '\'').Replace("\r\n", @"\n");

                System.Windows.Browser.HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
            }
            catch (Exception)
            {
            }
        }

        #region ユーティリティ関数

            #region 色
        /// <summary>
        /// Accepts "RRGGBB" or "AARRGGBB", with or without '#'. Alpha defaults to 255, so
        /// "#80FF0000" gives A=128, R=255, G=0, B=0. Too short a string throws from Substring, and
        /// a bad hex digit throws FormatException.
        /// </summary>
        internal static Color ToColor(string str)
        {
            string colorStr = str.Replace("#", "");
            byte a = 255;//初期値α
            byte r = 255;//初期値r
            byte g = 255;//初期値g
            byte b = 255;//初期値b
            int iStart = 0;

            if (colorStr.Length == 8)//α付き指定された場合
            {
                a = byte.Parse(colorStr.Substring(0, 2), NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowHexSpecifier);
                iStart = 2;//次は2バイト目から格納
            }

            r = byte.Parse(colorStr.Substring(iStart, 2), NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowHexSpecifier);
            g = byte.Parse(colorStr.Substring(iStart + 2, 2), NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowHexSpecifier);
            b = byte.Parse(colorStr.Substring(iStart + 4, 2), NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowHexSpecifier);

            return Color.FromArgb(
               a,
               r,
               g,
               b
               );
        }

        public static string ColorToHex(Color color)
        {
            // Color.ToString gives the "#AARRGGBB" form.
            string hexString = string.Format("{0}", color.ToString());

            return hexString;
        }

            #endregion
        #endregion

        /// <summary>
        /// Callable from page script. It replaces the whole view with a new page for the mode. An
        /// unlisted mode leaves LayoutRoot empty.
        /// </summary>
        [ScriptableMember]
        public void ApplyChanges(XPSConvertSettings settings , Appearance app)
        {
            App.settings = settings;
            App.app = app;
            MainPage.Instance.LayoutRoot.Children.Clear();
            switch (App.settings.ViewMode)
            {
                case ViewMode.Scroll:  
                   MainPage.Instance.LayoutRoot.Children.Add(new ScrollPage());
                    break;
                case ViewMode.Book:
                    MainPage.Instance.LayoutRoot.Children.Add(new BookPage());
                    break;
                case ViewMode.Slideshow:
                    MainPage.Instance.LayoutRoot.Children.Add(new NormalPage());
                    break;
                default:
                    break;
            }        

        }

        /// <summary>
        /// Pushes the thumbnail list off screen by 10000 px and shows the viewer.
        /// </summary>
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            (ThumbView.RenderTransform as TranslateTransform).X = -10000;
            RectViewer.Visibility = System.Windows.Visibility.Visible;
        }

        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
        }



    }
}
