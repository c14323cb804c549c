/*
 * Attribute storing one byte flag and applicable once, without inheritance, to classes, structs,
 * methods, interfaces and delegates; the constructor is the only place Flag is set.
 */
namespace System.Runtime.CompilerServices
{
#pragma warning disable CA2243, CA2249
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Method | AttributeTargets.Interface | AttributeTargets.Delegate, AllowMultiple = false, Inherited = false)]
    internal sealed partial class NullableContextAttribute : Attribute
    {
        public readonly byte Flag;

        public NullableContextAttribute(byte flag)
        {
            Flag = flag;
        }
    }
}
