/*
 * Translates enum values to and from the string or integer codes used on the wire, in both
 * directions. Most enums have a pair of overloads: one reads text (or an int) into the enum, and
 * one writes the enum back out. Every reading method returns a fixed fallback value for unmatched
 * input, so none of them throws on null or unknown text. String matching is exact and
 * case-sensitive, except in the few methods that lowercase their input first. The class holds no
 * state, so calls can come in any order.
 */
using System;
namespace Independentsoft.Webdav.Exchange
{
	/// <summary>
	/// Has only static methods and no fields, so callers never create an instance and no call
	/// depends on an earlier one.
	/// </summary>
	internal class EnumParser
	{
		/// <summary>
		/// Only Deleted is written as "delete"; Changed and every other ChangeType value come out
		/// as "change".
		/// </summary>
		internal static string ToChangeType(Replication.ChangeType changeType)
		{
			if(changeType == Replication.ChangeType.Deleted)
			{
				return "delete";
			}

			return "change";
		}

		/// <summary>
		/// The comparison is exact and case-sensitive. "delete" gives Deleted, while "Delete",
		/// "change", an empty string or null all give Changed.
		/// </summary>
		internal static Replication.ChangeType ToChangeType(string str)
		{
			if(str == "delete")
			{
				return Replication.ChangeType.Deleted;
			}

			return Replication.ChangeType.Changed;
		}

		/// <summary>
		/// Writes busy status as a numeric code. Busy has no case of its own, so it reaches "2"
		/// through the default branch, as does any value not listed.
		/// </summary>
		internal static string ToBusyStatus(BusyStatus status)
		{
			switch(status)
			{
				case BusyStatus.Free : 
					return "0";

				case BusyStatus.Tentative:
					return "1";

				case BusyStatus.OutOfOffice:
					return "3";

				// This is the fallback for Busy and for any value not listed above.
				default :      
					return "2";
			}
		}

		/// <summary>
		/// The null check must come first because str.ToLower() would throw on null. Lowercasing
		/// does not change digit codes, so only "0", "1" and "3" select a non-Busy value. For
		/// example, "2", "9" or "" all give Busy, which matches what ToBusyStatus(Busy) writes.
		/// </summary>
		internal static BusyStatus ToBusyStatus(string str)
		{
			if(str == null)
			{
				return BusyStatus.Busy;
			}

			switch(str.ToLower())
			{
				case "0" : 
					return BusyStatus.Free;

				case "1" :
					return BusyStatus.Tentative;

				case "3" :
					return BusyStatus.OutOfOffice;

				default :      
					return BusyStatus.Busy;
			}
		}

		/// <summary>
		/// Matches the numeric type codes as exact strings. For example, "03" or "3 " with a
		/// trailing space do not match "3", and null matches nothing, so all of these become Text.
		/// </summary>
		internal static UserDefinedFieldType ToUserDefinedFieldType(string str)
		{
			if(str == "3")
			{
				return UserDefinedFieldType.Integer;
			}
			else if(str == "5")
			{
				return UserDefinedFieldType.Date;
			}
			else if(str == "6")
			{
				return UserDefinedFieldType.Boolean;
			}
			else if(str == "7")
			{
				return UserDefinedFieldType.Duration;
			}
			else if(str == "11")
			{
				return UserDefinedFieldType.Keywords;
			}
			else if(str == "12")
			{
				return UserDefinedFieldType.Number;
			}
			else if(str == "14")
			{
				return UserDefinedFieldType.Currency;
			}
			else if(str == "18")
			{
				return UserDefinedFieldType.Formula;
			}
			else if(str == "23")
			{
				return UserDefinedFieldType.Combination;
			}

			// Text is both the fallback and the value for any code not listed, including "1".
			return UserDefinedFieldType.Text;
		}

		/// <summary>
		/// Text has no case here and is written as "1". Because the reading overload does not list
		/// "1", reading it back gives Text through that overload's fallback, so the round trip
		/// still holds.
		/// </summary>
		internal static string ToUserDefinedFieldType(UserDefinedFieldType t)
		{
			switch(t)
			{
				case UserDefinedFieldType.Integer:
					return "3";

				case UserDefinedFieldType.Date:
					return "5";

				case UserDefinedFieldType.Boolean:
					return "6";

				case UserDefinedFieldType.Duration:
					return "7";

				case UserDefinedFieldType.Keywords:
					return "11";

				case UserDefinedFieldType.Number:
					return "12";

				case UserDefinedFieldType.Currency:
					return "14";

				case UserDefinedFieldType.Formula:
					return "18";

				case UserDefinedFieldType.Combination:
					return "23";
			}

			return "1";
		}

		/// <summary>
		/// Only "0", "1" and "2" are recognised. "3", null or any other text gives Exception.
		/// </summary>
		internal static InstanceType ToInstanceType(string str)
		{
			if(str == "0")
			{
				return InstanceType.Single;
			}
            else if(str == "1")
            {
				return InstanceType.Master;
            }
            else if (str == "2")
            {
				return InstanceType.Instance;
            }

			return InstanceType.Exception;
		}

