using Microsoft.Win32;

namespace Cysaren.EST.Interfaces.Shared.CysarenUtilsReplacement.ExtensionMethods
{
    /// <summary>
    /// Registry lookups in the 64-bit view, so that a 32-bit process sees the same keys as a 64-bit
    /// one.
    /// </summary>
    public static class RegistryWOW6432
    {
        /// <summary>
        /// True when pSubKeyPath exists under the hive of pHiveKey in the 64-bit registry view.
        /// </summary>
        public static bool RegPath64Exists(RegistryKey pHiveKey, string pSubKeyPath)
        {
            RegistryHive lHive = pHiveKey.Name == Registry.CurrentUser.Name ? RegistryHive.CurrentUser
                : pHiveKey.Name == Registry.Users.Name ? RegistryHive.Users
                : pHiveKey.Name == Registry.ClassesRoot.Name ? RegistryHive.ClassesRoot
                : RegistryHive.LocalMachine;
            using (RegistryKey lBaseKey = RegistryKey.OpenBaseKey(lHive, RegistryView.Registry64))
            using (RegistryKey lSubKey = lBaseKey.OpenSubKey(pSubKeyPath))
            {
                return lSubKey != null;
            }
        }
    }
}
