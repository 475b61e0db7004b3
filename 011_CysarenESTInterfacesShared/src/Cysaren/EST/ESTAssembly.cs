/*
 * Holds fixed build facts. Version appends a build number to ProductVersion, giving 7.0.1.1447,
 * and the static constructor fixes a commercial, non-add-in build.
 */
namespace Cysaren.EST
{
    public static class ESTAssembly
    {
        public const string ProductVersion = "7.0.1";
        public const string Version = ProductVersion + ".1447";

        public static BuildType BuildType { get; }
        public static bool IsAddIn { get; }

        static ESTAssembly()
        {
            BuildType = BuildType.Commercial;
            IsAddIn = false;
        }
    }
}