		/// <summary>
		/// Exception, and any unlisted value, is written as "3". Reading "3" returns Exception
		/// through the fallback of the overload above.
		/// </summary>
		internal static string ToInstanceType(InstanceType type)
		{
			switch (type)
			{
				case InstanceType.Single:
					return "0";

				case InstanceType.Master:
					return "1";

				case InstanceType.Instance:
					return "2";
			}

			return "3";
		}

		/// <summary>
		/// Codes "2", "5" and "6", null, and any unlisted text all fall back to NonMeeting, the
		/// same result as "0".
		/// </summary>
		internal static MeetingStatus ToMeetingStatus(string str)
		{
			if(str == "0")
			{
				return MeetingStatus.NonMeeting;
			}
			else if(str == "1")
			{
				return MeetingStatus.Meeting;
			}
			else if(str == "3")
			{
				return MeetingStatus.Received;
			}
			else if(str == "4")
			{
				return MeetingStatus.CancelledOrganizer;
			}
			else if(str == "7")
			{
				return MeetingStatus.Cancelled;
			}

			// Returns the same value as the "0" case, so reading cannot tell "0" apart from
			// unknown input.
			return MeetingStatus.NonMeeting;
		}

		/// <summary>
		/// NonMeeting and any unlisted status are both written as "0".
		/// </summary>
		internal static string ToMeetingStatus(MeetingStatus item)
		{
			switch(item)
			{
				case MeetingStatus.NonMeeting:
					return "0";

				case MeetingStatus.Meeting:
					return "1";

				case MeetingStatus.Received:
					return "3";

				case MeetingStatus.CancelledOrganizer:
					return "4";

				case MeetingStatus.Cancelled:
					return "7";
			}

			return "0";
		}

		/// <summary>
		/// The null check guards the ToLower call below. Matching is case-insensitive, so
		/// "Decline-Counter" and "DECLINE-COUNTER" both give DeclineCounter. Null, "request" and
		/// any unknown method name give Request.
		/// </summary>
		internal static Method ToMethod(string str)
		{
			if(str == null)
			{
				return Method.Request;
			}

			switch(str.ToLower())
			{
				case "add":
					return Method.Add;

				case "cancel":
					return Method.Cancel;

				case "counter":
					return Method.Counter;

				case "decline-counter":
					return Method.DeclineCounter;

				case "publish":
					return Method.Publish;

				case "refresh":
					return Method.Refresh;

				case "reply":
					return Method.Reply;

				default :      
					return Method.Request;
			}
		}

		/// <summary>
		/// Writes the method name in upper case. Counter has no case and comes out through the
		/// fallback as "COUNTER". Because the reading overload lowercases first, "COUNTER" reads
		/// back as Counter.
		/// </summary>
		internal static string ToMethod(Method item)
		{
			switch(item)
			{
				case Method.Request:
					return "REQUEST";

				case Method.Add:
					return "ADD";

				case Method.Cancel:
					return "CANCEL";

				case Method.DeclineCounter:
					return "DECLINE-COUNTER";

				case Method.Publish:
					return "PUBLISH";

				case Method.Refresh:
					return "REFRESH";

				case Method.Reply:
					return "REPLY";
			}

			return "COUNTER";
		}

		/// <summary>
		/// Only "-1" and "0" are matched, exactly. "1", "2", null or anything else gives Urgent.
		/// </summary>
		internal static Priority ToPriority(string str)
		{
			if(str == "-1")
			{
				return Priority.NonUrgent;
			}
			else if(str == "0")
			{
				return Priority.Normal;
			}

			return Priority.Urgent;
		}

		/// <summary>
		/// Urgent and any unlisted value are written as "1", which the reading overload maps back
		/// to Urgent through its fallback.
		/// </summary>
		internal static string ToPriority(Priority item)
		{
			switch(item)
			{
				case Priority.NonUrgent:
					return "-1";

				case Priority.Normal:
					return "0";
			}

			return "1";
		}

		/// <summary>
		/// Null and the empty string both give None. Other text is lowercased, so "ThisAndFuture"
		/// gives ThisAndFuture. Any other text, not only "thisandprior", gives ThisAndPrior.
		/// </summary>
		internal static RecurrenceIDRange ToRecurrenceIDRange(string str)
		{
			if(str == null)
			{
				return RecurrenceIDRange.None;
			}

			switch(str.ToLower())
			{
				// The empty-string case is needed because the default below would otherwise turn
				// "" into ThisAndPrior.
				case "" :
					return RecurrenceIDRange.None;

				case "thisandfuture" :
					return RecurrenceIDRange.ThisAndFuture;

				default :      
					return RecurrenceIDRange.ThisAndPrior;
			}
		}

