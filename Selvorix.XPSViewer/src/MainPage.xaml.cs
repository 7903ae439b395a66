/*
 * The main page control, with a shared instance created the first time Instance is read and reused
 * after that. The public constructor can still build separate pages. Both navigation handlers are
 * empty.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Navigation;

namespace Selvorix.XPSViewer
{
    public partial class MainPage : UserControl
    {
        private static MainPage instance;

        public static MainPage Instance
        {
            get
            {
                if(instance == null)
                { instance = new MainPage(); }
                return instance;
            }
        }

        public MainPage()
        {
            // Builds the layout defined in the page's XAML; it must run before any named element
            // of the page is used.
            InitializeComponent();
        }

        private void OnNavigatedTo(object sender, NavigationEventArgs e)
        {
        }
        private void OnNavigationFailed(object sender, NavigationFailedEventArgs e)
        {
        }
    }
}
