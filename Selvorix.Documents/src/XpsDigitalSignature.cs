/*
 * Public class with no members, so it carries no data or behavior.
 */
namespace Selvorix.Documents
{
    public class XpsDigitalSignature
    {
    }
}
