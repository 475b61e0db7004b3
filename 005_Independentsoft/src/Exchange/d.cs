/*
 * Converts several enums to and from fixed string tokens, one pair of static methods per enum: the
 * ToString method switches on the enum value and the Parse method tests the string with a chain of
 * case-sensitive equality checks. For each case named in a ToString switch, the matching Parse
 * method returns the same member, so those values survive a round trip. Both directions fall back
 * to one fixed member instead of throwing. An unnamed enum value gets that member's token, and any
 * unmatched string (null, empty, or differently cased) parses to that member. The methods share no
 * state, so they can be called in any order.
 */
using System;

namespace Independentsoft.Exchange
{
	internal partial class d
	{
		/// <summary>
		/// Each scalar member gets a base token, and each matching Array member gets that token
		/// prefixed with "mv-". For example, Integer gives "int" and IntegerArray gives "mv-int".
		/// ParseMapiPropertyType maps every token produced here back to its member.
		/// </summary>
		internal static string MapiPropertyTypeToString(MapiPropertyType mapiPropertyType)
		{
			switch (mapiPropertyType)
			{

				case Independentsoft.Exchange.MapiPropertyType.ApplicationTime:
					return "apptime";

				case Independentsoft.Exchange.MapiPropertyType.ApplicationTimeArray:
					return "mv-apptime";

				case Independentsoft.Exchange.MapiPropertyType.Binary:
					return "bin";

				case Independentsoft.Exchange.MapiPropertyType.BinaryArray:
					return "mv-bin";

				case Independentsoft.Exchange.MapiPropertyType.Boolean:
					return "bool";

				case Independentsoft.Exchange.MapiPropertyType.Clsid:
					return "clsid";

				case Independentsoft.Exchange.MapiPropertyType.ClsidArray:
					return "mv-clsid";

				case Independentsoft.Exchange.MapiPropertyType.Currency:
					return "cy";

				case Independentsoft.Exchange.MapiPropertyType.CurrencyArray:
					return "mv-cy";

				case Independentsoft.Exchange.MapiPropertyType.Double:
					return "double";

				case Independentsoft.Exchange.MapiPropertyType.DoubleArray:
					return "mv-double";

				case Independentsoft.Exchange.MapiPropertyType.Error:
					return "error";

				case Independentsoft.Exchange.MapiPropertyType.Float:
					return "float";

				case Independentsoft.Exchange.MapiPropertyType.FloatArray:
					return "mv-float";

				case Independentsoft.Exchange.MapiPropertyType.Integer:
					return "int";

				case Independentsoft.Exchange.MapiPropertyType.IntegerArray:
					return "mv-int";

				case Independentsoft.Exchange.MapiPropertyType.Long:
					// Long and Short use the size-based tokens "i8" and "i2" rather than their
					// names, so ParseMapiPropertyType has to test exactly these spellings.
					return "i8";

				case Independentsoft.Exchange.MapiPropertyType.LongArray:
					return "mv-i8";

				case Independentsoft.Exchange.MapiPropertyType.Null:
					return "null";

				case Independentsoft.Exchange.MapiPropertyType.Object:
					return "object";

				case Independentsoft.Exchange.MapiPropertyType.ObjectArray:
					return "mv-object";

				case Independentsoft.Exchange.MapiPropertyType.Short:
					return "i2";

				case Independentsoft.Exchange.MapiPropertyType.ShortArray:
					return "mv-i2";

				case Independentsoft.Exchange.MapiPropertyType.String:
					// String maps to "string8", not "string". The parser matches only "string8",
					// so the input "string" would come back as SystemTimeArray.
					return "string8";

				case Independentsoft.Exchange.MapiPropertyType.StringArray:
					return "mv-string8";

				case Independentsoft.Exchange.MapiPropertyType.SystemTime:
					return "systime";

				case Independentsoft.Exchange.MapiPropertyType.SystemTimeArray:
					return "mv-systime";
			}

			// Reached only for values that no case names, such as an integer cast to the enum. It
			// returns the same token as SystemTimeArray, so such a value parses back as
			// SystemTimeArray.
			return "mv-systime";
		}

