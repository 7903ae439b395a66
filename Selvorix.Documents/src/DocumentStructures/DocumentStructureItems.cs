using System.Windows;
using System.Windows.Browser;
using Selvorix.Documents.IO;
namespace Selvorix.Documents.DocumentStructures
{
    /// <summary>
    /// Represents a table structure within the structures part.
    /// </summary>
    public class TableStructure : SemanticBasicElement
    {
        /// <summary>
        /// The internal constructor keeps these structures from being created outside the library.
        /// </summary>
        internal TableStructure() { }
    }
    /// <summary>
    /// Represents a structure of a table row group in the structures part.
    /// </summary>
    public class TableRowGroupStructure : SemanticBasicElement
    {
        internal TableRowGroupStructure() { }
    }
    /// <summary>
    /// Represents a structure of a story break in the structures part.
    /// </summary>
    public class StoryBreak : BlockElement
    {
        /// <summary>
        /// Unlike the table structures, this derives from BlockElement rather than
        /// SemanticBasicElement.
        /// </summary>
        internal StoryBreak() { }
    }
}
