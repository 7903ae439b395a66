using System.Globalization;

namespace Selvorix.Documents.Controls
{
    /// <summary>
    /// Formats the messages of the <see cref="Resources"/> string table that take arguments.
    /// </summary>
    internal static class Messages
    {
        /// <summary>
        /// The message for a null argument, naming it.
        /// </summary>
        /// <param name="parameterName">The name of the argument that is null.</param>
        internal static string ArgumentCannotBeNull_1(string parameterName)
        {
            return string.Format(CultureInfo.CurrentCulture, Resources.ArgumentCannotBeNull, parameterName);
        }
    }
}
