/*
 * Builds a display string once, in the static constructor, from the assembly's full name and its
 * file version, and every instance returns that cached string.
 */
namespace Selvorix.Documents
{
    using System;
    using System.Reflection;

    /// <summary>
    /// Represents version information of the Selvorix.Documents.
    /// </summary>
    public class VersionInfo
    {
        private static string _displayName;

        static VersionInfo()
        {
            var assembly = typeof(VersionInfo).Assembly;
            // Fallback used when the assembly has no file version attribute.
            string version = "2.0";
            var versionAttr = (AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyFileVersionAttribute));
            if (versionAttr != null)
                version = versionAttr.Version;

            _displayName = string.Format(Resources.VersionDisplayName, assembly.FullName, version);
        }

        public string DisplayName
        {
            get { return _displayName; }
        }
    }
}
