using Selvorix.Documents.DocumentStructures;

namespace Selvorix.Documents.DocumentStructures
{
    /// <summary>
    /// Represents extra semantic information for a <see cref="TableCell"/> element.
    /// </summary>
    public class TableCellStructure : SemanticBasicElement
    {
        /// <summary>
        /// Created only inside the library; ColumnSpan and RowSpan stay 0 unless set there.
        /// </summary>
        internal TableCellStructure()
        {
        }

        /// <summary>
        /// Gets the column span.
        /// </summary>
        /// <value>The column span.</value>
        public int ColumnSpan
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets the row span.
        /// </summary>
        /// <value>The row span.</value>
        public int RowSpan
        {
            get;
            internal set;
        }
    }
}
