/*
 * Converts between enum values and their string forms, with one static method for each direction
 * and each string taken from aa.ecv by an integer key. Readers compare the input string with the
 * keys in a fixed order and return the enum member for the first match. Writers test the enum
 * value and return the string for its key. Each method ends in a fallback branch, so any unmatched
 * string or enum value still gets a result. Several pairs use the same keys, so a key change must
 * be checked against the counterpart method and any other pair using that number.
 */
using System;

namespace Independentsoft.Exchange
{
    internal partial class d
    {
        /// <summary>
        /// Writer only. The first test compares with default(MessageTrackingScope), the enum's zero
        /// value, so whichever member has value 0 maps to key 11690. Forest maps to 11687, and
        /// every other value maps to 11710.
        /// </summary>
        internal static string atj(MessageTrackingScope value)
        {
            if (value == default(MessageTrackingScope))
                return aa.ecv(11690);
            if (value == MessageTrackingScope.Forest)
                return aa.ecv(11687);
            return aa.ecv(11710);
        }

        /// <summary>
        /// Reader for SendMeetingInvitations: key 11699 gives SendToAll and 11649 gives
        /// SendToAllAndSaveCopy. Any other string falls through to SendToNone, including the 11670
        /// text that atl writes. String == is ordinal and case-sensitive, so text that differs from
        /// a key only in case also lands on the fallback.
        /// </summary>
        internal static SendMeetingInvitations atk(string value)
        {
            if (!(value == aa.ecv(11699)))
            {
                if (value == aa.ecv(11649))
                    return SendMeetingInvitations.SendToAllAndSaveCopy;
                return SendMeetingInvitations.SendToNone;
            }
            return SendMeetingInvitations.SendToAll;
        }

        /// <summary>
        /// Inverse of atk, using the same two keys. Every other value, including an out-of-range
        /// integer cast to the enum, produces the 11670 string. Round trip: SendToNone gives the
        /// 11670 text, atk finds no match for it, and the result is SendToNone again.
        /// </summary>
        internal static string atl(SendMeetingInvitations value)
        {
            if (value != SendMeetingInvitations.SendToAll)
            {
                if (value == SendMeetingInvitations.SendToAllAndSaveCopy)
                    return aa.ecv(11649);
                return aa.ecv(11670);
            }
            return aa.ecv(11699);
        }

        /// <summary>
        /// Only key 11745 is recognised. Every other string, including the 11721 text that atn
        /// writes, yields AllOccurrences.
        /// </summary>
        internal static AffectedTaskOccurrences atm(string value)
        {
            if (value != aa.ecv(11745))
                return AffectedTaskOccurrences.AllOccurrences;
            return AffectedTaskOccurrences.SpecifiedOccurrenceOnly;
        }

        /// <summary>
        /// Inverse of atm: SpecifiedOccurrenceOnly gives 11745 and any other value gives 11721,
        /// which atm reads back as AllOccurrences.
        /// </summary>
        internal static string atn(AffectedTaskOccurrences value)
        {
            if (value == AffectedTaskOccurrences.SpecifiedOccurrenceOnly)
                return aa.ecv(11745);
            return aa.ecv(11721);
        }

        /// <summary>
        /// Reader for nine UserConfigurationDictionaryObjectType keys, tested in the order
        /// DateTime, Boolean, Byte, String, Integer32, UnsignedInteger32, Integer64,
        /// UnsignedInteger64, StringArray. The keys must match those in atp exactly, or a value
        /// will not survive a round trip.
        /// </summary>
        internal static UserConfigurationDictionaryObjectType ato(string value)
        {
            if (!(value == aa.ecv(16746)))
            {
                if (!(value == aa.ecv(1541)))
                {
                    if (!(value == aa.ecv(11736)))
                    {
                        if (value != aa.ecv(18199))
                        {
                            if (value != aa.ecv(11741))
                            {
                                if (value != aa.ecv(11735))
                                {
                                    if (!(value == aa.ecv(8761)))
                                    {
                                        if (!(value == aa.ecv(8755)))
                                        {
                                            if (value == aa.ecv(1766))
                                                return UserConfigurationDictionaryObjectType.StringArray;
                                            // This fallback handles two cases: the 8709 text that
                                            // atp writes for ByteArray, which is never tested
                                            // above, and any unknown text.
                                            return UserConfigurationDictionaryObjectType.ByteArray;
                                        }
                                        return UserConfigurationDictionaryObjectType.UnsignedInteger64;
                                    }
                                    return UserConfigurationDictionaryObjectType.Integer64;
                                }
                                return UserConfigurationDictionaryObjectType.UnsignedInteger32;
                            }
                            return UserConfigurationDictionaryObjectType.Integer32;
                        }
                        return UserConfigurationDictionaryObjectType.String;
                    }
                    return UserConfigurationDictionaryObjectType.Byte;
                }
                return UserConfigurationDictionaryObjectType.Boolean;
            }
            return UserConfigurationDictionaryObjectType.DateTime;
        }

