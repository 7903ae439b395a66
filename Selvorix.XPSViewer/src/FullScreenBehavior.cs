/*
 * A button behaviour that toggles full screen. Attaching it hooks the button's Click and detaching
 * unhooks it. Each click flips the Silverlight host between full screen and embedded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Interactivity;

namespace Selvorix.XPSViewer
{
    public class FullScreenBehavior : Behavior<Button>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.Click += this.button_Click;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            this.AssociatedObject.Click -= this.button_Click;
        }

        private void button_Click(object sender, RoutedEventArgs e)
        {
            // Silverlight lets a page enter full screen only from a user-initiated event, such as
            // this click.
            Application.Current.Host.Content.IsFullScreen = !Application.Current.Host.Content.IsFullScreen;
        }
    }
}
