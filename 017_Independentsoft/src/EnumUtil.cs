internal partial class EnumUtil
{
    /// <summary>
    /// Converts a MapiPropertyType member to its text name. It uses an explicit switch rather than
    /// Enum.ToString, so the text can differ from the member identifier, as Clsid shows.
    /// ParseMapiPropertyType below is its inverse: each string returned here matches the same
    /// member there, so a listed member survives a write-then-parse round trip unchanged.
    /// </summary>
    internal static string MapiPropertyTypeToString(Independentsoft.Exchange.MapiPropertyType value)
    {
        // Each case returns at once, so the order of the cases does not change any result. The
        // default arm catches every value without its own case. That includes SystemTimeArray
        // itself and any integer cast to this enum that names no member.
        switch (value)
        {
            case Independentsoft.Exchange.MapiPropertyType.ApplicationTime:
                return "ApplicationTime";
            case Independentsoft.Exchange.MapiPropertyType.ApplicationTimeArray:
                return "ApplicationTimeArray";
            case Independentsoft.Exchange.MapiPropertyType.Binary:
                return "Binary";
            case Independentsoft.Exchange.MapiPropertyType.BinaryArray:
                return "BinaryArray";
            case Independentsoft.Exchange.MapiPropertyType.Boolean:
                return "Boolean";
            case Independentsoft.Exchange.MapiPropertyType.Clsid:
                // The text is upper-case "CLSID" while the member is Clsid, and the parser tests
                // for this exact casing. Changing one side alone would break the round trip for
                // this member and for ClsidArray on the next case.
                return "CLSID";
            case Independentsoft.Exchange.MapiPropertyType.ClsidArray:
                return "CLSIDArray";
            case Independentsoft.Exchange.MapiPropertyType.Currency:
                return "Currency";
            case Independentsoft.Exchange.MapiPropertyType.CurrencyArray:
                return "CurrencyArray";
            case Independentsoft.Exchange.MapiPropertyType.Double:
                return "Double";
            case Independentsoft.Exchange.MapiPropertyType.DoubleArray:
                return "DoubleArray";
            case Independentsoft.Exchange.MapiPropertyType.Error:
                return "Error";
            case Independentsoft.Exchange.MapiPropertyType.Float:
                return "Float";
            case Independentsoft.Exchange.MapiPropertyType.FloatArray:
                return "FloatArray";
            case Independentsoft.Exchange.MapiPropertyType.Integer:
                return "Integer";
            case Independentsoft.Exchange.MapiPropertyType.IntegerArray:
                return "IntegerArray";
            case Independentsoft.Exchange.MapiPropertyType.Long:
                return "Long";
            case Independentsoft.Exchange.MapiPropertyType.LongArray:
                return "LongArray";
            case Independentsoft.Exchange.MapiPropertyType.Null:
                return "Null";
            case Independentsoft.Exchange.MapiPropertyType.Object:
                return "Object";
            case Independentsoft.Exchange.MapiPropertyType.ObjectArray:
                return "ObjectArray";
            case Independentsoft.Exchange.MapiPropertyType.Short:
                return "Short";
            case Independentsoft.Exchange.MapiPropertyType.ShortArray:
                return "ShortArray";
            case Independentsoft.Exchange.MapiPropertyType.String:
                return "String";
            case Independentsoft.Exchange.MapiPropertyType.StringArray:
                return "StringArray";
            case Independentsoft.Exchange.MapiPropertyType.SystemTime:
                return "SystemTime";
            // SystemTimeArray has no case of its own and is reached only through this default. A
            // value such as (MapiPropertyType)999 also becomes "SystemTimeArray", so after parsing
            // it comes back as SystemTimeArray rather than as 999. A new enum member added without
            // a case here is likewise written out as "SystemTimeArray".
            default:
                return "SystemTimeArray";
        }
    }

    /// <summary>
    /// Maps text back to a MapiPropertyType with a chain of equality tests in the same order as the
    /// switch above. It never throws. Any input that matches none of the listed names falls through
    /// to SystemTimeArray.
    /// </summary>
    internal static Independentsoft.Exchange.MapiPropertyType ParseMapiPropertyType(string value)
    {
        // C# string == is ordinal and case-sensitive, and a null operand just compares unequal. So
        // null, an empty string, "binary" in lower case and "Clsid" all fail every test and return
        // SystemTimeArray. A caller that must reject bad input has to check before calling,
        // because the result looks like a valid value.
        if (value == "ApplicationTime")
            return Independentsoft.Exchange.MapiPropertyType.ApplicationTime;
        else if (value == "ApplicationTimeArray")
            return Independentsoft.Exchange.MapiPropertyType.ApplicationTimeArray;
        else if (value == "Binary")
            return Independentsoft.Exchange.MapiPropertyType.Binary;
        else if (value == "BinaryArray")
            return Independentsoft.Exchange.MapiPropertyType.BinaryArray;
        else if (value == "Boolean")
            return Independentsoft.Exchange.MapiPropertyType.Boolean;
        else if (value == "CLSID")
            return Independentsoft.Exchange.MapiPropertyType.Clsid;
        else if (value == "CLSIDArray")
            return Independentsoft.Exchange.MapiPropertyType.ClsidArray;
        else if (value == "Currency")
            return Independentsoft.Exchange.MapiPropertyType.Currency;
        else if (value == "CurrencyArray")
            return Independentsoft.Exchange.MapiPropertyType.CurrencyArray;
        else if (value == "Double")
            return Independentsoft.Exchange.MapiPropertyType.Double;
        else if (value == "DoubleArray")
            return Independentsoft.Exchange.MapiPropertyType.DoubleArray;
        else if (value == "Error")
            return Independentsoft.Exchange.MapiPropertyType.Error;
        else if (value == "Float")
            return Independentsoft.Exchange.MapiPropertyType.Float;
        else if (value == "FloatArray")
            return Independentsoft.Exchange.MapiPropertyType.FloatArray;
        else if (value == "Integer")
            return Independentsoft.Exchange.MapiPropertyType.Integer;
        else if (value == "IntegerArray")
            return Independentsoft.Exchange.MapiPropertyType.IntegerArray;
        else if (value == "Long")
            return Independentsoft.Exchange.MapiPropertyType.Long;
        else if (value == "LongArray")
            return Independentsoft.Exchange.MapiPropertyType.LongArray;
        else if (value == "Null")
            return Independentsoft.Exchange.MapiPropertyType.Null;
        else if (value == "Object")
            return Independentsoft.Exchange.MapiPropertyType.Object;
        else if (value == "ObjectArray")
            return Independentsoft.Exchange.MapiPropertyType.ObjectArray;
        else if (value == "Short")
            return Independentsoft.Exchange.MapiPropertyType.Short;
        else if (value == "ShortArray")
            return Independentsoft.Exchange.MapiPropertyType.ShortArray;
        else if (value == "String")
            return Independentsoft.Exchange.MapiPropertyType.String;
        else if (value == "StringArray")
            return Independentsoft.Exchange.MapiPropertyType.StringArray;
        else if (value == "SystemTime")
            return Independentsoft.Exchange.MapiPropertyType.SystemTime;
        else
            return Independentsoft.Exchange.MapiPropertyType.SystemTimeArray;
    }

    /// <summary>
    /// Uses the same pattern for StandardPropertySet. UnifiedMessaging is the default arm rather
    /// than a case, so it is also what any unlisted numeric value is written as.
    /// ParseStandardPropertySet reads it back as UnifiedMessaging.
    /// </summary>
    internal static string StandardPropertySetToString(Independentsoft.Exchange.StandardPropertySet value)
    {
        switch (value)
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
            // Sharing sits after Task, out of alphabetical order. Because each case returns
            // directly, its position has no effect. A newly added member still needs its own case
            // here and in the parser, or it silently becomes "UnifiedMessaging".
            case Independentsoft.Exchange.StandardPropertySet.Sharing:
                return "Sharing";
            default:
                return "UnifiedMessaging";
        }
    }

    /// <summary>
    /// Inverse of StandardPropertySetToString, matching exactly the nine strings that method
    /// returns for its listed cases. Anything else, including null, yields UnifiedMessaging.
    /// Example: "task" fails the test against "Task" because the comparison is case-sensitive, so
    /// the method returns UnifiedMessaging, not Task.
    /// </summary>
    internal static Independentsoft.Exchange.StandardPropertySet ParseStandardPropertySet(string value)
    {
        if (value == "Address")
            return Independentsoft.Exchange.StandardPropertySet.Address;
        else if (value == "Appointment")
            return Independentsoft.Exchange.StandardPropertySet.Appointment;
        else if (value == "CalendarAssistant")
            return Independentsoft.Exchange.StandardPropertySet.CalendarAssistant;
        else if (value == "Common")
            return Independentsoft.Exchange.StandardPropertySet.Common;
        else if (value == "InternetHeaders")
            return Independentsoft.Exchange.StandardPropertySet.InternetHeaders;
        else if (value == "Meeting")
            return Independentsoft.Exchange.StandardPropertySet.Meeting;
        else if (value == "PublicStrings")
            return Independentsoft.Exchange.StandardPropertySet.PublicStrings;
        else if (value == "Task")
            return Independentsoft.Exchange.StandardPropertySet.Task;
        else if (value == "Sharing")
            return Independentsoft.Exchange.StandardPropertySet.Sharing;
        else
            return Independentsoft.Exchange.StandardPropertySet.UnifiedMessaging;
    }

    /// <summary>
    /// Writes an IndexedPropertyPathUri as its name. Street is reached only through the default, so
    /// any value without a case, for example one cast from an out-of-range integer, is emitted as
    /// "Street".
    /// </summary>
    internal static string IndexedPropertyPathUriToString(Independentsoft.Exchange.IndexedPropertyPathUri value)
    {
        switch (value)
        {
            case Independentsoft.Exchange.IndexedPropertyPathUri.City:
                return "City";
            case Independentsoft.Exchange.IndexedPropertyPathUri.Country:
                return "Country";
            case Independentsoft.Exchange.IndexedPropertyPathUri.EmailAddress:
                return "EmailAddress";
            case Independentsoft.Exchange.IndexedPropertyPathUri.InstantMessengerAddress:
                return "InstantMessengerAddress";
            case Independentsoft.Exchange.IndexedPropertyPathUri.InternetMessageHeader:
                return "InternetMessageHeader";
            case Independentsoft.Exchange.IndexedPropertyPathUri.PhoneNumber:
                return "PhoneNumber";
            case Independentsoft.Exchange.IndexedPropertyPathUri.PostalCode:
                return "PostalCode";
            case Independentsoft.Exchange.IndexedPropertyPathUri.State:
                return "State";
            default:
                return "Street";
        }
    }

    /// <summary>
    /// Reverses IndexedPropertyPathUriToString with exact, case-sensitive matches. Unmatched or
    /// null input returns Street, the same member the writer uses as its fallback. Example:
    /// "Phonenumber" fails against "PhoneNumber" and becomes Street.
    /// </summary>
    internal static Independentsoft.Exchange.IndexedPropertyPathUri ParseIndexedPropertyPathUri(string value)
    {
        if (value == "City")
            return Independentsoft.Exchange.IndexedPropertyPathUri.City;
        else if (value == "Country")
            return Independentsoft.Exchange.IndexedPropertyPathUri.Country;
        else if (value == "EmailAddress")
            return Independentsoft.Exchange.IndexedPropertyPathUri.EmailAddress;
        else if (value == "InstantMessengerAddress")
            return Independentsoft.Exchange.IndexedPropertyPathUri.InstantMessengerAddress;
        else if (value == "InternetMessageHeader")
            return Independentsoft.Exchange.IndexedPropertyPathUri.InternetMessageHeader;
        else if (value == "PhoneNumber")
            return Independentsoft.Exchange.IndexedPropertyPathUri.PhoneNumber;
        else if (value == "PostalCode")
            return Independentsoft.Exchange.IndexedPropertyPathUri.PostalCode;
        else if (value == "State")
            return Independentsoft.Exchange.IndexedPropertyPathUri.State;
        else
            return Independentsoft.Exchange.IndexedPropertyPathUri.Street;
    }

    /// <summary>
    /// Here the fallback is None, a member that stands for no particular order, rather than an
    /// ordinary choice. Unlisted numeric values are therefore written as "None" instead of being
    /// disguised as a real sort order.
    /// </summary>
    internal static string ConversationNodeSortOrderToString(Independentsoft.Exchange.ConversationNodeSortOrder value)
    {
        switch (value)
        {
            case Independentsoft.Exchange.ConversationNodeSortOrder.DateOrderAscending:
                return "DateOrderAscending";
            case Independentsoft.Exchange.ConversationNodeSortOrder.DateOrderDescending:
                return "DateOrderDescending";
            case Independentsoft.Exchange.ConversationNodeSortOrder.TreeOrderAscending:
                return "TreeOrderAscending";
            case Independentsoft.Exchange.ConversationNodeSortOrder.TreeOrderDescending:
                return "TreeOrderDescending";
            default:
                return "None";
        }
    }

    /// <summary>
    /// Parses the four sort-order names. Anything else, including "None" itself, null or a
    /// differently cased name, returns None. So a string written by
    /// ConversationNodeSortOrderToString always parses back to the member that produced it, and for
    /// unlisted values that member is None.
    /// </summary>
    internal static Independentsoft.Exchange.ConversationNodeSortOrder ParseConversationNodeSortOrder(string value)
    {
        if (value == "DateOrderAscending")
            return Independentsoft.Exchange.ConversationNodeSortOrder.DateOrderAscending;
        else if (value == "DateOrderDescending")
            return Independentsoft.Exchange.ConversationNodeSortOrder.DateOrderDescending;
        else if (value == "TreeOrderAscending")
            return Independentsoft.Exchange.ConversationNodeSortOrder.TreeOrderAscending;
        else if (value == "TreeOrderDescending")
            return Independentsoft.Exchange.ConversationNodeSortOrder.TreeOrderDescending;
        else
            return Independentsoft.Exchange.ConversationNodeSortOrder.None;
    }

    /// <summary>
    /// Writes a MailboxSearchLocation as text. PrimaryOnly, ArchiveOnly and All have explicit
    /// cases. Any other value, None or an unnamed integer, is written as "None".
    /// </summary>
    internal static string MailboxSearchLocationToString(Independentsoft.Exchange.MailboxSearchLocation value)
    {
        switch (value)
        {
            case Independentsoft.Exchange.MailboxSearchLocation.PrimaryOnly:
                return "PrimaryOnly";
            case Independentsoft.Exchange.MailboxSearchLocation.ArchiveOnly:
                return "ArchiveOnly";
            case Independentsoft.Exchange.MailboxSearchLocation.All:
                return "All";
            default:
                // Reaching this arm does not prove the value was None. An out-of-range cast lands
                // here too, and after parsing it comes back as None.
                return "None";
        }
    }
    /// <summary>
    /// Inverse of MailboxSearchLocationToString. Only the exact strings "PrimaryOnly",
    /// "ArchiveOnly" and "All" select a location. Every other input, such as "all" or null, returns
    /// None, so a misspelt setting quietly becomes None rather than raising an error.
    /// </summary>
    internal static Independentsoft.Exchange.MailboxSearchLocation ParseMailboxSearchLocation(string value)
    {
        if (value == "PrimaryOnly")
            return Independentsoft.Exchange.MailboxSearchLocation.PrimaryOnly;
        else if (value == "ArchiveOnly")
            return Independentsoft.Exchange.MailboxSearchLocation.ArchiveOnly;
        else if (value == "All")
            return Independentsoft.Exchange.MailboxSearchLocation.All;
        else
            return Independentsoft.Exchange.MailboxSearchLocation.None;
    }

    /// <summary>
    /// Writes a PredictedMessageAction as text with six explicit cases. Everything else, including
    /// None, goes to the "None" default. Keep this switch and ParsePredictedMessageAction in step
    /// when members are added, since neither one fails on a name it does not know.
    /// </summary>
    internal static string PredictedMessageActionToString(Independentsoft.Exchange.PredictedMessageAction value)
    {
        switch (value)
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
            default:
                // An unnamed numeric PredictedMessageAction is also written as "None" here, so
                // that information is lost on a round trip.
                return "None";
        }
    }
    /// <summary>
    /// Parses the six action names by ordinal comparison in the same order as the switch. Unmatched
    /// input, for example "Move", "delete" or null, returns None instead of throwing. Example:
    /// "FollowUp" matches the second test and returns FollowUp, while "Followup" matches nothing
    /// and returns None.
    /// </summary>
    internal static Independentsoft.Exchange.PredictedMessageAction ParsePredictedMessageAction(string value)
    {
        if (value == "Response")
            return Independentsoft.Exchange.PredictedMessageAction.Response;
        else if (value == "FollowUp")
            return Independentsoft.Exchange.PredictedMessageAction.FollowUp;
        else if (value == "MoveToFolder")
            return Independentsoft.Exchange.PredictedMessageAction.MoveToFolder;
        else if (value == "Delete")
            return Independentsoft.Exchange.PredictedMessageAction.Delete;
        else if (value == "Read")
            return Independentsoft.Exchange.PredictedMessageAction.Read;
        else if (value == "Ignore")
            return Independentsoft.Exchange.PredictedMessageAction.Ignore;
        else
            return Independentsoft.Exchange.PredictedMessageAction.None;
    }
}
