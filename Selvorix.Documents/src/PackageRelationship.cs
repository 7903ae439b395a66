namespace Selvorix.Documents
{
    using System;

    /// <summary>
    /// Represents a relationship between two parts in the XPS Document.
    /// </summary>
    public class PackageRelationship
    {
        /// <summary>
        /// Relationship type for the "Core Properties" relationship.
        /// </summary>
        public const string TypeCoreProperties = "http://schemas.openxmlformats.org/package/2006/relationships/metadata/core-properties";

        /// <summary>
        /// Relationship type for the "Digital Signature" relationship.
        /// </summary>
        public const string TypeDigitalSignature = "http://schemas.openxmlformats.org/package/2006/relationships/digital-signature/signature";

        /// <summary>
        /// Relationship type for the "Digital Signature Certificate" relationship.
        /// </summary>
        public const string TypeDigitalSignatureCertificate = "http://schemas.openxmlformats.org/package/2006/relationships/digital-signature/certificate";

        /// <summary>
        /// Relationship type for the "Digital Signature Origin" relationship.
        /// </summary>
        public const string TypeDigitalSignatureOrigin = "http://schemas.openxmlformats.org/package/2006/relationships/digital-signature/origin";

        /// <summary>
        /// Relationship type for the "Thumbnail" relationship.
        /// </summary>
        public const string TypeThumbnail = "http://schemas.openxmlformats.org/package/2006/relationships/metadata/thumbnail";

        /// <summary>
        /// Relationship type for the "Digital Signature Definitions" relationship.
        /// </summary>
        public const string TypeDigitalSignatureDefinitions = "http://schemas.microsoft.com/xps/2005/06/signature-definitions";

        /// <summary>
        /// Relationship type for the "Discard Control" relationship.
        /// </summary>
        public const string TypeDiscardControl = "http://schemas.microsoft.com/xps/2005/06/discard-control";

        /// <summary>
        /// Relationship type for the "Document Structure" relationship.
        /// </summary>
        public const string TypeDocumentStructure = "http://schemas.microsoft.com/xps/2005/06/documentstructure";

        /// <summary>
        /// Relationship type for the "Print Ticket" relationship.
        /// </summary>
        public const string TypePrintTicket = "http://schemas.microsoft.com/xps/2005/06/printticket";

        /// <summary>
        /// Relationship type for the "Required Resource" relationship.
        /// </summary>
        public const string TypeRequiredResource = "http://schemas.microsoft.com/xps/2005/06/required-resource";

        /// <summary>
        /// Relationship type for the "Restricted Font" relationship.
        /// </summary>
        public const string TypeRestrictedFont = "http://schemas.microsoft.com/xps/2005/06/restricted-font";

        /// <summary>
        /// Relationship type for the "Start Part" relationship.
        /// </summary>
        public const string TypeStartPart = "http://schemas.microsoft.com/xps/2005/06/fixedrepresentation";

        /// <summary>
        /// Relationship type for the "Story Fragments" relationship.
        /// </summary>
        public const string TypeStoryFragments = "http://schemas.microsoft.com/xps/2005/06/storyfragments";

        /// <summary>
        /// Relationship type for the "Annotations" relationship.
        /// </summary>
        public const string TypeAnnotations = "http://schemas.selvorix.com/2009/annotations";

        /// <summary>
        /// Id value of the Relationship
        /// </summary>
        private string id;

        /// <summary>
        /// Type of Relationship.
        /// </summary>
        private string relationshipType;

        /// <summary>
        /// Source PackagePart.
        /// </summary>
        private Uri sourceUri;

        /// <summary>
        /// Target PackagePart.
        /// </summary>
        private Uri targetUri;

        /// <summary>
        /// Initializes a new instance of the <see cref="PackageRelationship"/> class.
        /// </summary>
        internal PackageRelationship()
        {
        }

        /// <summary>
        /// Gets the id of the relationship.
        /// </summary>
        public string Id
        {
            get
            {
                // Exposed read-only publicly; only this library assigns the relationship values.
                return this.id;
            }

            internal set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// Gets the source type of the relationship.
        /// </summary>
        public string RelationshipType
        {
            get
            {
                // The value is compared against the Type constants above, which are full URI
                // strings, so the comparison needs the exact text.
                return this.relationshipType;
            }

            internal set
            {
                this.relationshipType = value;
            }
        }

        /// <summary>
        /// Gets the URI of the source part.
        /// </summary>
        public Uri SourceUri
        {
            get
            {
                return this.sourceUri;
            }

            internal set
            {
                // The source and target part URIs are stored as given, without any normalisation
                // here.
                this.sourceUri = value;
            }
        }

        /// <summary>
        /// Gets the URI of the target part.
        /// </summary>
        public Uri TargetUri
        {
            get
            {
                return this.targetUri;
            }

            internal set
            {
                this.targetUri = value;
            }
        }
    }
}
