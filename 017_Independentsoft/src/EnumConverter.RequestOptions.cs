/*
 * Converts between several Exchange enumerations and their string forms, with a Parse and a Format
 * method for each enumeration. Every string comes from ch.hgy with a fixed integer index, and each
 * Parse method compares its input against the same indices the matching Format method returns, so
 * the two stay in step only while both use the same indices. Parse methods use string ==, which is
 * ordinal and case-sensitive. They never throw: null, empty or unknown input falls to one fixed
 * member per enumeration. The methods keep no state and can be called in any order.
 */
using System;

internal partial class EnumConverter
{
    /// <summary>
    /// Tests the two named options in order and returns SendToNone for anything else; a null value
    /// compares false on both tests, so it also yields SendToNone instead of throwing.
    /// </summary>
    internal static Independentsoft.Exchange.SendMeetingInvitations ParseSendMeetingInvitations(string value)
    {
        if (value == ch.hgy(14312))
        {
            return Independentsoft.Exchange.SendMeetingInvitations.SendToAll;
        }
        else if (value == ch.hgy(14302))
        {
            return Independentsoft.Exchange.SendMeetingInvitations.SendToAllAndSaveCopy;
        }

        // SendToNone has no test of its own, so the string FormatSendMeetingInvitations writes for
        // it with index 14283 comes back here as SendToNone as long as it differs from the two
        // compared strings.
        return Independentsoft.Exchange.SendMeetingInvitations.SendToNone;
    }

    /// <summary>
    /// Uses indices 14312, 14302 and 14283, the same ones FormatSendMeetingOption uses for its
    /// matching members, so changing an index here without changing it there makes the two
    /// enumerations write different strings for the same option.
    /// </summary>
    internal static string FormatSendMeetingInvitations(Independentsoft.Exchange.SendMeetingInvitations value)
    {
        switch (value)
        {
            case Independentsoft.Exchange.SendMeetingInvitations.SendToAll: return ch.hgy(14312);
            case Independentsoft.Exchange.SendMeetingInvitations.SendToAllAndSaveCopy: return ch.hgy(14302);
            default: return ch.hgy(14283);
        }
    }

    /// <summary>
    /// Only one string is recognised; every other input, null included, becomes AllOccurrences with
    /// no error, so a misspelt value cannot be told apart from a real AllOccurrences.
    /// </summary>
    internal static Independentsoft.Exchange.AffectedTaskOccurrences ParseAffectedTaskOccurrences(string value)
    {
        if (value == ch.hgy(14270))
        {
            return Independentsoft.Exchange.AffectedTaskOccurrences.SpecifiedOccurrenceOnly;
        }

        return Independentsoft.Exchange.AffectedTaskOccurrences.AllOccurrences;
    }

    /// <summary>
    /// AllOccurrences and any value cast from an unnamed integer both reach the default and return
    /// index 14230, which Parse never compares and so treats like any other non-matching string.
    /// </summary>
    internal static string FormatAffectedTaskOccurrences(Independentsoft.Exchange.AffectedTaskOccurrences value)
    {
        switch (value)
        {
            case Independentsoft.Exchange.AffectedTaskOccurrences.SpecifiedOccurrenceOnly: return ch.hgy(14270);
            default: return ch.hgy(14230);
        }
    }

    /// <summary>
    /// Nine tests run in turn and the first equal string wins; ByteArray has no test and is
    /// returned for anything else, so an unrecognised type name is read as ByteArray.
    /// </summary>
    internal static Independentsoft.Exchange.UserConfigurationDictionaryObjectType ParseUserConfigurationDictionaryObjectType(string value)
    {
        if (value == ch.hgy(27187))
        {
            return Independentsoft.Exchange.UserConfigurationDictionaryObjectType.DateTime;
        }
        else if (value == ch.hgy(11098))
        {
            return Independentsoft.Exchange.UserConfigurationDictionaryObjectType.Boolean;
        }
        else if (value == ch.hgy(14213))
        {
            return Independentsoft.Exchange.UserConfigurationDictionaryObjectType.Byte;
        }
        else if (value == ch.hgy(27696))
        {
            return Independentsoft.Exchange.UserConfigurationDictionaryObjectType.String;
        }
        else if (value == ch.hgy(14210))
        {
            return Independentsoft.Exchange.UserConfigurationDictionaryObjectType.Integer32;
        }
        else if (value == ch.hgy(14196))
        {
            return Independentsoft.Exchange.UserConfigurationDictionaryObjectType.UnsignedInteger32;
        }
        else if (value == ch.hgy(14182))
        {
            return Independentsoft.Exchange.UserConfigurationDictionaryObjectType.Integer64;
        }
        else if (value == ch.hgy(14184))
        {
            return Independentsoft.Exchange.UserConfigurationDictionaryObjectType.UnsignedInteger64;
        }
        else if (value == ch.hgy(11451))
        {
            return Independentsoft.Exchange.UserConfigurationDictionaryObjectType.StringArray;
        }

        // Example: passing the string from ch.hgy(14182) returns Integer64 at the seventh test
        // unless an earlier index gives an equal string, while null fails all nine tests and
        // arrives here.
        return Independentsoft.Exchange.UserConfigurationDictionaryObjectType.ByteArray;
    }