		/// <summary>
		/// None is written as an empty string, which the reading overload maps back to None through
		/// its "" case.
		/// </summary>
		internal static string ToRecurrenceIDRange(RecurrenceIDRange item)
		{
			switch(item)
			{
				case RecurrenceIDRange.None:
					return "";

				case RecurrenceIDRange.ThisAndFuture:
					return "thisandfuture";
			}

			return "thisandprior";
		}

		/// <summary>
		/// Recognises "0" to "2". "3", null and any other text give Confidential.
		/// </summary>
		internal static Sensitivity ToSensitivity(string str)
		{
			if(str == "0")
			{
				return Sensitivity.None;
			}
			else if(str == "1")
			{
				return Sensitivity.Personal;
			}
			else if(str == "2")
			{
				return Sensitivity.Private;
			}

			return Sensitivity.Confidential;
		}

		/// <summary>
		/// Confidential and any unlisted value are written as "3", which reads back as
		/// Confidential.
		/// </summary>
		internal static string ToSensitivity(Sensitivity item)
		{
			switch(item)
			{
				case Sensitivity.None:
					return "0";

				case Sensitivity.Personal:
					return "1";

				case Sensitivity.Private:
					return "2";
			}

			return "3";
		}

		/// <summary>
		/// Compares the codes "0" through "74" as exact strings, one branch after another. For
		/// example, "05" or " 5" match nothing. Any text outside that set, including null, gives
		/// InvalidTimeZone.
		/// </summary>
		internal static TimeZoneID ToTimeZoneID(string str)
		{
			if(str == "0")
			{
				return TimeZoneID.UTC;
			}
			else if(str == "1")
			{
				return TimeZoneID.GMT;
			}
			else if(str == "2")
			{
				return TimeZoneID.Lisbon;
			}
			else if(str == "3")
			{
				return TimeZoneID.Paris;
			}
			else if(str == "4")
			{
				return TimeZoneID.Berlin;
			}
			else if(str == "5")
			{
				return TimeZoneID.EasternEurope;
			}
			else if(str == "6")
			{
				return TimeZoneID.Prague;
			}
			else if(str == "7")
			{
				return TimeZoneID.Athens;
			}
			else if(str == "8")
			{
				return TimeZoneID.Brasilia;
			}
			else if(str == "9")
			{
				return TimeZoneID.AtlanticCanada;
			}
			else if(str == "10")
			{
				return TimeZoneID.Eastern;
			}
			else if(str == "11")
			{
				return TimeZoneID.Central;
			}
			else if(str == "12")
			{
				return TimeZoneID.Mountain;
			}
			else if(str == "13")
			{
				return TimeZoneID.Pacific;
			}
			else if(str == "14")
			{
				return TimeZoneID.Alaska;
			}
			else if(str == "15")
			{
				return TimeZoneID.Hawaii;
			}
			else if(str == "16")
			{
				return TimeZoneID.MidwayIsland;
			}
			else if(str == "17")
			{
				return TimeZoneID.Wellington;
			}
			else if(str == "18")
			{
				return TimeZoneID.Brisbane;
			}
			else if(str == "19")
			{
				return TimeZoneID.Adelaide;
			}
			else if(str == "20")
			{
				return TimeZoneID.Tokyo;
			}
			else if(str == "21")
			{
				return TimeZoneID.HongKong;
			}
			else if(str == "22")
			{
				return TimeZoneID.Bangkok;
			}
			else if(str == "23")
			{
				return TimeZoneID.Bombay;
			}
			else if(str == "24")
			{
				return TimeZoneID.AbuDhabi;
			}
			else if(str == "25")
			{
				return TimeZoneID.Tehran;
			}
			else if(str == "26")
			{
				return TimeZoneID.Baghdad;
			}
			else if(str == "27")
			{
				return TimeZoneID.Israel;
			}
			else if(str == "28")
			{
				return TimeZoneID.Newfoundland;
			}
			else if(str == "29")
			{
				return TimeZoneID.Azores;
			}
			else if(str == "30")
			{
				return TimeZoneID.MidAtlantic;
			}
			else if(str == "31")
			{
				return TimeZoneID.Monrovia;
			}
			else if(str == "32")
			{
				return TimeZoneID.BuenosAires;
			}
			else if(str == "33")
			{
				return TimeZoneID.Caracas;
			}
			else if(str == "34")
			{
				return TimeZoneID.Indiana;
			}
			else if(str == "35")
			{
				return TimeZoneID.Bogota;
			}
			else if(str == "36")
			{
				return TimeZoneID.Saskatchewan;
			}
			else if(str == "37")
			{
				return TimeZoneID.MexicoCity;
			}
			else if(str == "38")
			{
				return TimeZoneID.Arizona;
			}
			else if(str == "39")
			{
				return TimeZoneID.Eniwetok;
			}
			else if(str == "40")
			{
				return TimeZoneID.Fiji;
			}
			else if(str == "41")
			{
				return TimeZoneID.Magadan;
			}
			else if(str == "42")
			{
				return TimeZoneID.Hobart;
			}
			else if(str == "43")
			{
				return TimeZoneID.Guam;
			}
			else if(str == "44")
			{
				return TimeZoneID.Darwin;
			}
			else if(str == "45")
			{
				return TimeZoneID.Beijing;
			}
			else if(str == "46")
			{
				return TimeZoneID.Almaty;
			}
			else if(str == "47")
			{
				return TimeZoneID.Islamabad;
			}
			else if(str == "48")
			{
				return TimeZoneID.Kabul;
			}
			else if(str == "49")
			{
				return TimeZoneID.Cairo;
			}
			else if(str == "50")
			{
				return TimeZoneID.Harare;
			}
			else if(str == "51")
			{
				return TimeZoneID.Moscow;
			}
			else if(str == "52")
			{
				return TimeZoneID.CapeVerde;
			}
			else if(str == "53")
			{
				return TimeZoneID.Caucasus;
			}
			else if(str == "54")
			{
				return TimeZoneID.CentralAmerica;
			}
			else if(str == "55")
			{
				return TimeZoneID.EastAfrica;
			}
			else if(str == "56")
			{
				return TimeZoneID.Ekaterinburg;
			}
			else if(str == "57")
			{
				return TimeZoneID.Helsinki;
			}
			else if(str == "58")
			{
				return TimeZoneID.Greenland;
			}
			else if(str == "59")
			{
				return TimeZoneID.Rangoon;
			}
			else if(str == "60")
			{
				return TimeZoneID.Nepal;
			}
			else if(str == "61")
			{
				return TimeZoneID.Irkutsk;
			}
			else if(str == "62")
			{
				return TimeZoneID.Krasnoyarsk;
			}
			else if(str == "63")
			{
				return TimeZoneID.Santiago;
			}
			else if(str == "64")
			{
				return TimeZoneID.SriLanka;
			}
			else if(str == "65")
			{
				return TimeZoneID.Tonga;
			}
			else if(str == "66")
			{
				return TimeZoneID.Vladivostok;
			}
			else if(str == "67")
			{
				return TimeZoneID.WestCentralAfrica;
			}
			else if(str == "68")
			{
				return TimeZoneID.Yakutsk;
			}
			else if(str == "69")
			{
				return TimeZoneID.Dhaka;
			}
			else if(str == "70")
			{
				return TimeZoneID.Seoul;
			}
			else if(str == "71")
			{
				return TimeZoneID.Perth;
			}
			else if(str == "72")
			{
				return TimeZoneID.Arab;
			}
            else if (str == "73")
            {
				return TimeZoneID.Taipei;
            }
            else if (str == "74")
            {
				return TimeZoneID.Sydney;
            }
            
			// Unknown and null input end here rather than throwing.
			return TimeZoneID.InvalidTimeZone;
		}

