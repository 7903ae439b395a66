namespace Selvorix.Documents
{
    using System;

    /// <summary>
    /// A position in the text of a document: a page number (from 1) and an index into that
    /// page's <see cref="PageContent.Text"/>. Positions are ordered by page, then by index.
    /// </summary>
    public class TextPointer
    {
        private readonly int pageNumber;
        private readonly int textIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="TextPointer"/> class at the start of the
        /// document (page 0, index 0, before every page).
        /// </summary>
        public TextPointer()
            : this(0, 0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextPointer"/> class.
        /// </summary>
        /// <param name="pageNumber">The page number, from 1.</param>
        /// <param name="textIndex">The index into the page text.</param>
        public TextPointer(int pageNumber, int textIndex)
        {
            this.pageNumber = pageNumber;
            this.textIndex = textIndex;
        }

        /// <summary>
        /// Gets the page number, from 1.
        /// </summary>
        public int PageNumber
        {
            get { return this.pageNumber; }
        }

        /// <summary>
        /// Gets the index into the page text.
        /// </summary>
        public int TextIndex
        {
            get { return this.textIndex; }
        }

        /// <summary>
        /// Returns the earlier of two positions.
        /// </summary>
        public static TextPointer Min(TextPointer position1, TextPointer position2)
        {
            return Compare(position1, position2) <= 0 ? position1 : position2;
        }

        /// <summary>
        /// Returns the later of two positions.
        /// </summary>
        public static TextPointer Max(TextPointer position1, TextPointer position2)
        {
            return Compare(position1, position2) >= 0 ? position1 : position2;
        }

        public static bool operator <(TextPointer a, TextPointer b)
        {
            return Compare(a, b) < 0;
        }

        public static bool operator >(TextPointer a, TextPointer b)
        {
            return Compare(a, b) > 0;
        }

        public static bool operator <=(TextPointer a, TextPointer b)
        {
            return Compare(a, b) <= 0;
        }

        public static bool operator >=(TextPointer a, TextPointer b)
        {
            return Compare(a, b) >= 0;
        }

        /// <summary>
        /// Compares two positions: negative when <paramref name="a"/> comes first, zero when
        /// both are the same position, positive otherwise.
        /// </summary>
        internal static int Compare(TextPointer a, TextPointer b)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            if (b == null)
            {
                throw new ArgumentNullException("b");
            }

            if (a.pageNumber != b.pageNumber)
            {
                return a.pageNumber.CompareTo(b.pageNumber);
            }

            return a.textIndex.CompareTo(b.textIndex);
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}:{1}", this.pageNumber, this.textIndex);
        }
    }
}