    /// <summary>
    /// Mirrors the Parse chain case for case; ByteArray reaches the default and gets index 14170,
    /// the one string in this pair that Parse never compares, so a new member needs a case here and
    /// a test in Parse, or it is written as 14170 and read back as ByteArray.
    /// </summary>
    internal static string FormatUserConfigurationDictionaryObjectType(Independentsoft.Exchange.UserConfigurationDictionaryObjectType value)
    {
        switch (value)
        {
            case Independentsoft.Exchange.UserConfigurationDictionaryObjectType.DateTime: return ch.hgy(27187);
            case Independentsoft.Exchange.UserConfigurationDictionaryObjectType.Boolean: return ch.hgy(11098);
            case Independentsoft.Exchange.UserConfigurationDictionaryObjectType.Byte: return ch.hgy(14213);
            case Independentsoft.Exchange.UserConfigurationDictionaryObjectType.String: return ch.hgy(27696);
            case Independentsoft.Exchange.UserConfigurationDictionaryObjectType.Integer32: return ch.hgy(14210);
            case Independentsoft.Exchange.UserConfigurationDictionaryObjectType.UnsignedInteger32: return ch.hgy(14196);
            case Independentsoft.Exchange.UserConfigurationDictionaryObjectType.Integer64: return ch.hgy(14182);
            case Independentsoft.Exchange.UserConfigurationDictionaryObjectType.UnsignedInteger64: return ch.hgy(14184);
            case Independentsoft.Exchange.UserConfigurationDictionaryObjectType.StringArray: return ch.hgy(11451);
            default: return ch.hgy(14170);
        }
    }

    /// <summary>
    /// MailTips and UnifiedMessagingConfiguration are tested; ProtectionRules is the fallback for
    /// all other input, and FormatServiceConfigurationType writes it with index 14123, which this
    /// method does not compare.
    /// </summary>
    internal static Independentsoft.Exchange.ServiceConfigurationType ParseServiceConfigurationType(string value)
    {
        if (value == ch.hgy(14156))
        {
            return Independentsoft.Exchange.ServiceConfigurationType.MailTips;
        }
        else if (value == ch.hgy(14133))
        {
            return Independentsoft.Exchange.ServiceConfigurationType.UnifiedMessagingConfiguration;
        }

        return Independentsoft.Exchange.ServiceConfigurationType.ProtectionRules;
    }

    internal static string FormatServiceConfigurationType(Independentsoft.Exchange.ServiceConfigurationType value)
    {
        switch (value)
        {
            case Independentsoft.Exchange.ServiceConfigurationType.MailTips: return ch.hgy(14156);
            case Independentsoft.Exchange.ServiceConfigurationType.UnifiedMessagingConfiguration: return ch.hgy(14133);
            default: return ch.hgy(14123);
        }
    }

    /// <summary>
    /// Only OK gets its own string; Closed and any other value produce index 14107. Index 18746 is
    /// also what FormatSubscriptionStatus returns for its OK member.
    /// </summary>
    internal static string FormatConnectionStatus(Independentsoft.Exchange.ConnectionStatus value)
    {
        if (value == Independentsoft.Exchange.ConnectionStatus.OK)
        {
            return ch.hgy(18746);
        }

        return ch.hgy(14107);
    }

