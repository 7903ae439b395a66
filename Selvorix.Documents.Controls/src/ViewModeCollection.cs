namespace Selvorix.Documents.Controls
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;


    /// <summary>
    /// Provides a collection of supported view modes.
    /// </summary>
    public class ViewModeCollection : ObservableCollection<ViewMode>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ViewModeCollection"/> class.
        /// </summary>
        public ViewModeCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewModeCollection"/> class.
        /// </summary>
        /// <param name="modes">The modes to include in this collection.</param>
        public ViewModeCollection(IEnumerable<ViewMode> modes)
        {
            // A null sequence gives an empty collection instead of throwing.
            if (modes != null)
            {
                foreach (var mode in modes)
                {
                    // Added one at a time in source order. Duplicates are kept.
                    this.Add(mode);
                }
            }
        }
    }
}