        /// <summary>
        /// Inverse of ato, using the same nine keys. ByteArray, or any member without a branch,
        /// gives 8709. A new enum member therefore needs a branch here and a matching test in ato;
        /// otherwise it is written as 8709 and read back as ByteArray.
        /// </summary>
        internal static string atp(UserConfigurationDictionaryObjectType value)
        {
            if (value != UserConfigurationDictionaryObjectType.DateTime)
            {
                if (value != UserConfigurationDictionaryObjectType.Boolean)
                {
                    if (value != UserConfigurationDictionaryObjectType.Byte)
                    {
                        if (value == UserConfigurationDictionaryObjectType.String)
                            return aa.ecv(18199);
                        if (value == UserConfigurationDictionaryObjectType.Integer32)
                            return aa.ecv(11741);
                        if (value == UserConfigurationDictionaryObjectType.UnsignedInteger32)
                            return aa.ecv(11735);
                        if (value != UserConfigurationDictionaryObjectType.Integer64)
                        {
                            if (value == UserConfigurationDictionaryObjectType.UnsignedInteger64)
                                return aa.ecv(8755);
                            if (value == UserConfigurationDictionaryObjectType.StringArray)
                                return aa.ecv(1766);
                            return aa.ecv(8709);
                        }
                        return aa.ecv(8761);
                    }
                    return aa.ecv(11736);
                }
                return aa.ecv(1541);
            }
            return aa.ecv(16746);
        }

        /// <summary>
        /// MailTips pairs with 8735 and UnifiedMessagingConfiguration with 8808. Any other string
        /// gives ProtectionRules, whose own key 8822 from atr is not tested and relies on this
        /// fallback.
        /// </summary>
        internal static ServiceConfigurationType atq(string value)
        {
            if (!(value == aa.ecv(8735)))
            {
                if (value == aa.ecv(8808))
                    return ServiceConfigurationType.UnifiedMessagingConfiguration;
                return ServiceConfigurationType.ProtectionRules;
            }
            return ServiceConfigurationType.MailTips;
        }

        /// <summary>
        /// Inverse of atq: any value other than MailTips or UnifiedMessagingConfiguration writes
        /// 8822.
        /// </summary>
        internal static string atr(ServiceConfigurationType value)
        {
            if (value != ServiceConfigurationType.MailTips)
            {
                if (value == ServiceConfigurationType.UnifiedMessagingConfiguration)
                    return aa.ecv(8808);
                return aa.ecv(8822);
            }
            return aa.ecv(8735);
        }

        /// <summary>
        /// Only OK is distinguished, as key 8774. Every other ConnectionStatus value writes 8793.
        /// </summary>
        internal static string ats(ConnectionStatus value)
        {
            if (value != ConnectionStatus.OK)
                return aa.ecv(8793);
            return aa.ecv(8774);
        }

        /// <summary>
        /// Key 8774 is also the one aui uses for SubscriptionStatus.OK. All other strings,
        /// including 8793, give Closed.
        /// </summary>
        internal static ConnectionStatus att(string value)
        {
            if (value != aa.ecv(8774))
                return ConnectionStatus.Closed;
            return ConnectionStatus.OK;
        }

        /// <summary>
        /// Exchange pairs with 8784 and ExchangeProxy with 8789. Other input defaults to Web, which
        /// atv writes as 8874.
        /// </summary>
        internal static Independentsoft.Exchange.Autodiscover.ProtocolType atu(string value)
        {
            if (!(value == aa.ecv(8784)))
            {
                if (value == aa.ecv(8789))
                    return Independentsoft.Exchange.Autodiscover.ProtocolType.ExchangeProxy;
                return Independentsoft.Exchange.Autodiscover.ProtocolType.Web;
            }
            return Independentsoft.Exchange.Autodiscover.ProtocolType.Exchange;
        }

