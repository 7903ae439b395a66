/*
 * Converts text annotations to and from XML and creates them from the current text selection. The
 * sealed Read and Write methods extend the base element with TextRange children, then call the two
 * abstract hooks for type-specific attributes, so a subclass only implements those hooks.
 * CreateTextAnnotationForSelection does the clipping, creation and storing inside one store edit.
 */
namespace Selvorix.Documents.Annotations.Storage
{
    using System;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// Provides a factory that can store and retreive <see cref="TextAnnotation" />.
    /// </summary>
    public abstract class TextAnnotationFactory<T> : AnnotationFactory<T>
        where T : TextAnnotation
    {
        protected abstract void ReadAnnotationProperties(T annotation, XElement source);

        protected abstract void WriteAnnotationProperties(T annotation, XElement target);

        public TextAnnotationFactory(XName annotationType)
            : base(annotationType)
        {

        }

        protected sealed override T Read(XElement element)
        {
            var annotation = base.Read(element);
            // Descendants finds TextRange elements at any depth, including inside the TextRanges
            // wrapper that Write creates; a missing position attribute makes the int cast throw.
            foreach (var range in element.Descendants(XName.Get("TextRange", AnnotationStore.NamespaceAnnotations))
                .Select(c => new TextRange(new TextPointer((int)c.Attribute("StartPageNumber"), (int)c.Attribute("StartTextIndex")), new TextPointer((int)c.Attribute("EndPageNumber"), (int)c.Attribute("EndTextIndex")))))
            {
                annotation.TextRanges.Add(range);
            }
            // Runs after the ranges are added, so the subclass hook receives an annotation whose
            // ranges are already filled in.
            ReadAnnotationProperties(annotation, element);
            return annotation;
        }

        protected sealed override XElement Write(T annotation)
        {
            var element = base.Write(annotation);
            // Writes one TextRanges wrapper with a TextRange child per range; an annotation with
            // no ranges still gets an empty wrapper.
            element.Add(new XElement(XName.Get("TextRanges", AnnotationStore.NamespaceAnnotations), from range in annotation.TextRanges select new XElement(XName.Get("TextRange", AnnotationStore.NamespaceAnnotations), 
                    new XAttribute("StartPageNumber", range.Start.PageNumber),
                    new XAttribute("StartTextIndex", range.Start.TextIndex),
                    new XAttribute("EndPageNumber", range.End.PageNumber),
                    new XAttribute("EndTextIndex", range.End.TextIndex))));
            WriteAnnotationProperties(annotation, element);
               
            return element;
        }

        /// <summary>
        /// Creates the annotation and save it in the given annotation service. The text selection in annotation service will be cleared.
        /// </summary>
        /// <param name="service">An instance of the <see cref="AnnotationService" /> class.</param>
        /// <returns>The <see cref="TextAnnotation" /> object.</returns>
        public T CreateTextAnnotationForSelection(AnnotationService service)
        {
            if (service == null || !service.IsEnabled)
                throw new InvalidOperationException();
            // An empty selection returns null (the default for T) before any edit is opened on the
            // store.
            if (service.TextContainer.Selection.IsEmpty)
                return default(T);
            service.Store.BeginEdit();
            // Clipping happens before the new range is added, and both steps fall within the same
            // BeginEdit/EndEdit pair.
            TextAnnotation.ClipTextAnnotation<T>(service.Store, service.TextContainer.Selection);
            var annotation = CreateAnnotation();
            annotation.TextRanges.Add(service.TextContainer.Selection.Clone());
            service.Store.Add(annotation);
            service.Store.EndEdit();
            return annotation;
        }
    }
}
