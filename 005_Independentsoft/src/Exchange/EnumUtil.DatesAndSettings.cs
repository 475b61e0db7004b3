/*
 * Converts between the Exchange library's enumerations and the exact string names used for them,
 * in both directions, as pairs of static methods on the partial EnumUtil class. Every method is a
 * chain of if/else tests, so the first match wins, and a value that matches nothing falls through
 * to a fixed default. String input is compared with ==, which is ordinal and case-sensitive, so
 * "high" or " High" does not match "High", and null takes the default branch without throwing.
 * Most defaults are a None member, but a few enums have no None and fall back to a real member
 * instead. The methods keep no state and can be called in any order.
 */
using System;

namespace Independentsoft.Exchange
{
	public partial class EnumUtil
	{
		/// <summary>
		/// The string written for a CategoryColor is not always the member's own name. Several
		/// light and dark members map crosswise: Orange becomes "DarkOrange" and DarkOrange becomes
		/// "Orange". ToCategoryColor below applies the same table in reverse, so every member
		/// listed here round-trips to itself. Any value not listed, including None, produces
		/// "None".
		/// </summary>
		internal static string ToString(CategoryColor value)
		{
			if(value == CategoryColor.Red)
			{
				return "Red";
			}
			else if(value == CategoryColor.Orange)
			{
				// Orange is written as "DarkOrange", while DarkOrange, further down, is written as
				// "Orange". Yellow, Olive, Purple and Maroon follow the same crosswise pattern
				// with their dark partners.
				return "DarkOrange";
			}
			else if(value == CategoryColor.Peach)
			{
				// Peach keeps its own name here, and DarkPeach below keeps its own name too. The
				// two are not crossed like Orange and DarkOrange.
				return "Peach";
			}
			else if(value == CategoryColor.Yellow)
			{
				return "DarkYellow";
			}
			else if(value == CategoryColor.Green)
			{
				return "Green";
			}
			else if(value == CategoryColor.Teal)
			{
				return "Teal";
			}
			else if(value == CategoryColor.Olive)
			{
				return "DarkOlive";
			}
			else if(value == CategoryColor.Blue)
			{
				return "Blue";
			}
			else if(value == CategoryColor.Purple)
			{
				return "DarkPurple";
			}
			else if(value == CategoryColor.Maroon)
			{
				return "DarkMaroon";
			}
			else if(value == CategoryColor.Steel)
			{
				// Steel is written as "DarkSteel", and DarkSteel as "SteelBlue". This pair does
				// not simply swap names, so "Steel" never appears as an output string.
				return "DarkSteel";
			}
			else if(value == CategoryColor.DarkSteel)
			{
				return "SteelBlue";
			}
			else if(value == CategoryColor.Gray)
			{
				// Gray and DarkGray swap names: Gray is written as "DarkGray" and DarkGray as
				// "Gray".
				return "DarkGray";
			}
			else if(value == CategoryColor.DarkGray)
			{
				return "Gray";
			}
			else if(value == CategoryColor.Black)
			{
				return "Black";
			}
			else if(value == CategoryColor.DarkRed)
			{
				return "DarkRed";
			}
			else if(value == CategoryColor.DarkOrange)
			{
				return "Orange";
			}
			else if(value == CategoryColor.DarkPeach)
			{
				return "DarkPeach";
			}
			else if(value == CategoryColor.DarkYellow)
			{
				// DarkYellow is written as "Brown", not "Yellow". Yellow itself takes
				// "DarkYellow", so "Yellow" is never produced.
				return "Brown";
			}
			else if(value == CategoryColor.DarkGreen)
			{
				return "DarkGreen";
			}
			else if(value == CategoryColor.DarkTeal)
			{
				return "DarkTeal";
			}
			else if(value == CategoryColor.DarkOlive)
			{
				return "Olive";
			}
			else if(value == CategoryColor.DarkBlue)
			{
				return "DarkBlue";
			}
			else if(value == CategoryColor.DarkPurple)
			{
				return "Purple";
			}
			else if(value == CategoryColor.DarkMaroon)
			{
				return "Maroon";
			}
			else
			{
				// Reached for None and for any value outside the listed members, such as an
				// integer cast to CategoryColor.
				return "None";
			}
		}
		
