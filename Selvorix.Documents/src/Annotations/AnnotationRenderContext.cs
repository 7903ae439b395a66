/*
 * Bundles the fixed page, its two annotation canvases, the glyph clip geometry and the annotation
 * store, so annotation rendering gets them as one object whose properties can only be set here.
 */
namespace Selvorix.Documents.Annotations
{
    using System.Windows.Controls;
    using System.Windows.Media;
    using Selvorix.Documents.Annotations.Storage;

    public class AnnotationRenderContext
    {
        /// <summary>
        /// Arguments are stored exactly as given, with no null checks, so any property may be null
        /// and callers must allow for that.
        /// </summary>
        public AnnotationRenderContext(FixedPage page, Canvas annotationLayer, Canvas annotationAdornerLayer, GeometryGroup glyphsClip, AnnotationStore store)
        {
            Page = page;
            AnnotationLayer = annotationLayer;
            AnnotationAdornerLayer = annotationAdornerLayer;
            GlyphsClip = glyphsClip;
            AnnotationStore = store;
        }

        public FixedPage Page { get; private set; }

        public Canvas AnnotationLayer { get; private set; }

        public Canvas AnnotationAdornerLayer { get; private set; }

        public AnnotationStore AnnotationStore { get; private set; }

        /// <summary>
        /// Gets a clip geometry to hide the annotations over glyphs.
        /// </summary>
        public GeometryGroup GlyphsClip { get; private set; }
    }
}
