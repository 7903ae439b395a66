using System;

namespace Selvorix.Documents.Controls
{
    /// <summary>
    /// Contiene le informazioni sulla modifica effettuata sulla pagina corrente.
    /// </summary>
    public class FixedPageChangedEventArgs : EventArgs 
    {
        /// <summary>
        /// Both pages are set only by the constructor. Neither is checked, so a null page is kept
        /// as given.
        /// </summary>
        private FixedPage oldPage;
        private FixedPage newPage;

        /// <summary>
        /// Pagina precendente al cambio.
        /// </summary>
        public FixedPage OldPage
        {
            get { return oldPage; }
            private set { oldPage = value; }
        }

        /// <summary>
        /// Pagina corrente dopo il cambio.
        /// </summary>
        public FixedPage NewPage
        {
            get { return newPage; }
            private set { newPage = value; }
        }

        /// <summary>
        /// Inizializza una nuova istanza di <see cref="FixedPageChangedEventArgs"/>.
        /// </summary>
        /// <param name="oldPage">Pagina pecedente al cambio.</param>
        /// <param name="newPage">Pagina corrente dopo il cambio.</param>
        public FixedPageChangedEventArgs(FixedPage oldPage, FixedPage newPage)
        {
            OldPage = oldPage;
            NewPage = newPage;
        }
    }
}