		/// <summary>
		/// This is the inverse of ToString(CategoryColor) and must be kept in step with it. If a
		/// string is added or changed in one method but not the other, colors will no longer
		/// round-trip. For example, "Orange" parses to DarkOrange and writes back as "Orange".
		/// Unknown, differently cased or null strings all yield None.
		/// </summary>
		internal static CategoryColor ToCategoryColor(string value)
		{
			if(value == "Red")
			{
				return CategoryColor.Red;
			}
			else if(value == "DarkOrange")
			{
				return CategoryColor.Orange;
			}
			else if(value == "Peach")
			{
				return CategoryColor.Peach;
			}
			else if(value == "DarkYellow")
			{
				return CategoryColor.Yellow;
			}
			else if(value == "Green")
			{
				return CategoryColor.Green;
			}
			else if(value == "Teal")
			{
				return CategoryColor.Teal;
			}
			else if(value == "DarkOlive")
			{
				return CategoryColor.Olive;
			}
			else if(value == "Blue")
			{
				return CategoryColor.Blue;
			}
			else if(value == "DarkPurple")
			{
				return CategoryColor.Purple;
			}
			else if(value == "DarkMaroon")
			{
				return CategoryColor.Maroon;
			}
			else if(value == "DarkSteel")
			{
				return CategoryColor.Steel;
			}
			else if(value == "SteelBlue")
			{
				// "SteelBlue" is the only string that yields DarkSteel. A DarkSteel value
				// therefore survives a write-then-read cycle: DarkSteel is written as "SteelBlue",
				// and "SteelBlue" is read back as DarkSteel.
				return CategoryColor.DarkSteel;
			}
			else if(value == "DarkGray")
			{
				return CategoryColor.Gray;
			}
			else if(value == "Gray")
			{
				return CategoryColor.DarkGray;
			}
			else if(value == "Black")
			{
				return CategoryColor.Black;
			}
			else if(value == "DarkRed")
			{
				return CategoryColor.DarkRed;
			}
			else if(value == "Orange")
			{
				return CategoryColor.DarkOrange;
			}
			else if(value == "DarkPeach")
			{
				return CategoryColor.DarkPeach;
			}
			else if(value == "Brown")
			{
				// "Brown" is read back as DarkYellow, which matches the writer above, where
				// DarkYellow is written as "Brown".
				return CategoryColor.DarkYellow;
			}
			else if(value == "DarkGreen")
			{
				return CategoryColor.DarkGreen;
			}
			else if(value == "DarkTeal")
			{
				return CategoryColor.DarkTeal;
			}
			else if(value == "Olive")
			{
				return CategoryColor.DarkOlive;
			}
			else if(value == "DarkBlue")
			{
				return CategoryColor.DarkBlue;
			}
			else if(value == "Purple")
			{
				return CategoryColor.DarkPurple;
			}
			else if(value == "Maroon")
			{
				return CategoryColor.DarkMaroon;
			}
			else
			{
				// Any unrecognised name, such as "Steel" or "Yellow", lands here as None rather
				// than raising an error. Callers cannot tell an unrecognised name from an explicit
				// "None".
				return CategoryColor.None;
			}
		}

        /// <summary>
        /// The names match the members one for one. Anything else, including null or "normal" in
        /// lower case, gives Importance.None.
        /// </summary>
        internal static Importance ToImportance(string value)
        {
            if (value == "Normal")
            {
                return Importance.Normal;
            }
            else if (value == "High")
            {
                return Importance.High;
            }
            else if (value == "Low")
            {
                return Importance.Low;
            }
            else
            {
                return Importance.None;
            }
        }

        /// <summary>
        /// This is the reverse of ToImportance. None and any unlisted value both produce "None",
        /// which ToImportance reads back as None.
        /// </summary>
        internal static string ToString(Importance value)
        {
            if (value == Importance.Normal)
            {
                return "Normal";
            }
            else if (value == Importance.High)
            {
                return "High";
            }
            else if (value == Importance.Low)
            {
                return "Low";
            }
            else
            {
                return "None";
            }
        }
    
		/// <summary>
		/// DayOrder has no None fallback. Every input that is not First through Fourth, including
		/// "Last", null or a misspelling, becomes DayOrder.Last. A bad string is therefore
		/// indistinguishable from a real "Last".
		/// </summary>
		internal static DayOrder ToDayOrder(string value)
		{
			if(value == "First")
			{
				return DayOrder.First;
			}
			else if(value == "Second")
			{
				return DayOrder.Second;
			}
			else if(value == "Third")
			{
				return DayOrder.Third;
			}
			else if(value == "Fourth")
			{
				return DayOrder.Fourth;
			}
			else
			{
				// This is the catch-all for "Last" as well as for every unrecognised string.
				return DayOrder.Last;
			}
		}
	
