namespace Selvorix.Documents.IO
{
    /// <summary>
    /// Names that <see cref="FixedPageWriter"/> writes into the page XAML: the namespace
    /// declarations of its root and the behaviours attached to links and images.
    /// </summary>
    public static class WebPackageConstants
    {
        /// <summary>
        /// The prefix (and default-namespace attribute) of namespace declarations.
        /// </summary>
        public const string Xmlns = "xmlns";

        /// <summary>
        /// The default namespace of the page: Silverlight's elements.
        /// </summary>
        public const string XamlNamespace = Selvorix.Documents.Xmlns.XamlPresentation;

        /// <summary>
        /// The prefix of the XAML language namespace.
        /// </summary>
        public const string XmlnsX = Selvorix.Documents.Xmlns.PrefixXaml;

        /// <summary>
        /// The XAML language namespace.
        /// </summary>
        public const string XamlXNamespace = Selvorix.Documents.Xmlns.Xaml;

        /// <summary>
        /// The prefix of the Blend behaviours namespace.
        /// </summary>
        public const string XmlnsI = Selvorix.Documents.Xmlns.PrefixInteractivity;

        /// <summary>
        /// The Blend behaviours namespace, which holds <c>Interaction.Behaviors</c>.
        /// </summary>
        public const string InteractivityNamespace = "clr-namespace:System.Windows.Interactivity;assembly=System.Windows.Interactivity";

        /// <summary>
        /// The prefix of this library's page namespace.
        /// </summary>
        public const string XmlnsWebs = "webs";

        /// <summary>
        /// This library's page namespace, which holds <see cref="FixedPage"/> and its attached properties.
        /// </summary>
        public const string WebsNamespace = "clr-namespace:Selvorix.Documents;assembly=Selvorix.Documents";

        /// <summary>
        /// The namespace of the behaviours attached to page elements.
        /// </summary>
        public const string BehaviorsNamespace = "clr-namespace:Selvorix.Documents.Behaviors;assembly=Selvorix.Documents";

        /// <summary>
        /// The element name of the behaviour attached to elements that carry a link.
        /// </summary>
        public const string HyperlinkBehavior = "DefaultHyperlinkBehavior";

        /// <summary>
        /// The element name of the behaviour attached to paths filled with an image.
        /// </summary>
        public const string ImageBehavior = "DefaultImageBehavior";
    }
}