		/// <summary>
		/// Writes each zone as its code "0" to "74", mirroring the reading overload above. For
		/// example, Tokyo gives "20", which reads back as Tokyo.
		/// </summary>
		internal static string ToTimeZoneID(TimeZoneID item)
		{
			switch(item)
			{
				case TimeZoneID.UTC:
					return "0";

				case TimeZoneID.GMT:
					return "1";

				case TimeZoneID.Lisbon:
					return "2";

				case TimeZoneID.Paris:
					return "3";

				case TimeZoneID.Berlin:
					return "4";

				case TimeZoneID.EasternEurope:
					return "5";

				case TimeZoneID.Prague:
					return "6";

				case TimeZoneID.Athens:
					return "7";

				case TimeZoneID.Brasilia:
					return "8";

				case TimeZoneID.AtlanticCanada:
					return "9";

				case TimeZoneID.Eastern:
					return "10";

				case TimeZoneID.Central:
					return "11";

				case TimeZoneID.Mountain:
					return "12";

				case TimeZoneID.Pacific:
					return "13";

				case TimeZoneID.Alaska:
					return "14";

				case TimeZoneID.Hawaii:
					return "15";

				case TimeZoneID.MidwayIsland:
					return "16";

				case TimeZoneID.Wellington:
					return "17";

				case TimeZoneID.Brisbane:
					return "18";

				case TimeZoneID.Adelaide:
					return "19";

				case TimeZoneID.Tokyo:
					return "20";

				case TimeZoneID.HongKong:
					return "21";

				case TimeZoneID.Bangkok:			
					return "22";

				case TimeZoneID.Bombay:
					return "23";

				case TimeZoneID.AbuDhabi:			
					return "24";

				case TimeZoneID.Tehran:				
					return "25";

				case TimeZoneID.Baghdad:
					return "26";

				case TimeZoneID.Israel:
					return "27";

				case TimeZoneID.Newfoundland:
					return "28";

				case TimeZoneID.Azores:
					return "29";

				case TimeZoneID.MidAtlantic:
					return "30";

				case TimeZoneID.Monrovia:
					return "31";

				case TimeZoneID.BuenosAires:
					return "32";

				case TimeZoneID.Caracas:
					return "33";

				case TimeZoneID.Indiana:
					return "34";

				case TimeZoneID.Bogota:				
					return "35";

				case TimeZoneID.Saskatchewan:
					return "36";

				case TimeZoneID.MexicoCity:
					return "37";

				case TimeZoneID.Arizona:
					return "38";

				case TimeZoneID.Eniwetok:
					return "39";

				case TimeZoneID.Fiji:
					return "40";

				case TimeZoneID.Magadan:			
					return "41";

				case TimeZoneID.Hobart:
					return "42";

				case TimeZoneID.Guam:
					return "43";

				case TimeZoneID.Darwin:
					return "44";

				case TimeZoneID.Beijing:
					return "45";

				case TimeZoneID.Almaty:
					return "46";

				case TimeZoneID.Islamabad:
					return "47";

				case TimeZoneID.Kabul:
					return "48";

				case TimeZoneID.Cairo:
					return "49";

				case TimeZoneID.Harare:
					return "50";

				case TimeZoneID.Moscow:
					return "51";

				case TimeZoneID.CapeVerde:
					return "52";

				case TimeZoneID.Caucasus:
					return "53";

				case TimeZoneID.CentralAmerica:
					return "54";

				case TimeZoneID.EastAfrica:
					return "55";

				case TimeZoneID.Ekaterinburg:
					return "56";

				case TimeZoneID.Helsinki:
					return "57";

				case TimeZoneID.Greenland:
					return "58";

				case TimeZoneID.Rangoon:
					return "59";

				case TimeZoneID.Nepal:
					return "60";

				case TimeZoneID.Irkutsk:
					return "61";

				case TimeZoneID.Krasnoyarsk:		
					return "62";

				case TimeZoneID.Santiago:
					return "63";

				case TimeZoneID.SriLanka:
					return "64";

				case TimeZoneID.Tonga:
					return "65";

				case TimeZoneID.Vladivostok:	
					return "66";

				case TimeZoneID.WestCentralAfrica:
					return "67";

				case TimeZoneID.Yakutsk:
					return "68";

				case TimeZoneID.Dhaka:
					return "69";

				case TimeZoneID.Seoul:
					return "70";

				case TimeZoneID.Perth:
					return "71";

				case TimeZoneID.Arab:
					return "72";

				case TimeZoneID.Taipei:			
					return "73";

				case TimeZoneID.Sydney:
					return "74";
			}

			// InvalidTimeZone and any unlisted zone are written as "75". "75" is not among the
			// codes the reading overload recognises, so it reads back as InvalidTimeZone.
			return "75";
		}

