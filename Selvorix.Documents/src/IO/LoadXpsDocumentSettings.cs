using System.Windows;
using Selvorix.Documents.Annotations.Storage;

namespace Selvorix.Documents.IO
{
    /// <summary>
    /// Defines settings that are required to
    /// load a single XPS document.
    /// </summary>
    public class LoadXpsDocumentSettings : LoadSettings
    {
        /// <summary>
        /// All three options default to false, so a plain instance loads only the document itself.
        /// </summary>
        private bool includePropertiesValue;
        private bool includeDocumentStructuresValue;
        private bool includeAnnotationsValue;

        /// <summary>
        /// Gets or sets a value indicating whether the document's properties
        /// should be loaded as well.
        /// </summary>
        /// <value>
        ///   <c>True</c> if the properties should be loaded; otherwise, <c>false</c>.
        /// </value>
        public bool IncludeProperties
        {
            // When false, package properties are not requested.
            get { return includePropertiesValue; }
            set { includePropertiesValue = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the document structures 
        /// should be loaded as well.
        /// </summary>
        /// <value>
        ///   <c>True</c> if the document structures should be loaded; otherwise, <c>false</c>.
        /// </value>
        public bool IncludeDocumentStructures
        {
            // When false, the document structures part is not requested.
            get { return includeDocumentStructuresValue; }
            set { includeDocumentStructuresValue = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether annotations
        /// should be loaded as well.
        /// </summary>
        /// <value>
        ///   <c>True</c> if the annotations should be loaded; otherwise, <c>false</c>.
        /// </value>
        public bool IncludeAnnotations
        {
            // When false, annotations are not requested.
            get { return includeAnnotationsValue; }
            set { includeAnnotationsValue = value; }
        }
   }
}
