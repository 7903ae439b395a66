namespace Selvorix.Documents.Search
{
    /// <summary>
    /// Represents the search direction
    /// </summary>
    public enum SearchDirection
    {
        /// <summary>
        /// Search from the end of the worded text in the reverse direction.
        /// </summary>
        Backward,

        /// <summary>
        /// Search from the end of the worded text in the direction in which characters are stored.
        /// </summary>
        Forward
    }
}
