namespace Selvorix.Documents
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// A structural part of an XPS document (the document, its sequence, fixed documents and
    /// pages), with its relationships and the warnings raised while it was loaded.
    /// </summary>
    public abstract class XpsPart : XpsPartBase, INotifyPropertyChanged
    {
        private IEnumerable<PackageRelationship> relationships;
        private WarningCollection warnings;

        /// <summary>
        /// Initializes a new instance of the <see cref="XpsPart"/> class.
        /// </summary>
        /// <param name="owner">The document that owns the part.</param>
        /// <param name="uri">The package-relative URI of the part.</param>
        protected XpsPart(XpsDocument owner, Uri uri)
            : base(owner, uri)
        {
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets the relationships of this part, or <see langword="null"/> when it has none or
        /// they are not loaded yet.
        /// </summary>
        public IEnumerable<PackageRelationship> Relationships
        {
            get { return this.relationships; }
            internal set { this.relationships = value; }
        }

        /// <summary>
        /// Gets the warnings raised while this part was loaded, or <see langword="null"/> when
        /// there were none.
        /// </summary>
        public WarningCollection Warnings
        {
            get { return this.warnings; }
        }

        /// <summary>
        /// Records a warning raised while this part was loaded.
        /// </summary>
        /// <param name="warning">The warning.</param>
        internal void EmitWarning(Warning warning)
        {
            if (warning == null)
            {
                throw new ArgumentNullException("warning");
            }

            lock (this)
            {
                if (this.warnings == null)
                {
                    this.warnings = new WarningCollection();
                }

                this.warnings.Add(warning);
            }
        }

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