		/// <summary>
		/// The null check guards the ToLower call. Only "0" gives Opaque; "1", null and any other
		/// text give Transparent.
		/// </summary>
		internal static Transparent ToTransparent(string str)
		{
			if(str == null)
			{
				return Transparent.Transparent;
			}

			switch(str.ToLower())
			{
				case "0" :
					return Transparent.Opaque;

				default :      
					return Transparent.Transparent;
			}
		}
        
		/// <summary>
		/// Opaque is written as "0"; Transparent and any other value are written as "1".
		/// </summary>
		internal static string ToTransparent(Transparent t)
		{
			if(t == Transparent.Opaque)
			{
				return "0";
			}

			return "1";
		}

		/// <summary>
		/// Recognises "0" to "4". "5", null and anything else give MapToOrgLastFirst.
		/// </summary>
		internal static FileAsMappingID ToFileAsMappingID(string str)
		{
			if(str == "0")
			{
				return FileAsMappingID.MapToNone;

			}
			else if(str == "1")
			{
				return FileAsMappingID.MapToLastFirst;
			}
			else if(str == "2")
			{
				return FileAsMappingID.MapToFirstLast;
			}
			else if(str == "3")
			{
				return FileAsMappingID.MapToOrg;
			}
			else if(str == "4")
			{
				return FileAsMappingID.MapToLastFirstOrg;
			}

			return FileAsMappingID.MapToOrgLastFirst;
		}

		/// <summary>
		/// MapToOrgLastFirst and any unlisted value are written as "5", which reads back as
		/// MapToOrgLastFirst through the fallback above.
		/// </summary>
		internal static string ToFileAsMappingID(FileAsMappingID folderType)
		{       
			switch(folderType)
			{
				case FileAsMappingID.MapToNone :   
					return "0";

				case FileAsMappingID.MapToLastFirst :   
					return "1";

				case FileAsMappingID.MapToFirstLast :   
					return "2";

				case FileAsMappingID.MapToOrg :   
					return "3";

				case FileAsMappingID.MapToLastFirstOrg :   
					return "4";
			}

			return "5";
		}

		/// <summary>
		/// "2" gives Male and "1" gives Female. "0", null and any other text give Unspecified.
		/// </summary>
		internal static Gender ToGender(string str)
		{
			if(str == "2")
			{
				return Gender.Male;
			}
			else if(str == "1")
			{
				return Gender.Female;
			}

			return Gender.Unspecified;
		}

