namespace Selvorix.Documents.DocumentStructures
{
    using System.Collections.Generic;

    /// <summary>
    /// A story of the document structure: its name and the fragments it is made of, in order.
    /// </summary>
    public class Story
    {
        internal Story()
        {
        }

        public string StoryName { get; internal set; }

        public IEnumerable<StoryFragmentReference> Fragments { get; internal set; }
    }
}