        /// <summary>
        /// Inverse of atu; any value other than the first two writes 8874.
        /// </summary>
        internal static string atv(Independentsoft.Exchange.Autodiscover.ProtocolType value)
        {
            if (value != Independentsoft.Exchange.Autodiscover.ProtocolType.Exchange)
            {
                if (value == Independentsoft.Exchange.Autodiscover.ProtocolType.ExchangeProxy)
                    return aa.ecv(8789);
                return aa.ecv(8874);
            }
            return aa.ecv(8784);
        }

        /// <summary>
        /// Tests five keys in order: Basic 8878, Kerberos 8868, KerberosNtlm 8889, Ntlm 8882,
        /// Certificate 8887. The first match wins, and unmatched input gives None.
        /// </summary>
        internal static Independentsoft.Exchange.Autodiscover.AuthenticationPackage atw(string value)
        {
            if (!(value == aa.ecv(8878)))
            {
                if (!(value == aa.ecv(8868)))
                {
                    if (value != aa.ecv(8889))
                    {
                        if (!(value == aa.ecv(8882)))
                        {
                            if (value == aa.ecv(8887))
                                return Independentsoft.Exchange.Autodiscover.AuthenticationPackage.Certificate;
                            return Independentsoft.Exchange.Autodiscover.AuthenticationPackage.None;
                        }
                        return Independentsoft.Exchange.Autodiscover.AuthenticationPackage.Ntlm;
                    }
                    return Independentsoft.Exchange.Autodiscover.AuthenticationPackage.KerberosNtlm;
                }
                return Independentsoft.Exchange.Autodiscover.AuthenticationPackage.Kerberos;
            }
            return Independentsoft.Exchange.Autodiscover.AuthenticationPackage.Basic;
        }

        /// <summary>
        /// Inverse of atw. The fallback key 1154 is shared with atz, auh and auk, each of which
        /// writes it for its own fallback member. None of the readers test 1154, so that text reads
        /// back through their fallback branches.
        /// </summary>
        internal static string atx(Independentsoft.Exchange.Autodiscover.AuthenticationPackage value)
        {
            if (value != Independentsoft.Exchange.Autodiscover.AuthenticationPackage.Basic)
            {
                if (value != Independentsoft.Exchange.Autodiscover.AuthenticationPackage.Kerberos)
                {
                    if (value == Independentsoft.Exchange.Autodiscover.AuthenticationPackage.KerberosNtlm)
                        return aa.ecv(8889);
                    if (value == Independentsoft.Exchange.Autodiscover.AuthenticationPackage.Ntlm)
                        return aa.ecv(8882);
                    if (value == Independentsoft.Exchange.Autodiscover.AuthenticationPackage.Certificate)
                        return aa.ecv(8887);
                    return aa.ecv(1154);
                }
                return aa.ecv(8868);
            }
            return aa.ecv(8878);
        }

        /// <summary>
        /// Same pattern as atw, for AuthenticationMethod: Basic 8835, Digest 8857, Fba 8848, Ntlm
        /// 8852, WindowsIntegrated 8937, and None for anything else. The keys differ from atw's, so
        /// the two enums need separate conversions even where member names match.
        /// </summary>
        internal static Independentsoft.Exchange.Autodiscover.AuthenticationMethod aty(string value)
        {
            if (!(value == aa.ecv(8835)))
            {
                if (!(value == aa.ecv(8857)))
                {
                    if (value != aa.ecv(8848))
                    {
                        if (!(value == aa.ecv(8852)))
                        {
                            if (value == aa.ecv(8937))
                                return Independentsoft.Exchange.Autodiscover.AuthenticationMethod.WindowsIntegrated;
                            return Independentsoft.Exchange.Autodiscover.AuthenticationMethod.None;
                        }
                        return Independentsoft.Exchange.Autodiscover.AuthenticationMethod.Ntlm;
                    }
                    return Independentsoft.Exchange.Autodiscover.AuthenticationMethod.Fba;
                }
                return Independentsoft.Exchange.Autodiscover.AuthenticationMethod.Digest;
            }
            return Independentsoft.Exchange.Autodiscover.AuthenticationMethod.Basic;
        }

