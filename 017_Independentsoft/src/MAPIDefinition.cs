/*
 * Converts between the raw numbers stored for message, contact, task and calendar properties and
 * the library's enumerations, in both directions. Each Get method takes a raw value and returns an
 * enum member, or a fallback member such as None or Unspecified when the value has no case. Each
 * Set method turns a member back into its raw number, and most return 0 for members they do not
 * list. The methods keep no state, so they can be called in any order. Round trips are exact for
 * listed members, but several fallbacks share a code with a real member, so a None written out can
 * read back as a different member.
 */
using System;
using Independentsoft.Pst;

namespace Independentsoft
{
    /// <summary>
    /// Holds only static switch mappings and no fields, so nothing is shared between calls. Each
    /// Get/Set pair must use the same numbers, or values written by one side will not read back
    /// through the other.
    /// </summary>
    internal class MAPIDefinition
    {
        /// <summary>
        /// Reads a short gender code: 1 gives Female and 2 gives Male. Every other value, including
        /// 0 and any negative short, gives Gender.None.
        /// </summary>
        internal static Gender GetGender(short property)
        {
            switch (property)
            {
                case (short)1:
                    return Gender.Female;

                case (short)2:
                    return Gender.Male;

                default:
                    return Gender.None;
            }
        }

        /// <summary>
        /// Reverses GetGender. None and any unlisted member write 0, and GetGender has no case for
        /// 0, so Female, Male and None all survive a write and read unchanged.
        /// </summary>
        internal static short SetGender(Gender property)
        {
            switch (property)
            {
                case Gender.Female:
                    return (short)1;

                case Gender.Male:
                    return (short)2;

                default:
                    return (short)0;
            }
        }

        /// <summary>
        /// Matches the whole value exactly rather than testing bits. A number that adds two listed
        /// codes, such as 16777216 + 1, has no case and returns DisplayType.None, not Folder or
        /// DistributionList.
        /// </summary>
        internal static DisplayType GetDisplayType(uint property)
        {
            switch (property)
            {
                case (uint)0:
                    return DisplayType.MailUser;

                case (uint)1:
                    return DisplayType.DistributionList;

                case (uint)2:
                    return DisplayType.Forum;

                case (uint)3:
                    return DisplayType.Agent;

                case (uint)4:
                    return DisplayType.Organization;

                case (uint)5:
                    return DisplayType.PrivateDistributionList;

                case (uint)6:
                    return DisplayType.RemoteMailUser;

                // The three folder codes double from one to the next, and the address book codes
                // below are 1, 2, 3, 4 and 5 times 65536. Each is still compared as a whole
                // number, so a combination such as 65536 + 131072 gives LocalAddressBook only
                // because that sum happens to equal 196608.
                case (uint)16777216:
                    return DisplayType.Folder;

                case (uint)33554432:
                    return DisplayType.FolderLink;

                case (uint)67108864:
                    return DisplayType.FolderSpecial;

                case (uint)65536:
                    return DisplayType.Modifiable;

                case (uint)131072:
                    return DisplayType.GlobalAddressBook;

                case (uint)196608:
                    return DisplayType.LocalAddressBook;

                case 262144:
                    return DisplayType.WideAreaNetworkAddressBook;

                case 327680:
                    return DisplayType.NotSpecific;

                // Unlisted values such as 7, 65537 or 327681 land here.
                default:
                    return DisplayType.None;
            }
        }

