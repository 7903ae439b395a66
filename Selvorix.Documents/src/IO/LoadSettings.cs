namespace Selvorix.Documents.IO
{
    /// <summary>
    /// Settings shared by every loading operation: which warnings are reported, and whether they
    /// are raised as errors.
    /// </summary>
    public abstract class LoadSettings
    {
        /// <summary>
        /// Gets or sets the levels of the warnings to report. Defaults to
        /// <see cref="Selvorix.Documents.WarningLevel.None"/>: no warning is reported.
        /// </summary>
        public WarningLevel WarningLevel { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a reported warning is thrown as an
        /// <see cref="XpsClientException"/> instead.
        /// </summary>
        public bool TreatWarningsAsErrors { get; set; }
    }
}