		/// <summary>
		/// Unspecified and any unlisted value are written as "0", which the reading overload maps
		/// back to Unspecified.
		/// </summary>
		internal static string ToGender(Gender gender)
		{
			switch(gender)
			{
				case Gender.Female:
					return "1";

				case Gender.Male:
					return "2";
			}

			return "0";
		}

		/// <summary>
		/// Recognises "0" to "2". "3", null and any other text give OtherAddress.
		/// </summary>
		internal static MailingAddressID ToMailingAddressID(string str)
		{
			if(str == "0")
			{
				return MailingAddressID.NoAddress;
			}
			else if(str == "1")
			{
				return MailingAddressID.HomeAddress;
			}
			else if(str == "2")
			{
				return MailingAddressID.BusinessAddress;
			}

			return MailingAddressID.OtherAddress;
		}

		/// <summary>
		/// OtherAddress and any unlisted value are written as "3", which reads back as
		/// OtherAddress.
		/// </summary>
		internal static string ToMailingAddressID(MailingAddressID mA)
		{
			switch(mA)
			{
				case MailingAddressID.NoAddress:
					return "0";

				case MailingAddressID.HomeAddress:
					return "1";

				case MailingAddressID.BusinessAddress:
					return "2";
			}

			return "3";
		}

		/// <summary>
		/// "0" gives Low and "1" gives Normal. "2", null and any other text give High.
		/// </summary>
		internal static Importance ToImportance(string str)
		{
			if(str == "0")
			{
				return Importance.Low;  
			}
			else if(str == "1")
			{
				return Importance.Normal;
			}

			return Importance.High;
		}

		/// <summary>
		/// High and any unlisted value are written as "2", which reads back as High.
		/// </summary>
		internal static string ToImportance(Importance item)
		{
			switch(item)
			{
				case Importance.Low :
					return "0";

				case Importance.Normal :
					return "1";
			}

			return "2";
		}

		/// <summary>
		/// Takes an int rather than a string. Only 0 to 3 map to named colours; negatives, 4 and
		/// larger numbers all give White.
		/// </summary>
		internal static Color ToColor(int color)
		{
			switch(color)
			{
				case 0:
					return Color.Blue;

				case 1:
					return Color.Green;

				case 2:
					return Color.Pink;

				case 3:
					return Color.Yellow;
			}

			return Color.White;
		}

		/// <summary>
		/// White and any unlisted colour give 4, which ToColor(int) maps back to White.
		/// </summary>
		internal static int ToColor(Color color)
		{
			switch(color)
			{
				case Color.Blue:
					return 0;

				case Color.Green:
					return 1;

				case Color.Pink:
					return 2;

				case Color.Yellow:
					return 3;
			}

			return 4;
		}

		/// <summary>
		/// A switch on a null string goes to the default branch without throwing. Null, "4" and any
		/// other unmatched text therefore give Deferred.
		/// </summary>
		internal static TaskStatus ToTaskStatus(string str)
		{
			switch(str)
			{
				case "0" : 
					return TaskStatus.Open;

				case "1" :
					return TaskStatus.InProgress;

				case "2" :
					return TaskStatus.Completed;

				case "3" :
					return TaskStatus.Waiting;

				default:  return TaskStatus.Deferred;	
			}
		}

		/// <summary>
		/// Deferred and any unlisted status are written as "4", which reads back as Deferred.
		/// </summary>
		internal static string ToTaskStatus(TaskStatus item)
		{
			switch(item)
			{
				case TaskStatus.Open:
					return "0";

				case TaskStatus.InProgress:
					return "1";

				case TaskStatus.Completed:
					return "2";

				case TaskStatus.Waiting:
					return "3";
			}

			return "4";
		}

		/// <summary>
		/// Recognises "0" to "5". "6", null and any other text give AttachOLE.
		/// </summary>
		internal static AttachmentType ToAttachType(string str)
		{
			if(str == "0")
			{
				return AttachmentType.NoAttachment;
			}
			else if(str == "1")
			{
				return AttachmentType.AttachByValue;
			}
			else if(str == "2")
			{
				return AttachmentType.AttachByReference;
			}
			else if(str == "3")
			{
				return AttachmentType.AttachByReferenceResolve;
			}
			else if(str == "4")
			{
				return AttachmentType.AttachByReferenceOnly;
			}
			else if(str == "5")
			{
				return AttachmentType.AttachEmbeddedItem;
			}

			return AttachmentType.AttachOLE;
		}
        
		/// <summary>
		/// Matching is case-sensitive, so "and" or "or" in lower case gives NOT, as do null and any
		/// other text.
		/// </summary>
		internal static Sql.LogicalOperator ToLogicalOperator(string str)
		{
			switch(str)
			{
				case "AND":
					return Sql.LogicalOperator.AND;

				case "OR":
					return Sql.LogicalOperator.OR;
			}

			return Sql.LogicalOperator.NOT;
		}

