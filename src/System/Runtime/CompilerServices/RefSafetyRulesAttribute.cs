/*
 * Module-level attribute that records one integer version, set only through its constructor into a
 * read-only field, applicable once per module and not inherited.
 */
namespace System.Runtime.CompilerServices
{
#pragma warning disable CA2243, CA2249
    [AttributeUsage(AttributeTargets.Module, AllowMultiple = false, Inherited = false)]
    internal sealed partial class RefSafetyRulesAttribute : Attribute
    {
        public readonly int Version;

        public RefSafetyRulesAttribute(int version)
        {
            Version = version;
        }
    }
}
