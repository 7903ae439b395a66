namespace Selvorix.Documents.Annotations.Storage
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.IO;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Xml.Linq;
    using System.Collections.Specialized;

    /// <summary>
    /// Represents the infrastructure for storing, retrieving, and manipulating annotations.
    /// </summary>
    public class AnnotationStore : ObservableCollection<Annotation>, IEditableObject
    {
        /// <summary>
        /// The annotation XML namespace.
        /// </summary>
        public const string NamespaceAnnotations = "http://schemas.selvorix.com/2009/annotations";

        /// <summary>
        /// Occurs when a collection changes.
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// One factory per annotation element name; registering another factory for the same name
        /// replaces the earlier one.
        /// </summary>
        private Dictionary<XName, IAnnotationFactory> _factories;
        private bool _edit;
        private bool _changed;

        /// <summary>
        /// Initializes a new instance of the <see cref="AnnotationStore"/> class.
        /// </summary>
        public AnnotationStore()
        {
            _factories = new Dictionary<XName, IAnnotationFactory>();

            _edit = false;
            _changed = false;

            // Highlights are always supported without further registration.
            RegisterFactory(new HighlightFactory());
        }

        /// <summary>
        /// Registers the factory that is used to create and read annotations.
        /// </summary>
        /// <param name="factory">The factory to register.</param>
        public void RegisterFactory(IAnnotationFactory factory)
        {
            if (factory == null)
            {
                throw new ArgumentNullException("factory");
            }

            _factories[factory.AnnotationType] = factory;
        }

        private Annotation ReadAnnotation(XElement element)
        {
            IAnnotationFactory factory;
            // Elements without a registered factory give null, and Load skips them.
            if (_factories.TryGetValue(element.Name, out factory))
            {
                return factory.ReadAnnotation(element);
            }

            return null;
        }

        private XElement WriteAnnotation(Annotation annotation)
        {
            IAnnotationFactory factory;
            if (_factories.TryGetValue(annotation.AnnotationType, out factory))
            {
                return factory.WriteAnnotation(annotation);
            }

            // Annotations without a factory give null, which LINQ to XML drops as content.
            return null;
        }

        /// <summary>
        /// Loads the collection of annotations from the specified stream.
        /// </summary>
        /// <param name="stream">The stream to read from.</param>
        public void Load(Stream stream)
        {
            // The stream is read before the edit begins, so a stream that fails to load leaves the
            // store as it was and out of edit mode.
            var xDocument = XDocument.Load(stream);
            // Only direct children of the root are read; their order is kept.
            var annotations = xDocument.Root.Elements().Select(ReadAnnotation).ToList();
            // Clearing and reloading inside an edit raises Changed once at the end, not once per
            // item.
            BeginEdit();
            this.Clear();
            foreach (var annotation in annotations)
            {
                if (annotation != null)
                {
                    this.Add(annotation);
                }
            }
            EndEdit();
        }

        /// <summary>
        /// Saves the collection of annotations at the specified stream.
        /// </summary>
        /// <param name="stream">The stream to save to.</param>
        public void Save(Stream stream)
        {
            var xDocument = new XDocument(
                new XElement(
                    XName.Get("annotations", AnnotationStore.NamespaceAnnotations),
                    this.Select(WriteAnnotation)
                )
            );
            xDocument.Save(stream);
        }

        /// <summary>
        /// During an edit the change is only recorded, and EndEdit raises it later.
        /// </summary>
        private void OnChanged()
        {
            if (!_edit)
            {
                if (Changed != null)
                {
                    Changed(this, EventArgs.Empty);
                }
            }
            else
            {
                _changed = true;
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Collections.ObjectModel.ObservableCollection`1.CollectionChanged"/> event with the provided arguments.
        /// </summary>
        /// <param name="e">Arguments  of the event being raised.</param>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Handlers move with membership so removed annotations no longer raise Changed.
            if (e.OldItems != null)
            {
                foreach (Annotation annotation in e.OldItems)
                {
                    annotation.PropertyChanged -= OnAnnotationPropertyChanged;
                }
            }
            if (e.NewItems != null)
            {
                foreach (Annotation annotation in e.NewItems)
                {
                    annotation.PropertyChanged += OnAnnotationPropertyChanged;
                }
            }

            // Listeners see CollectionChanged before Changed fires.
            base.OnCollectionChanged(e);
            OnChanged();
        }

        /// <summary>
        /// Clear raises Reset without old items, so the handlers are removed here.
        /// </summary>
        protected override void ClearItems()
        {
            foreach (Annotation annotation in this)
            {
                annotation.PropertyChanged -= OnAnnotationPropertyChanged;
            }

            base.ClearItems();
        }

        /// <summary>
        /// Called when a property of an annotation in the collection changes.
        /// </summary>
        /// <param name="sender">The annotation which changed property.</param>
        /// <param name="e">Arguments of the event being raised.</param>
        protected virtual void OnAnnotationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnChanged();
        }

        #region IEditableObject Members

        /// <summary>
        /// Begins editing.
        /// </summary>
        public void BeginEdit()
        {
            // Edits do not nest; one EndEdit ends every BeginEdit.
            _edit = true;
        }

        /// <summary>
        /// Cancels editing.
        /// </summary>
        /// <exception cref="NotSupportedException">
        /// </exception>
        public void CancelEdit()
        {
            // Changes cannot be rolled back, so cancelling always throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Ends editing.
        /// </summary>
        public void EndEdit()
        {
            if (_edit)
            {
                _edit = false;
                // Changed fires once for the whole edit, and only when something changed.
                if (_changed)
                {
                    _changed = false;
                    OnChanged();
                }
            }
        }

        #endregion

    }
}