        /// <summary>
        /// Inverse of aty; members without a branch write 1154, which aty maps back to None.
        /// </summary>
        internal static string atz(Independentsoft.Exchange.Autodiscover.AuthenticationMethod value)
        {
            if (value != Independentsoft.Exchange.Autodiscover.AuthenticationMethod.Basic)
            {
                if (value != Independentsoft.Exchange.Autodiscover.AuthenticationMethod.Digest)
                {
                    if (value == Independentsoft.Exchange.Autodiscover.AuthenticationMethod.Fba)
                        return aa.ecv(8848);
                    if (value == Independentsoft.Exchange.Autodiscover.AuthenticationMethod.Ntlm)
                        return aa.ecv(8852);
                    if (value == Independentsoft.Exchange.Autodiscover.AuthenticationMethod.WindowsIntegrated)
                        return aa.ecv(8937);
                    return aa.ecv(1154);
                }
                return aa.ecv(8857);
            }
            return aa.ecv(8835);
        }

        /// <summary>
        /// Reuses atk's keys 11699 and 11649 for SendToAll and SendToAllAndSaveCopy, and adds 8955
        /// and 8909 for the two SendToChanged members. Example: the 8909 string fails the first
        /// three tests and matches the fourth, giving SendToChangedAndSaveCopy. The same string
        /// passed to atk would give SendToNone.
        /// </summary>
        internal static SendMeetingOption aua(string value)
        {
            if (!(value == aa.ecv(11699)))
            {
                if (!(value == aa.ecv(8955)))
                {
                    if (!(value == aa.ecv(11649)))
                    {
                        if (value == aa.ecv(8909))
                            return SendMeetingOption.SendToChangedAndSaveCopy;
                        return SendMeetingOption.SendToNone;
                    }
                    return SendMeetingOption.SendToAllAndSaveCopy;
                }
                return SendMeetingOption.SendToChanged;
            }
            return SendMeetingOption.SendToAll;
        }

        /// <summary>
        /// Inverse of aua. SendToNone, or any member without a branch, writes 11670, the same text
        /// atl writes for SendMeetingInvitations.SendToNone.
        /// </summary>
        internal static string aub(SendMeetingOption value)
        {
            if (value != SendMeetingOption.SendToAll)
            {
                if (value != SendMeetingOption.SendToChanged)
                {
                    if (value == SendMeetingOption.SendToAllAndSaveCopy)
                        return aa.ecv(11649);
                    if (value == SendMeetingOption.SendToChangedAndSaveCopy)
                        return aa.ecv(8909);
                    return aa.ecv(11670);
                }
                return aa.ecv(8955);
            }
            return aa.ecv(11699);
        }

        /// <summary>
        /// CannotObtainTokenFromSTS pairs with 8918 and RecipientOrganizationNotFederated with
        /// 9023. Anything else gives SystemPolicyBlocksSharingWithThisRecipient, whose written key
        /// 8977 is not tested here.
        /// </summary>
        internal static InvalidRecipientResponseCode auc(string value)
        {
            if (!(value == aa.ecv(8918)))
            {
                if (value == aa.ecv(9023))
                    return InvalidRecipientResponseCode.RecipientOrganizationNotFederated;
                return InvalidRecipientResponseCode.SystemPolicyBlocksSharingWithThisRecipient;
            }
            return InvalidRecipientResponseCode.CannotObtainTokenFromSTS;
        }

        /// <summary>
        /// Inverse of auc; only the first two members have explicit keys.
        /// </summary>
        internal static string aud(InvalidRecipientResponseCode value)
        {
            if (value != InvalidRecipientResponseCode.CannotObtainTokenFromSTS)
            {
                if (value == InvalidRecipientResponseCode.RecipientOrganizationNotFederated)
                    return aa.ecv(9023);
                return aa.ecv(8977);
            }
            return aa.ecv(8918);
        }

        /// <summary>
        /// SendAndSaveCopy pairs with 9036 and SendOnly with 9052. Any other string gives SaveOnly,
        /// which auf writes as 9045.
        /// </summary>
        internal static MessageDisposition aue(string value)
        {
            if (!(value == aa.ecv(9036)))
            {
                if (value == aa.ecv(9052))
                    return MessageDisposition.SendOnly;
                return MessageDisposition.SaveOnly;
            }
            return MessageDisposition.SendAndSaveCopy;
        }

        /// <summary>
        /// Inverse of aue; SaveOnly, or any other unlisted value, writes 9045.
        /// </summary>
        internal static string auf(MessageDisposition value)
        {
            if (value != MessageDisposition.SendAndSaveCopy)
            {
                if (value == MessageDisposition.SendOnly)
                    return aa.ecv(9052);
                return aa.ecv(9045);
            }
            return aa.ecv(9036);
        }

