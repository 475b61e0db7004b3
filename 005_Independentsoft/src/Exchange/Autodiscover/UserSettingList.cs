using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange.Autodiscover
{
	/// <summary>
	/// Represents a list of UserSetting objects.
	/// </summary>
	public class UserSettingList : List<UserSetting>
	{
		/// <summary>
		/// Gets the user setting with the specified name.
		/// </summary>
		/// <param name="userSettingName">User setting name.</param>
        /// <returns>User setting</returns>	
        public UserSetting this[UserSettingName userSettingName] 
        {
            get
			{	
			    // The enum member is turned into its wire name and compared with the Name read
			    // from the response. The comparison is ordinal and case-sensitive.
			    string name = Enum.GetUserSettingNameValue(userSettingName);
			    
		        // A linear scan that returns the first match, so if a name appears twice the
		        // earlier entry wins. Null entries are skipped.
		        for (int i = 0; i < this.Count; i++)
                {
                    if(this[i] != null)
		            {
                        if(this[i].Name == name)
		                {
                            return this[i];
		                }                                                                        
		            }
                }

                // Returns null when the setting was not in the response, for example when it was
                // reported in UserSettingErrors instead.
                return null;
            }
        }          
	}
}
