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
using System.Linq;
using System.Windows.Interactivity;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;
using Selvorix.XPSViewer.Controls;
using ViewMode = Selvorix.XPSViewer.Viewer.ViewMode;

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
            // MainPage.Instance.LayoutRoot. Creating Pres registers it as "pres" for page scripts,
            // which only a page with the HTML bridge has (not out of browser).
            this.RootVisual = MainPage.Instance;
            if (HtmlPage.IsEnabled)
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
            return color.ToString();
        }

            #endregion
        #endregion

        #region 外観

        /// <summary>
        /// The custom logo and the text file holding its link, at the root of the .xap, where the
        /// converter puts them when a custom logo is set.
        /// </summary>
        private const string CustomLogoFile = "CustomLogo.png";
        private const string CustomLogoURLFile = "CustomLogoURL.txt";

        /// <summary>
        /// The style (App.xaml) that shows the thumbnails as a gallery over the viewer.
        /// </summary>
        private const string GalleryStyleKey = "ThumbnailGalleryStyle";

        /// <summary>
        /// Applies the appearance (App.app) and the viewer settings (App.settings) to the parts of
        /// a view page, which each page's ApplySkin passes in, and keeps in App's fields the parts
        /// that the behaviours and Grid_MouseLeftButtonDown reach. The layout root has three rows
        /// (toolbar area on top, content, toolbar area at the bottom) and three columns (thumbnail
        /// list on the left, viewer, thumbnail list on the right); the toolbar and the viewer frame
        /// hold a Panel with a TiledBackground for a texture. viewModePicker is null except in the
        /// scroll view. A colour that is not hex throws from ToColor.
        /// </summary>
        internal static void ApplyAppearance(Grid layoutRoot, Border rctThumb, Border rctToolbar, PageNavigator navigator,
            Border rctViewer, Control viewer, Button thm, Button fs, Button thv, ThumbnailListBox thumbView,
            HyperlinkButton hyperlink, ViewModePicker viewModePicker)
        {
            LayoutRoot = layoutRoot;
            RectThumb = rctThumb;
            RectViewer = rctViewer;
            ThumbView = thumbView;

            // A texture of the page background is repeated by MainPage's TiledBackground, behind
            // the page.
            layoutRoot.Background = CreateBackground(app.BackgroundMode, app.BackgroundColor, app.BackgroundImagePath,
                app.BackgroundImageStretch, MainPage.Instance.TiledBackground);

            // Toolbar: inside the area row above or below the content. Its width and height count
            // only where it does not stretch.
            bool top = app.ToolbarPosition == ToolbarPosition.Top;
            double area = settings.ShowToolbar ? app.ToolbarAreaHeight : 0;
            layoutRoot.RowDefinitions[0].Height = new GridLength(top ? area : 0);
            layoutRoot.RowDefinitions[2].Height = new GridLength(top ? 0 : area);
            Grid.SetRow(rctToolbar, top ? 0 : 2);
            rctToolbar.Visibility = settings.ShowToolbar ? Visibility.Visible : Visibility.Collapsed;
            rctToolbar.HorizontalAlignment = (HorizontalAlignment)Enum.Parse(typeof(HorizontalAlignment), app.ToolbarHorizontalAlignment.ToString(), false);
            rctToolbar.VerticalAlignment = (VerticalAlignment)Enum.Parse(typeof(VerticalAlignment), app.ToolbarVerticalAlignment.ToString(), false);
            rctToolbar.Width = app.ToolbarHorizontalAlignment == ToolbarHorizontalAlignment.Stretch ? double.NaN : app.ToolbarWidth;
            rctToolbar.Height = app.ToolbarVerticalAlignment == ToolbarVerticalAlignment.Stretch ? double.NaN : app.ToolbarHeight;
            rctToolbar.Margin = new Thickness(app.ToolbarLeftIndent, app.ToolbarTopIndent, app.ToolbarRightIndent, app.ToolbarBottomIndent);
            ApplyFrame(rctToolbar, app.ToolbarBackgroundMode, app.ToolbarBackgroundColor, app.ToolbarBackgroundImagePath,
                app.ToolbarBackgroundImageStretch, app.ToolbarBordersShow, app.ToolbarBordersWidth, app.ToolbarBordersRadiusX,
                app.ToolbarBordersRadiusY, app.ToolbarBordersColor, app.ToolbarShadowShow, app.ToolbarShadowRadius,
                app.ToolbarShadowColor, app.ToolbarShadowOpacity, app.ToolbarShadowDepth);
            AddCustomLogo(rctToolbar);

            rctViewer.Margin = new Thickness(app.ViewerBordersLeftRightIndent, app.ViewerBordersTopButtomIndent,
                app.ViewerBordersLeftRightIndent, app.ViewerBordersTopButtomIndent);
            ApplyFrame(rctViewer, app.ViewerBackgroundMode, app.ViewerBackgroundColor, app.ViewerBackgroundImagePath,
                app.ViewerBackgroundImageStretch, app.ViewerBordersShow, app.ViewerBordersWidth, app.ViewerBordersRadiusX,
                app.ViewerBordersRadiusY, app.ViewerBordersColor, app.ViewerShadowShow, app.ViewerShadowRadius,
                app.ViewerShadowColor, app.ViewerShadowOpacity, app.ViewerShadowDepth);

            // Thumbnails: a list in column 0 or 2 beside the viewer, which thm shows and hides (the
            // position, indents and show-on-start apply to it alone), or a gallery over the viewer
            // that starts hidden and that thv shows and hides.
            bool gallery = settings.ThumbnailsStyle == ThumbnailsStyle.Gallery;
            Grid.SetColumn(rctThumb, !gallery && app.ThumbPosition == ThumbnailsPosition.Right ? 2 : 0);
            Grid.SetColumnSpan(rctThumb, gallery ? 3 : 1);
            rctThumb.Margin = gallery ? new Thickness(0) : new Thickness(app.ThumbLeftIndent, app.ThumbTopIndent, app.ThumbRightIndent, app.ThumbBottomIndent);
            GridLength listWidth = !gallery && settings.ShowThumbnailsListOnStart ? GridLength.Auto : new GridLength(0);
            layoutRoot.ColumnDefinitions[0].Width = listWidth;
            layoutRoot.ColumnDefinitions[2].Width = listWidth;
            if (gallery)
                thumbView.Style = (Style)Application.Current.Resources[GalleryStyleKey];
            else
                thumbView.ClearValue(FrameworkElement.StyleProperty);
            (thumbView.RenderTransform as TranslateTransform).X = gallery ? -10000 : 0;
            rctViewer.Visibility = Visibility.Visible;
            thm.Visibility = gallery ? Visibility.Collapsed : Visibility.Visible;
            thv.Visibility = gallery ? Visibility.Visible : Visibility.Collapsed;
            foreach (ThumbsBehavior behavior in Interaction.GetBehaviors(thm).OfType<ThumbsBehavior>())
                behavior.ThumbsBorder = rctThumb;

            fs.Visibility = settings.ShowFullscreenButton ? Visibility.Visible : Visibility.Collapsed;
            if (viewModePicker != null)
                viewModePicker.Visibility = settings.ShowSizeModePicker ? Visibility.Visible : Visibility.Collapsed;

            // Info link: over the whole page, where the appearance places it.
            Uri link;
            hyperlink.Visibility = settings.ShowInfoLink ? Visibility.Visible : Visibility.Collapsed;
            hyperlink.Content = app.InfoLinkText;
            hyperlink.NavigateUri = Uri.TryCreate(app.InfoLinkHyperlink, UriKind.Absolute, out link) ? link : null;
            hyperlink.TargetName = app.InfoLinkHyperlinkTarget;
            hyperlink.Foreground = new SolidColorBrush(ToColor(app.InfoLinkColor));
            hyperlink.HorizontalAlignment = (HorizontalAlignment)Enum.Parse(typeof(HorizontalAlignment), app.InfoLinkHorizontalPosition.ToString(), false);
            hyperlink.VerticalAlignment = (VerticalAlignment)Enum.Parse(typeof(VerticalAlignment), app.InfoLinkVerticalPosition.ToString(), false);

            // Controls theme: the buttons take the elements colour, the other controls the
            // background colour. The document keeps its look; only its texts (such as a page that
            // failed to load) take the controls' colour and font size.
            if (app.ControlsApplyTheme)
            {
                Brush elements = new SolidColorBrush(ToColor(app.ControlsBackgroundElementsColor));
                Brush background = new SolidColorBrush(ToColor(app.ControlsBackgroundColor));
                ApplyControlTheme(thm, elements);
                ApplyControlTheme(fs, elements);
                ApplyControlTheme(thv, elements);
                ApplyControlTheme(navigator, background);
                ApplyControlTheme(thumbView, background);
                if (viewModePicker != null)
                    ApplyControlTheme(viewModePicker, background);
                viewer.Foreground = new SolidColorBrush(ToColor(app.ControlsForegroundColor));
                viewer.FontSize = app.ControlsFontSize;
            }
        }

        /// <summary>
        /// Applies a background, borders and shadow of the appearance to the toolbar or the viewer
        /// frame. A Border rounds each corner with one radius, so the smaller of the two is used.
        /// </summary>
        private static void ApplyFrame(Border frame, BackgroundMode mode, string color, string imagePath,
            BackgroundImageStretch stretch, bool bordersShow, int bordersWidth, int radiusX, int radiusY,
            string bordersColor, bool shadowShow, int shadowRadius, string shadowColor, int shadowOpacity, int shadowDepth)
        {
            Panel panel = frame.Child as Panel;
            frame.Background = CreateBackground(mode, color, imagePath, stretch,
                panel == null ? null : panel.Children.OfType<TiledBackground>().FirstOrDefault());
            frame.BorderThickness = new Thickness(bordersShow ? bordersWidth : 0);
            frame.BorderBrush = new SolidColorBrush(ToColor(bordersColor));
            frame.CornerRadius = new CornerRadius(Math.Min(radiusX, radiusY));
            frame.Effect = !shadowShow ? null : new DropShadowEffect
            {
                BlurRadius = shadowRadius,
                Color = ToColor(shadowColor),
                Opacity = shadowOpacity / 100.0,
                ShadowDepth = shadowDepth
            };
        }

        /// <summary>
        /// The brush for a background of the appearance: none for Default (what lies behind shows
        /// through), the colour for Color, the image stretched as asked for Image. A Texture image
        /// is repeated by the given TiledBackground instead, behind the element, which then gets no
        /// brush; in every other case that TiledBackground is emptied. A missing image gives none.
        /// </summary>
        private static Brush CreateBackground(BackgroundMode mode, string color, string imagePath,
            BackgroundImageStretch stretch, TiledBackground tiles)
        {
            BitmapImage image = mode == BackgroundMode.Image ? LoadImage(imagePath) : null;
            bool texture = image != null && stretch == BackgroundImageStretch.Texture;
            if (tiles != null)
                tiles.Source = texture ? image : null;
            if (mode == BackgroundMode.Color)
                return new SolidColorBrush(ToColor(color));
            if (image == null || texture)
                return null;
            return new ImageBrush { ImageSource = image, Stretch = (Stretch)Enum.Parse(typeof(Stretch), stretch.ToString(), false) };
        }

        /// <summary>
        /// Reads an image from the root of the .xap, where the converter puts the images that the
        /// appearance names (under their bare file names). Null for no name or no such file.
        /// </summary>
        private static BitmapImage LoadImage(string path)
        {
            if (string.IsNullOrEmpty(path))
                return null;
            StreamResourceInfo info = Application.GetResourceStream(new Uri(path, UriKind.Relative));
            if (info == null)
                return null;
            var image = new BitmapImage();
            image.SetSource(info.Stream);
            return image;
        }

        /// <summary>
        /// Puts the custom logo, when the .xap holds one, at the left end of the toolbar: a link to
        /// the address in CustomLogoURL.txt when that is there too. A toolbar gets it once.
        /// </summary>
        private static void AddCustomLogo(Border rctToolbar)
        {
            Panel panel = rctToolbar.Child as Panel;
            if (panel == null || panel.Children.OfType<HyperlinkButton>().Any())
                return;
            BitmapImage logo = LoadImage(CustomLogoFile);
            if (logo == null)
                return;

            var logoLink = new HyperlinkButton
            {
                // Fitted into the toolbar's height, never enlarged.
                Content = new Image { Source = logo, Stretch = Stretch.Uniform, MaxHeight = logo.PixelHeight },
                HorizontalAlignment = HorizontalAlignment.Left,
                TargetName = "_blank"
            };
            StreamResourceInfo info = Application.GetResourceStream(new Uri(CustomLogoURLFile, UriKind.Relative));
            if (info != null)
            {
                Uri uri;
                using (var reader = new StreamReader(info.Stream))
                {
                    if (Uri.TryCreate(reader.ReadToEnd().Trim(), UriKind.Absolute, out uri))
                        logoLink.NavigateUri = uri;
                }
            }
            panel.Children.Add(logoLink);
        }

        /// <summary>
        /// Gives a control the controls' colours, border and font size, and the parts of its
        /// template the corner radius; text boxes among them get the text background, and the
        /// drop-down items of a combo box the combo box colour.
        /// </summary>
        private static void ApplyControlTheme(Control control, Brush background)
        {
            control.Background = background;
            control.Foreground = new SolidColorBrush(ToColor(app.ControlsForegroundColor));
            control.BorderBrush = new SolidColorBrush(ToColor(app.ControlsBordersColor));
            control.BorderThickness = new Thickness(app.ControlsBordersWidth);
            control.FontSize = app.ControlsFontSize;
            control.ApplyTemplate();
            ApplyPartsTheme(control);
        }

        private static void ApplyPartsTheme(DependencyObject element)
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                DependencyObject part = VisualTreeHelper.GetChild(element, i);
                if (part is Border)
                    ((Border)part).CornerRadius = new CornerRadius(app.ControlsCornersRadius);
                if (part is TextBox)
                    ((TextBox)part).Background = new SolidColorBrush(ToColor(app.ControlsBackgroundTextColor));
                if (part is ComboBox)
                {
                    var itemStyle = new Style(typeof(ComboBoxItem));
                    itemStyle.Setters.Add(new Setter(Control.BackgroundProperty, new SolidColorBrush(ToColor(app.ControlsComboboxOverColor))));
                    ((ComboBox)part).ItemContainerStyle = itemStyle;
                }
                if (part is Control)
                    ((Control)part).ApplyTemplate();
                ApplyPartsTheme(part);
            }
        }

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
