using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("Selvorix.Documents")]
[assembly: AssemblyDescription("XPS package reading, pages, fonts, search and annotations for Silverlight")]
[assembly: AssemblyProduct("Selvorix.Documents")]
[assembly: ComVisible(false)]

// VersionInfo.DisplayName shows the file version.
[assembly: AssemblyVersion("2.0.0.0")]
[assembly: AssemblyFileVersion("2.0.0.0")]
