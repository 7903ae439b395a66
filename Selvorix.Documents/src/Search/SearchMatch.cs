namespace Selvorix.Documents.Search
{
    using System;

    /// <summary>
    /// Represents a single sequence of characters found in a text.
    /// </summary>
    public struct SearchMatch
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SearchMatch"/> struct.
        /// </summary>
        /// <param name="index">The index of the first character of the matching sequence.</param>
        /// <param name="length">The length of the matching character sequence.</param>
        /// <param name="value">The matching character sequence.</param>
        public SearchMatch(int index, int length, string value)
            : this()
        {
            // Index and length are taken as given, with no check against the text or against
            // Value.
            this.Index = index;
            this.Length = length;
            // Calling this() first is required because a struct constructor must assign every
            // auto-property backing field.
            this.Value = value;
        }

        /// <summary>
        /// Gets the index of the first character of the matching sequence.
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// Gets the length of the matching character sequence.
        /// </summary>
        public int Length { get; private set; }

        /// <summary>
        /// Gets the matching character sequence.
        /// </summary>
        public string Value { get; private set; }
    }
}
