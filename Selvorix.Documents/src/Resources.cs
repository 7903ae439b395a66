/*
 * Exposes a fixed set of localized message strings as static read-only properties, covering stream
 * and package errors, font and glyph checks, skipped page content, license-key problems and thread
 * requirements. Every property takes the same path: the ResourceManager getter builds one manager
 * over the embedded table on first use and caches it in a static field, then GetString looks up
 * the property's key using the culture held in the shared Culture field. Setting Culture therefore
 * changes the language of every later lookup made through this class, for every caller in the
 * process. No call order is required, since the manager is created on demand by whichever property
 * is read first.
 */
namespace Selvorix.Documents {
    /// <summary>
    /// Strongly typed accessor class over the "Selvorix.Documents.Resources" string table; every
    /// property below is a thin lookup by key, so renaming a property does not rename its key, and
    /// each key string must match an entry in the resource file exactly or the lookup yields null.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        
        /// <summary>
        /// Cached manager, null until the first read of ResourceManager; from then on every string
        /// property reuses this one instance, along with the resource sets it has already loaded,
        /// instead of building a new manager per lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture passed to every GetString call. It starts null, and a null culture makes
        /// ResourceManager use the calling thread's CurrentUICulture at the moment of each lookup,
        /// so by default strings follow the UI language of whichever thread reads them.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Internal and empty: every member is static, so an instance would carry no state, and
        /// code outside this assembly cannot create one.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        /// EditorBrowsable Advanced only hides this member from default completion lists in editors
        /// that honor the attribute; it places no limit on access, and callers may still read the
        /// manager directly to query keys not exposed as properties.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Lazy creation: the first access finds the field null, builds the manager and
                // stores it, and later accesses skip this branch and return the stored instance.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name together with this type's assembly locates the neutral
                    // resources embedded here, and satellite assemblies for other cultures are
                    // probed relative to the same assembly. A base name that matches no embedded
                    // resource does not fail at this point; the first GetString then throws
                    // MissingManifestResourceException instead of returning null.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Selvorix.Documents.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        /// Static and shared by all threads, unlike CurrentUICulture, which is per thread; a value
        /// set here overrides the thread culture for every property below until it is set back to
        /// null.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            // Example: after assigning a CultureInfo for fr-CA, a lookup tries the fr-CA
            // resources, then fr, then the neutral table, and returns the first entry found for
            // the key; a key present only in the neutral table still yields its neutral text.
            // Assigning null restores per-thread behavior.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Every property from here on has this same shape: one GetString call with a literal key
        /// and the shared culture. The returned string itself is not cached, so a change to Culture
        /// takes effect on the very next read of any property.
        /// </summary>
        public static string AnnotationServiceAlreadyExists {
            get {
                return ResourceManager.GetString("AnnotationServiceAlreadyExists", resourceCulture);
            }
        }
        
        public static string AnnotationServiceIsAlreadyEnabled {
            get {
                return ResourceManager.GetString("AnnotationServiceIsAlreadyEnabled", resourceCulture);
            }
        }
        
        public static string AnnotationServiceNotEnabled {
            get {
                return ResourceManager.GetString("AnnotationServiceNotEnabled", resourceCulture);
            }
        }
        
        public static string BaseUriNotAbsolute {
            get {
                return ResourceManager.GetString("BaseUriNotAbsolute", resourceCulture);
            }
        }
        
        public static string FailedToCreateImage {
            get {
                return ResourceManager.GetString("FailedToCreateImage", resourceCulture);
            }
        }
        
        public static string FailedToLoadPart {
            get {
                return ResourceManager.GetString("FailedToLoadPart", resourceCulture);
            }
        }
        
        public static string FontCannotBeNull {
            get {
                return ResourceManager.GetString("FontCannotBeNull", resourceCulture);
            }
        }
        
        public static string FontIndexOutOfRange {
            get {
                return ResourceManager.GetString("FontIndexOutOfRange", resourceCulture);
            }
        }
        
        public static string GlyphCannotBeNull {
            get {
                return ResourceManager.GetString("GlyphCannotBeNull", resourceCulture);
            }
        }
        
        public static string HeaderExceedsStream {
            get {
                return ResourceManager.GetString("HeaderExceedsStream", resourceCulture);
            }
        }
        
