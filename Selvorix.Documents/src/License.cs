/*
 * IsValid is an internal property that returns true unconditionally.
 */
namespace Selvorix.Documents
{
    public static class License
    {
        internal static bool IsValid
        {
            get { return true; }
        }
    }
}