		/// <summary>
		/// Reverses MapiPropertyTypeToString using C# string ==, which is ordinal and
		/// case-sensitive. A null input is not an error; it simply matches no branch.
		/// </summary>
		internal static MapiPropertyType ParseMapiPropertyType(string mapiPropertyType)
		{
			if (mapiPropertyType == "apptime")
			{
				return MapiPropertyType.ApplicationTime;
			}
			else if (mapiPropertyType == "mv-apptime")
			{
				return MapiPropertyType.ApplicationTimeArray;
			}
			else if (mapiPropertyType == "bin")
			{
				return MapiPropertyType.Binary;
			}
			else if (mapiPropertyType == "mv-bin")
			{
				return MapiPropertyType.BinaryArray;
			}
			else if (mapiPropertyType == "bool")
			{
				return MapiPropertyType.Boolean;
			}
			else if (mapiPropertyType == "clsid")
			{
				return MapiPropertyType.Clsid;
			}
			else if (mapiPropertyType == "mv-clsid")
			{
				return MapiPropertyType.ClsidArray;
			}
			else if (mapiPropertyType == "cy")
			{
				return MapiPropertyType.Currency;
			}
			else if (mapiPropertyType == "mv-cy")
			{
				return MapiPropertyType.CurrencyArray;
			}
			else if (mapiPropertyType == "double")
			{
				return MapiPropertyType.Double;
			}
			else if (mapiPropertyType == "mv-double")
			{
				return MapiPropertyType.DoubleArray;
			}
			else if (mapiPropertyType == "error")
			{
				return MapiPropertyType.Error;
			}
			else if (mapiPropertyType == "float")
			{
				return MapiPropertyType.Float;
			}
			else if (mapiPropertyType == "mv-float")
			{
				return MapiPropertyType.FloatArray;
			}
			else if (mapiPropertyType == "int")
			{
				return MapiPropertyType.Integer;
			}
			else if (mapiPropertyType == "mv-int")
			{
				return MapiPropertyType.IntegerArray;
			}
			else if (mapiPropertyType == "i8")
			{
				return MapiPropertyType.Long;
			}
			else if (mapiPropertyType == "mv-i8")
			{
				return MapiPropertyType.LongArray;
			}
			else if (mapiPropertyType == "null")
			{
				return MapiPropertyType.Null;
			}
			else if (mapiPropertyType == "object")
			{
				return MapiPropertyType.Object;
			}
			else if (mapiPropertyType == "mv-object")
			{
				return MapiPropertyType.ObjectArray;
			}
			else if (mapiPropertyType == "i2")
			{
				return MapiPropertyType.Short;
			}
			else if (mapiPropertyType == "mv-i2")
			{
				return MapiPropertyType.ShortArray;
			}
			else if (mapiPropertyType == "string8")
			{
				return MapiPropertyType.String;
			}
			else if (mapiPropertyType == "mv-string8")
			{
				return MapiPropertyType.StringArray;
			}
			else if (mapiPropertyType == "systime")
			{
				return MapiPropertyType.SystemTime;
			}

			// No branch tests "mv-systime", so that token reaches SystemTimeArray through this
			// fallback. Every unrecognised string lands here too. For example, "INT", "mv-string"
			// or null all return SystemTimeArray.
			return MapiPropertyType.SystemTimeArray;
		}

		/// <summary>
		/// Each token is the member's own name. UnifiedMessaging has no case of its own; it is
		/// produced by the fallback, which any unnamed value also reaches.
		/// </summary>
		internal static string StandardPropertySetToString(StandardPropertySet standardPropertySet)
		{
			switch (standardPropertySet)
			{
				case Independentsoft.Exchange.StandardPropertySet.Address:
					return "Address";

				case Independentsoft.Exchange.StandardPropertySet.Appointment:
					return "Appointment";

				case Independentsoft.Exchange.StandardPropertySet.CalendarAssistant:
					return "CalendarAssistant";

				case Independentsoft.Exchange.StandardPropertySet.Common:
					return "Common";

				case Independentsoft.Exchange.StandardPropertySet.InternetHeaders:
					return "InternetHeaders";

				case Independentsoft.Exchange.StandardPropertySet.Meeting:
					return "Meeting";

				case Independentsoft.Exchange.StandardPropertySet.PublicStrings:
					return "PublicStrings";

				case Independentsoft.Exchange.StandardPropertySet.Task:
					return "Task";

				case Independentsoft.Exchange.StandardPropertySet.Sharing:
					return "Sharing";
			}

			return "UnifiedMessaging";
		}

