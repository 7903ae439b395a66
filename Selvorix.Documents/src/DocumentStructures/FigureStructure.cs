/*
 * Declares a public figure element type that only in-assembly code can construct.
 */
namespace Selvorix.Documents.DocumentStructures
{
    public class FigureStructure : SemanticBasicElement
    {
        internal FigureStructure()
        {
        }
    }
}
