using System;

namespace Selvorix.Documents.DocumentStructures
{
	/// <summary>
	/// An Outline Entry that holds information about the outline of a document.
	/// </summary>
	public class OutlineEntry
	{
        /// <summary>
        /// OutlineLevel of the OutlineEntry.
        /// </summary>
        private int? outlineLevel;

        /// <summary>
        /// Target Uri for the OutlineEntry.
        /// </summary>
        private Uri outlineTarget;

		/// <summary>
        /// Description for the OutlineEntry.
		/// </summary>
		private string description;

        /// <summary>
        /// EntryIndex for the OutlineEntry.
        /// </summary>
        private int entryIndex;

		/// <summary>
		/// Initializes a new instance of the OutlineEntry class.
		/// </summary>
		internal OutlineEntry()
		{
		}

        /// <summary>
        /// Gets the OutlineLevel for the OutlineEntry.
        /// </summary>
        public int? OutlineLevel
        {
            get
            {
                return this.outlineLevel;
            }

            internal set
            {
                // The level is nullable, so an entry can have no level, which is distinct from
                // level 0.
                this.outlineLevel = value;
            }
        }

        /// <summary>
        /// Gets the target Uri of the OutlineEntry.
        /// </summary>
        public Uri OutlineTarget
        {
            get
            {
                return this.outlineTarget;
            }

            internal set
            {
                // Target of the entry, used to navigate when the outline entry is chosen.
                this.outlineTarget = value;
            }
        }

		/// <summary>
        /// Gets the Description of the OutlineEntry.
		/// </summary>
		public string Description
		{
			get
			{
				return this.description;
			}

			internal set
			{
				this.description = value;
			}
		}

        /// <summary>
        /// Gets the EntryIndex of the OutlineEntry.
        /// </summary>
        public int EntryIndex
        {
            get
            {
                return this.entryIndex;
            }

            internal set
            {
                // Public read, internal write, like the other members of this class.
                this.entryIndex = value;
            }
        }
	}
}
