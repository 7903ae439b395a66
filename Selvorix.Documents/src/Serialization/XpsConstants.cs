namespace Selvorix.Documents.Serialization
{
    using Selvorix.Documents.Annotations.Storage;

    /// <summary>
    /// XML namespaces of the parts this library writes.
    /// </summary>
    public static class XpsConstants
    {
        /// <summary>
        /// The namespace of the annotation elements, the same as that of the annotation store.
        /// </summary>
        public const string AnnotationsNamespace = AnnotationStore.NamespaceAnnotations;
    }
}
