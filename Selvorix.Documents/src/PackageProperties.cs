using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Selvorix.Documents
{
    /// <summary>
    /// Represents the core properties of a XPS Document. For more details, see <see cref="http://dublincore.org/documents/dces/"/>.
    /// </summary>
    public class PackageProperties : IEnumerable<KeyValuePair<string, string>>
    {
        /// <summary>
        /// Title, subject, creator and similar properties come from this namespace.
        /// </summary>
        private const string DublinCorePrefix = "http://purl.org/dc/elements/1.1/";
        /// <summary>
        /// Only the created and modified dates come from this namespace.
        /// </summary>
        private const string DublinTermsPrefix = "http://purl.org/dc/terms/";
        /// <summary>
        /// Package-specific fields such as keywords, revision and lastPrinted come from this
        /// namespace.
        /// </summary>
        private const string OpcCorePropertiesPrefix = "http://schemas.openxmlformats.org/package/2006/metadata/core-properties";

        /// <summary>
        /// Keyed by full XName, so properties with the same local name in different namespaces stay
        /// distinct.
        /// </summary>
        private Dictionary<XName, string> propertiesValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="PackageProperties"/> class.
        /// </summary>
        /// <param name="properties">The properties.</param>
        internal PackageProperties(IEnumerable<KeyValuePair<XName, string>> properties)
        {
            propertiesValue = new Dictionary<XName, string>();

            // A repeated name keeps its last value instead of throwing.
            foreach (var property in properties)
                propertiesValue[property.Key] = property.Value;
        }

        /// <summary>
        /// Absent properties give null, so every string property returns null when the package
        /// lacks it.
        /// </summary>
        private string Lookup(XName name)
        {
            string value;
            if (propertiesValue.TryGetValue(name, out value))
                return value;
            return null;
        }

        /// <summary>
        /// Missing, empty or unparsable dates all give null rather than throwing.
        /// </summary>
        private DateTime? LookupDate(XName name)
        {
            var value = Lookup(name);
            if (!string.IsNullOrEmpty(value))
            {
                DateTime result;
                // Parsing uses the current culture and accepts any format DateTime understands.
                if (DateTime.TryParse(value, out result))
                    return result;
            }

            return null;
        }

        /// <summary>
        /// Gets a weakly structured string for describing the document.
        /// </summary>
        /// <value>The category of the document.</value>
        public string Category
        {
            get { return Lookup(XName.Get("category", OpcCorePropertiesPrefix)); }
        }

        /// <summary>
        /// Gets the status (draft, reviewed, final, etc.) of the resource described by this package.
        /// </summary>
        /// <value>The status of the resource, as described by this package.</value>
        public string ContentStatus
        {
            get { return Lookup(XName.Get("contentStatus", OpcCorePropertiesPrefix)); }
        }

        /// <summary>
        /// Gets the nature or genre of the resource content of the package.
        /// </summary>
        /// <value>The nature or genre of the resource content of the package.</value>
        /// <seealso cref="http://openxmlcomm.org/wiki/Open_Packaging_Conventions_White_Paper"/>
        public string ContentType
        {
            get { return Lookup(XName.Get("contentType", OpcCorePropertiesPrefix)); }
        }

        /// <summary>
        /// Gets the creation date.
        /// </summary>
        /// <value>The creation date.</value>
        public DateTime? Created
        {
            get { return LookupDate(XName.Get("created", DublinTermsPrefix)); }
        }

        /// <summary>
        /// Gets the creator.
        /// </summary>
        /// <value>The creator.</value>
        public string Creator
        {
            get { return Lookup(XName.Get("creator", DublinCorePrefix)); }
        }

        /// <summary>
        /// Gets an explanation of the content of the package.
        /// </summary>
        /// <value>The description of the package contents.</value>
        public string Description
        {
            get { return Lookup(XName.Get("description", DublinCorePrefix)); }
        }

        /// <summary>
        /// Gets an unambiguous value that references the package.
        /// </summary>
        /// <value>An unambiguous value that references the package.</value>
        public string Identifier
        {
            get { return Lookup(XName.Get("identifier", DublinCorePrefix)); }
        }

        /// <summary>
        /// Gets delimited lists of words representing the core subjects of the document.
        /// </summary>
        /// <value>The delimited list(s) of words.</value>
        public string Keywords
        {
            get { return Lookup(XName.Get("keywords", OpcCorePropertiesPrefix)); }
        }

        /// <summary>
        /// Gets the language of the resource content of the package.
        /// </summary>
        /// <value>The language of the resource of the package.</value>
        public string Language
        {
            get { return Lookup(XName.Get("language", DublinCorePrefix)); }
        }

        /// <summary>
        /// Gets the name of the user who last modified the package contents.
        /// </summary>
        /// <value>The user who last modified the package.</value>
        public string LastModifiedBy
        {
            get { return Lookup(XName.Get("lastModifiedBy", OpcCorePropertiesPrefix)); }
        }

        /// <summary>
        /// Gets the date and time of the last printing of the package contents.
        /// </summary>
        /// <value>The date of the last time the package content was printed.</value>
        public DateTime? LastPrinted
        {
            get { return LookupDate(XName.Get("lastPrinted", OpcCorePropertiesPrefix)); }
        }

        /// <summary>
        /// Gets the modification date.
        /// </summary>
        /// <value>The modification date.</value>
        public DateTime? Modified
        {
            get { return LookupDate(XName.Get("modified", DublinTermsPrefix)); }
        }

        /// <summary>
        /// Gets the revision number of the content described by the package or the version of the package.
        /// </summary>
        /// <value>The revision number of the content described by the package or the version of the package.</value>
        public string Revision
        {
            get { return Lookup(XName.Get("revision", OpcCorePropertiesPrefix)); }
        }

        /// <summary>
        /// Gets the topic of the package content.
        /// </summary>
        /// <value>The subject of the package content.</value>
        public string Subject
        {
            get { return Lookup(XName.Get("subject", DublinCorePrefix)); }
        }

        /// <summary>
        /// Gets the name given to the package.
        /// </summary>
        /// <value>The title of the package.</value>
        public string Title
        {
            get { return Lookup(XName.Get("title", DublinCorePrefix)); }
        }

        /// <summary>
        /// Gets the version number of the package.
        /// </summary>
        /// <value>The version number of the package.</value>
        public string Version
        {
            get { return Lookup(XName.Get("version", OpcCorePropertiesPrefix)); }
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Collections.Generic.IEnumerator`1"/> that can be used to iterate through the collection.
        /// </returns>
        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            // Only local names are exposed, so two entries from different namespaces can share a
            // key in this sequence.
            return propertiesValue.Select(p => new KeyValuePair<string, string>(p.Key.LocalName, p.Value)).GetEnumerator();
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
        /// </returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
