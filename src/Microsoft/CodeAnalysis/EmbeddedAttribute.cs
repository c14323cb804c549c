/*
 * An empty, sealed internal attribute that carries no data and can only mark a target.
 */
namespace Microsoft.CodeAnalysis
{
    internal sealed class EmbeddedAttribute : System.Attribute
    {
    }
}
