namespace Selvorix.Documents.Controls.Commands
{
    using System;
    using System.Windows;

    using Selvorix.Documents.Navigation;


    /// <summary>
    /// Provides navigation capabilites for selected text.
    /// </summary>
    public class NavigateSelectionCommand : SelectionCommand
    {
        /// <summary>
        /// Identifies the LinkFormat dependency property.
        /// </summary>
        public static readonly DependencyProperty LinkFormatProperty = 
            DependencyProperty.Register(
            "LinkFormat", typeof(string), typeof(NavigateSelectionCommand), null);

        /// <summary>
        /// Identifies the TargetName dependency property.
        /// </summary>
        public static readonly DependencyProperty TargetNameProperty =
            DependencyProperty.Register(
            "TargetName", typeof(string), typeof(NavigateSelectionCommand), new PropertyMetadata("_blank"));

        /// <summary>
        /// Gets or sets the link format to use.
        /// </summary>
        /// <value>The format.</value>
        public string LinkFormat
        {
            // No default is registered, so this stays null until set. string.Format throws
            // ArgumentNullException on a null format when the command executes.
            get
            {
                return (string)this.GetValue(LinkFormatProperty);
            }

            set
            {
                this.SetValue(LinkFormatProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the name of the target for the navigation.
        /// </summary>
        /// <value>The name of the target.</value>
        public string TargetName
        {
            // Defaults to "_blank" through the registered metadata.
            get
            {
                return (string)this.GetValue(TargetNameProperty);
            }

            set
            {
                this.SetValue(TargetNameProperty, value);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this command requires selected text to be executable. 
        /// </summary>
        /// <value><c>true</c> if selected text is required to execute this command, otherwise <c>false</c>.</value>
        protected override bool RequiresSelectedText
        {
            get
            {
                // The selected text is inserted into the link, so an empty selection disables the
                // command.
                return true;
            }
        }

        /// <summary>
        /// Called when the command is executed.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        protected override void OnExecute(object parameter)
        {
            // The selected text fills {0} unescaped. The result must be an absolute URI or the Uri
            // constructor throws UriFormatException. For example, format "x:{0}" with text "cat"
            // gives "x:cat".
            var uri = new Uri(string.Format(this.LinkFormat, this.Selection.Text));

            HyperlinkNavigateButton.Navigate(uri, this.TargetName);
        }
    }
}
