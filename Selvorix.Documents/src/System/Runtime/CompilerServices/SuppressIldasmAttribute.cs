/*
 * Declares an empty, sealed attribute type that carries no data.
 */
namespace System.Runtime.CompilerServices
{
    public sealed class SuppressIldasmAttribute : Attribute
    {
    }
}
