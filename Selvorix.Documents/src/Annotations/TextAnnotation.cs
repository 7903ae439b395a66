namespace Selvorix.Documents.Annotations
{
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Windows;
    using System.Windows.Documents;
    using Selvorix.Documents.Annotations.Storage;

    /// <summary>
    /// An annotation over ranges of document text, drawn glyph run by glyph run.
    /// </summary>
    public abstract class TextAnnotation : Annotation
    {
        private readonly ObservableCollection<TextRange> textRanges;

        /// <summary>
        /// Initializes a new text annotation with no ranges.
        /// </summary>
        protected TextAnnotation()
        {
            this.textRanges = new ObservableCollection<TextRange>();
            this.textRanges.CollectionChanged += OnTextRangesChanged;
        }

        /// <summary>
        /// Gets the text ranges the annotation covers. A change raises
        /// <see cref="Annotation.PropertyChanged"/> for "TextRanges", so the store redraws it.
        /// </summary>
        public Collection<TextRange> TextRanges
        {
            get { return this.textRanges; }
        }

        /// <summary>
        /// Removes the given range from every annotation of type <typeparamref name="T"/> in the
        /// store, and removes the annotations left with no text.
        /// </summary>
        /// <typeparam name="T">The type of annotations to clip.</typeparam>
        /// <param name="store">The store.</param>
        /// <param name="range">The range to clear.</param>
        public static void ClipTextAnnotation<T>(AnnotationStore store, TextRange range) where T : TextAnnotation
        {
            if (store == null)
            {
                throw new System.ArgumentNullException("store");
            }

            if (range == null)
            {
                throw new System.ArgumentNullException("range");
            }

            // Copied first because annotations are removed while the store is walked.
            foreach (T annotation in store.OfType<T>().ToArray())
            {
                if (annotation.TextRanges.Clip(range) && annotation.TextRanges.IsEmpty())
                {
                    store.Remove(annotation);
                }
            }
        }

        /// <summary>
        /// Determines whether any of the ranges touches the given page.
        /// </summary>
        /// <param name="pageNumber">The page number, from 1.</param>
        public override bool ContainsPage(int pageNumber)
        {
            return this.textRanges.Any(range => !range.IsEmpty
                && range.Min.PageNumber <= pageNumber && range.Max.PageNumber >= pageNumber);
        }

        /// <summary>
        /// Draws the annotation over each glyph run of the page that one of the ranges covers.
        /// </summary>
        /// <param name="context">The page and the layers to draw on.</param>
        public override void RenderAnnotation(AnnotationRenderContext context)
        {
            if (context == null)
            {
                throw new System.ArgumentNullException("context");
            }

            FixedPage page = context.Page;
            foreach (Glyphs glyphs in page.AllGlyphs)
            {
                foreach (TextRange range in this.textRanges)
                {
                    Rect rectangle = page.Intersect(glyphs, range);
                    if (!rectangle.IsEmpty)
                    {
                        RenderGlyphsAnnotation(context, glyphs, rectangle);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the annotation over one glyph run.
        /// </summary>
        /// <param name="context">The page and the layers to draw on.</param>
        /// <param name="glyphs">The glyph run.</param>
        /// <param name="rectangle">The covered part of the run, in page coordinates.</param>
        protected abstract void RenderGlyphsAnnotation(AnnotationRenderContext context, Glyphs glyphs, Rect rectangle);

        private void OnTextRangesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("TextRanges");
        }
    }
}
