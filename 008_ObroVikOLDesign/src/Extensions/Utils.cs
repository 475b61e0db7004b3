using System;
using Microsoft.Win32;

namespace ObroVik.Extensions.Design
{
	/// <summary>
	/// Registry keys where Outlook forms keep the regions they were last shown in.
	/// </summary>
	public static class Utils
	{
		private const string FormsKey = @"Software\ObroVik\OL\Forms";

		/// <summary>
		/// The key of all add-ins' form regions, opened for writing in the current user's
		/// (currentUser true) or the machine's hive; null if it does not exist.
		/// </summary>
		public static RegistryKey OutlookFormAddinsRegistryKey(bool currentUser)
		{
			return Hive(currentUser).OpenSubKey(FormsKey + @"\Addins", true);
		}

		/// <summary>
		/// The key of one add-in module's form regions, by the add-in's ProgId; null if it does not
		/// exist or the ProgId is empty.
		/// </summary>
		public static RegistryKey OutlookFormAddinModuleRegistryKey(bool currentUser, string progId)
		{
			if (string.IsNullOrEmpty(progId))
			{
				return null;
			}
			return Hive(currentUser).OpenSubKey(FormsKey + @"\" + progId, true);
		}

		public static void DeleteAllValuesForTheRegistryKey(RegistryKey key)
		{
			foreach (string name in key.GetValueNames())
			{
				key.DeleteValue(name, false);
			}
		}

		/// <summary>
		/// Deletes every subkey whose name starts with keyNamePrefix, with its own subkeys.
		/// </summary>
		public static void DeleteAllKeysForTheRegistryKey(RegistryKey key, string keyNamePrefix)
		{
			foreach (string name in key.GetSubKeyNames())
			{
				if (name.StartsWith(keyNamePrefix, StringComparison.OrdinalIgnoreCase))
				{
					key.DeleteSubKeyTree(name);
				}
			}
		}

		private static RegistryKey Hive(bool currentUser)
		{
			return currentUser ? Registry.CurrentUser : Registry.LocalMachine;
		}
	}
}