		/// <summary>
		/// Matches the exact names written by StandardPropertySetToString. "UnifiedMessaging"
		/// itself is not tested, so it and any other input, such as "address" in lower case, fall
		/// through to UnifiedMessaging.
		/// </summary>
		internal static StandardPropertySet ParseStandardPropertySet(string standardPropertySet)
		{
			if (standardPropertySet == "Address")
			{
				return StandardPropertySet.Address;
			}
			else if (standardPropertySet == "Appointment")
			{
				return StandardPropertySet.Appointment;
			}
			else if (standardPropertySet == "CalendarAssistant")
			{
				return StandardPropertySet.CalendarAssistant;
			}
			else if (standardPropertySet == "Common")
			{
				return StandardPropertySet.Common;
			}
			else if (standardPropertySet == "InternetHeaders")
			{
				return StandardPropertySet.InternetHeaders;
			}
			else if (standardPropertySet == "Meeting")
			{
				return StandardPropertySet.Meeting;
			}
			else if (standardPropertySet == "PublicStrings")
			{
				return StandardPropertySet.PublicStrings;
			}
			else if (standardPropertySet == "Task")
			{
				return StandardPropertySet.Task;
			}
			else if (standardPropertySet == "Sharing")
			{
				return StandardPropertySet.Sharing;
			}

			return StandardPropertySet.UnifiedMessaging;
		}

		/// <summary>
		/// Most tokens are the member name in lower case, with two exceptions that
		/// ParseIndexedPropertyPathUri mirrors. Country becomes "countryorregion", and
		/// InternetMessageHeader keeps its inner capitals.
		/// </summary>
		internal static string IndexedPropertyPathUriToString(IndexedPropertyPathUri indexedPropertyPathUri)
		{
			switch (indexedPropertyPathUri)
			{
				case Independentsoft.Exchange.IndexedPropertyPathUri.City:
					return "city";

				case Independentsoft.Exchange.IndexedPropertyPathUri.Country:
                    return "countryorregion";

				case Independentsoft.Exchange.IndexedPropertyPathUri.EmailAddress:
					return "emailaddress";

				case Independentsoft.Exchange.IndexedPropertyPathUri.InstantMessengerAddress:
					return "imaddress";

				case Independentsoft.Exchange.IndexedPropertyPathUri.InternetMessageHeader:
					return "internetMessageHeader";

				case Independentsoft.Exchange.IndexedPropertyPathUri.PhoneNumber:
					return "phonenumber";

				case Independentsoft.Exchange.IndexedPropertyPathUri.PostalCode:
					return "postalcode";

				case Independentsoft.Exchange.IndexedPropertyPathUri.State:
					return "state";
			}

			// Street has no case, so it and any value not named above become "street".
			return "street";
		}

        /// <summary>
        /// The comparison is case-sensitive, so inputs like "internetmessageheader" or "country"
        /// match no branch and return Street, the same result as "street".
        /// </summary>
        internal static IndexedPropertyPathUri ParseIndexedPropertyPathUri(string indexedPropertyPathUri)
        {
            if (indexedPropertyPathUri == "city")
            {
                return IndexedPropertyPathUri.City;
            }
            else if (indexedPropertyPathUri == "countryorregion")
            {
                return IndexedPropertyPathUri.Country;
            }
            else if (indexedPropertyPathUri == "emailaddress")
            {
                return IndexedPropertyPathUri.EmailAddress;
            }
            else if (indexedPropertyPathUri == "imaddress")
            {
                return IndexedPropertyPathUri.InstantMessengerAddress;
            }
            else if (indexedPropertyPathUri == "internetMessageHeader")
            {
                return IndexedPropertyPathUri.InternetMessageHeader;
            }
            else if (indexedPropertyPathUri == "phonenumber")
            {
                return IndexedPropertyPathUri.PhoneNumber;
            }
            else if (indexedPropertyPathUri == "postalcode")
            {
                return IndexedPropertyPathUri.PostalCode;
            }
            else if (indexedPropertyPathUri == "state")
            {
                return IndexedPropertyPathUri.State;
            }
            return IndexedPropertyPathUri.Street;
        }

		/// <summary>
		/// None has no case here; it and any value not named above become "None".
		/// </summary>
		internal static string ConversationNodeSortOrderToString(ConversationNodeSortOrder conversationNodeSortOrder)
		{
			switch (conversationNodeSortOrder)
			{
				case Independentsoft.Exchange.ConversationNodeSortOrder.DateOrderAscending:
					return "DateOrderAscending";

				case Independentsoft.Exchange.ConversationNodeSortOrder.DateOrderDescending:
					return "DateOrderDescending";

				case Independentsoft.Exchange.ConversationNodeSortOrder.TreeOrderAscending:
					return "TreeOrderAscending";

				case Independentsoft.Exchange.ConversationNodeSortOrder.TreeOrderDescending:
					return "TreeOrderDescending";
			}

			return "None";
		}
        
