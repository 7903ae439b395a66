namespace Selvorix.Documents.Annotations.Storage
{
    using System.Xml.Linq;

    /// <summary>
    /// Names of the attributes every stored annotation carries.
    /// </summary>
    public static class AnnotationAttributeNames
    {
        public static readonly XName AttributeId = XName.Get("Id");

        public static readonly XName AttributeCreationTime = XName.Get("CreationTime");

        public static readonly XName AttributeLastModificationTime = XName.Get("LastModificationTime");
    }
}
