/*
 * Holds a fragment name and a page number, settable only inside the assembly.
 */
namespace Selvorix.Documents.DocumentStructures
{
    public class StoryFragmentReference
    {
        internal StoryFragmentReference()
        {
        }

        public string FragmentName { get; internal set; }

        public int Page { get; internal set; }
    }
}
