namespace Selvorix.Documents.DocumentStructures
{
    using System.Collections.Generic;

    /// <summary>
    /// Represents a Semantic Basic element in the content.
    /// </summary>
    public class SemanticBasicElement : BlockElement
    {
        private IEnumerable<BlockElement> blockElements;

        /// <summary>
        /// Initializes a new instance of the <see cref="SemanticBasicElement"/> class.
        /// </summary>
        internal SemanticBasicElement()
        {
        }

        public IEnumerable<BlockElement> BlockElements
        {
            get
            {
                // Returns null until the library assigns child block elements.
                return this.blockElements;
            }

            internal set
            {
                this.blockElements = value;
            }
        }
    }

    /// <summary>
    /// Represents a List in the Semantic Structure.
    /// </summary>
    public class ListStructure : SemanticBasicElement
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ListStructure"/> class.
        /// </summary>
        internal ListStructure()
        {
        }
    }
}
