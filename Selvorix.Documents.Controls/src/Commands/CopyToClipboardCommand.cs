using System.Windows;

namespace Selvorix.Documents.Controls.Commands
{
    /// <summary>
    /// Comando applicabile ad un controllo <see cref="DocumentViewer"/> per copiare negli Appunti
    /// il testo selezionato.
    /// </summary>
    public class CopyToClipboardCommand : SelectionCommand
    {
        /// <summary>
        /// Mostra se il comando richiede che ci sia del testo selezionato.
        /// </summary>
        protected override bool RequiresSelectedText
        {
            // This command is available only when some text is selected.
            get { return true; }
        }

        /// <summary>
        /// Consente di copiare negli Appunti il testo selezionato.
        /// </summary>
        protected override void OnExecute(object parameter)
        {
            if (Selection.Text != null)
            {
                try
                {
                    // Silverlight throws SecurityException when clipboard access is refused, for
                    // example outside a user-initiated action. The copy is then dropped without
                    // notice.
                    Clipboard.SetText(Selection.Text);
                }
                catch (System.Security.SecurityException)
                { }
            }
        }
    }
}
