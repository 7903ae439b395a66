namespace Selvorix.Documents.DocumentStructures
{
    /// <summary>
    /// Represents a table row.
    /// </summary>
    public class TableRowStructure : SemanticBasicElement
    {
        internal TableRowStructure()
        {
        }
    }
}
