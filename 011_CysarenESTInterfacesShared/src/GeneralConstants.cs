/*
 * Settable shared values: an alternative log name and a numeric feature flag.
 */
namespace Cysaren.EST.Interfaces.Shared
{
    public static class GeneralConstants
    {
        public static string LogAlternativeName { get; set; } = "ExchSvrToolbox";

        public static int FeatureFlagProviderLicense { get; set; } = 1;
    }
}