    /// <summary>
    /// Any string other than the one for index 18746, including null and the string Format writes
    /// for Closed, maps to Closed.
    /// </summary>
    internal static Independentsoft.Exchange.ConnectionStatus ParseConnectionStatus(string value)
    {
        if (value == ch.hgy(18746))
        {
            return Independentsoft.Exchange.ConnectionStatus.OK;
        }

        return Independentsoft.Exchange.ConnectionStatus.Closed;
    }

    /// <summary>
    /// Web has no test of its own; FormatProtocolType writes it with index 51444 and this method
    /// reaches it only through the fallback.
    /// </summary>
    internal static Independentsoft.Exchange.Autodiscover.ProtocolType ParseProtocolType(string value)
    {
        if (value == ch.hgy(14082))
        {
            return Independentsoft.Exchange.Autodiscover.ProtocolType.Exchange;
        }
        else if (value == ch.hgy(14095))
        {
            return Independentsoft.Exchange.Autodiscover.ProtocolType.ExchangeProxy;
        }

        return Independentsoft.Exchange.Autodiscover.ProtocolType.Web;
    }

    internal static string FormatProtocolType(Independentsoft.Exchange.Autodiscover.ProtocolType value)
    {
        switch (value)
        {
            case Independentsoft.Exchange.Autodiscover.ProtocolType.Exchange: return ch.hgy(14082);
            case Independentsoft.Exchange.Autodiscover.ProtocolType.ExchangeProxy: return ch.hgy(14095);
            default: return ch.hgy(51444);
        }
    }

    /// <summary>
    /// Five named packages are tested in order; None is both the fallback here and the member
    /// FormatAuthenticationPackage sends to its default index 11999 along with any unnamed value.
    /// </summary>
    internal static Independentsoft.Exchange.Autodiscover.AuthenticationPackage ParseAuthenticationPackage(string value)
    {
        if (value == ch.hgy(51440))
        {
            return Independentsoft.Exchange.Autodiscover.AuthenticationPackage.Basic;
        }
        else if (value == ch.hgy(51454))
        {
            return Independentsoft.Exchange.Autodiscover.AuthenticationPackage.Kerberos;
        }
        else if (value == ch.hgy(51451))
        {
            return Independentsoft.Exchange.Autodiscover.AuthenticationPackage.KerberosNtlm;
        }
        else if (value == ch.hgy(51436))
        {
            return Independentsoft.Exchange.Autodiscover.AuthenticationPackage.Ntlm;
        }
        else if (value == ch.hgy(51433))
        {
            return Independentsoft.Exchange.Autodiscover.AuthenticationPackage.Certificate;
        }

        return Independentsoft.Exchange.Autodiscover.AuthenticationPackage.None;
    }

    /// <summary>
    /// The default index 11999 is also used by FormatAuthenticationMethod,
    /// FormatResolveNamesSearchScope and FormatSyncItemsScope, so editing it here alone leaves
    /// those methods writing the old index for their None or unknown cases.
    /// </summary>
    internal static string FormatAuthenticationPackage(Independentsoft.Exchange.Autodiscover.AuthenticationPackage value)
    {
        switch (value)
        {
            case Independentsoft.Exchange.Autodiscover.AuthenticationPackage.Basic: return ch.hgy(51440);
            case Independentsoft.Exchange.Autodiscover.AuthenticationPackage.Kerberos: return ch.hgy(51454);
            case Independentsoft.Exchange.Autodiscover.AuthenticationPackage.KerberosNtlm: return ch.hgy(51451);
            case Independentsoft.Exchange.Autodiscover.AuthenticationPackage.Ntlm: return ch.hgy(51436);
            case Independentsoft.Exchange.Autodiscover.AuthenticationPackage.Certificate: return ch.hgy(51433);
            default: return ch.hgy(11999);
        }
    }

    /// <summary>
    /// Same shape as ParseAuthenticationPackage but with its own indices; Basic and Ntlm here
    /// compare against 51421 and 51406, not the package indices 51440 and 51436, so a string from
    /// one enumeration may not parse into the other.
    /// </summary>
    internal static Independentsoft.Exchange.Autodiscover.AuthenticationMethod ParseAuthenticationMethod(string value)
    {
        if (value == ch.hgy(51421))
        {
            return Independentsoft.Exchange.Autodiscover.AuthenticationMethod.Basic;
        }
        else if (value == ch.hgy(51419))
        {
            return Independentsoft.Exchange.Autodiscover.AuthenticationMethod.Digest;
        }
        else if (value == ch.hgy(51394))
        {
            return Independentsoft.Exchange.Autodiscover.AuthenticationMethod.Fba;
        }
        else if (value == ch.hgy(51406))
        {
            return Independentsoft.Exchange.Autodiscover.AuthenticationMethod.Ntlm;
        }
        else if (value == ch.hgy(51403))
        {
            return Independentsoft.Exchange.Autodiscover.AuthenticationMethod.WindowsIntegrated;
        }

        return Independentsoft.Exchange.Autodiscover.AuthenticationMethod.None;
    }

