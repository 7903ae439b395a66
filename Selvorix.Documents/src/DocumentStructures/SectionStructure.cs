using Selvorix.Documents.DocumentStructures;

namespace Selvorix.Documents.DocumentStructures
{
    /// <summary>
    /// Represents extra semantic information for a <see cref="Section"/> element.
    /// </summary>
    public class SectionStructure : SemanticBasicElement
    {
        /// <summary>
        /// Carries no data of its own beyond SemanticBasicElement; created only inside the library.
        /// </summary>
        internal SectionStructure()
        {
        }
    }
}
