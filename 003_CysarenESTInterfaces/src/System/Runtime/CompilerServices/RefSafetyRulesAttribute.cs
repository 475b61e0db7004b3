/*
 * Declares an internal attribute that records one integer version for a module.
 */
namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// It may be applied once per module and is not inherited.
    /// </summary>
    [AttributeUsage(AttributeTargets.Module, AllowMultiple = false, Inherited = false)]
    internal sealed class RefSafetyRulesAttribute : Attribute
    {
        public readonly int Version;

        public RefSafetyRulesAttribute(int version)
        {
            Version = version;
        }
    }
}