        /// <summary>
        /// Tests four scopes in order: ActiveDirectory 15828, ActiveDirectoryContacts 9134,
        /// Contacts 500, ContactsActiveDirectory 9142. The two combined scopes have distinct keys,
        /// and any other string gives None.
        /// </summary>
        internal static ResolveNamesSearchScope aug(string value)
        {
            if (!(value == aa.ecv(15828)))
            {
                if (!(value == aa.ecv(9134)))
                {
                    if (!(value == aa.ecv(500)))
                    {
                        if (value == aa.ecv(9142))
                            return ResolveNamesSearchScope.ContactsActiveDirectory;
                        return ResolveNamesSearchScope.None;
                    }
                    return ResolveNamesSearchScope.Contacts;
                }
                return ResolveNamesSearchScope.ActiveDirectoryContacts;
            }
            return ResolveNamesSearchScope.ActiveDirectory;
        }

        /// <summary>
        /// Inverse of aug; None, or any member without a branch, writes 1154.
        /// </summary>
        internal static string auh(ResolveNamesSearchScope value)
        {
            if (value != ResolveNamesSearchScope.ActiveDirectory)
            {
                if (value != ResolveNamesSearchScope.ActiveDirectoryContacts)
                {
                    if (value == ResolveNamesSearchScope.Contacts)
                        return aa.ecv(500);
                    if (value == ResolveNamesSearchScope.ContactsActiveDirectory)
                        return aa.ecv(9142);
                    return aa.ecv(1154);
                }
                return aa.ecv(9134);
            }
            return aa.ecv(15828);
        }

        /// <summary>
        /// Returns OK for key 8774 only and Unsubscribe for anything else, including the 9118 text
        /// that auj writes.
        /// </summary>
        internal static SubscriptionStatus aui(string value)
        {
            if (value != aa.ecv(8774))
                return SubscriptionStatus.Unsubscribe;
            return SubscriptionStatus.OK;
        }

        /// <summary>
        /// Writes 8774 for OK and 9118 for every other SubscriptionStatus value.
        /// </summary>
        internal static string auj(SubscriptionStatus value)
        {
            if (value != SubscriptionStatus.OK)
                return aa.ecv(9118);
            return aa.ecv(8774);
        }

        /// <summary>
        /// Writer for SyncItemsScope: NormalItems gives 9194, NormalAndAssociatedItems gives 9190,
        /// and any other value gives 1154.
        /// </summary>
        internal static string auk(SyncItemsScope value)
        {
            if (value != SyncItemsScope.NormalItems)
            {
                if (value == SyncItemsScope.NormalAndAssociatedItems)
                    return aa.ecv(9190);
                return aa.ecv(1154);
            }
            return aa.ecv(9194);
        }

        /// <summary>
        /// Inverse of auk. Unlisted strings, including 1154, give None.
        /// </summary>
        internal static SyncItemsScope aul(string value)
        {
            if (!(value == aa.ecv(9194)))
            {
                if (value == aa.ecv(9190))
                    return SyncItemsScope.NormalAndAssociatedItems;
                return SyncItemsScope.None;
            }
            return SyncItemsScope.NormalItems;
        }

        /// <summary>
        /// Writer only. Eight photo sizes have explicit keys, tested from HR48x48 upward. Any other
        /// value writes 8217, whichever member it is.
        /// </summary>
        internal static string aum(UserPhotoSizeType value)
        {
            if (value != UserPhotoSizeType.HR48x48)
            {
                if (value != UserPhotoSizeType.HR64x64)
                {
                    if (value != UserPhotoSizeType.HR96x96)
                    {
                        if (value == UserPhotoSizeType.HR120x120)
                            return aa.ecv(9175);
                        if (value == UserPhotoSizeType.HR240x240)
                            return aa.ecv(8225);
                        if (value == UserPhotoSizeType.HR360x360)
                            return aa.ecv(8251);
                        if (value == UserPhotoSizeType.HR432x432)
                            return aa.ecv(8245);
                        if (value == UserPhotoSizeType.HR504x504)
                            return aa.ecv(8207);
                        return aa.ecv(8217);
                    }
                    return aa.ecv(9183);
                }
                return aa.ecv(9159);
            }
            return aa.ecv(9167);
        }
    }
}
