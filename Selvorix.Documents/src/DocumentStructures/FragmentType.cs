namespace Selvorix.Documents.DocumentStructures
{
    /// <summary>
    /// Represents the type of a DocumentFragment
    /// </summary>
    public enum FragmentType
    {
        /// <summary>
        /// Fragment is a content fragment
        /// </summary>
        Content = 0,
        /// <summary>
        /// Fragment is a header fragment
        /// </summary>
        Header = 1,
        /// <summary>
        /// Fragment is a footer fragment
        /// </summary>
        Footer = 2,
    }
}