		/// <summary>
		/// NOT and any unlisted operator are written as "NOT".
		/// </summary>
		internal static string ToLogicalOperator(Sql.LogicalOperator str)
		{
			switch(str)
			{
				case Sql.LogicalOperator.AND:
					return "AND";

				case Sql.LogicalOperator.OR:
					return "OR";
			}

			return "NOT";
		}

		/// <summary>
		/// Only the exact text "ASC" gives ascending order. "asc", null and any other text give
		/// DESC.
		/// </summary>
		internal static Sql.Order ToOrder(string str)
		{
			if(str == "ASC")
			{
				return Sql.Order.ASC;
			}

			return Sql.Order.DESC;
		}

		internal static string ToOrder(Sql.Order order)
		{
			if(order == Sql.Order.ASC)
			{
				return "ASC";
			}

			return "DESC";
		}

		/// <summary>
		/// Only the exact text "abort" gives Abort. "ABORT", "commit", null and any other text give
		/// Commit.
		/// </summary>
		internal static TransactionStatus ToTransactionStatus(string str)
		{
			if(str == "abort")
			{
				return TransactionStatus.Abort;
			}

			return TransactionStatus.Commit;
		}

		internal static string ToTransactionStatus(TransactionStatus status)
		{
			if(status == TransactionStatus.Abort)
			{
				return "abort";
			}

			return "commit";

		}

		/// <summary>
		/// Only the exact text "write" gives Write; anything else gives Transaction.
		/// </summary>
		internal static LockType ToLockType(string str)
		{
			if(str == "write")
			{
				return LockType.Write;
			}

			return LockType.Transaction;
		}

		/// <summary>
		/// Transaction is written with a capital T, as "Transaction". It is not "write", so the
		/// reading overload still maps it back to Transaction.
		/// </summary>
		internal static string ToLockType(LockType type)
		{
			if(type == LockType.Write)
			{
				return "write";
			}

			return "Transaction";
		}

		/// <summary>
		/// OneNoRoot is written as the single value "1,noroot", with the comma inside it. Infinity
		/// and any unlisted depth are written as "Infinity".
		/// </summary>
		internal static string ToDepth(Depth depth)
		{
			switch(depth)
			{
				case Depth.Zero:
					return "0";

				case Depth.One:
					return "1";

				case Depth.OneNoRoot:
					return "1,noroot";
			}

			return "Infinity";
            
		}

		/// <summary>
		/// Matching is exact, so "infinity", "2", " 1" and null all give Infinity. "1,noroot" must
		/// match with no space after the comma.
		/// </summary>
		internal static Depth ToDepth(string str)
		{
			switch(str)
			{
				case "0":
					return Depth.Zero;

				case "1":
					return Depth.One;

				case "1,noroot":
					return Depth.OneNoRoot;
			}

			return Depth.Infinity;

		}

		/// <summary>
		/// Recognises "0" to "4". "5", null and any other text give NotResponded.
		/// </summary>
		internal static ResponseStatus ToResponseStatus(string item)
		{
			switch(item)
			{
				case "0":
					return ResponseStatus.None;

				case "1":
					return ResponseStatus.Organized;

				case "2":
					return ResponseStatus.Tentative;

				case "3":
					return ResponseStatus.Accepted;

				case "4":
					return ResponseStatus.Declined;
			}

			return ResponseStatus.NotResponded;
		}

		/// <summary>
		/// NotResponded and any unlisted status are written as "5", which reads back as
		/// NotResponded.
		/// </summary>
		internal static string ToResponseStatus(ResponseStatus item)
		{
			switch(item)
			{
				case ResponseStatus.None:
					return "0";

				case ResponseStatus.Organized:
					return "1";

				case ResponseStatus.Tentative:
					return "2";

				case ResponseStatus.Accepted:
					return "3";

				case ResponseStatus.Declined:
					return "4";
			}

			return "5";
		}

		/// <summary>
		/// None, Wait and Accepted are written as "0", "1" and "2". Every other DelegationState
		/// value is written as "3".
		/// </summary>
		internal static string ToDelegationState(DelegationState state)
		{
			switch(state)
			{
				case DelegationState.None:
					return "0";

				case DelegationState.Wait:
					return "1";

				case DelegationState.Accepted:
					return "2";
			}

			return "3";
		}

		/// <summary>
		/// Reads "0" as Updated, "1" as Wait and "2" as Accepted. "3", null and any other text give
		/// Declined.
		/// </summary>
		internal static DelegationState ToDelegationState(string str)
		{
			switch(str)
			{
				case "0":
					return DelegationState.Updated;

				case "1":
					return DelegationState.Wait;

				case "2":
					return DelegationState.Accepted;
			}

			return DelegationState.Declined;
		}

		/// <summary>
		/// Matching is exact and lower-case, so "NewMail" or "DELETE" fall through to NewMember, as
		/// do null and any unmatched text.
		/// </summary>
		internal static NotificationType ToNotificationType(string str)
		{
			switch(str)
			{
				case "delete":
					return NotificationType.Delete;

				case "update":
					return NotificationType.Update;

				case "move":
					return NotificationType.Move;

				case "newmail":
					return NotificationType.NewMail;
			}

			return NotificationType.NewMember;
		}