    /// <summary>
    /// Each named method returns the index its Parse counterpart tests, so the two methods
    /// round-trip every named member; None and unnamed values fall to index 11999.
    /// </summary>
    internal static string FormatAuthenticationMethod(Independentsoft.Exchange.Autodiscover.AuthenticationMethod value)
    {
        switch (value)
        {
            case Independentsoft.Exchange.Autodiscover.AuthenticationMethod.Basic: return ch.hgy(51421);
            case Independentsoft.Exchange.Autodiscover.AuthenticationMethod.Digest: return ch.hgy(51419);
            case Independentsoft.Exchange.Autodiscover.AuthenticationMethod.Fba: return ch.hgy(51394);
            case Independentsoft.Exchange.Autodiscover.AuthenticationMethod.Ntlm: return ch.hgy(51406);
            case Independentsoft.Exchange.Autodiscover.AuthenticationMethod.WindowsIntegrated: return ch.hgy(51403);
            default: return ch.hgy(11999);
        }
    }

    /// <summary>
    /// Adds two Changed options to the set ParseSendMeetingInvitations knows; SendToAll and
    /// SendToAllAndSaveCopy use the same indices 14312 and 14302, so a string either Format method
    /// writes for those members parses into either enumeration. Example: the string from
    /// ch.hgy(51351) returns SendToChangedAndSaveCopy at the fourth test.
    /// </summary>
    internal static Independentsoft.Exchange.SendMeetingOption ParseSendMeetingOption(string value)
    {
        if (value == ch.hgy(14312))
        {
            return Independentsoft.Exchange.SendMeetingOption.SendToAll;
        }
        else if (value == ch.hgy(51365))
        {
            return Independentsoft.Exchange.SendMeetingOption.SendToChanged;
        }
        else if (value == ch.hgy(14302))
        {
            return Independentsoft.Exchange.SendMeetingOption.SendToAllAndSaveCopy;
        }
        else if (value == ch.hgy(51351))
        {
            return Independentsoft.Exchange.SendMeetingOption.SendToChangedAndSaveCopy;
        }

        // Null, empty and unknown strings all land here, so callers cannot tell an explicit
        // SendToNone from bad input.
        return Independentsoft.Exchange.SendMeetingOption.SendToNone;
    }

    /// <summary>
    /// SendToNone and any unnamed value reach the default index 14283, the same one
    /// FormatSendMeetingInvitations uses for its SendToNone member.
    /// </summary>
    internal static string FormatSendMeetingOption(Independentsoft.Exchange.SendMeetingOption value)
    {
        switch (value)
        {
            case Independentsoft.Exchange.SendMeetingOption.SendToAll: return ch.hgy(14312);
            case Independentsoft.Exchange.SendMeetingOption.SendToChanged: return ch.hgy(51365);
            case Independentsoft.Exchange.SendMeetingOption.SendToAllAndSaveCopy: return ch.hgy(14302);
            case Independentsoft.Exchange.SendMeetingOption.SendToChangedAndSaveCopy: return ch.hgy(51351);
            default: return ch.hgy(14283);
        }
    }

    /// <summary>
    /// Two codes are matched; SystemPolicyBlocksSharingWithThisRecipient is returned for everything
    /// else and is written by FormatInvalidRecipientResponseCode as index 51267.
    /// </summary>
    internal static Independentsoft.Exchange.InvalidRecipientResponseCode ParseInvalidRecipientResponseCode(string value)
    {
        if (value == ch.hgy(51336))
        {
            return Independentsoft.Exchange.InvalidRecipientResponseCode.CannotObtainTokenFromSTS;
        }
        else if (value == ch.hgy(51297))
        {
            return Independentsoft.Exchange.InvalidRecipientResponseCode.RecipientOrganizationNotFederated;
        }

        return Independentsoft.Exchange.InvalidRecipientResponseCode.SystemPolicyBlocksSharingWithThisRecipient;
    }

