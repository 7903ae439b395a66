/*
 * Converts one kind of annotation, identified by AnnotationType, between Annotation objects and
 * their XElement form.
 */
using System.Xml.Linq;

namespace Selvorix.Documents.Annotations.Storage
{
    public interface IAnnotationFactory
    {
        XName AnnotationType { get; }

        Annotation ReadAnnotation(XElement element);

        XElement WriteAnnotation(Annotation annotation);
    }
}