		/// <summary>
		/// Any value other than the four explicit orders is written as "Last". This matches
		/// ToDayOrder, so each member round-trips.
		/// </summary>
		internal static string ToString(DayOrder value)
		{
			if(value == DayOrder.First)
			{
				return "First";
			}
			else if(value == DayOrder.Second)
			{
				return "Second";
			}
			else if(value == DayOrder.Third)
			{
				return "Third";
			}
			else if(value == DayOrder.Fourth)
			{
				return "Fourth";
			}
			else
			{
				return "Last";
			}
		}

		/// <summary>
		/// Only the two names "Calendar" and "Contacts" are recognised. All other strings give
		/// SharingDataType.None.
		/// </summary>
		internal static SharingDataType ToSharingDataType(string value)
		{
			if(value == "Calendar")
			{
				return SharingDataType.Calendar;
			}
			else if(value == "Contacts")
			{
				return SharingDataType.Contacts;
			}
			else
			{
				return SharingDataType.None;
			}
		}
	
		/// <summary>
		/// None and any unlisted value produce "None", which ToSharingDataType reads back as None.
		/// </summary>
		internal static string ToString(SharingDataType value)
		{
			if(value == SharingDataType.Calendar)
			{
				return "Calendar";
			}
			else if(value == SharingDataType.Contacts)
			{
				return "Contacts";
			}
			else
			{
				return "None";
			}
		}
		
		/// <summary>
		/// There are four named levels, and everything else maps to Sensitivity.None. Note that
		/// "Normal" here is a real level, distinct from None.
		/// </summary>
		internal static Sensitivity ToSensitivity(string value)
		{
			if(value == "Normal")
			{
				return Sensitivity.Normal;
			}
			else if(value == "Personal")
			{
				return Sensitivity.Personal;
			}
			else if(value == "Private")
			{
				return Sensitivity.Private;
			}
			else if(value == "Confidential")
			{
				return Sensitivity.Confidential;
			}
			else
			{
				return Sensitivity.None;
			}
		}
	
		/// <summary>
		/// This is the reverse of ToSensitivity. Only unlisted values or None produce "None".
		/// </summary>
		internal static string ToString(Sensitivity value)
		{
			if(value == Sensitivity.Normal)
			{
				return "Normal";
			}
			else if(value == Sensitivity.Personal)
			{
				return "Personal";
			}
			else if(value == Sensitivity.Private)
			{
				return "Private";
			}
			else if(value == Sensitivity.Confidential)
			{
				return "Confidential";
			}
			else
			{
				return "None";
			}
		}

		/// <summary>
		/// This accepts the same words as ToDayOrder, but unlike that method it tests "Last"
		/// explicitly. Unknown input therefore gives DayOfWeekIndex.None here rather than Last.
		/// </summary>
		internal static DayOfWeekIndex ToDayOfWeekIndex(string value)
		{
			if(value == "First")
			{
				return DayOfWeekIndex.First;
			}
			else if(value == "Second")
			{
				return DayOfWeekIndex.Second;
			}
			else if(value == "Third")
			{
				return DayOfWeekIndex.Third;
			}
			else if(value == "Fourth")
			{
				return DayOfWeekIndex.Fourth;
			}
			else if(value == "Last")
			{
				return DayOfWeekIndex.Last;
			}
			else
			{
				return DayOfWeekIndex.None;
			}
		}
	
		/// <summary>
		/// All five positions are written by name, and the fallback is "None". This keeps a round
		/// trip with ToDayOfWeekIndex.
		/// </summary>
		internal static string ToString(DayOfWeekIndex value)
		{
			if(value == DayOfWeekIndex.First)
			{
				return "First";
			}
			else if(value == DayOfWeekIndex.Second)
			{
				return "Second";
			}
			else if(value == DayOfWeekIndex.Third)
			{
				return "Third";
			}
			else if(value == DayOfWeekIndex.Fourth)
			{
				return "Fourth";
			}
			else if(value == DayOfWeekIndex.Last)
			{
				return "Last";
			}
			else
			{
				return "None";
			}
		}

