/*
 * Edits the highlight annotations in an annotation service's store for the current text selection.
 * Both public methods first check that the service exists and is enabled. When the selection is
 * not empty, each one wraps its store changes in one BeginEdit/EndEdit pair. Existing highlights
 * are clipped against the selection first, and creation then adds a new highlight over it. An
 * empty selection leaves the store untouched, and creation then returns null.
 */
using System.Linq;
using System.Windows.Media;
using Selvorix.Documents.Annotations;
using Selvorix.Documents.Annotations.Storage;

namespace Selvorix.Documents.Annotations
{
    public static class AnnotationHelper
    {
        static void VerifyService(AnnotationService service)
        {
            if (service == null)
                throw new System.ArgumentNullException("service");
            if (!service.IsEnabled)
                throw new System.InvalidOperationException(Resources.AnnotationServiceNotEnabled);
        }

        static void ClipAnnotationsToRange(AnnotationStore store, TextRange range)
        {
            // The highlights are copied to an array so the loop can call store.Remove without
            // enumerating the store while it changes.
            var annotations = store.OfType<Highlight>().ToArray();
            for (int index = 0; index < annotations.Length; index++ )
            {
                var h = annotations[index];
                if (h.TextRanges.Clip(range))
                {
                    // A highlight is removed only when Clip reports true and its ranges are left
                    // empty afterwards.
                    if (h.TextRanges.IsEmpty())
                    {
                        store.Remove(h);
                    }
                }
            }
        }

        public static void ClearHighlightsForSelection(AnnotationService service)
        {
            VerifyService(service);
            if (!service.TextContainer.Selection.IsEmpty)
            {
                service.Store.BeginEdit();
                ClipAnnotationsToRange(service.Store, service.TextContainer.Selection);
                service.Store.EndEdit();
            }
        }

        public static Annotation CreateHighlightForSelection(AnnotationService service, string author, Color? highlightBackground)
        {
            VerifyService(service);
            if (!service.TextContainer.Selection.IsEmpty)
            {
                service.Store.BeginEdit();
                ClipAnnotationsToRange(service.Store, service.TextContainer.Selection);
                var annotation = new Highlight();
                // The new highlight gets a clone of the selection rather than the selection object
                // itself.
                annotation.TextRanges.Add(service.TextContainer.Selection.Clone());
                if (author != null)
                    annotation.Authors.Add(author);
                if (highlightBackground.HasValue)
                    annotation.Background = highlightBackground.Value;
                service.Store.Add(annotation);
                service.Store.EndEdit();
                return annotation;
            }
            return null;
        }
    }
}