		/// <summary>
		/// NewMember and any unlisted type are written as "newmember", which the reading overload
		/// maps back to NewMember through its fallback.
		/// </summary>
		internal static string ToNotificationType(NotificationType item)
		{
			switch(item)
			{
				case NotificationType.Delete:
					return "delete";

				case NotificationType.Update:
					return "update";

				case NotificationType.Move:
					return "move";

				case NotificationType.NewMail:
					return "newmail";
			}

			return "newmember";
		}

		/// <summary>
		/// Like and any other unlisted operator write "Like". Adding an operator to Sql.Operator
		/// needs a case here or it silently becomes "Like".
		/// </summary>
		internal static string ToOperator(Sql.Operator item)
		{
			switch(item)
			{
				case Sql.Operator.Equals:
					return "eq"; 

				case Sql.Operator.NotEquals:
					return "ne";

				case Sql.Operator.LessThen:
					return "lt";

				case Sql.Operator.LessThenOrEquals:
					return "lte";

				case Sql.Operator.GreatThen:
					return "gt";

				case Sql.Operator.GreatThenOrEquals:
					return "gte";

				// The two null tests are written in mixed case with a space ("Null", "Not Null"),
				// unlike the lower-case comparison codes above.
				case Sql.Operator.IsNull:
					return "Null";

				case Sql.Operator.IsNotNull:
					return "Not Null";

				default :
					return "Like";
			}
		}

		/// <summary>
		/// Only Deep is written as "Deep"; every other Scope value is written as "Shallow".
		/// </summary>
		internal static string ToScope(Sql.Scope item)
		{
			switch(item)
			{
				case Sql.Scope.Deep:
					return "Deep";

				default :
					return "Shallow";
			}
		}

		/// <summary>
		/// Two-letter upper-case day codes, matched exactly. "SU", "mo", null and any other text
		/// give Sunday.
		/// </summary>
		internal static Recurrence.DayOfWeek ToDayOfWeek(string str)
		{
			switch(str)
			{
				case "MO":
					return Recurrence.DayOfWeek.Monday;

				case "TU":
					return Recurrence.DayOfWeek.Tuesday;

				case "TH":
					return Recurrence.DayOfWeek.Thursday;

				case "WE":
					return Recurrence.DayOfWeek.Wednesday;

				case "FR":
					return Recurrence.DayOfWeek.Friday;

				case "SA":
					return Recurrence.DayOfWeek.Saturday;
			}

			return Recurrence.DayOfWeek.Sunday;
		}

		/// <summary>
		/// Sunday and any unlisted day are written as "SU".
		/// </summary>
		internal static string ToDayOfWeek(Recurrence.DayOfWeek item)
		{
			switch(item)
			{
				case Recurrence.DayOfWeek.Monday:
					return "MO";

				case Recurrence.DayOfWeek.Tuesday:
					return "TU";

				case Recurrence.DayOfWeek.Thursday:
					return "TH";

				case Recurrence.DayOfWeek.Wednesday:
					return "WE";

				case Recurrence.DayOfWeek.Friday:
					return "FR";

				case Recurrence.DayOfWeek.Saturday:
					return "SA";
			}

			return "SU";
		}

		/// <summary>
		/// Maps int codes to days: 1 to Monday, 2 to Thursday, 3 to Wednesday, 4 to Tuesday, 5 to
		/// Friday and 6 to Saturday. Every other number, including 0 and 7, gives Sunday.
		/// </summary>
		internal static Recurrence.DayOfWeek ToDayOfWeek(int day)
		{
			switch(day)
			{
				case 1:
					return Recurrence.DayOfWeek.Monday;

				case 2:                        
					return Recurrence.DayOfWeek.Thursday;

				case 3:                        
					return Recurrence.DayOfWeek.Wednesday;

				case 4:
					return Recurrence.DayOfWeek.Tuesday;

				case 5:
					return Recurrence.DayOfWeek.Friday;

				case 6:
					return Recurrence.DayOfWeek.Saturday;
			}

			return Recurrence.DayOfWeek.Sunday;
		}

		/// <summary>
		/// Uses the same pairs as ToDayOfWeek(int), so each day round-trips. For example, Thursday
		/// gives 2, and 2 reads back as Thursday.
		/// </summary>
		internal static int ToInt(Recurrence.DayOfWeek item)
		{
			switch(item)
			{
				case Recurrence.DayOfWeek.Monday:
					return 1;

				case Recurrence.DayOfWeek.Tuesday:
					return 4;

				case Recurrence.DayOfWeek.Thursday:
					return 2;

				case Recurrence.DayOfWeek.Wednesday:
					return 3;

				case Recurrence.DayOfWeek.Friday:
					return 5;

				case Recurrence.DayOfWeek.Saturday:
					return 6;

			}

			// Sunday and any unlisted day give 0, which ToDayOfWeek(int) maps back to Sunday.
			return 0;
		}
	}
}
