namespace Selvorix.Documents.Annotations.Storage
{
    using System.Xml.Linq;

    /// <summary>
    /// Element names of the stored annotation format.
    /// </summary>
    public static class AnnotationElementNames
    {
        /// <summary>
        /// The name of the element that holds the authors of an annotation, and of each author
        /// element inside it.
        /// </summary>
        public static readonly XName Author = XName.Get("Author", AnnotationStore.NamespaceAnnotations);
    }
}