    internal static string FormatInvalidRecipientResponseCode(Independentsoft.Exchange.InvalidRecipientResponseCode value)
    {
        switch (value)
        {
            case Independentsoft.Exchange.InvalidRecipientResponseCode.CannotObtainTokenFromSTS: return ch.hgy(51336);
            case Independentsoft.Exchange.InvalidRecipientResponseCode.RecipientOrganizationNotFederated: return ch.hgy(51297);
            default: return ch.hgy(51267);
        }
    }

    /// <summary>
    /// SendAndSaveCopy is tested before SendOnly; SaveOnly has no test and is returned for every
    /// other input, including null.
    /// </summary>
    internal static Independentsoft.Exchange.MessageDisposition ParseMessageDisposition(string value)
    {
        if (value == ch.hgy(51222))
        {
            return Independentsoft.Exchange.MessageDisposition.SendAndSaveCopy;
        }
        else if (value == ch.hgy(51206))
        {
            return Independentsoft.Exchange.MessageDisposition.SendOnly;
        }

        return Independentsoft.Exchange.MessageDisposition.SaveOnly;
    }

    /// <summary>
    /// SaveOnly and unnamed values take the default index 51215, which ParseMessageDisposition does
    /// not compare and so maps back to SaveOnly.
    /// </summary>
    internal static string FormatMessageDisposition(Independentsoft.Exchange.MessageDisposition value)
    {
        switch (value)
        {
            case Independentsoft.Exchange.MessageDisposition.SendAndSaveCopy: return ch.hgy(51222);
            case Independentsoft.Exchange.MessageDisposition.SendOnly: return ch.hgy(51206);
            default: return ch.hgy(51215);
        }
    }

    /// <summary>
    /// Four scopes are tested, two single and two combined; None is the fallback, and
    /// FormatResolveNamesSearchScope writes it with the shared default index 11999.
    /// </summary>
    internal static Independentsoft.Exchange.ResolveNamesSearchScope ParseResolveNamesSearchScope(string value)
    {
        if (value == ch.hgy(10121))
        {
            return Independentsoft.Exchange.ResolveNamesSearchScope.ActiveDirectory;
        }
        else if (value == ch.hgy(51696))
        {
            return Independentsoft.Exchange.ResolveNamesSearchScope.ActiveDirectoryContacts;
        }
        else if (value == ch.hgy(11177))
        {
            return Independentsoft.Exchange.ResolveNamesSearchScope.Contacts;
        }
        else if (value == ch.hgy(51688))
        {
            return Independentsoft.Exchange.ResolveNamesSearchScope.ContactsActiveDirectory;
        }

        return Independentsoft.Exchange.ResolveNamesSearchScope.None;
    }

    internal static string FormatResolveNamesSearchScope(Independentsoft.Exchange.ResolveNamesSearchScope value)
    {
        switch (value)
        {
            case Independentsoft.Exchange.ResolveNamesSearchScope.ActiveDirectory: return ch.hgy(10121);
            case Independentsoft.Exchange.ResolveNamesSearchScope.ActiveDirectoryContacts: return ch.hgy(51696);
            case Independentsoft.Exchange.ResolveNamesSearchScope.Contacts: return ch.hgy(11177);
            case Independentsoft.Exchange.ResolveNamesSearchScope.ContactsActiveDirectory: return ch.hgy(51688);
            default: return ch.hgy(11999);
        }
    }

    /// <summary>
    /// Uses index 18746 for OK, as ParseConnectionStatus does; any other string, including null,
    /// gives Unsubscribe.
    /// </summary>
    internal static Independentsoft.Exchange.SubscriptionStatus ParseSubscriptionStatus(string value)
    {
        if (value == ch.hgy(18746))
        {
            return Independentsoft.Exchange.SubscriptionStatus.OK;
        }

        return Independentsoft.Exchange.SubscriptionStatus.Unsubscribe;
    }

    /// <summary>
    /// OK takes index 18746 and every other value, Unsubscribe included, takes 51648, which Parse
    /// maps to Unsubscribe through its fallback.
    /// </summary>
    internal static string FormatSubscriptionStatus(Independentsoft.Exchange.SubscriptionStatus value)
    {
        if (value == Independentsoft.Exchange.SubscriptionStatus.OK)
        {
            return ch.hgy(18746);
        }

        return ch.hgy(51648);
    }

