using System.Collections.Generic;

namespace Selvorix.Documents.IO
{
    /// <summary>
    /// Contextual information relevant to a particular production method.
    /// </summary>
    public abstract class ProcessorContext
    {
        /// <summary>
        /// Stays null until the first warning is kept, which is what HasWarnings tests.
        /// </summary>
        private List<Warning>           warnings;   // list of warnings
        /// <summary>
        /// Keyed by warning number, so a singleton number is recorded once for the life of this
        /// context.
        /// </summary>
        private Dictionary<int, Warning>    singletons; // map between singleton warnings and their numbers
        private LoadSettings settings;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="settings">Conversion settings and flags</param>
        protected ProcessorContext(LoadSettings settings)
        {
            this.settings = settings;
        }

        /// <summary>
        /// Returns true if we have any warnings.
        /// </summary>
        public bool HasWarnings
        {
            // True only once a warning has passed the filter; Warnings returns null until then.
            get { return (warnings != null); }
        }

        /// <summary>
        /// All warnings we have seen.
        /// </summary>
        public IEnumerable<Warning> Warnings
        {
            get { return warnings; }
        }

        /// <summary>
        /// A document processor encountered a warning
        /// </summary>
        /// <param name="number">Warning number.</param>
        /// <param name="text">Localized text of the warning.</param>
        /// <param name="level">Level of the warning.</param>
        /// <param name="isSingletonWarning">True if we only need the very first instance of the warning.</param>
        public void AddWarning(int number, string text, WarningLevel level, bool isSingletonWarning)
        {
            const string source = "XPS document processor";

            // Warnings rejected by the settings filter are dropped before anything is allocated or
            // recorded.
            if (!Warning.EmitWarning(number, text, level, source, settings))
            {
                return;
            }

            Warning w;

            // lazy instantiation
            if (warnings == null)
            {
                warnings = new List<Warning>();
            }

            if (isSingletonWarning)
            {
                // lazy instantiation
                if (singletons == null)
                {
                    singletons = new Dictionary<int, Warning>();
                }

                // Only the first occurrence of a singleton number is kept; later ones with other
                // text or level are ignored. A number first seen as non-singleton can still be
                // added once more as a singleton.
                if (!singletons.ContainsKey(number))
                {
                    w = new Warning();
                    w.Number = number;
                    w.Text = text;
                    w.Level = level;
                    w.Source = source;
                    singletons.Add(w.Number, w);
                    warnings.Add(w);
                }
            }
            else
            {
                // Non-singleton warnings are never deduplicated, so the same number may appear
                // many times.
                warnings.Add(new Warning { Number = number, Text = text, Level = level, Source = source });
            }
        }
    }
}
