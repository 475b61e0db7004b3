using System.Collections.Generic;

namespace Independentsoft.Exchange.Autodiscover
{
	/// <summary>
	///  Presents class for storing user settings returned by autodiscover service.
	/// </summary>
	public class UserSettingList : List<UserSetting>
	{
		/// <summary>
		/// Gets the element at the specified autodiscover user setting name.
		/// </summary>
		public UserSetting this[UserSettingName userSettingName]
        {
			get
			{
				// The enum is turned into its element-name string and compared case-sensitively to
				// Name. The first match wins, so duplicates after it are never returned.
				string name = EnumConverter.UserSettingNameToString(userSettingName);

				for (int i = 0; i < Count; i++)
				{
					// Null entries are skipped, so a caller may add null without breaking lookup.
					if(this[i] != null && this[i].Name == name)
					{
						return this[i];
					}
				}

				// Returns null when no setting has that name, including when the list is empty.
				return null;
			}
		}
	}
}
