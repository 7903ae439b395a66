namespace Selvorix.Documents
{
    /// <summary>
    /// A range of document text between two positions. <see cref="Start"/> and
    /// <see cref="End"/> are the ends as given, <see cref="Min"/> and <see cref="Max"/> the ends
    /// in document order.
    /// </summary>
    public class TextRange
    {
        private TextPointer start;
        private TextPointer end;

        /// <summary>
        /// Initializes a new instance of the <see cref="TextRange"/> class.
        /// </summary>
        /// <param name="start">The position the range starts at.</param>
        /// <param name="end">The position the range ends at; it may come before <paramref name="start"/>.</param>
        public TextRange(TextPointer start, TextPointer end)
        {
            this.start = start;
            this.end = end;
        }

        /// <summary>
        /// Gets the position the range starts at.
        /// </summary>
        public TextPointer Start
        {
            get { return this.start; }
        }

        /// <summary>
        /// Gets the position the range ends at.
        /// </summary>
        public TextPointer End
        {
            get { return this.end; }
        }

        /// <summary>
        /// Gets the earlier end of the range.
        /// </summary>
        public TextPointer Min
        {
            get { return IsEmpty ? this.start : TextPointer.Min(this.start, this.end); }
        }

        /// <summary>
        /// Gets the later end of the range.
        /// </summary>
        public TextPointer Max
        {
            get { return IsEmpty ? this.end : TextPointer.Max(this.start, this.end); }
        }

        /// <summary>
        /// Gets a value indicating whether the range holds no text: an end is missing or both
        /// ends are the same position.
        /// </summary>
        public bool IsEmpty
        {
            get { return this.start == null || this.end == null || TextPointer.Compare(this.start, this.end) == 0; }
        }

        /// <summary>
        /// Determines whether a position lies within the range, ends included.
        /// </summary>
        /// <param name="position">The position.</param>
        public bool Contains(TextPointer position)
        {
            if (position == null || this.start == null || this.end == null)
            {
                return false;
            }

            return position >= Min && position <= Max;
        }

        /// <summary>
        /// Sets both ends; used by <see cref="TextSelection"/>.
        /// </summary>
        internal void SetEnds(TextPointer start, TextPointer end)
        {
            this.start = start;
            this.end = end;
        }
    }
}
