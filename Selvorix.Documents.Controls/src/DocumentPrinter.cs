/*
 * Prints the pages of a DocumentDataSource through a PrintDocument, producing one page visual for
 * each PrintPage callback and skipping pages that the PageFilter hides. Print starts the job,
 * BeginPrint switches the control to printing from page 1, each PrintPage advances
 * CurrentPrintingPage, and EndPrint reports any error and resets. IsPrinting, CurrentPrintingPage
 * and CanPrint are always changed together through SetControlState. Changing the data source,
 * changing its pages or cancelling resets that state, and the next PrintPage then ends the job.
 * The two commands read CanPrint and IsPrinting, and those setters raise CanExecuteChanged on
 * them.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Printing;
using Selvorix.Documents.Controls.Commands;
using SWM = System.Windows.Media;

namespace Selvorix.Documents.Controls
{
    /// <summary>
    /// Classe di controllo per i documenti fi stampa.
    /// </summary>
    public class DocumentPrinter : ControlBase, INotifyPropertyChanged 
    {
        /// <summary>
        /// Proprietà <see cref="DocumentDataSource"/>.
        /// </summary>
        public static readonly DependencyProperty DocumentDataSourceProperty = DependencyProperty.Register("DocumentDataSource", typeof(DocumentDataSource), typeof(DocumentPrinter), new PropertyMetadata(new PropertyChangedCallback(DocumentDataSourceChanged)));

        /// <summary>
        /// Forwards the old and new values to the instance method of the same name.
        /// </summary>
        private static void DocumentDataSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DocumentPrinter)d).DocumentDataSourceChanged((DocumentDataSource)e.OldValue, (DocumentDataSource)e.NewValue);
        }

        /// <summary>
        /// Proprietà <see cref="DocumentName"/>.
        /// </summary>
        public static readonly DependencyProperty DocumentNameProperty = DependencyProperty.Register("DocumentName", typeof(string), typeof(DocumentPrinter), null);

        /// <summary>
        /// Proprietà <see cref="PageFilter"/>.
        /// </summary>
        public static readonly DependencyProperty PageFilterProperty = DependencyProperty.Register("PageFilter", typeof(IPageFilter), typeof(DocumentPrinter), 
            new PropertyMetadata(new DefaultPageFilter(), new PropertyChangedCallback(PageFilterChanged)));

        private static void PageFilterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DocumentPrinter)d).PageFilterChanged((IPageFilter)e.OldValue, (IPageFilter)e.NewValue);
        }

        private bool canPrint;
        private bool isPrinting;
        /// <summary>
        /// One-based number of the page to print next; it is 0 while no job is running.
        /// </summary>
        private int currentPrintingPage;
        /// <summary>
        /// Pages built by the current data source; it is null when there is no source.
        /// </summary>
        private VirtualizingPageCollection pageCollection;
        private PrintDocument printDocument;
        private GenericCommand<object> printCommand;
        private GenericCommand<object> cancelPrintCommand;

        /// <summary>
        /// Mostra se è possibile eseguire comandi di stampa.
        /// </summary>
        public bool CanPrint
        {
            get { return canPrint; }
            private set
            {
                // The equality check means notifications and CanExecuteChanged fire only on a real
                // change.
                if (canPrint != value)
                {
                    canPrint = value;
                    RaisePropertyChanged("CanPrint");
                    // printCommand's CanExecute reads CanPrint, so bound controls must be told to
                    // query it again.
                    printCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Numero della pagina in corso di stampa.
        /// </summary>
        public int CurrentPrintingPage
        {
            get { return currentPrintingPage; }
            private set
            {
                if (currentPrintingPage != value)
                {
                    currentPrintingPage = value;
                    RaisePropertyChanged("CurrentPrintingPage");
                }
            }
        }

        /// <summary>
        /// Sorgente dati da stampare.
        /// </summary>
        public DocumentDataSource DocumentDataSource
        {
            get { return (DocumentDataSource)GetValue(DocumentDataSourceProperty); }
            set { SetValue(DocumentDataSourceProperty, value); }
        }

        /// <summary>
        /// Nome del documento da stampare.
        /// </summary>
        public string DocumentName
        {
            get { return (string)GetValue(DocumentNameProperty); }
            set { SetValue(DocumentNameProperty, value); }
        }

        /// <summary>
        /// Mostra se il documento è in corso di stampa.
        /// </summary>
        public bool IsPrinting
        {
            get { return isPrinting; }
            private set
            {
                if (isPrinting != value)
                {
                    isPrinting = value;
                    RaisePropertyChanged("IsPrinting");
                    // cancelPrintCommand's CanExecute reads IsPrinting, so it is refreshed here.
                    cancelPrintCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Filtro di selezione dei contenuti da stampare.
        /// </summary>
        public IPageFilter PageFilter
        {
            get { return (IPageFilter)GetValue(PageFilterProperty); }
            set { SetValue(PageFilterProperty, value); }
        }

        /// <summary>
        /// Comando di stampa del documento.
        /// </summary>
        public ICommand PrintCommand
        {
            get { return printCommand; }
        }

        /// <summary>
        /// Comando di annullo della stampa.
        /// </summary>
        public ICommand CancelPrintCommand
        {
            get { return cancelPrintCommand; }
        }

        /// <summary>
        /// Evento sollevato se viene generato un errore durante la stampa di una o più pagine del documento.
        /// </summary>
        public event EventHandler<ErrorEventArgs> PrintError;

        /// <summary>
        /// Evento sollevato quando viene modificato il valore di una proprietà.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Inizializza un nuovo controllo DocumentPrinter vuoto.
        /// </summary>
        public DocumentPrinter()
        {
            this.DefaultStyleKey = typeof(DocumentPrinter);

            printDocument = new PrintDocument();
            printDocument.BeginPrint += new EventHandler<System.Windows.Printing.BeginPrintEventArgs>(printDocument_BeginPrint);
            printDocument.EndPrint += new EventHandler<System.Windows.Printing.EndPrintEventArgs>(printDocument_EndPrint);
            printDocument.PrintPage += new EventHandler<PrintPageEventArgs>(printDocument_PrintPage);

            // The CanPrint and IsPrinting setters call RaiseCanExecuteChanged on these commands,
            // so both must exist before any state change runs.
            cancelPrintCommand = new GenericCommand<object>(parameter => CancelPrint(), parameter => IsPrinting);
            printCommand = new GenericCommand<object>(parameter => Print(), parameter => CanPrint);
        }

        private void DocumentDataSourceChanged(DocumentDataSource oldValue, DocumentDataSource newValue)
        {
            // Unsubscribes from the old collection so its changes no longer reset this control.
            if (pageCollection != null)
                pageCollection.CollectionChanged -= new NotifyCollectionChangedEventHandler(pageCollection_CollectionChanged);
            if (newValue != null)
            {
                // A new page collection is requested from each new source rather than reused.
                pageCollection = newValue.CreatePageCollection();
                pageCollection.CollectionChanged += new NotifyCollectionChangedEventHandler(pageCollection_CollectionChanged);
            }
            else
                pageCollection = null;
            // A new source ends any print in progress and recomputes CanPrint for the new pages.
            SetControlState(false);
        }

        private void PageFilterChanged(IPageFilter oldValue, IPageFilter newValue)
        {
            // A null filter is rejected, and the old one put back, because PrintPage calls
            // IsPageVisible on it.
            if (newValue == null)
            {
                // Restoring the old value runs this callback again with a non-null filter, which
                // returns without throwing, before the exception is raised.
                PageFilter = oldValue;
                throw new ArgumentNullException(Messages.ArgumentCannotBeNull_1("newPageFilter"));
            }
        }

        private void pageCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any change to the pages, even during a job, resets the state, and the next PrintPage
            // then stops the job.
            SetControlState(false);
        }

        private void SetControlState(bool value)
        {
            // IsPrinting is set first because the CanPrint expression below reads it. For example,
            // true gives page 1 and CanPrint false, while false with three pages gives page 0 and
            // CanPrint true.
            IsPrinting = value;
            CurrentPrintingPage = value ? 1 : 0;
            CanPrint = pageCollection != null && pageCollection.Count() > 0 && !IsPrinting;
        }

        private void RaisePrintError(Exception error)
        {
            // The handler is copied to a local so a concurrent unsubscribe cannot leave a null
            // between the check and the call.
            var handler = PrintError;
            if (handler != null)
                handler(this, new ErrorEventArgs(error));
        }

        private void RaisePropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Annulla la stampa documento.
        /// </summary>
        public void CancelPrint()
        {
            // Cancelling only resets the state. The PrintDocument job then stops at its next
            // PrintPage, which finds IsPrinting false.
            if (CancelPrintCommand.CanExecute(null))
                SetControlState(false);
        }

        /// <summary>
        /// Stampa il documento corrente.
        /// </summary>
        public void Print()
        {
            // Uses the command's CanExecute, so a print is started only when there are pages and
            // no job is running.
            if (PrintCommand.CanExecute(null))
                printDocument.Print(DocumentName);
        }

        private void printDocument_BeginPrint(object sender, System.Windows.Printing.BeginPrintEventArgs e)
        {
            SetControlState(true);
        }

        private void printDocument_EndPrint(object sender, System.Windows.Printing.EndPrintEventArgs e)
        {
            // The error is raised before the reset, so handlers still see the page that was
            // reached.
            if (e.Error != null)
                RaisePrintError(e.Error);
            SetControlState(false);
        }

        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // The job was cancelled or its pages changed, so no visual is produced and the job
            // ends.
            if (!IsPrinting)
            {
                e.HasMorePages = false;
                return;
            }
            PageContextBase pageContext = null;
            while(true)
            {
                // This skips pages the filter hides. With three pages where page 2 is hidden and
                // CurrentPrintingPage is 2, it checks index 1, advances to 3, finds index 2
                // visible and stops. Past the last page the result is null, which ends the loop.
                pageContext = pageCollection.ElementAtOrDefault(CurrentPrintingPage - 1);
                if (pageContext == null || PageFilter.IsPageVisible(pageContext.PageContent))
                    break;
                CurrentPrintingPage++;
            }

            if (pageContext != null)
            {
                // A rendered page is printed, released by clearing IsInUse, and the counter
                // advances.
                if (pageContext.FixedPage != null)
                {
                    e.PageVisual = CreatePageVisual(pageContext.FixedPage, e.PrintableArea);
                    pageContext.IsInUse = false;
                    CurrentPrintingPage++;
                }
                else if (pageContext.FixedPageError != null)
                    CurrentPrintingPage++;
                else
                    pageContext.IsInUse = true;
            }
            // With three pages, printing page 3 moves the counter to 4 and ends the job. It also
            // ends when the loop above ran past the end.
            e.HasMorePages = CurrentPrintingPage <= pageCollection.Count();
        }

        /// <summary>
        /// Converte una <see cref="FixedPage"/> in un controllo <see cref="UIElement"/> da stampare,
        /// centrato nell'area stampabile.
        /// </summary>
        protected virtual UIElement CreatePageVisual(FixedPage fixedPage, Size maxSize)
        {
            // The timestamp is used only for the debug output of how long the bitmap took to
            // build.
            var startDate = DateTime.Now;
            WriteableBitmap image = fixedPage.CreateBitmap(maxSize);
            // Half of the leftover space goes on each side. For example, a 700x900 bitmap in an
            // 800x1000 area gets left 50 and top 50.
            double left = (maxSize.Width - image.PixelWidth) / 2;
            double top = (maxSize.Height - image.PixelHeight) / 2;
            
            System.Diagnostics.Debug.WriteLine("Creating bitmap page: {0} ms", (DateTime.Now - startDate).TotalMilliseconds);

            // The canvas takes the full printable area so the offsets above are measured from its
            // corner.
            var printPage = new Canvas() { Width = maxSize.Width, Height = maxSize.Height };
            var printImage = new Image() { Source = image };
            Canvas.SetLeft(printImage, left);
            Canvas.SetTop(printImage, top);
            printPage.Children.Add(printImage);
            return printPage;
        }
    }
}
