using System;


namespace Selvorix.Documents
{
    /// <summary>
    /// The warning level defines the severity that is reported when parsing XPS documents.
    /// </summary>
    [Flags]
    public enum WarningLevel
    {
        /// <summary>
        /// No warnings or exceptions shall be reported.
        /// </summary>
        None = 0x0,

        /// <summary>
        /// Severe exceptions shall be reported.
        /// With this setting only parts of the document can be parsed, documents errored due to this exception
        /// are not viewable at all.
        /// </summary>
        Severe = 0x1,

        /// <summary>
        /// Exceptions that might lead to incorrect document visuals shall be reported.
        /// </summary>
        Medium = 0x2,

        /// <summary>
        /// All information reported on document parsing, such as serialization errors, shall be reported.
        /// </summary>
        Information = 0x4,

        /// <summary>
        /// Only severe and medium exceptions shall be reported from document parsing.
        /// </summary>
        SevereAndMedium = Severe | Medium,

        /// <summary>
        /// All exceptions and information shall be reported.
        /// </summary>
        All = Information | Medium | Severe,
    }
}