        /// <summary>
        /// Repeated reads do not reload the table: ResourceManager keeps the resource set for each
        /// culture it has already loaded, so later lookups, for this key or any other, only search
        /// that in-memory set.
        /// </summary>
        public static string InternalError {
            get {
                return ResourceManager.GetString("InternalError", resourceCulture);
            }
        }
        
        public static string InvalidObfuscatedFontFileName {
            get {
                return ResourceManager.GetString("InvalidObfuscatedFontFileName", resourceCulture);
            }
        }
        
        public static string InvalidOpenTypeFontStream {
            get {
                return ResourceManager.GetString("InvalidOpenTypeFontStream", resourceCulture);
            }
        }
        
        public static string InvalidSeek {
            get {
                return ResourceManager.GetString("InvalidSeek", resourceCulture);
            }
        }
        
        public static string InvalidThreadAccess {
            get {
                return ResourceManager.GetString("InvalidThreadAccess", resourceCulture);
            }
        }
        
        public static string InvalidXpsPackage {
            get {
                return ResourceManager.GetString("InvalidXpsPackage", resourceCulture);
            }
        }
        
        public static string LicenseKeyExpired {
            get {
                return ResourceManager.GetString("LicenseKeyExpired", resourceCulture);
            }
        }
        
        public static string LicenseKeyInvalid {
            get {
                return ResourceManager.GetString("LicenseKeyInvalid", resourceCulture);
            }
        }
        
        public static string LicenseKeyInvalidProduct {
            get {
                return ResourceManager.GetString("LicenseKeyInvalidProduct", resourceCulture);
            }
        }
        
        public static string NegativeOffsetOrCount {
            get {
                return ResourceManager.GetString("NegativeOffsetOrCount", resourceCulture);
            }
        }
        
        public static string NonUIThreadRequired {
            get {
                return ResourceManager.GetString("NonUIThreadRequired", resourceCulture);
            }
        }
        
        public static string NotSystemTypefaceUri {
            get {
                return ResourceManager.GetString("NotSystemTypefaceUri", resourceCulture);
            }
        }
        
        public static string OffsetAndCountExceedsBuffer {
            get {
                return ResourceManager.GetString("OffsetAndCountExceedsBuffer", resourceCulture);
            }
        }
        
        public static string OperationInProgress {
            get {
                return ResourceManager.GetString("OperationInProgress", resourceCulture);
            }
        }
        
        public static string PartNotReadable {
            get {
                return ResourceManager.GetString("PartNotReadable", resourceCulture);
            }
        }
        
