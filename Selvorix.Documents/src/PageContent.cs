namespace Selvorix.Documents
{
    using System;
    using System.Collections.Generic;
    using Selvorix.Documents.DocumentStructures;

    /// <summary>
    /// Page Content part.
    /// </summary>
    public class PageContent : XpsPart
    {
        /// <summary>
        /// Collection of Story Fragments
        /// </summary>
        private IEnumerable<StoryFragment> storyFragments;

        /// <summary>
        /// Holds the full page text, which is what searches run against.
        /// </summary>
        private string text;
        private string name;
        private bool hasOutline;

        private FixedDocument document;
        private int pageNumber;
        private double width;
        private double height;
        private IEnumerable<LinkTarget> linkTargets;
        private bool isStoryFragmentPartLoaded;
        private string source;

        /// <summary>
        /// Initializes a new instance of the <see cref="PageContent"/> class.
        /// </summary>
        internal PageContent(XpsDocument owner, Uri uri)
            : base(owner, uri)
        {
        }

        /// <summary>
        /// Gets or sets the Name attribute of this PageContent.
        /// </summary>
        internal string Name
        {
            get
            {
                // Internal only, so the page name is not part of the public surface.
                return name;
            }

            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this PageContent has an associated outline.
        /// </summary>
        internal bool HasOutline
        {
            get
            {
                return hasOutline;
            }

            set
            {
                hasOutline = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the page's relationships (and with them its
        /// story fragments) have been loaded.
        /// </summary>
        internal bool IsStoryFragmentPartLoaded
        {
            get { return isStoryFragmentPartLoaded; }
            set { isStoryFragmentPartLoaded = value; }
        }

        /// <summary>
        /// Gets or sets the raw markup of the page part, when it has been read already; the page
        /// parser then uses it instead of reading the part again.
        /// </summary>
        internal string Source
        {
            get { return source; }
            set { source = value; }
        }

        /// <summary>
        /// Gets the Document parent.
        /// </summary>
        public FixedDocument Document
        {
            get
            {
                return document;
            }

            internal set
            {
                document = value;
            }
        }

        /// <summary>
        /// Gets the page number within the document.  Numbered from 1.
        /// </summary>
        public int PageNumber
        {
            get
            {
                // Page numbers start at 1, so index-based code must subtract one.
                return pageNumber;
            }

            internal set
            {
                pageNumber = value;
            }
        }

        /// <summary>
        /// Gets the Width of the page.
        /// </summary>
        public double Width
        {
            get
            {
                return width;
            }

            internal set
            {
                width = value;
            }
        }

        /// <summary>
        /// Gets the Height of the page.
        /// </summary>
        public double Height
        {
            get
            {
                return height;
            }

            internal set
            {
                height = value;
            }
        }

        /// <summary>
        /// Gets the LinkTargets referenced by the PageContent
        /// </summary>
        public IEnumerable<LinkTarget> LinkTargets
        {
            // Returns null until the library assigns link targets.
            get { return linkTargets; }
            internal set { linkTargets = value; }
        }

        /// <summary>
        /// Gets a collection of Story Fragment(s).
        /// </summary>
        public IEnumerable<StoryFragment> StoryFragments
        {
            get
            {
                return this.storyFragments;
            }

            internal set
            {
                // Change notification is raised only when the reference changes; changing the
                // contents of the same sequence raises nothing.
                if (this.storyFragments != value)
                {
                    this.storyFragments = value;
                    this.OnPropertyChanged("StoryFragments");
                }
            }
        }

        /// <summary>
        /// Gets the text comprising the entire page.
        /// </summary>
        public string Text
        {
            get
            {
                return this.text;
            }

            internal set
            {
                // Uses an ordinal comparison, so a null and an empty string count as different and
                // assigning between them raises a notification.
                if (!string.Equals(this.text, value))
                {
                    this.text = value;
                    this.OnPropertyChanged("Text");
                }
            }
        }
    }
}
