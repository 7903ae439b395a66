using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Selvorix.Documents.IO;

namespace Selvorix.Documents.Controls.Commands {
    /// <summary>
    /// Lets the user pick a file from disk and loads it into the <see cref="DocumentDataSource"/>.
    /// </summary>
    public class OpenFromDiskCommand : CommandBase {
        /// <summary>
        /// Identifies the <see cref="DocumentDataSource"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DocumentDataSourceProperty =
            DependencyProperty.Register("DocumentDataSource", typeof(DocumentDataSource),
                typeof(OpenFromDiskCommand), new PropertyMetadata(DocumentDataSourceProperty_Changed));

        /// <summary>
        /// CanExecute depends only on whether a data source is set, so each change re-raises
        /// CanExecuteChanged and bound controls query it again.
        /// </summary>
        private static void DocumentDataSourceProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            ((OpenFromDiskCommand)d).OnCanExecuteChanged();
        }

        /// <summary>
        /// Gets or sets <see cref="DocumentDataSource"/>.
        /// </summary>
        public DocumentDataSource DocumentDataSource {
            get { return (DocumentDataSource)GetValue(DocumentDataSourceProperty); }
            set { SetValue(DocumentDataSourceProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="Filter"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FilterProperty =
            DependencyProperty.Register("Filter", typeof(string),
                typeof(OpenFromDiskCommand), new PropertyMetadata("XPS Documents|*.xps|All Files|*.*"));

        /// <summary>
        /// Gets or sets <see cref="Filter"/>.
        /// </summary>
        public string Filter {
            get { return (string)GetValue(FilterProperty); }
            set { SetValue(FilterProperty, value); }
        }

        #region Overrides of CommandBase

        /// <summary>
        /// Defines the method that determines whether the command can execute in its current state.
        /// </summary>
        /// <param name="parameter">Data used by the command.  If the command does not require data to be passed, this object can be set to <see langword="null"/>.</param>
        /// <returns>
        /// true if this command can be executed; otherwise, false.
        /// </returns>
        public override bool CanExecute(object parameter) {
            // OnExecute uses DocumentDataSource without a null check, so this is the only guard
            // against running without a source.
            return DocumentDataSource != null;
        }

        /// <summary>
        /// Called when this command is executed.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        protected override void OnExecute(object parameter) {
            var dialog = new OpenFileDialog();
            dialog.Filter = Filter;
            dialog.Multiselect = false;

            // ShowDialog returns a nullable bool; both false and null mean no file was chosen, and
            // the command then does nothing.
            if (dialog.ShowDialog() != true) return;

            // Opening the file is outside the try, so errors here propagate to the caller instead
            // of reaching OnCreatePackageReaderFailed.
            var fileStream = dialog.File.OpenRead();

            try {
                // The source is assigned only if the reader is built; on failure the previous
                // reader stays in place.
                DocumentDataSource.PackageReader = CreatePackageReader(fileStream);
            } catch (Exception error) {
                // No reader took the file, so its stream is closed here.
                fileStream.Dispose();
                OnCreatePackageReaderFailed(error);
            }
        }

        #endregion

        /// <summary>
        /// Called when <see cref="CreatePackageReader"/> failed with an exception.
        /// </summary>
        /// <param name="error">The to <see cref="Exception"/> be raised on the page that tried to create
        /// <see cref="IPackageReader"/></param>
        protected virtual void OnCreatePackageReaderFailed(Exception error) {
            // Shows the full exception text, stack trace included; override to report failures
            // differently.
            MessageBox.Show(error.ToString(), Resources.FailedToCreatePackageReader, MessageBoxButton.OK);
        }

        /// <summary>
        /// Creates the package reader interface.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <returns>An instance of <see cref="IPackageReader"/> interface.</returns>
        public virtual IPackageReader CreatePackageReader(Stream stream) {
            // Override to read other package formats from the chosen file's stream.
            return new DefaultPackageReader(stream);
        }
    }
}
