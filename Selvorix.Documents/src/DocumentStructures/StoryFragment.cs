using System.Collections.Generic;
using Selvorix.Documents.DocumentStructures;

namespace Selvorix.Documents.DocumentStructures
{
    /// <summary>
    /// Represents a part of a story.
    /// </summary>
    public class StoryFragment
    {
        /// <summary>
        /// Created only inside the library, which fills in every property.
        /// </summary>
        internal StoryFragment()
        {
        }

        /// <summary>
        /// Gets the name of the story.
        /// </summary>
        /// <value>The name of the story.</value>
        public string StoryName { get; internal set; }
        
        /// <summary>
        /// Gets the name of the fragment.
        /// </summary>
        /// <value>The name of the fragment.</value>
        public string FragmentName { get; internal set; }
        
        /// <summary>
        /// Gets the type of the fragment.
        /// </summary>
        /// <value>The type of the fragment.</value>
        public FragmentType FragmentType { get; internal set; }
        
        /// <summary>
        /// Gets the block elements of the fragment.
        /// </summary>
        /// <value>The block elements.</value>
        public IEnumerable<BlockElement> BlockElements { get; internal set; }
    }
}
