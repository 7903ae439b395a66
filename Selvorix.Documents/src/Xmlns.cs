namespace Selvorix.Documents
{
	/// <summary>
	/// Provides the namespace of the annotation extension.
	/// </summary>
	public static class Xmlns
	{
		/// <summary>
		/// The namespace of the annotation extension.
		/// </summary>
		public const string DocumentToolkit = "http://schemas.example/documenttoolkit";
		/// <summary>
		/// The namespace of Blend behaviors.
		/// </summary>
		public const string Interactivity = "http://schemas.microsoft.com/expression/2010/interactivity";
		/// <summary>
		/// The namespace of Silverlights default xmlns/xml configuration.
		/// </summary>
		public const string XamlPresentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
		/// <summary>
		/// The namespace of XAML.
		/// </summary>
		public const string Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";
		/// <summary>
		/// The namespace of the XML language.
		/// </summary>
		public const string Xml = "http://www.w3.org/XML/1998/namespace";
		/// <summary>
		/// The namespace for resource dictionary keys
		/// </summary>
		public const string ResourceDictionaryKey = "http://schemas.microsoft.com/xps/2005/06/resourcedictionary-key";

		/// <summary>
		/// Defines the xmlns prefix for the annotation namespace.
		/// </summary>
		public const string PrefixDocumentToolkit = "doc";
		/// <summary>
		/// Defines the xmlns prefix for the Blend behaviors namespace.
		/// </summary>
		public const string PrefixInteractivity = "i";
		/// <summary>
		/// Defines the xmlns prefix for the XAML namespace.
		/// </summary>
		public const string PrefixXaml = "x";
	}
}
