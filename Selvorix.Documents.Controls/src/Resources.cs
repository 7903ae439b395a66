namespace Selvorix.Documents.Controls {
    /// <summary>
    /// Strongly typed accessor class over the "Selvorix.Documents.Controls.Resources" string table
    /// (Resources.resx); each property looks its string up by key.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Selvorix.Documents.Controls.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Format of the message for a null argument; {0} is the argument name.
        /// </summary>
        internal static string ArgumentCannotBeNull {
            get {
                return ResourceManager.GetString("ArgumentCannotBeNull", resourceCulture);
            }
        }
        
        /// <summary>
        /// Message of the error raised when GoBack is called with nothing to go back to.
        /// </summary>
        internal static string CannotNavigateBack {
            get {
                return ResourceManager.GetString("CannotNavigateBack", resourceCulture);
            }
        }
        
        /// <summary>
        /// Message of the error raised when GoForward is called with nothing to go forward to.
        /// </summary>
        internal static string CannotNavigateForward {
            get {
                return ResourceManager.GetString("CannotNavigateForward", resourceCulture);
            }
        }
        
        /// <summary>
        /// Caption of the message box shown when the chosen file cannot be read as a package.
        /// </summary>
        internal static string FailedToCreatePackageReader {
            get {
                return ResourceManager.GetString("FailedToCreatePackageReader", resourceCulture);
            }
        }
        
        /// <summary>
        /// Display name of the view mode that fits the page height.
        /// </summary>
        internal static string FitHeight {
            get {
                return ResourceManager.GetString("FitHeight", resourceCulture);
            }
        }
        
        /// <summary>
        /// Display name of the view mode that fits the whole page.
        /// </summary>
        internal static string FitPage {
            get {
                return ResourceManager.GetString("FitPage", resourceCulture);
            }
        }
        
        /// <summary>
        /// Display name of the view mode that fits the page width.
        /// </summary>
        internal static string FitWidth {
            get {
                return ResourceManager.GetString("FitWidth", resourceCulture);
            }
        }
        
        /// <summary>
        /// Message for a null link address.
        /// </summary>
        internal static string ParameterUriMustNotBeNull {
            get {
                return ResourceManager.GetString("ParameterUriMustNotBeNull", resourceCulture);
            }
        }
        
        /// <summary>
        /// Format of the message for a missing required template part; {0} is the part name.
        /// </summary>
        internal static string TemplateChildMissing {
            get {
                return ResourceManager.GetString("TemplateChildMissing", resourceCulture);
            }
        }
        
        /// <summary>
        /// Format of the message for a template part of the wrong type; {0} is the part name, {1} its type, {2} the type needed.
        /// </summary>
        internal static string TemplateChildWrongType {
            get {
                return ResourceManager.GetString("TemplateChildWrongType", resourceCulture);
            }
        }
        
        /// <summary>
        /// Display name of the 10 percent view mode.
        /// </summary>
        internal static string Zoom10 {
            get {
                return ResourceManager.GetString("Zoom10", resourceCulture);
            }
        }
        
        /// <summary>
        /// Display name of the 100 percent view mode.
        /// </summary>
        internal static string Zoom100 {
            get {
                return ResourceManager.GetString("Zoom100", resourceCulture);
            }
        }
        
        /// <summary>
        /// Display name of the 150 percent view mode.
        /// </summary>
        internal static string Zoom150 {
            get {
                return ResourceManager.GetString("Zoom150", resourceCulture);
            }
        }
        
        /// <summary>
        /// Display name of the 200 percent view mode.
        /// </summary>
        internal static string Zoom200 {
            get {
                return ResourceManager.GetString("Zoom200", resourceCulture);
            }
        }
        
        /// <summary>
        /// Display name of the 25 percent view mode.
        /// </summary>
        internal static string Zoom25 {
            get {
                return ResourceManager.GetString("Zoom25", resourceCulture);
            }
        }
        
        /// <summary>
        /// Display name of the 400 percent view mode.
        /// </summary>
        internal static string Zoom400 {
            get {
                return ResourceManager.GetString("Zoom400", resourceCulture);
            }
        }
        
        /// <summary>
        /// Display name of the 50 percent view mode.
        /// </summary>
        internal static string Zoom50 {
            get {
                return ResourceManager.GetString("Zoom50", resourceCulture);
            }
        }
        
        /// <summary>
        /// Display name of the 75 percent view mode.
        /// </summary>
        internal static string Zoom75 {
            get {
                return ResourceManager.GetString("Zoom75", resourceCulture);
            }
        }
    }
}