    /// <summary>
    /// NormalItems and NormalAndAssociatedItems get their own strings; None and unnamed values
    /// return the shared default index 11999.
    /// </summary>
    internal static string FormatSyncItemsScope(Independentsoft.Exchange.SyncItemsScope value)
    {
        switch (value)
        {
            case Independentsoft.Exchange.SyncItemsScope.NormalItems: return ch.hgy(51636);
            case Independentsoft.Exchange.SyncItemsScope.NormalAndAssociatedItems: return ch.hgy(51640);
            default: return ch.hgy(11999);
        }
    }

    /// <summary>
    /// Compares against the same indices 51636 and 51640 that FormatSyncItemsScope returns, so the
    /// two named members round-trip; anything else becomes None.
    /// </summary>
    internal static Independentsoft.Exchange.SyncItemsScope ParseSyncItemsScope(string value)
    {
        if (value == ch.hgy(51636))
        {
            return Independentsoft.Exchange.SyncItemsScope.NormalItems;
        }
        else if (value == ch.hgy(51640))
        {
            return Independentsoft.Exchange.SyncItemsScope.NormalAndAssociatedItems;
        }

        return Independentsoft.Exchange.SyncItemsScope.None;
    }

    /// <summary>
    /// Eight sizes have their own case; HR648x648 and any unnamed value reach the default index
    /// 51547, which ParseUserPhotoSizeType never compares and so reads back as HR648x648.
    /// </summary>
    internal static string FormatUserPhotoSizeType(Independentsoft.Exchange.UserPhotoSizeType value)
    {
        switch (value)
        {
            case Independentsoft.Exchange.UserPhotoSizeType.HR48x48: return ch.hgy(51601);
            case Independentsoft.Exchange.UserPhotoSizeType.HR64x64: return ch.hgy(51609);
            case Independentsoft.Exchange.UserPhotoSizeType.HR96x96: return ch.hgy(51585);
            case Independentsoft.Exchange.UserPhotoSizeType.HR120x120: return ch.hgy(51593);
            case Independentsoft.Exchange.UserPhotoSizeType.HR240x240: return ch.hgy(51571);
            case Independentsoft.Exchange.UserPhotoSizeType.HR360x360: return ch.hgy(51557);
            case Independentsoft.Exchange.UserPhotoSizeType.HR432x432: return ch.hgy(51567);
            case Independentsoft.Exchange.UserPhotoSizeType.HR504x504: return ch.hgy(51537);
            default: return ch.hgy(51547);
        }
    }

    /// <summary>
    /// Eight tests run in order and the first equal string wins. Example: the string from
    /// ch.hgy(51593) fails the first three tests and returns HR120x120 at the fourth, unless an
    /// earlier index gives an equal string.
    /// </summary>
    internal static Independentsoft.Exchange.UserPhotoSizeType ParseUserPhotoSizeType(string value)
    {
        if (value == ch.hgy(51601))
        {
            return Independentsoft.Exchange.UserPhotoSizeType.HR48x48;
        }
        else if (value == ch.hgy(51609))
        {
            return Independentsoft.Exchange.UserPhotoSizeType.HR64x64;
        }
        else if (value == ch.hgy(51585))
        {
            return Independentsoft.Exchange.UserPhotoSizeType.HR96x96;
        }
        else if (value == ch.hgy(51593))
        {
            return Independentsoft.Exchange.UserPhotoSizeType.HR120x120;
        }
        else if (value == ch.hgy(51571))
        {
            return Independentsoft.Exchange.UserPhotoSizeType.HR240x240;
        }
        else if (value == ch.hgy(51557))
        {
            return Independentsoft.Exchange.UserPhotoSizeType.HR360x360;
        }
        else if (value == ch.hgy(51567))
        {
            return Independentsoft.Exchange.UserPhotoSizeType.HR432x432;
        }
        else if (value == ch.hgy(51537))
        {
            return Independentsoft.Exchange.UserPhotoSizeType.HR504x504;
        }

        // The largest size is the fallback, so null, empty or unrecognised input is read as
        // HR648x648 rather than raising an error.
        return Independentsoft.Exchange.UserPhotoSizeType.HR648x648;
    }
}
