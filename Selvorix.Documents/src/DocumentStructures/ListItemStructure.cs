namespace Selvorix.Documents.DocumentStructures
{
    /// <summary>
    /// Represents a list item.
    /// </summary>
    public class ListItemStructure : SemanticBasicElement
    {
        /// <summary>
        /// Created only by the library while it reads document structure.
        /// </summary>
        internal ListItemStructure()
        {
        }

        /// <summary>
        /// Gets the marker set in the document.
        /// </summary>
        public string Marker { get; internal set; }
    }
}