		/// <summary>
		/// Gregorian month names in English are mapped to Month members by exact spelling.
		/// Abbreviations such as "Jan" are not recognised and yield Month.None.
		/// </summary>
		internal static Month ToMonth(string value)
		{
			if(value == "January")
			{
				return Month.January;
			}
			else if(value == "February")
			{
				return Month.February;
			}
			else if(value == "March")
			{
				return Month.March;
			}
			else if(value == "April")
			{
				return Month.April;
			}
			else if(value == "May")
			{
				return Month.May;
			}
			else if(value == "June")
			{
				return Month.June;
			}
			else if(value == "July")
			{
				return Month.July;
			}
			else if(value == "August")
			{
				return Month.August;
			}
			else if(value == "September")
			{
				return Month.September;
			}
			else if(value == "October")
			{
				return Month.October;
			}
			else if(value == "November")
			{
				return Month.November;
			}
			else if(value == "December")
			{
				return Month.December;
			}
			else
			{
				return Month.None;
			}
		}
	
		/// <summary>
		/// Writes the English month name. For the ordinal form used with Hijri months, call
		/// ToHijriMonthString instead.
		/// </summary>
		internal static string ToString(Month value)
		{
			if(value == Month.January)
			{
				return "January";
			}
			else if(value == Month.February)
			{
				return "February";
			}
			else if(value == Month.March)
			{
				return "March";
			}
			else if(value == Month.April)
			{
				return "April";
			}
			else if(value == Month.May)
			{
				return "May";
			}
			else if(value == Month.June)
			{
				return "June";
			}
			else if(value == Month.July)
			{
				return "July";
			}
			else if(value == Month.August)
			{
				return "August";
			}
			else if(value == Month.September)
			{
				return "September";
			}
			else if(value == Month.October)
			{
				return "October";
			}
			else if(value == Month.November)
			{
				return "November";
			}
			else if(value == Month.December)
			{
				return "December";
			}
			else
			{
				return "None";
			}
		}

        /// <summary>
        /// Hijri months arrive as ordinal words and are stored in the same Month enum by position.
        /// For example, "Ninth" becomes Month.September, which here means the ninth month slot, not
        /// the Gregorian September. The caller must know which calendar a Month value refers to,
        /// because nothing in the value records it.
        /// </summary>
        internal static Month ToHijriMonth(string value)
        {
            if (value == "First")
            {
                return Month.January;
            }
            else if (value == "Second")
            {
                return Month.February;
            }
            else if (value == "Third")
            {
                return Month.March;
            }
            else if (value == "Fourth")
            {
                return Month.April;
            }
            else if (value == "Fifth")
            {
                return Month.May;
            }
            else if (value == "Sixth")
            {
                return Month.June;
            }
            else if (value == "Seventh")
            {
                return Month.July;
            }
            else if (value == "Eighth")
            {
                return Month.August;
            }
            else if (value == "Ninth")
            {
                return Month.September;
            }
            else if (value == "Tenth")
            {
                return Month.October;
            }
            else if (value == "Eleventh")
            {
                return Month.November;
            }
            else if (value == "Twelfth")
            {
                return Month.December;
            }
            else
            {
                // This covers ordinals beyond "Twelfth", any misspelling, and null.
                return Month.None;
            }
        }

        /// <summary>
        /// This is the reverse of ToHijriMonth: each Month member is written as its position word.
        /// For example, Month.May becomes "Fifth". It must be used in place of ToString(Month)
        /// whenever the value came from ToHijriMonth, or the month would be written as a Gregorian
        /// name.
        /// </summary>
        internal static string ToHijriMonthString(Month value)
        {
            if (value == Month.January)
            {
                return "First";
            }
            else if (value == Month.February)
            {
                return "Second";
            }
            else if (value == Month.March)
            {
                return "Third";
            }
            else if (value == Month.April)
            {
                return "Fourth";
            }
            else if (value == Month.May)
            {
                return "Fifth";
            }
            else if (value == Month.June)
            {
                return "Sixth";
            }
            else if (value == Month.July)
            {
                return "Seventh";
            }
            else if (value == Month.August)
            {
                return "Eighth";
            }
            else if (value == Month.September)
            {
                return "Ninth";
            }
            else if (value == Month.October)
            {
                return "Tenth";
            }
            else if (value == Month.November)
            {
                return "Eleventh";
            }
            else if (value == Month.December)
            {
                return "Twelfth";
            }
            else
            {
                return "None";
            }
        }