        public static string PathDataUnknownStaticResource {
            get {
                return ResourceManager.GetString("PathDataUnknownStaticResource", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keys are plain literals duplicated from the property names; changing the text inside the
        /// quotes without changing the matching entry in the resource file makes this property
        /// return null, with no error raised.
        /// </summary>
        public static string ReplacedColorContext {
            get {
                return ResourceManager.GetString("ReplacedColorContext", resourceCulture);
            }
        }
        
        public static string RequiredPartNotFound {
            get {
                return ResourceManager.GetString("RequiredPartNotFound", resourceCulture);
            }
        }
        
        public static string ResourceNotFound {
            get {
                return ResourceManager.GetString("ResourceNotFound", resourceCulture);
            }
        }
        
        public static string SkippedFixedDocumentRelation {
            get {
                return ResourceManager.GetString("SkippedFixedDocumentRelation", resourceCulture);
            }
        }
        
        public static string SkippedFixedDocumentSequenceRelation {
            get {
                return ResourceManager.GetString("SkippedFixedDocumentSequenceRelation", resourceCulture);
            }
        }
        
        public static string SkippedFixedPageBleedBox {
            get {
                return ResourceManager.GetString("SkippedFixedPageBleedBox", resourceCulture);
            }
        }
        
        public static string SkippedFixedPageContentBox {
            get {
                return ResourceManager.GetString("SkippedFixedPageContentBox", resourceCulture);
            }
        }
        
        public static string SkippedGlyphsBidiLevel {
            get {
                return ResourceManager.GetString("SkippedGlyphsBidiLevel", resourceCulture);
            }
        }
        
        public static string SkippedGlyphsCaretStops {
            get {
                return ResourceManager.GetString("SkippedGlyphsCaretStops", resourceCulture);
            }
        }
        
        public static string SkippedGlyphsDeviceFontName {
            get {
                return ResourceManager.GetString("SkippedGlyphsDeviceFontName", resourceCulture);
            }
        }
        
        public static string SkippedGlyphsIsSideways {
            get {
                return ResourceManager.GetString("SkippedGlyphsIsSideways", resourceCulture);
            }
        }
        
        public static string SkippedImageBrushTileMode {
            get {
                return ResourceManager.GetString("SkippedImageBrushTileMode", resourceCulture);
            }
        }
        
        public static string SkippedImageContentType {
            get {
                return ResourceManager.GetString("SkippedImageContentType", resourceCulture);
            }
        }
        
        public static string SkippedImageUnknownContentType {
            get {
                return ResourceManager.GetString("SkippedImageUnknownContentType", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like its neighbors, this getter returns whatever text the table holds for the culture in
        /// effect; any placeholders the text may contain are left for the caller to fill, since
        /// nothing here formats the string.
        /// </summary>
        public static string SkippedMustUnderstand {
            get {
                return ResourceManager.GetString("SkippedMustUnderstand", resourceCulture);
            }
        }
        
        public static string SkippedPageContentRelation {
            get {
                return ResourceManager.GetString("SkippedPageContentRelation", resourceCulture);
            }
        }
        
        public static string SkippedPathDataTooLarge {
            get {
                return ResourceManager.GetString("SkippedPathDataTooLarge", resourceCulture);
            }
        }
        
        public static string SkippedPathGeometryFigures {
            get {
                return ResourceManager.GetString("SkippedPathGeometryFigures", resourceCulture);
            }
        }
        
        public static string SkippedPathSegmentIsStroked {
            get {
                return ResourceManager.GetString("SkippedPathSegmentIsStroked", resourceCulture);
            }
        }
        
        public static string SkippedPathSnapToDevicePixels {
            get {
                return ResourceManager.GetString("SkippedPathSnapToDevicePixels", resourceCulture);
            }
        }
        
        public static string SkippedRenderOptionsEdgeMode {
            get {
                return ResourceManager.GetString("SkippedRenderOptionsEdgeMode", resourceCulture);
            }
        }
        
        public static string SkippedVisualBrush {
            get {
                return ResourceManager.GetString("SkippedVisualBrush", resourceCulture);
            }
        }
        
        public static string SkippedXpsDocumentRelation {
            get {
                return ResourceManager.GetString("SkippedXpsDocumentRelation", resourceCulture);
            }
        }
        
        public static string StreamNotReadable {
            get {
                return ResourceManager.GetString("StreamNotReadable", resourceCulture);
            }
        }
        
        public static string StreamNotSeekable {
            get {
                return ResourceManager.GetString("StreamNotSeekable", resourceCulture);
            }
        }
        
        public static string StreamNotWritable {
            get {
                return ResourceManager.GetString("StreamNotWritable", resourceCulture);
            }
        }
        
        /// <summary>
        /// GetString matches keys case-sensitively here because IgnoreCase is left at its default
        /// of false, so an entry stored as "UiThreadRequired" would not be found and this property
        /// would return null.
        /// </summary>
        public static string UIThreadRequired {
            get {
                return ResourceManager.GetString("UIThreadRequired", resourceCulture);
            }
        }
        
        public static string UnexpectedEndOfStream {
            get {
                return ResourceManager.GetString("UnexpectedEndOfStream", resourceCulture);
            }
        }
        
        public static string UnexpectedStreamData {
            get {
                return ResourceManager.GetString("UnexpectedStreamData", resourceCulture);
            }
        }
        
        public static string UnsupportedFontCmapFormat {
            get {
                return ResourceManager.GetString("UnsupportedFontCmapFormat", resourceCulture);
            }
        }
        
        public static string VersionDisplayName {
            get {
                return ResourceManager.GetString("VersionDisplayName", resourceCulture);
            }
        }
        
        public static string ViewerMustBeADependencyObject {
            get {
                return ResourceManager.GetString("ViewerMustBeADependencyObject", resourceCulture);
            }
        }
        
        /// <summary>
        /// Properties are kept in alphabetical order of their keys, with this entry last; a new
        /// entry placed in that order, with its key added to the resource file under the exact same
        /// spelling, keeps the class easy to check against the table.
        /// </summary>
        public static string WarningAsError {
            get {
                return ResourceManager.GetString("WarningAsError", resourceCulture);
            }
        }
    }
}