		/// <summary>
		/// Case-sensitive match against the four names written by
		/// ConversationNodeSortOrderToString. Because None is also the fallback, the input "None"
		/// and a bad string such as "dateorderascending" give the same result.
		/// </summary>
		internal static ConversationNodeSortOrder ParseConversationNodeSortOrder(string conversationNodeSortOrder)
		{
			if (conversationNodeSortOrder == "DateOrderAscending")
			{
				return ConversationNodeSortOrder.DateOrderAscending;
			}
			else if (conversationNodeSortOrder == "DateOrderDescending")
			{
				return ConversationNodeSortOrder.DateOrderDescending;
			}
			else if (conversationNodeSortOrder == "TreeOrderAscending")
			{
				return ConversationNodeSortOrder.TreeOrderAscending;
			}
			else if (conversationNodeSortOrder == "TreeOrderDescending")
			{
				return ConversationNodeSortOrder.TreeOrderDescending;
			}

			return ConversationNodeSortOrder.None;
		}
        
		/// <summary>
		/// Tokens equal the member names, and None is produced only by the fallback.
		/// </summary>
		internal static string MailboxSearchLocationToString(MailboxSearchLocation mailboxSearchLocation)
		{
			switch (mailboxSearchLocation)
			{
				case Independentsoft.Exchange.MailboxSearchLocation.PrimaryOnly:
					return "PrimaryOnly";

				case Independentsoft.Exchange.MailboxSearchLocation.ArchiveOnly:
					return "ArchiveOnly";

				case Independentsoft.Exchange.MailboxSearchLocation.All:
					return "All";
			}

			return "None";
		}

		/// <summary>
		/// An unknown, null or differently cased string returns None. Callers therefore cannot tell
		/// a bad value from an explicit "None" after parsing.
		/// </summary>
		internal static MailboxSearchLocation ParseMailboxSearchLocation(string mailboxSearchLocation)
		{
			if (mailboxSearchLocation == "PrimaryOnly")
			{
				return MailboxSearchLocation.PrimaryOnly;
			}
			else if (mailboxSearchLocation == "ArchiveOnly")
			{
				return MailboxSearchLocation.ArchiveOnly;
			}
			else if (mailboxSearchLocation == "All")
			{
				return MailboxSearchLocation.All;
			}

			return MailboxSearchLocation.None;
		}

		/// <summary>
		/// Each of the six named actions returns its own name. None and any unnamed value take the
		/// fallback.
		/// </summary>
		internal static string PredictedMessageActionToString(PredictedMessageAction predictedMessageAction)
		{
			switch (predictedMessageAction)
			{
				case Independentsoft.Exchange.PredictedMessageAction.Response:
					return "Response";

				case Independentsoft.Exchange.PredictedMessageAction.FollowUp:
					return "FollowUp";

				case Independentsoft.Exchange.PredictedMessageAction.MoveToFolder:
					return "MoveToFolder";

				case Independentsoft.Exchange.PredictedMessageAction.Delete:
					return "Delete";

				case Independentsoft.Exchange.PredictedMessageAction.Read:
					return "Read";

				case Independentsoft.Exchange.PredictedMessageAction.Ignore:
					return "Ignore";
			}

			return "None";
		}

		/// <summary>
		/// Reverses PredictedMessageActionToString with exact, case-sensitive comparisons. For
		/// example, "Delete" gives Delete, while "delete" or null skips every branch.
		/// </summary>
		internal static PredictedMessageAction ParsePredictedMessageAction(string predictedMessageAction)
		{
			if (predictedMessageAction == "Response")
			{
				return PredictedMessageAction.Response;
			}
			else if (predictedMessageAction == "FollowUp")
			{
				return PredictedMessageAction.FollowUp;
			}
			else if (predictedMessageAction == "MoveToFolder")
			{
				return PredictedMessageAction.MoveToFolder;
			}
			else if (predictedMessageAction == "Delete")
			{
				return PredictedMessageAction.Delete;
			}
			else if (predictedMessageAction == "Read")
			{
				return PredictedMessageAction.Read;
			}
			else if (predictedMessageAction == "Ignore")
			{
				return PredictedMessageAction.Ignore;
			}

			// Both the token "None" and any unmatched input arrive here, so parsing never throws
			// for this enum.
			return PredictedMessageAction.None;
		}
	}
}