        /// <summary>
        /// The DayOfWeek named here resolves to the type in the Independentsoft.Exchange namespace,
        /// not to System.DayOfWeek, because C# looks up the enclosing namespace before using
        /// directives. That is why members such as Weekday and None exist on it.
        /// </summary>
        internal static DayOfWeek ToDayOfWeek(string value)
		{
			if(value == "Monday")
			{
				return DayOfWeek.Monday;
			}
			else if(value == "Tuesday")
			{
				return DayOfWeek.Tuesday;
			}
			else if(value == "Wednesday")
			{
				return DayOfWeek.Wednesday;
			}
			else if(value == "Thursday")
			{
				return DayOfWeek.Thursday;
			}
			else if(value == "Friday")
			{
				return DayOfWeek.Friday;
			}
			else if(value == "Saturday")
			{
				return DayOfWeek.Saturday;
			}
			else if(value == "Sunday")
			{
				return DayOfWeek.Sunday;
			}
			else if(value == "Day")
			{
				return DayOfWeek.Day;
			}
			else if(value == "Weekday")
			{
				return DayOfWeek.Weekday;
			}
			else if(value == "WeekendDay")
			{
				return DayOfWeek.WeekendDay;
			}
			else
			{
				// Unrecognised input, including lower-case day names such as "monday", gives
				// DayOfWeek.None.
				return DayOfWeek.None;
			}
		}
	
		/// <summary>
		/// This is the reverse of ToDayOfWeek. The seven single days and the three group values are
		/// written by name, and anything else is written as "None".
		/// </summary>
		internal static string ToString(DayOfWeek value)
		{
			if(value == DayOfWeek.Monday)
			{
				return "Monday";
			}
			else if(value == DayOfWeek.Tuesday)
			{
				return "Tuesday";
			}
			else if(value == DayOfWeek.Wednesday)
			{
				return "Wednesday";
			}
			else if(value == DayOfWeek.Thursday)
			{
				return "Thursday";
			}
			else if(value == DayOfWeek.Friday)
			{
				return "Friday";
			}
			else if(value == DayOfWeek.Saturday)
			{
				return "Saturday";
			}
			else if(value == DayOfWeek.Sunday)
			{
				return "Sunday";
			}
			else if(value == DayOfWeek.Day)
			{
				return "Day";
			}
			else if(value == DayOfWeek.Weekday)
			{
				return "Weekday";
			}
			else if(value == DayOfWeek.WeekendDay)
			{
				return "WeekendDay";
			}
			else
			{
				return "None";
			}
		}

		/// <summary>
		/// DomainSettingName is handled as two values with no None. Any string other than
		/// "ExternalEwsUrl", including null or an unknown setting name, becomes ExternalEwsVersion.
		/// </summary>
		internal static Autodiscover.DomainSettingName ToDomainSettingName(string value)
		{
			if(value == "ExternalEwsUrl")
			{
				return Autodiscover.DomainSettingName.ExternalEwsUrl;
			}
			else
			{
				return Autodiscover.DomainSettingName.ExternalEwsVersion;
			}
		}
	
		/// <summary>
		/// Every value other than ExternalEwsUrl is written as "ExternalEwsVersion". A member added
		/// to this enum would be written under that name unless another branch is added here.
		/// </summary>
		internal static string ToString(Autodiscover.DomainSettingName value)
		{
			if(value == Autodiscover.DomainSettingName.ExternalEwsUrl)
			{
				return "ExternalEwsUrl";
			}
			else
			{
				return "ExternalEwsVersion";
			}
		}

