/*
 * Hosts the scroll view mode. Once loaded, it points DataSource at DM.xps and themes itself
 * through App.ApplyAppearance, passing its view-mode picker, which ApplyAppearance receives only
 * from this view.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Selvorix.Documents.Controls;
using SLMitsuControls;
using System.Windows.Browser;
using Selvorix.XPSViewer.Viewer;

namespace Selvorix.XPSViewer
{
    public partial class ScrollPage : Page
    {
        public ScrollPage()
        {
            InitializeComponent();

            Loaded += new RoutedEventHandler(ScrollPage_Loaded);
            

        }
        /// <summary>
        /// Navigating to this page does nothing; all setup waits for Loaded, when the named parts
        /// exist and the page is in the tree.
        /// </summary>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
        }

        void ScrollPage_Loaded(object sender, RoutedEventArgs e)
        {
            DataSource.PackageReader = new Selvorix.Documents.IO.DefaultPackageReader(new System.Uri("DM.xps", System.UriKind.Relative));
            ApplySkin();
        }

        public void ApplySkin()
        {
            App.ApplyAppearance(LayoutRoot, rctThumb, rctToolbar, Navigator, rctViewer, viewer, thm, fs, thv, Thumbv, Hyperlink, ViewModePicker);
        }

    }
}
