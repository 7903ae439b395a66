namespace Selvorix.Documents
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Collection of <see cref="Warning"/> items.
    /// </summary>
    public class WarningCollection : List<Warning>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WarningCollection"/> class.
        /// </summary>
        public WarningCollection()
        {
        }
    }
}