		/// <summary>
		/// Each setting name is compared against the input in order until one matches, so a name
		/// near the end costs many comparisons. The strings match the member names exactly. There
		/// is no branch for "UserDN": that member is reached only through the fallback at the end.
		/// </summary>
		internal static Autodiscover.UserSettingName ToUserSettingName(string value)
		{
			if(value == "EwsSupportedSchemas")
			{
				return Autodiscover.UserSettingName.EwsSupportedSchemas;
			}
			else if(value == "ActiveDirectoryServer")
			{
				return Autodiscover.UserSettingName.ActiveDirectoryServer;
			}
			else if(value == "AlternateMailboxes")
			{
				return Autodiscover.UserSettingName.AlternateMailboxes;
			}
			else if(value == "CasVersion")
			{
				return Autodiscover.UserSettingName.CasVersion;
			}
			else if(value == "CrossOrganizationSharingEnabled")
			{
				return Autodiscover.UserSettingName.CrossOrganizationSharingEnabled;
			}
			else if(value == "EcpTextMessagingUrlFragment")
			{
				return Autodiscover.UserSettingName.EcpTextMessagingUrlFragment;
			}
			else if(value == "EcpRetentionPolicyTagsUrlFragment")
			{
				return Autodiscover.UserSettingName.EcpRetentionPolicyTagsUrlFragment;
			}
			else if(value == "EcpDeliveryReportUrlFragment")
			{
				return Autodiscover.UserSettingName.EcpDeliveryReportUrlFragment;
			}
			else if(value == "EcpEmailSubscriptionsUrlFragment")
			{
				return Autodiscover.UserSettingName.EcpEmailSubscriptionsUrlFragment;
			}
			else if(value == "EcpPublishingUrlFragment")
			{
				return Autodiscover.UserSettingName.EcpPublishingUrlFragment;
			}
			else if(value == "EcpPhotoUrlFragment")
			{
				return Autodiscover.UserSettingName.EcpPhotoUrlFragment;
			}
			else if(value == "EcpConnectUrlFragment")
			{
				return Autodiscover.UserSettingName.EcpConnectUrlFragment;
			}
			else if(value == "EcpTeamMailboxUrlFragment")
			{
				return Autodiscover.UserSettingName.EcpTeamMailboxUrlFragment;
			}
			else if(value == "EcpVoicemailUrlFragment")
			{
				return Autodiscover.UserSettingName.EcpVoicemailUrlFragment;
			}
			else if(value == "EcpTeamMailboxCreatingUrlFragment")
			{
				return Autodiscover.UserSettingName.EcpTeamMailboxCreatingUrlFragment;
			}
			else if(value == "EcpTeamMailboxEditingUrlFragment")
			{
				return Autodiscover.UserSettingName.EcpTeamMailboxEditingUrlFragment;
			}
			else if(value == "EcpExtensionInstallationUrlFragment")
			{
				return Autodiscover.UserSettingName.EcpExtensionInstallationUrlFragment;
			}
			else if(value == "InternalServerExclusiveConnect")
			{
				return Autodiscover.UserSettingName.InternalServerExclusiveConnect;
			}
			else if(value == "ExternalEcpRetentionPolicyTagsUrl")
			{
				return Autodiscover.UserSettingName.ExternalEcpRetentionPolicyTagsUrl;
			}
			else if(value == "ExternalEcpTextMessagingUrl")
			{
				return Autodiscover.UserSettingName.ExternalEcpTextMessagingUrl;
			}
			else if(value == "ExternalEcpDeliveryReportUrl")
			{
				return Autodiscover.UserSettingName.ExternalEcpDeliveryReportUrl;
			}
			else if(value == "ExternalEcpEmailSubscriptionsUrl")
			{
				return Autodiscover.UserSettingName.ExternalEcpEmailSubscriptionsUrl;
			}
			else if(value == "ExternalEcpUrl")
			{
				return Autodiscover.UserSettingName.ExternalEcpUrl;
			}
			else if(value == "ExternalEcpVoicemailUrl")
			{
				return Autodiscover.UserSettingName.ExternalEcpVoicemailUrl;
			}
			else if(value == "ExternalEcpPublishingUrl")
			{
				return Autodiscover.UserSettingName.ExternalEcpPublishingUrl;
			}
			else if(value == "ExternalEcpPhotoUrl")
			{
				return Autodiscover.UserSettingName.ExternalEcpPhotoUrl;
			}
			else if(value == "ExternalEcpConnectUrl")
			{
				return Autodiscover.UserSettingName.ExternalEcpConnectUrl;
			}
			else if(value == "ExternalEcpTeamMailboxUrl")
			{
				return Autodiscover.UserSettingName.ExternalEcpTeamMailboxUrl;
			}
			else if(value == "ExternalEcpTeamMailboxHidingUrl")
			{
				return Autodiscover.UserSettingName.ExternalEcpTeamMailboxHidingUrl;
			}
			else if(value == "ExternalEcpTeamMailboxCreatingUrl")
			{
				return Autodiscover.UserSettingName.ExternalEcpTeamMailboxCreatingUrl;
			}
			else if(value == "ExternalEcpTeamMailboxEditingUrl")
			{
				return Autodiscover.UserSettingName.ExternalEcpTeamMailboxEditingUrl;
			}
			else if(value == "ExternalEcpExtensionInstallationUrl")
			{
				return Autodiscover.UserSettingName.ExternalEcpExtensionInstallationUrl;
			}
			else if(value == "ExternalEmwsUrl")
			{
				return Autodiscover.UserSettingName.ExternalEmwsUrl;
			}
			else if(value == "ExternalEwsUrl")
			{
				return Autodiscover.UserSettingName.ExternalEwsUrl;
			}
			else if(value == "ExternalEwsVersion")
			{
				return Autodiscover.UserSettingName.ExternalEwsVersion;
			}
			else if(value == "ExternalImap4Connections")
			{
				return Autodiscover.UserSettingName.ExternalImap4Connections;
			}
			else if(value == "ExternalMailboxServer")
			{
				return Autodiscover.UserSettingName.ExternalMailboxServer;
			}
			else if(value == "ExternalMailboxServerAuthenticationMethods")
			{
				return Autodiscover.UserSettingName.ExternalMailboxServerAuthenticationMethods;
			}
			else if(value == "ExternalMailboxServerRequiresSSL")
			{
				return Autodiscover.UserSettingName.ExternalMailboxServerRequiresSSL;
			}
			else if(value == "ExternalOABUrl")
			{
				return Autodiscover.UserSettingName.ExternalOABUrl;
			}
			else if(value == "ExternalPhotosUrl")
			{
				return Autodiscover.UserSettingName.ExternalPhotosUrl;
			}
			else if(value == "ExternalPop3Connections")
			{
				return Autodiscover.UserSettingName.ExternalPop3Connections;
			}
			else if(value == "ExternalServerExclusiveConnect")
			{
				return Autodiscover.UserSettingName.ExternalServerExclusiveConnect;
			}
			else if(value == "ExternalSmtpConnections")
			{
				return Autodiscover.UserSettingName.ExternalSmtpConnections;
			}
			else if(value == "ExternalUMUrl")
			{
				return Autodiscover.UserSettingName.ExternalUMUrl;
			}
			else if(value == "ExternalWebClientUrls")
			{
				return Autodiscover.UserSettingName.ExternalWebClientUrls;
			}
			else if(value == "InternalEcpRetentionPolicyTagsUrl")
			{
				return Autodiscover.UserSettingName.InternalEcpRetentionPolicyTagsUrl;
			}
			else if(value == "InternalEcpTextMessagingUrl")
			{
				return Autodiscover.UserSettingName.InternalEcpTextMessagingUrl;
			}
			else if(value == "InternalEcpDeliveryReportUrl")
			{
				return Autodiscover.UserSettingName.InternalEcpDeliveryReportUrl;
			}
			else if(value == "InternalEcpEmailSubscriptionsUrl")
			{
				return Autodiscover.UserSettingName.InternalEcpEmailSubscriptionsUrl;
			}
			else if(value == "InternalEcpUrl")
			{
				return Autodiscover.UserSettingName.InternalEcpUrl;
			}
			else if(value == "InternalEcpVoicemailUrl")
			{
				return Autodiscover.UserSettingName.InternalEcpVoicemailUrl;
			}
			else if(value == "InternalEwsUrl")
			{
				// InternalEwsUrl sits in the middle of the internal ECP entries. Order does not
				// affect the result, because all the strings differ.
				return Autodiscover.UserSettingName.InternalEwsUrl;
			}
			else if(value == "InternalEcpPublishingUrl")
			{
				return Autodiscover.UserSettingName.InternalEcpPublishingUrl;
			}
			else if(value == "InternalEcpPhotoUrl")
			{
				return Autodiscover.UserSettingName.InternalEcpPhotoUrl;
			}
			else if(value == "InternalEcpConnectUrl")
			{
				return Autodiscover.UserSettingName.InternalEcpConnectUrl;
			}
			else if(value == "InternalEcpTeamMailboxUrl")
			{
				return Autodiscover.UserSettingName.InternalEcpTeamMailboxUrl;
			}
			else if(value == "InternalEcpTeamMailboxHidingUrl")
			{
				return Autodiscover.UserSettingName.InternalEcpTeamMailboxHidingUrl;
			}
			else if(value == "InternalEcpTeamMailboxCreatingUrl")
			{
				return Autodiscover.UserSettingName.InternalEcpTeamMailboxCreatingUrl;
			}
			else if(value == "InternalEcpTeamMailboxEditingUrl")
			{
				return Autodiscover.UserSettingName.InternalEcpTeamMailboxEditingUrl;
			}
			else if(value == "InternalEcpExtensionInstallationUrl")
			{
				return Autodiscover.UserSettingName.InternalEcpExtensionInstallationUrl;
			}
			else if(value == "InternalEmwsUrl")
			{
				return Autodiscover.UserSettingName.InternalEmwsUrl;
			}
			else if(value == "InternalPhotosUrl")
			{
				return Autodiscover.UserSettingName.InternalPhotosUrl;
			}
			else if(value == "InternalImap4Connections")
			{
				return Autodiscover.UserSettingName.InternalImap4Connections;
			}
			else if(value == "InternalMailboxServer")
			{
				return Autodiscover.UserSettingName.InternalMailboxServer;
			}
			else if(value == "InternalMailboxServerDN")
			{
				return Autodiscover.UserSettingName.InternalMailboxServerDN;
			}
			else if(value == "InternalOABUrl")
			{
				return Autodiscover.UserSettingName.InternalOABUrl;
			}
			else if(value == "InternalRpcClientServer")
			{
				return Autodiscover.UserSettingName.InternalRpcClientServer;
			}
			else if(value == "InternalPop3Connections")
			{
				return Autodiscover.UserSettingName.InternalPop3Connections;
			}
			else if(value == "InternalSmtpConnections")
			{
				return Autodiscover.UserSettingName.InternalSmtpConnections;
			}
			else if(value == "InternalUMUrl")
			{
				return Autodiscover.UserSettingName.InternalUMUrl;
			}
			else if(value == "InternalWebClientUrls")
			{
				return Autodiscover.UserSettingName.InternalWebClientUrls;
			}
			else if(value == "MobileMailboxPolicy")
			{
				return Autodiscover.UserSettingName.MobileMailboxPolicy;
			}
			else if(value == "MailboxDN")
			{
				return Autodiscover.UserSettingName.MailboxDN;
			}
			else if(value == "DocumentSharingLocations")
			{
				return Autodiscover.UserSettingName.DocumentSharingLocations;
			}
			else if(value == "PublicFolderServer")
			{
				return Autodiscover.UserSettingName.PublicFolderServer;
			}
			else if(value == "PublicFolderInformation")
			{
				return Autodiscover.UserSettingName.PublicFolderInformation;
			}
			else if(value == "UserMSOnline")
			{
				return Autodiscover.UserSettingName.UserMSOnline;
			}
			else if(value == "UserDeploymentId")
			{
				return Autodiscover.UserSettingName.UserDeploymentId;
			}
			else if(value == "UserDisplayName")
			{
				return Autodiscover.UserSettingName.UserDisplayName;
			}
			else if(value == "InternalMailboxServerAuthenticationMethods")
			{
				return Autodiscover.UserSettingName.InternalMailboxServerAuthenticationMethods;
			}
			else if(value == "MailboxVersion")
			{
				return Autodiscover.UserSettingName.MailboxVersion;
			}
			else if(value == "SPMySiteHostUrl")
			{
				return Autodiscover.UserSettingName.SPMySiteHostUrl;
			}
			else if(value == "SiteMailboxCreationUrl")
			{
				return Autodiscover.UserSettingName.SiteMailboxCreationUrl;
			}
			else if(value == "InternalRpcHttpServer")
			{
				return Autodiscover.UserSettingName.InternalRpcHttpServer;
			}
			else if(value == "InternalRpcHttpConnectivityRequiresSsl")
			{
				return Autodiscover.UserSettingName.InternalRpcHttpConnectivityRequiresSsl;
			}
			else if(value == "InternalRpcHttpAuthenticationMethod")
			{
				return Autodiscover.UserSettingName.InternalRpcHttpAuthenticationMethod;
			}
			else if(value == "ExchangeRpcUrl")
			{
				return Autodiscover.UserSettingName.ExchangeRpcUrl;
			}
			else if(value == "ShowGalAsDefaultView")
			{
				return Autodiscover.UserSettingName.ShowGalAsDefaultView;
			}
			else if(value == "InteropExternalEwsUrl")
			{
				return Autodiscover.UserSettingName.InteropExternalEwsUrl;
			}
			else if(value == "InteropExternalEwsVersion")
			{
				return Autodiscover.UserSettingName.InteropExternalEwsVersion;
			}
			else if(value == "AutoDiscoverSMTPAddress")
			{
				return Autodiscover.UserSettingName.AutoDiscoverSMTPAddress;
			}
			else if(value == "RedirectUrl")
			{
				return Autodiscover.UserSettingName.RedirectUrl;
			}
			else if(value == "EwsPartnerUrl")
			{
				return Autodiscover.UserSettingName.EwsPartnerUrl;
			}
			else if(value == "CertPrincipalName")
			{
				return Autodiscover.UserSettingName.CertPrincipalName;
			}
			else if(value == "GroupingInformation")
			{
				return Autodiscover.UserSettingName.GroupingInformation;
			}
			else if(value == "MapiHttpEnabled")
			{
				return Autodiscover.UserSettingName.MapiHttpEnabled;
			}
			else
			{
				// This is the catch-all. "UserDN" arrives here, and so does every unrecognised or
				// null name. A setting this chain does not list is silently reported as UserDN,
				// not rejected.
				return Autodiscover.UserSettingName.UserDN;
			}
		}
	}
}
