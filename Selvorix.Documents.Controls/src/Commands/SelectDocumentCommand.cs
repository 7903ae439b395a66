using System.Windows;

namespace Selvorix.Documents.Controls.Commands
{
    /// <summary>
    /// Comando applicabile ad un controllo <see cref="DocumentViewer"/> per selezionare tutti i
    /// contenuti del documento.
    /// </summary>
    public class SelectDocumentCommand : SelectionCommand
    {
        /// <summary>
        /// Mostra se il comando richiede che ci sia del testo selezionato.
        /// </summary>
        protected override bool RequiresSelectedText
        {
            // Selecting everything needs no prior selection.
            get { return false; }
        }

        /// <summary>
        /// Consente di selezionare tutto il documento.
        /// </summary>
        protected override void OnExecute(object parameter)
        {
            // Both end-pointer arguments use int.MaxValue so no document extends beyond the
            // selected range.
            Selection.Select(new TextPointer(1, 0), new TextPointer(int.MaxValue, int.MaxValue));
        }
    }
}
