namespace Selvorix.Documents.Annotations
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Xml.Linq;
    using Selvorix.Documents.Serialization;

    /// <summary>
    /// An annotation kept in an <see cref="Storage.AnnotationStore"/> and drawn on the pages it
    /// covers.
    /// </summary>
    public abstract class Annotation : INotifyPropertyChanged
    {
        private readonly Collection<string> authors;

        /// <summary>
        /// Initializes a new annotation with a new identifier, created and modified now.
        /// </summary>
        protected Annotation()
        {
            this.authors = new Collection<string>();
            this.Id = Guid.NewGuid();
            this.CreationTime = DateTime.Now;
            this.LastModificationTime = this.CreationTime;
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets the name of the element the annotation is stored as: the class name in lower case
        /// in <see cref="XpsConstants.AnnotationsNamespace"/>, "highlight" for <see cref="Highlight"/>.
        /// </summary>
        public XName AnnotationType
        {
            get { return XName.Get(GetType().Name.ToLowerInvariant(), XpsConstants.AnnotationsNamespace); }
        }

        /// <summary>
        /// Gets the identifier of the annotation.
        /// </summary>
        public Guid Id { get; internal set; }

        /// <summary>
        /// Gets the time the annotation was created.
        /// </summary>
        public DateTime CreationTime { get; internal set; }

        /// <summary>
        /// Gets the time the annotation was last modified.
        /// </summary>
        public DateTime LastModificationTime { get; internal set; }

        /// <summary>
        /// Gets the authors of the annotation.
        /// </summary>
        public Collection<string> Authors
        {
            get { return this.authors; }
        }

        /// <summary>
        /// Determines whether the annotation covers any part of the given page.
        /// </summary>
        /// <param name="pageNumber">The page number, from 1.</param>
        public abstract bool ContainsPage(int pageNumber);

        /// <summary>
        /// Draws the annotation on the page of the given context.
        /// </summary>
        /// <param name="context">The page and the layers to draw on.</param>
        public abstract void RenderAnnotation(AnnotationRenderContext context);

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