        /// <summary>
        /// Reverses GetDisplayType case for case. None and unlisted members fall to the default and
        /// write 0, which is also MailUser's code, so writing None and reading it back gives
        /// MailUser.
        /// </summary>
        internal static uint SetDisplayType(DisplayType property)
        {
            switch (property)
            {
                case DisplayType.MailUser:
                    return 0;

                case DisplayType.DistributionList:
                    return 1;

                case DisplayType.Forum:
                    return 2;

                case DisplayType.Agent:
                    return 3;

                case DisplayType.Organization:
                    return 4;

                case DisplayType.PrivateDistributionList:
                    return 5;

                case DisplayType.RemoteMailUser:
                    return 6;

                case DisplayType.Folder:
                    return 16777216 ;

                case DisplayType.FolderLink:
                    return 33554432;

                case DisplayType.FolderSpecial:
                    return 67108864;

                case DisplayType.Modifiable:
                    return 65536;

                case DisplayType.GlobalAddressBook:
                    return 131072;

                case DisplayType.LocalAddressBook:
                    return 196608;

                case DisplayType.WideAreaNetworkAddressBook:
                    return 262144;

                case DisplayType.NotSpecific:
                    return 327680;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Only 1, 2, 3 and 268435456 are recognised, each as an exact match. 0, 4 and combined
        /// values such as 268435456 + 1 = 268435457 all give RecipientType.None.
        /// </summary>
        internal static RecipientType GetRecipientType(uint property)
        {
            switch (property)
            {
                case 1:
                    return RecipientType.To;

                case 2:
                    return RecipientType.Cc;

                case 3:
                    return RecipientType.Bcc;

                case 268435456:
                    return RecipientType.P1;

                default:
                    return RecipientType.None;
            }
        }

        /// <summary>
        /// Reverses GetRecipientType. None writes 0, which GetRecipientType has no case for, so
        /// every listed member and None survive a round trip.
        /// </summary>
        internal static uint SetRecipientType(RecipientType property)
        {
            switch (property)
            {
                case RecipientType.To:
                    return 1;

                case RecipientType.Cc:
                    return 2;

                case RecipientType.Bcc:
                    return 3;

                case RecipientType.P1:
                    return 268435456;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Codes 0 to 6 map in order. NoAttachment (code 0) is a distinct member from None, which
        /// is returned only for values above 6.
        /// </summary>
        internal static AttachmentMethod GetAttachmentMethod(uint property)
        {
            switch (property)
            {
                case (uint)0:
                    return AttachmentMethod.NoAttachment;

                case (uint)1:
                    return AttachmentMethod.AttachByValue;

                case (uint)2:
                    return AttachmentMethod.AttachByReference;

                case (uint)3:
                    return AttachmentMethod.AttachByReferenceResolve;

                case (uint)4:
                    return AttachmentMethod.AttachByReferenceOnly;

                case (uint)5:
                    return AttachmentMethod.EmbeddedMessage;

                case (uint)6:
                    return AttachmentMethod.Ole;

                default:
                    return AttachmentMethod.None;
            }
        }

        /// <summary>
        /// NoAttachment, None and any unlisted member all write 0, so a None written out reads back
        /// as NoAttachment.
        /// </summary>
        internal static uint SetAttachmentMethod(AttachmentMethod property)
        {
            switch (property)
            {
                case AttachmentMethod.NoAttachment:
                    return 0;

                case AttachmentMethod.AttachByValue:
                    return 1;

                case AttachmentMethod.AttachByReference:
                    return 2;

                case AttachmentMethod.AttachByReferenceResolve:
                    return 3;

                case AttachmentMethod.AttachByReferenceOnly:
                    return 4;

                case AttachmentMethod.EmbeddedMessage:
                    return 5;

                case AttachmentMethod.Ole:
                    return 6;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Compares the whole value instead of masking bits, so only exactly 1 or exactly 2 yields
        /// a flag. A value of 3, with both bits set, returns AttachmentFlags.None, and at most one
        /// flag is ever reported.
        /// </summary>
        internal static AttachmentFlags GetAttachmentFlags(uint property)
        {
            switch (property)
            {
                case 1:
                    return AttachmentFlags.InvisibleInHtml;

                case 2:
                    return AttachmentFlags.InvisibleInRtf;

                default:
                    return AttachmentFlags.None;
            }
        }

        /// <summary>
        /// Writes a single code per call. None and unlisted members write 0, which
        /// GetAttachmentFlags reads back as None.
        /// </summary>
        internal static uint SetAttachmentFlags(AttachmentFlags property)
        {
            switch (property)
            {
                case AttachmentFlags.InvisibleInHtml:
                    return 1;

                case AttachmentFlags.InvisibleInRtf:
                    return 2;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Takes one byte: 1 gives Compressible and 2 gives High. Each of the other 254 byte
        /// values, 0 included, gives None.
        /// </summary>
        internal static EncryptionType GetEncryptionType(byte property)
        {
            switch (property)
            {
                case 1:
                    return EncryptionType.Compressible;

                case 2:
                    return EncryptionType.High;

                default:
                    return EncryptionType.None;
            }
        }

        /// <summary>
        /// Reverses GetEncryptionType. None and unlisted members write 0, which reads back as None.
        /// </summary>
        internal static byte SetEncryptionType(EncryptionType property)
        {
            switch (property)
            {
                case EncryptionType.Compressible:
                    return 1;

                case EncryptionType.High:
                    return 2;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Each array type uses its scalar code plus 4096. For example, Integer is 3, so
        /// IntegerArray is 4096 + 3 = 4099, and String8Array is 4096 + 30 = 4126. Any new pair
        /// added here needs the same sum in GetPropertyType, which matches these values case for
        /// case.
        /// </summary>
        internal static ushort SetPropertyType(PropertyType property)
        {
            switch (property)
            {
                case PropertyType.ApplicationTime:
                    return (ushort)7;

                case PropertyType.ApplicationTimeArray:
                    return (ushort)(4096 + 7);

                case PropertyType.Binary:
                    return (ushort)258;

                case PropertyType.BinaryArray:
                    return (ushort)(4096 + 258);

                case PropertyType.Boolean:
                    return (ushort)11;

                case PropertyType.Currency:
                    return (ushort)6;

                case PropertyType.CurrencyArray:
                    return (ushort)(4096 + 6);

                case PropertyType.Double:
                    return (ushort)5;

                case PropertyType.DoubleArray:
                    return (ushort)(4096 + 5);

                case PropertyType.Error:
                    return (ushort)10;

                case PropertyType.Float:
                    return (ushort)(int)(4);

                case PropertyType.FloatArray:
                    return (ushort)(4096 + 4);

                case PropertyType.Guid:
                    return (ushort)72;

                case PropertyType.GuidArray:
                    return (ushort)(4096 + 72);

                case PropertyType.Integer:
                    return (ushort)3;

                case PropertyType.IntegerArray:
                    return (ushort)(4096 + 3);

                case PropertyType.Long:
                    return (ushort)20;

                case PropertyType.LongArray:
                    return (ushort)(4096 + 20);

                case PropertyType.Null:
                    return (ushort)1;

                case PropertyType.Object:
                    return (ushort)13;

                case PropertyType.Restriction:
                    return (ushort)253;

                case PropertyType.RuleAction:
                    return (ushort)254;

                case PropertyType.ServerId:
                    return (ushort)251;

                case PropertyType.Short:
                    return (ushort)2;

                case PropertyType.ShortArray:
                    return (ushort)(4096 + 2);

                case PropertyType.String:
                    return (ushort)31;

                case PropertyType.String8:
                    return (ushort)30;

                case PropertyType.String8Array:
                    return (ushort)(4096 + 30);

                case PropertyType.StringArray:
                    return (ushort)(4096 + 31);

                case PropertyType.SystemTime:
                    return (ushort)64;

                case PropertyType.SystemTimeArray:
                    return (ushort)(4096 + 64);

                // Unspecified and any other unlisted member write 0. GetPropertyType has no case
                // for 0, so reading it back gives Unspecified again.
                default:
                    return (ushort)0;
            }
        }

        /// <summary>
        /// Reverses SetPropertyType with exact matches. Values outside the table give Unspecified,
        /// for example 0, or 4097, which is 4096 plus a code with no array case here.
        /// </summary>
        internal static PropertyType GetPropertyType(ushort property)
        {
            switch (property)
            {
                case (ushort)7:
                    return PropertyType.ApplicationTime;

                case (ushort)(4096 + 7):
                    return PropertyType.ApplicationTimeArray;

                case (ushort)258:
                    return PropertyType.Binary;

                case (ushort)(ushort)(4096 + 258):
                    return PropertyType.BinaryArray;

                case (ushort)11:
                    return PropertyType.Boolean;

                case (ushort)6:
                    return PropertyType.Currency;

                case (ushort)(4096 + 6):
                    return PropertyType.CurrencyArray;

                case (ushort)5:
                    return PropertyType.Double;

                case (ushort)(4096 + 5):
                    return PropertyType.DoubleArray;

                case (ushort)10:
                    return PropertyType.Error;

                case (ushort)(int)(4):
                    return PropertyType.Float;

                case (ushort)(4096 + 4):
                    return PropertyType.FloatArray;

                case (ushort)72:
                    return PropertyType.Guid;

                case (ushort)(4096 + 72):
                    return PropertyType.GuidArray;

                case (ushort)3:
                    return PropertyType.Integer;

                case (ushort)(4096 + 3):
                    return PropertyType.IntegerArray;

                case (ushort)20:
                    return PropertyType.Long;

                case (ushort)(4096 + 20):
                    return PropertyType.LongArray;

                case (ushort)1:
                    return PropertyType.Null;

                case (ushort)13:
                    return PropertyType.Object;

                case (ushort)253:
                    return PropertyType.Restriction;

                case (ushort)254:
                    return PropertyType.RuleAction;

                case (ushort)251:
                    return PropertyType.ServerId;

                case (ushort)2:
                    return PropertyType.Short;

                case (ushort)(4096 + 2):
                    return PropertyType.ShortArray;

                case (ushort)31:
                    return PropertyType.String;

                case (ushort)30:
                    return PropertyType.String8;

                case (ushort)(4096 + 30):
                    return PropertyType.String8Array;

                case (ushort)(4096 + 31):
                    return PropertyType.StringArray;

                case (ushort)64:
                    return PropertyType.SystemTime;

                case (ushort)(4096 + 64):
                    return PropertyType.SystemTimeArray;

                default:
                    return PropertyType.Unspecified;
            }
        }

        /// <summary>
        /// Only 102, 103 and 104 are recognised. 0, 101, 105 and every other value give
        /// LastVerbExecuted.None.
        /// </summary>
        internal static LastVerbExecuted GetLastVerbExecuted(uint property)
        {
            switch (property)
            {
                case (uint)102:
                    return LastVerbExecuted.ReplyToSender;

                case (uint)103:
                    return LastVerbExecuted.ReplyToAll;

                case (uint)104:
                    return LastVerbExecuted.Forward;

                default:
                    return LastVerbExecuted.None;
            }
        }

        /// <summary>
        /// Reverses GetLastVerbExecuted. None and unlisted members write 0, which reads back as
        /// None.
        /// </summary>
        internal static uint SetLastVerbExecuted(LastVerbExecuted property)
        {
            switch (property)
            {
                case LastVerbExecuted.ReplyToSender:
                    return 102;

                case LastVerbExecuted.ReplyToAll:
                    return 103;

                case LastVerbExecuted.Forward:
                    return 104;

                default:
                    return (uint)0;
            }
        }

        /// <summary>
        /// Codes 1 to 12 map in order. 0 and anything above 12 give ObjectType.None.
        /// </summary>
        internal static ObjectType GetObjectType(uint property)
        {
            switch (property)
            {
                case 1:
                    return ObjectType.MessageStore;

                case 2:
                    return ObjectType.AddressBook;

                case 3:
                    return ObjectType.Folder;

                case 4:
                    return ObjectType.AddressBookContainer;

                case 5:
                    return ObjectType.Message;

                case 6:
                    return ObjectType.MailUser;

                case 7:
                    return ObjectType.Attachment;

                case 8:
                    return ObjectType.DistributionList;

                case 9:
                    return ObjectType.ProfileSelection;

                case 10:
                    return ObjectType.Status;

                case 11:
                    return ObjectType.Session;

                case 12:
                    return ObjectType.Form;
                default:
                    return ObjectType.None;
            }
        }

        /// <summary>
        /// Reverses GetObjectType. None writes 0, which GetObjectType reads back as None, so all
        /// thirteen members round-trip.
        /// </summary>
        internal static uint SetObjectType(ObjectType property)
        {
            switch (property)
            {
                case ObjectType.MessageStore:
                    return 1;

                case ObjectType.AddressBook:
                    return 2;

                case ObjectType.Folder:
                    return 3;

                case ObjectType.AddressBookContainer:
                    return 4;

                case ObjectType.Message:
                    return 5;

                case ObjectType.MailUser:
                    return 6;

                case ObjectType.Attachment:
                    return 7;

                case ObjectType.DistributionList:
                    return 8;

                case ObjectType.ProfileSelection:
                    return 9;

                case ObjectType.Status:
                    return 10;

                case ObjectType.Session:
                    return 11;

                case ObjectType.Form:
                    return 12;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Tests the value against thirteen single-bit masks and adds one flag for each set bit, so
        /// one value can yield several flags. The list follows the order of the checks, not bit
        /// order: 65 (64 + 1) yields [Associated, Read], and 0 yields an empty list. Set bits with
        /// no check, such as 1024 or 2048, are dropped.
        /// </summary>
        internal static System.Collections.Generic.IList<Pst.MessageFlag> GetMessageFlags(uint property)
        {
            // A new list is built on each call, so the caller owns it and can change it without
            // affecting later calls.
            System.Collections.Generic.IList<Pst.MessageFlag> messageFlags = new System.Collections.Generic.List<Pst.MessageFlag>();

            // Comparing the masked value with the mask itself is the same as testing that the
            // single bit is set.
            if ((property & (uint)64) == (uint)64)
            {
                messageFlags.Add(Pst.MessageFlag.Associated);
            }

            if ((property & (uint)32) == (uint)32)
            {
                messageFlags.Add(Pst.MessageFlag.FromMe);
            }

            if ((property & (uint)16) == (uint)16)
            {
                messageFlags.Add(Pst.MessageFlag.HasAttachment);
            }

            if ((property & (uint)512) == (uint)512)
            {
                messageFlags.Add(Pst.MessageFlag.NonReadReportPending);
            }

            if ((property & (uint)8192) == (uint)8192)
            {
                messageFlags.Add(Pst.MessageFlag.OriginInternet);
            }

            if ((property & (uint)32768) == (uint)32768)
            {
                messageFlags.Add(Pst.MessageFlag.OriginMiscExternal);
            }

            if ((property & (uint)4096) == (uint)4096)
            {
                messageFlags.Add(Pst.MessageFlag.OriginX400);
            }

            if ((property & (uint)1) == (uint)1)
            {
                messageFlags.Add(Pst.MessageFlag.Read);
            }

            if ((property & (uint)128) == (uint)128)
            {
                messageFlags.Add(Pst.MessageFlag.Resend);
            }

            if ((property & (uint)256) == (uint)256)
            {
                messageFlags.Add(Pst.MessageFlag.ReadReportPending);
            }

            if ((property & (uint)4) == (uint)4)
            {
                messageFlags.Add(Pst.MessageFlag.Submit);
            }

            if ((property & (uint)2) == (uint)2)
            {
                messageFlags.Add(Pst.MessageFlag.Unmodified);
            }

            if ((property & (uint)8) == (uint)8)
            {
                messageFlags.Add(Pst.MessageFlag.Unsent);
            }

            return messageFlags;
        }

        /// <summary>
        /// Builds the stored value by adding each flag's bit to result. Members with no case add
        /// nothing. Because values are added rather than ORed, each flag should appear at most
        /// once: Read listed twice gives 1 + 1 = 2, which GetMessageFlags reads as Unmodified.
        /// </summary>
        internal static uint SetMessageFlags(System.Collections.Generic.IList<Pst.MessageFlag> property)
        {
            // Starting at 0 means an empty list writes 0, which GetMessageFlags turns back into an
            // empty list.
            uint result = (uint)0;

            // Reads property.Count directly, so a null list throws a NullReferenceException here.
            for (int i = 0; i < property.Count; i++)
            {
                // For example, [Read, HasAttachment] gives 1 + 16 = 17. GetMessageFlags(17)
                // returns [HasAttachment, Read], the same flags in check order rather than input
                // order.
                switch (property[i])
                {
                    case Pst.MessageFlag.Associated:
                        result = result + (uint)64;
                        break;

                    case Pst.MessageFlag.FromMe:
                        result = result + (uint)32;
                        break;

                    case Pst.MessageFlag.HasAttachment:
                        result = result + (uint)16;
                        break;

                    case Pst.MessageFlag.NonReadReportPending:
                        result = result + (uint)512;
                        break;

                    case Pst.MessageFlag.OriginInternet:
                        result = result + (uint)8192;
                        break;

                    case Pst.MessageFlag.OriginMiscExternal:
                        result = result + (uint)32768;
                        break;

                    case Pst.MessageFlag.OriginX400:
                        result = result + (uint)4096;
                        break;

                    case Pst.MessageFlag.Read:
                        result = result + (uint)1;
                        break;

                    case Pst.MessageFlag.Resend:
                        result = result + (uint)128;
                        break;

                    case Pst.MessageFlag.ReadReportPending:
                        result = result + (uint)256;
                        break;

                    case Pst.MessageFlag.Submit:
                        result = result + (uint)4;
                        break;

                    case Pst.MessageFlag.Unmodified:
                        result = result + (uint)2;
                        break;

                    case Pst.MessageFlag.Unsent:
                        result = result + (uint)8;
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Translates each Pst.MessageFlag into the Msg.MessageFlag of the same name. Input order
        /// and any repeats are kept, members without a case are skipped, so the result can be
        /// shorter than the input, and a null input throws on property.Count.
        /// </summary>
        internal static System.Collections.Generic.IList<Msg.MessageFlag> SetMessageFlagPst(System.Collections.Generic.IList<Pst.MessageFlag> property)
        {
            // A fresh list each call, owned by the caller.
            System.Collections.Generic.IList<Msg.MessageFlag> messageFlags = new System.Collections.Generic.List<Msg.MessageFlag>();

            for (int i = 0; i < property.Count; i++)
            {
                switch (property[i])
                {
                    case Pst.MessageFlag.Associated:
                        messageFlags.Add(Msg.MessageFlag.Associated);
                        break;

                    case Pst.MessageFlag.FromMe:
                        messageFlags.Add(Msg.MessageFlag.FromMe);
                        break;

                    case Pst.MessageFlag.HasAttachment:
                        messageFlags.Add(Msg.MessageFlag.HasAttachment);
                        break;

                    case Pst.MessageFlag.NonReadReportPending:
                        messageFlags.Add(Msg.MessageFlag.NonReadReportPending);
                        break;

                    case Pst.MessageFlag.OriginInternet:
                        messageFlags.Add(Msg.MessageFlag.OriginInternet);
                        break;

                    case Pst.MessageFlag.OriginMiscExternal:
                        messageFlags.Add(Msg.MessageFlag.OriginMiscExternal);
                        break;

                    case Pst.MessageFlag.OriginX400:
                        messageFlags.Add(Msg.MessageFlag.OriginX400);
                        break;

                    case Pst.MessageFlag.Read:
                        messageFlags.Add(Msg.MessageFlag.Read);
                        break;

                    case Pst.MessageFlag.Resend:
                        messageFlags.Add(Msg.MessageFlag.Resend);
                        break;

                    case Pst.MessageFlag.ReadReportPending:
                        messageFlags.Add(Msg.MessageFlag.ReadReportPending);
                        break;

                    case Pst.MessageFlag.Submit:
                        messageFlags.Add(Msg.MessageFlag.Submit);
                        break;

                    case Pst.MessageFlag.Unmodified:
                        messageFlags.Add(Msg.MessageFlag.Unmodified);
                        break;

                    case Pst.MessageFlag.Unsent:
                        messageFlags.Add(Msg.MessageFlag.Unsent);
                        break;
                }
            }

            return messageFlags;
        }

        /// <summary>
        /// Values 1 to 6 map to the six colours. 0 and anything above 6 give FlagIcon.None.
        /// </summary>
        internal static FlagIcon GetFlagIcon(uint property)
        {
            switch (property)
            {
                case (uint)1:
                    return FlagIcon.Purple;

                case (uint)2:
                    return FlagIcon.Orange;

                case (uint)3:
                    return FlagIcon.Green;

                case (uint)4:
                    return FlagIcon.Yellow;

                case (uint)5:
                    return FlagIcon.Blue;

                case (uint)6:
                    return FlagIcon.Red;

                default:
                    return FlagIcon.None;
            }
        }

        /// <summary>
        /// Reverses GetFlagIcon. None and unlisted members write 0, which reads back as None.
        /// </summary>
        internal static uint SetFlagIcon(FlagIcon property)
        {
            switch (property)
            {
                case FlagIcon.Purple:
                    return (uint)1;

                case FlagIcon.Orange:
                    return (uint)2;

                case FlagIcon.Green:
                    return (uint)3;

                case FlagIcon.Yellow:
                    return (uint)4;

                case FlagIcon.Blue:
                    return (uint)5;

                case FlagIcon.Red:
                    return (uint)6;

                default:
                    return (uint)0;
            }
        }

        /// <summary>
        /// 1, 2 and 3 select Home, Business and Other. 0 and values above 3 give
        /// SelectedMailingAddress.None.
        /// </summary>
        internal static SelectedMailingAddress GetSelectedMailingAddress(uint property)
        {
            switch (property)
            {
                case 1:
                    return SelectedMailingAddress.Home;

                case 2:
                    return SelectedMailingAddress.Business;

                case 3:
                    return SelectedMailingAddress.Other;

                default:
                    return SelectedMailingAddress.None;
            }
        }

        /// <summary>
        /// Reverses GetSelectedMailingAddress. None writes 0, which reads back as None.
        /// </summary>
        internal static uint SetSelectedMailingAddress(SelectedMailingAddress property)
        {
            switch (property)
            {
                case SelectedMailingAddress.Home:
                    return 1;

                case SelectedMailingAddress.Business:
                    return 2;

                case SelectedMailingAddress.Other:
                    return 3;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// 1 gives Complete and 2 gives Marked. Every other value, including 0, gives
        /// FlagStatus.None.
        /// </summary>
        internal static FlagStatus GetFlagStatus(uint property)
        {
            switch (property)
            {
                case (uint)1:
                    return FlagStatus.Complete;

                case (uint)2:
                    return FlagStatus.Marked;

                default:
                    return FlagStatus.None;
            }
        }

        /// <summary>
        /// Reverses GetFlagStatus. None and unlisted members write 0, which reads back as None.
        /// </summary>
        internal static uint SetFlagStatus(FlagStatus property)
        {
            switch (property)
            {
                case FlagStatus.Complete:
                    return (uint)1;

                case FlagStatus.Marked:
                    return (uint)2;

                default:
                    return (uint)0;
            }
        }

        /// <summary>
        /// Unlike most getters here, 0 is a real colour (Blue) rather than None. Only values above
        /// 4 give NoteColor.None.
        /// </summary>
        internal static NoteColor GetNoteColor(uint property)
        {
            switch (property)
            {
                case (uint)0:
                    return NoteColor.Blue;

                case (uint)1:
                    return NoteColor.Green;

                case (uint)2:
                    return NoteColor.Pink;

                case (uint)3:
                    return NoteColor.Yellow;

                case (uint)4:
                    return NoteColor.White;

                default:
                    return NoteColor.None;
            }
        }

        internal static uint SetNoteColor(NoteColor property)
        {
            switch (property)
            {
                case NoteColor.Blue:
                    return (uint)0;

                case NoteColor.Green:
                    return (uint)1;

                case NoteColor.Pink:
                    return (uint)2;

                case NoteColor.Yellow:
                    return (uint)3;

                case NoteColor.White:
                    return (uint)4;

                // None and unlisted members share code 0 with Blue, so writing None and reading it
                // back gives Blue.
                default:
                    return (uint)0;
            }
        }

        /// <summary>
        /// Low is matched on uint.MaxValue, which has the same bits as -1 in a 32-bit signed
        /// integer, so a signed -1 reinterpreted as unsigned lands there. 1 gives High, 0 gives
        /// Normal, and anything else, such as 2, gives Priority.None.
        /// </summary>
        internal static Priority GetPriority(uint property)
        {
            switch (property)
            {
                case uint.MaxValue:
                    return Priority.Low;

                case (uint)1:
                    return Priority.High;

                case (uint)0:
                    return Priority.Normal;

                default:
                    return Priority.None;
            }
        }

        /// <summary>
        /// Normal has no case of its own and writes 0 through the default, as do None and unlisted
        /// members. So None reads back as Normal.
        /// </summary>
        internal static uint SetPriority(Priority property)
        {
            switch (property)
            {
                case Priority.High:
                    return (uint)1;

                // Low must write uint.MaxValue to match the case GetPriority checks; any other
                // value would read back as None.
                case Priority.Low:
                    return uint.MaxValue;

                default:
                    return (uint)0;
            }
        }

        /// <summary>
        /// 1 to 3 give Personal, Private and Confidential. 0 and larger values give
        /// Sensitivity.None.
        /// </summary>
        internal static Sensitivity GetSensitivity(uint property)
        {
            switch (property)
            {
                case (uint)1:
                    return Sensitivity.Personal;

                case (uint)2:
                    return Sensitivity.Private;

                case (uint)3:
                    return Sensitivity.Confidential;

                default:
                    return Sensitivity.None;
            }
        }

        /// <summary>
        /// Reverses GetSensitivity. None and unlisted members write 0, which reads back as None.
        /// </summary>
        internal static uint SetSensitivity(Sensitivity property)
        {
            switch (property)
            {
                case Sensitivity.Personal:
                    return (uint)1;

                case Sensitivity.Private:
                    return (uint)2;

                case Sensitivity.Confidential:
                    return (uint)3;

                default:
                    return (uint)0;
            }
        }

        /// <summary>
        /// Codes run Low = 0, Normal = 1, High = 2, so 0 is a real importance rather than None.
        /// Only values above 2 give Importance.None.
        /// </summary>
        internal static Importance GetImportance(uint property)
        {
            switch (property)
            {
                case (uint)1:
                    return Importance.Normal;

                case (uint)2:
                    return Importance.High;

                case (uint)0:
                    return Importance.Low;

                default:
                    return Importance.None;
            }
        }

        /// <summary>
        /// The default writes 1, not 0 as the other setters do. None or any unlisted member is
        /// therefore stored as Normal's code and reads back as Normal.
        /// </summary>
        internal static uint SetImportance(Importance property)
        {
            switch (property)
            {
                case Importance.Normal:
                    return (uint)1;

                case Importance.High:
                    return (uint)2;

                case Importance.Low:
                    return (uint)0;

                default:
                    return (uint)1;
            }
        }

        /// <summary>
        /// 0 gives New, 1 Delegated and 2 Own. Anything above 2 gives TaskOwnership.None.
        /// </summary>
        internal static TaskOwnership GetTaskOwnership(uint property)
        {
            switch (property)
            {
                case (uint)0:
                    return TaskOwnership.New;

                case (uint)1:
                    return TaskOwnership.Delegated;

                case 2:
                    return TaskOwnership.Own;

                default:
                    return TaskOwnership.None;
            }
        }

        /// <summary>
        /// None and unlisted members share 0 with New, so writing None and reading it back gives
        /// New.
        /// </summary>
        internal static uint SetTaskOwnership(TaskOwnership property)
        {
            switch (property)
            {
                case TaskOwnership.New:
                    return (uint)0;

                case TaskOwnership.Delegated:
                    return (uint)1;

                case TaskOwnership.Own:
                    return (uint)2;

                default:
                    return (uint)0;
            }
        }

        /// <summary>
        /// Codes 0 to 4 map in order, starting with Owned at 0. Values above 4 give
        /// TaskDelegationState.None.
        /// </summary>
        internal static TaskDelegationState GetTaskDelegationState(uint property)
        {
            switch (property)
            {
                case (uint)0:
                    return TaskDelegationState.Owned;

                case (uint)1:
                    return TaskDelegationState.OwnNew;

                case (uint)2:
                    return TaskDelegationState.Accepted;

                case (uint)3:
                    return TaskDelegationState.Declined;
                case (uint)4:
                    return TaskDelegationState.NoMatch;

                default:
                    return TaskDelegationState.None;
            }
        }

        /// <summary>
        /// None and unlisted members write 0, Owned's code, so None reads back as Owned.
        /// </summary>
        internal static uint SetTaskDelegationState(TaskDelegationState property)
        {
            switch (property)
            {
                case TaskDelegationState.Owned:
                    return (uint)0;

                case TaskDelegationState.OwnNew:
                    return (uint)1;

                case TaskDelegationState.Accepted:
                    return (uint)2;

                case TaskDelegationState.Declined:
                    return (uint)3;

                case TaskDelegationState.NoMatch:
                    return (uint)4;

                default:
                    return (uint)0;
            }
        }
       
        /// <summary>
        /// 0 gives Free, up to 3 for OutOfOffice. Values above 3 give BusyStatus.None.
        /// </summary>
        internal static BusyStatus GetBusyStatus(uint property)
        {
            switch (property)
            {
                case (uint)0:
                    return BusyStatus.Free;

                case (uint)1:
                    return BusyStatus.Tentative;

                case (uint)2:
                    return BusyStatus.Busy;

                case (uint)3:
                    return BusyStatus.OutOfOffice;

                default:
                    return BusyStatus.None;
            }
        }

        /// <summary>
        /// None and unlisted members write 0, the same code as Free, so None reads back as Free.
        /// </summary>
        internal static uint SetBusyStatus(BusyStatus property)
        {
            switch (property)
            {
                case BusyStatus.Free:
                    return (uint)0;

                case BusyStatus.Tentative:
                    return (uint)1;

                case BusyStatus.Busy:
                    return (uint)2;

                case BusyStatus.OutOfOffice:
                    return (uint)3;

                default:
                    return (uint)0;
            }
        }

        /// <summary>
        /// Codes 1 to 6 map in order from Daily to YearNth. 0 and values above 6 give
        /// RecurrenceType.None.
        /// </summary>
        internal static RecurrenceType GetRecurrenceType(uint property)
        {
            switch (property)
            {
                case (uint)1:
                    return RecurrenceType.Daily;

                case (uint)2:
                    return RecurrenceType.Weekly;

                case (uint)3:
                    return RecurrenceType.Monthly;

                case (uint)4:
                    return RecurrenceType.Yearly;

                case (uint)5:
                    return RecurrenceType.MonthNth;

                case (uint)6:
                    return RecurrenceType.YearNth;

                default:
                    return RecurrenceType.None;
            }
        }

        /// <summary>
        /// Reverses GetRecurrenceType. None writes 0, which reads back as None.
        /// </summary>
        internal static uint SetRecurrenceType(RecurrenceType property)
        {
            switch (property)
            {
                case RecurrenceType.Daily:
                    return 1;

                case RecurrenceType.Weekly:
                    return 2;

                case RecurrenceType.Monthly:
                    return 3;

                case RecurrenceType.Yearly:
                    return 4;

                case RecurrenceType.MonthNth:
                    return 5;

                case RecurrenceType.YearNth:
                    return 6;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Codes 1 to 5 map in order from Organized to NotResponded. 0 and values above 5 give
        /// ResponseStatus.None.
        /// </summary>
        internal static ResponseStatus GetResponseStatus(uint property)
        {
            switch (property)
            {
                case (uint)1:
                    return ResponseStatus.Organized;

                case (uint)2:
                    return ResponseStatus.Tentative;

                case (uint)3:
                    return ResponseStatus.Accepted;

                case (uint)4:
                    return ResponseStatus.Declined;

                case (uint)5:
                    return ResponseStatus.NotResponded;

                default:
                    return ResponseStatus.None;
            }
        }

        /// <summary>
        /// Reverses GetResponseStatus. None and unlisted members write 0, which reads back as None.
        /// </summary>
        internal static uint SetResponseStatus(ResponseStatus property)
        {
            switch (property)
            {
                case ResponseStatus.Organized:
                    return (uint)1;

                case ResponseStatus.Tentative:
                    return (uint)2;

                case ResponseStatus.Accepted:
                    return (uint)3;

                case ResponseStatus.Declined:
                    return (uint)4;

                case ResponseStatus.NotResponded:
                    return (uint)5;

                default:
                    return (uint)0;
            }
        }

        /// <summary>
        /// There is no case for 2, so 2 gives MeetingStatus.None, as does any value above 5. 0 is
        /// NonMeeting, not None.
        /// </summary>
        internal static MeetingStatus GetMeetingStatus(uint property)
        {
            switch (property)
            {
                case (uint)0:
                    return MeetingStatus.NonMeeting;

                case (uint)1:
                    return MeetingStatus.Meeting;

                case (uint)3:
                    return MeetingStatus.Received;

                case (uint)4:
                    return MeetingStatus.CanceledOrganizer;

                case (uint)5:
                    return MeetingStatus.Canceled;

                default:
                    return MeetingStatus.None;
            }
        }

        /// <summary>
        /// None and NonMeeting both write 0, so None reads back as NonMeeting. No member writes 2.
        /// </summary>
        internal static uint SetMeetingStatus(MeetingStatus property)
        {
            switch (property)
            {
                case MeetingStatus.NonMeeting:
                    return (uint)0;

                case MeetingStatus.Meeting:
                    return (uint)1;

                case MeetingStatus.Received:
                    return (uint)3;

                case MeetingStatus.CanceledOrganizer:
                    return (uint)4;

                case MeetingStatus.Canceled:
                    return (uint)5;

                default:
                    return (uint)0;
            }
        }

        /// <summary>
        /// Codes 0 to 4 map in order from NotStarted to Deferred. Values above 4 give
        /// TaskStatus.None.
        /// </summary>
        internal static TaskStatus GetTaskStatus(uint property)
        {
            switch (property)
            {
                case (uint)0:
                    return TaskStatus.NotStarted;

                case (uint)1:
                    return TaskStatus.InProgress;

                case (uint)2:
                    return TaskStatus.Completed;

                case (uint)3:
                    return TaskStatus.WaitingOnOthers;

                case (uint)4:
                    return TaskStatus.Deferred;

                default:
                    return TaskStatus.None;
            }
        }

        /// <summary>
        /// None and unlisted members write 0, NotStarted's code, so writing None and reading it
        /// back gives NotStarted.
        /// </summary>
        internal static uint SetTaskStatus(TaskStatus property)
        {
            switch (property)
            {
                case TaskStatus.NotStarted:
                    return (uint)0;

                case TaskStatus.InProgress:
                    return (uint)1;

                case TaskStatus.Completed:
                    return (uint)2;

                case TaskStatus.WaitingOnOthers:
                    return (uint)3;

                case TaskStatus.Deferred:
                    return (uint)4;

                default:
                    return 0;
            }
        }
    }
}
