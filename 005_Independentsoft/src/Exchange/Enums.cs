/*
 * Translates between enum values and the text or numeric forms they are read from and written to.
 * Most enums have a pair of static methods: one parses a string (or a uint bitmask) into the enum,
 * and the other turns the enum back. Parsing uses exact, case-sensitive string equality and falls
 * back to a fixed default member for anything unrecognised, including null and the empty string.
 * The class holds no state, so the methods can be called in any order. Unrecognised input
 * collapses to the default, so it does not survive a round trip.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Holds only static conversion methods and no fields. Being internal, it can be called only
    /// from within the same assembly.
    /// </summary>
    internal class Enums
    {		
		/// <summary>
		/// Maps a folder name to its ElcFolderType member by walking an if/else chain. The names
		/// are distinct, so at most one branch can match. string == is ordinal and case-sensitive,
		/// so "inbox" or " Inbox" does not match.
		/// </summary>
		internal static ElcFolderType GetElcFolderType(string value)
        {
			if(value == "Calendar")
			{
				return ElcFolderType.Calendar;
			}
			else if(value == "Contacts")
			{
				return ElcFolderType.Contacts;
			}
			else if(value == "ConversationHistory")
			{
				return ElcFolderType.ConversationHistory;
			}
			else if(value == "DeletedItems")
			{
				return ElcFolderType.DeletedItems;
			}
			else if(value == "Drafts")
			{
				return ElcFolderType.Drafts;
			}
			else if(value == "Inbox")
			{
				return ElcFolderType.Inbox;
			}
			else if(value == "Journal")
			{
				return ElcFolderType.Journal;
			}
			else if(value == "JunkEmail")
			{
				return ElcFolderType.JunkEmail;
			}
			else if(value == "ManagedCustomFolder")
			{
				return ElcFolderType.ManagedCustomFolder;
			}
			else if(value == "NonIpmRoot")
			{
				return ElcFolderType.NonIpmRoot;
			}
			else if(value == "Notes")
			{
				return ElcFolderType.Notes;
			}
			else if(value == "Outbox")
			{
				return ElcFolderType.Outbox;
			}
			else if(value == "Personal")
			{
				return ElcFolderType.Personal;
			}
			else if(value == "RecoverableItems")
			{
				return ElcFolderType.RecoverableItems;
			}
			else if(value == "RssSubscriptions")
			{
				return ElcFolderType.RssSubscriptions;
			}
			else if(value == "SentItems")
			{
				return ElcFolderType.SentItems;
			}
			else if(value == "SyncIssues")
			{
				return ElcFolderType.SyncIssues;
			}
			else if(value == "Tasks")
			{
				return ElcFolderType.Tasks;
			}

			// Any other text, an empty string or null ends up here as All. The string "All" has no
			// branch of its own and reaches All only through this fallback, so the caller cannot
			// tell an unknown name from a real All.
			return ElcFolderType.All;
        }		
		
        /// <summary>
        /// Takes a MailboxType and returns its text form, the reverse of GetMailboxType, which
        /// accepts exactly these strings. The two distribution-list members are written in their
        /// short forms "PrivateDL" and "PublicDL".
        /// </summary>
        internal static string GetElcFolderTypeString(MailboxType value)
        {
            switch (value)
            {
				case MailboxType.Contact:
					return "Contact";
				case MailboxType.Mailbox:
					return "Mailbox";
				case MailboxType.PrivateDistributionList:
					return "PrivateDL";
				case MailboxType.PublicDistributionList:
					return "PublicDL";
				case MailboxType.PublicFolder:
					return "PublicFolder";
				case MailboxType.OneOff:
					return "OneOff";
				case MailboxType.GroupMailbox:
					return "GroupMailbox"; 
				case MailboxType.ImplicitContact:
					return "ImplicitContact";
				// None, or any value without a case, becomes "Unknown". GetMailboxType has no
				// branch for "Unknown", so that text reads back as None.
				default:
					return "Unknown";
            }
        }

        /// <summary>
        /// Only the short forms parse, because matching is exact: "PrivateDL" gives
        /// PrivateDistributionList, while "PrivateDistributionList" falls through to None.
        /// </summary>
        internal static MailboxType GetMailboxType(string value)
        {
			if(value == "Contact")
			{
				return MailboxType.Contact;
			}
			else if(value == "Mailbox")
			{
				return MailboxType.Mailbox;
			}
			else if(value == "PrivateDL")
			{
				return MailboxType.PrivateDistributionList;
			}
			else if(value == "PublicDL")
			{
				return MailboxType.PublicDistributionList;
			}
			else if(value == "PublicFolder")
			{
				return MailboxType.PublicFolder;
			}
			else if(value == "OneOff")
			{
				return MailboxType.OneOff;
			}
			else if(value == "GroupMailbox")
			{
				return MailboxType.GroupMailbox;
			}
			else if(value == "ImplicitContact")
			{
				return MailboxType.ImplicitContact;
			}

			// Null, empty or unrecognised text, including "Unknown", yields None.
			return MailboxType.None;
        }

        /// <summary>
        /// Decodes a bitmask into one MessageFlag per recognised bit, testing each bit
        /// independently with a mask. The list follows the order of the checks below, not bit
        /// order. For 0x31, the tests for FromMe (0x20), HasAttachment (0x10) and Read (0x01) pass,
        /// giving [FromMe, HasAttachment, Read].
        /// </summary>
        internal static IList<MessageFlag> GetMessageFlags(uint value)
        {
            // A new list is built on every call. For a value of 0, it is returned empty rather
            // than null.
            IList<MessageFlag> flags = new List<MessageFlag>();

            if ((value & 0x40) == 0x40)
            {
                flags.Add(MessageFlag.Draft);
            }

            if ((value & 0x20) == 0x20)
            {
                flags.Add(MessageFlag.FromMe);
            }

            if ((value & 0x10) == 0x10)
            {
                flags.Add(MessageFlag.HasAttachment);
            }

            if ((value & 0x200) == 0x200)
            {
                flags.Add(MessageFlag.NonReadReportPending);
            }

            if ((value & 0x2000) == 0x2000)
            {
                flags.Add(MessageFlag.OriginInternet);
            }

            if ((value & 0x8000) == 0x8000)
            {
                flags.Add(MessageFlag.OriginMiscExternal);
            }

            if ((value & 0x1000) == 0x1000)
            {
                flags.Add(MessageFlag.OriginX400);
            }

            if ((value & 0x01) == 0x01)
            {
                flags.Add(MessageFlag.Read);
            }

            if ((value & 0x80) == 0x80)
            {
                flags.Add(MessageFlag.Resend);
            }
            
            if ((value & 0x100) == 0x100)
            {
                flags.Add(MessageFlag.ReadReportPending);
            }

            if ((value & 0x04) == 0x04)
            {
                flags.Add(MessageFlag.Submit);
            }

            if ((value & 0x02) == 0x02)
            {
                flags.Add(MessageFlag.Unmodified);
            }

            if ((value & 0x08) == 0x08)
            {
                flags.Add(MessageFlag.Unsent);
            }

            // Any bit not tested above, for example 0x400, 0x800, 0x4000 or anything above 0x8000,
            // is dropped. Passing this list to the encoder below therefore does not restore those
            // bits.
            return flags;
        }

        /// <summary>
        /// Encodes a flag list back into a bitmask by adding each flag's bit. It uses the same
        /// flag-to-bit pairs as the decoder above. When each flag appears once, the sum equals the
        /// bitwise OR: [Read, HasAttachment] gives 0x01 + 0x10 = 0x11.
        /// </summary>
        internal static uint GetMessageFlags(IList<MessageFlag> value)
        {
            // Because the sum starts at 0, an empty list encodes as 0. A null list throws when
            // Count is read.
            uint flags = 0;

            for (int i = 0; i < value.Count; i++)
            {
                // Bits are summed, not OR-ed, so a repeated flag adds its bit twice. For example,
                // [Read, Read] gives 0x01 + 0x01 = 0x02, which the decoder reads as Unmodified. A
                // value with no case below adds nothing.
                switch (value[i])
                {
                    case MessageFlag.Draft:
                        // Convert.ToUInt32 turns the positive int literal into a uint so it can be
                        // added to flags. None of these literals is negative, so the conversion
                        // cannot throw.
                        flags = flags + Convert.ToUInt32(0x40);
                        break;
                    case MessageFlag.Resend:
                        flags = flags + Convert.ToUInt32(0x80);
                        break;
                    case MessageFlag.Unmodified:
                        flags = flags + Convert.ToUInt32(0x02);
                        break;
                    case MessageFlag.FromMe:
                        flags = flags + Convert.ToUInt32(0x20);
                        break;
                    case MessageFlag.HasAttachment:
                        flags = flags + Convert.ToUInt32(0x10);
                        break;
                    case MessageFlag.NonReadReportPending:
                        flags = flags + Convert.ToUInt32(0x200);
                        break;
                    case MessageFlag.OriginInternet:
                        flags = flags + Convert.ToUInt32(0x2000);
                        break;
                    case MessageFlag.OriginMiscExternal:
                        flags = flags + Convert.ToUInt32(0x8000);
                        break;
                    case MessageFlag.OriginX400:
                        flags = flags + Convert.ToUInt32(0x1000);
                        break;
                    case MessageFlag.Read:
                        flags = flags + Convert.ToUInt32(0x01);
                        break;
                    case MessageFlag.ReadReportPending:
                        flags = flags + Convert.ToUInt32(0x100);
                        break;
                    case MessageFlag.Submit:
                        flags = flags + Convert.ToUInt32(0x04);
                        break;
                    case MessageFlag.Unsent:
                        flags = flags + Convert.ToUInt32(0x08);
                        break;
                }
            }

            return flags;
        }

        /// <summary>
        /// Writes the three named reasons as their member names. None and any other value fall to
        /// "None", which GetDisableReason reads back as None.
        /// </summary>
        internal static string GetDisableReasonString(DisableReason value)
        {
            switch (value)
            {
                case DisableReason.MobileClientPerformance:
                    return "MobileClientPerformance";
                case DisableReason.OutlookClientPerformance:
                    return "OutlookClientPerformance";
                case DisableReason.OWAClientPerformance:
                    return "OWAClientPerformance";
                default:
                    return "None";
            }
        }


        /// <summary>
        /// Exact, case-sensitive match against the three names. Everything else, null included,
        /// gives None.
        /// </summary>
        internal static DisableReason GetDisableReason(string value)
        {
            if (value == "MobileClientPerformance")
            {
                return DisableReason.MobileClientPerformance;
            }
            else if (value == "OutlookClientPerformance")
            {
                return DisableReason.OutlookClientPerformance;
            }
            else if (value == "OWAClientPerformance")
            {
                return DisableReason.OWAClientPerformance;
            }

            return DisableReason.None;
        }

        /// <summary>
        /// Id is written as "IdOnly", not as its member name, and the parser below reverses that
        /// mapping. Default and AllProperties keep their names.
        /// </summary>
        internal static string GetContactDataShapeTypeString(ContactDataShapeType value)
        {
            switch (value)
            {
                case ContactDataShapeType.Id:
                    return "IdOnly";
                case ContactDataShapeType.Default:
                    return "Default";
                case ContactDataShapeType.AllProperties:
                    return "AllProperties";
                // None and any unlisted value produce "None". The parser has no branch for that
                // text, so it returns None only through its fallback.
                default:
                    return "None";
            }
        }


        internal static ContactDataShapeType GetContactDataShapeType(string value)
        {
            if (value == "IdOnly")
            {
                return ContactDataShapeType.Id;
            }
            else if (value == "Default")
            {
                return ContactDataShapeType.Default;
            }
            else if (value == "AllProperties")
            {
                return ContactDataShapeType.AllProperties;
            }

            // Unknown text falls back to None here, unlike GetShapeType, whose fallback is
            // AllProperties.
            return ContactDataShapeType.None;
        }
		
		/// <summary>
		/// Uses the same text as the contact version, but ShapeType has no None arm. Anything other
		/// than Id or Default, including AllProperties itself, is written as "AllProperties".
		/// </summary>
		internal static string GetShapeTypeString(ShapeType value)
        {
            switch (value)
            {
                case ShapeType.Id:
                    return "IdOnly";
                case ShapeType.Default:
                    return "Default";
                default:
                    return "AllProperties";
            }
        }

        /// <summary>
        /// Only "IdOnly" and "Default" are tested. "AllProperties", null and any misspelling all
        /// become AllProperties, so unreadable input maps to the widest shape instead of failing.
        /// </summary>
        internal static ShapeType GetShapeType(string value)
        {
            if (value == "IdOnly")
            {
                return ShapeType.Id;
            }
            else if (value == "Default")
            {
                return ShapeType.Default;
            }
            
            return ShapeType.AllProperties;
        }

        /// <summary>
        /// Only the exact text "Ascending" gives Ascending. "ascending", "ASC", null and the empty
        /// string all give Descending.
        /// </summary>
        internal static SortDirection GetSortDirection(string value)
        {
            if (value == "Ascending")
            {
                return SortDirection.Ascending;
            }

            return SortDirection.Descending;
        }

        /// <summary>
        /// Ascending is the only value singled out, and every other value is written as
        /// "Descending". This matches the parser above, so both directions agree on the two
        /// members.
        /// </summary>
        internal static string GetSortDirectionString(SortDirection value)
        {
            if (value == SortDirection.Ascending)
            {
                return "Ascending";
            }

            return "Descending";
        }


        /// <summary>
        /// Exact "Success" and "Warning" are recognised. All other text, null included, is treated
        /// as Error, so an unexpected class is reported as a failure rather than a success.
        /// </summary>
        internal static ResponseClass GetResponseClass(string value)
        {
            if (value == "Success")
            {
                return ResponseClass.Success;
            }
            else if (value == "Warning")
            {
                return ResponseClass.Warning;
            }

            return ResponseClass.Error;
        }

        /// <summary>
        /// Reverse of GetResponseClass. The default arm covers Error and any value without a case,
        /// so the output is always one of three strings.
        /// </summary>
        internal static string GetResponseClassString(ResponseClass value)
        {
            switch (value)
            {
                case ResponseClass.Success:
                    return "Success";
                case ResponseClass.Warning:
                    return "Warning";
                default:
                    return "Error";
            }
        }

        /// <summary>
        /// Each member is written by its own name. The default arm returns "UnsupportedRule", which
        /// therefore covers both UnsupportedRule itself and any value without a case.
        /// </summary>
        internal static string GetRuleValidationErrorCodeString(RuleValidationErrorCode value)
        {
            switch (value)
            {
                case RuleValidationErrorCode.ADOperationFailure:
                    return "ADOperationFailure";
                case RuleValidationErrorCode.ConnectedAccountNotFound:
                    return "ConnectedAccountNotFound";
                case RuleValidationErrorCode.CreateWithRuleId:
                    return "CreateWithRuleId";
                case RuleValidationErrorCode.EmptyValueFound:
                    return "EmptyValueFound";
                case RuleValidationErrorCode.DuplicatedPriority:
                    return "DuplicatedPriority";
                case RuleValidationErrorCode.DuplicatedOperationOnTheSameRule:
                    return "DuplicatedOperationOnTheSameRule";
                case RuleValidationErrorCode.FolderDoesNotExist:
                    return "FolderDoesNotExist";
                case RuleValidationErrorCode.InvalidAddress:
                    return "InvalidAddress";
                case RuleValidationErrorCode.InvalidDateRange:
                    return "InvalidDateRange";
                case RuleValidationErrorCode.InvalidFolderId:
                    return "InvalidFolderId";
                case RuleValidationErrorCode.InvalidSizeRange:
                    return "InvalidSizeRange";
                case RuleValidationErrorCode.InvalidValue:
                    return "InvalidValue";
                case RuleValidationErrorCode.MessageClassificationNotFound:
                    return "MessageClassificationNotFound";
                case RuleValidationErrorCode.MissingAction:
                    return "MissingAction";
                case RuleValidationErrorCode.MissingParameter:
                    return "MissingParameter";
                case RuleValidationErrorCode.MissingRangeValue:
                    return "MissingRangeValue";
                case RuleValidationErrorCode.NotSettable:
                    return "NotSettable";
                case RuleValidationErrorCode.RecipientDoesNotExist:
                    return "RecipientDoesNotExist";
                case RuleValidationErrorCode.RuleNotFound:
                    return "RuleNotFound";
                case RuleValidationErrorCode.SizeLessThanZero:
                    return "SizeLessThanZero";
                case RuleValidationErrorCode.StringValueTooBig:
                    return "StringValueTooBig";
                case RuleValidationErrorCode.UnsupportedAddress:
                    return "UnsupportedAddress";
                case RuleValidationErrorCode.UnexpectedError:
                    return "UnexpectedError";
                default:
                    return "UnsupportedRule";
            }
        }

        /// <summary>
        /// A linear chain of exact, case-sensitive comparisons, the reverse of the method above. A
        /// late name such as "UnexpectedError" is reached only after every earlier comparison
        /// fails.
        /// </summary>
        internal static RuleValidationErrorCode GetRuleValidationErrorCode(string value)
        {
            if (value == "ADOperationFailure")
            {
                return RuleValidationErrorCode.ADOperationFailure;
            }
            else if (value == "ConnectedAccountNotFound")
            {
                return RuleValidationErrorCode.ConnectedAccountNotFound;
            }
            else if (value == "CreateWithRuleId")
            {
                return RuleValidationErrorCode.CreateWithRuleId;
            }
            else if (value == "EmptyValueFound")
            {
                return RuleValidationErrorCode.EmptyValueFound;
            }
            else if (value == "DuplicatedPriority")
            {
                return RuleValidationErrorCode.DuplicatedPriority;
            }
            else if (value == "DuplicatedOperationOnTheSameRule")
            {
                return RuleValidationErrorCode.DuplicatedOperationOnTheSameRule;
            }
            else if (value == "FolderDoesNotExist")
            {
                return RuleValidationErrorCode.FolderDoesNotExist;
            }
            else if (value == "InvalidAddress")
            {
                return RuleValidationErrorCode.InvalidAddress;
            }
            else if (value == "InvalidDateRange")
            {
                return RuleValidationErrorCode.InvalidDateRange;
            }
            else if (value == "InvalidFolderId")
            {
                return RuleValidationErrorCode.InvalidFolderId;
            }
            else if (value == "InvalidSizeRange")
            {
                return RuleValidationErrorCode.InvalidSizeRange;
            }
            else if (value == "InvalidValue")
            {
                return RuleValidationErrorCode.InvalidValue;
            }
            else if (value == "MessageClassificationNotFound")
            {
                return RuleValidationErrorCode.MessageClassificationNotFound;
            }
            else if (value == "MissingAction")
            {
                return RuleValidationErrorCode.MissingAction;
            }
            else if (value == "MissingParameter")
            {
                return RuleValidationErrorCode.MissingParameter;
            }
            else if (value == "MissingRangeValue")
            {
                return RuleValidationErrorCode.MissingRangeValue;
            }
            else if (value == "NotSettable")
            {
                return RuleValidationErrorCode.NotSettable;
            }
            else if (value == "RecipientDoesNotExist")
            {
                return RuleValidationErrorCode.RecipientDoesNotExist;
            }
            else if (value == "RuleNotFound")
            {
                return RuleValidationErrorCode.RuleNotFound;
            }
            else if (value == "SizeLessThanZero")
            {
                return RuleValidationErrorCode.SizeLessThanZero;
            }
            else if (value == "StringValueTooBig")
            {
                return RuleValidationErrorCode.StringValueTooBig;
            }
            else if (value == "UnsupportedAddress")
            {
                return RuleValidationErrorCode.UnsupportedAddress;
            }
            else if (value == "UnexpectedError")
            {
                return RuleValidationErrorCode.UnexpectedError;
            }
            
            // Unmatched text, null, and the literal "UnsupportedRule" (which has no branch) all
            // return UnsupportedRule. The text from the method above therefore reads back to the
            // same member.
            return RuleValidationErrorCode.UnsupportedRule;
        }
    }
}
