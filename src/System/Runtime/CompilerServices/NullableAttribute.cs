/*
 * Attribute that holds a byte array of nullability flags and can mark classes, properties, fields,
 * events, parameters, return values and generic parameters once per target, without inheritance.
 */
namespace System.Runtime.CompilerServices
{
#pragma warning disable CA2243, CA2249
#pragma warning disable CA1019 // Define accessors for attribute arguments
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.GenericParameter, AllowMultiple = false, Inherited = false)]
    internal sealed partial class NullableAttribute : Attribute
    {
        public readonly byte[] NullableFlags;

        public NullableAttribute(byte flag)
        {
            // Wraps the single flag in a one-element array, so on this path NullableFlags is never
            // null.
            NullableFlags = new byte[] { flag };
        }

        public NullableAttribute(byte[] flags)
        {
            // Stores the given array reference without copying it, and a null argument leaves
            // NullableFlags null.
            NullableFlags = flags;
        }
    }
}
