/*
 * Converts between the text values exchanged in messages and the library's enum types, and between
 * a numeric bit mask and a list of message flags. Every Parse method compares the input with
 * exact, case-sensitive string equality and returns a fixed fallback for anything it does not
 * recognise, including null and the empty string. Every Create method writes an enum back as text
 * and ends with an unconditional return that catches the remaining values. The methods are
 * stateless static helpers, so they share no data and can be called in any order. Several pairs do
 * not round-trip for every value, so check both directions before relying on a conversion.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Independentsoft.Exchange
{
    internal static partial class Enumeration
    {
        /// <summary>
        /// Matches the text against eight exact spellings. Some spellings differ from the enum
        /// names: "PrivateDL" gives PrivateDistributionList, "Group" gives GroupMailbox and
        /// "ExternalUser" gives ImplicitContact. Renaming an enum member leaves parsing unchanged,
        /// but changing a string literal changes what input is accepted.
        /// </summary>
        internal static MailboxType ParseMailboxType(string text)
        {
            if (text == "Contact")
            {
                return MailboxType.Contact;
            }
            else if (text == "Mailbox")
            {
                return MailboxType.Mailbox;
            }
            else if (text == "PrivateDL")
            {
                return MailboxType.PrivateDistributionList;
            }
            else if (text == "PublicDL")
            {
                return MailboxType.PublicDistributionList;
            }
            else if (text == "PublicFolder")
            {
                return MailboxType.PublicFolder;
            }
            else if (text == "Unknown")
            {
                // "Unknown" is a recognised value here and produces OneOff rather than None.
                return MailboxType.OneOff;
            }
            else if (text == "Group")
            {
                return MailboxType.GroupMailbox;
            }
            else if (text == "ExternalUser")
            {
                return MailboxType.ImplicitContact;
            }

            // Reached for null, empty, differently cased or unlisted text, so "contact" in lower
            // case also ends up as None.
            return MailboxType.None;
        }

        /// <summary>
        /// Tests thirteen bits independently, so one mask can produce several flags. The list
        /// follows the order of these checks, not bit order. For example, 17 passes the 16 test and
        /// the 1 test, giving [HasAttachment, Read]. Bits outside the thirteen are ignored, and a
        /// mask of zero gives an empty list rather than null.
        /// </summary>
        internal static IList<MessageFlag> ParseMessageFlags(uint flags)
        {
            // A new list is built on each call, so the caller can modify it without affecting
            // other results.
            IList<MessageFlag> flagList = new List<MessageFlag>();

            // Each test masks out one bit and compares the result with that same bit, so it is
            // true whenever that bit is set, whatever other bits are present.
            if ((flags & 64u) == 64u)
            {
                flagList.Add(Exchange.MessageFlag.Associated);
            }

            if ((flags & 32u) == 32u)
            {
                flagList.Add(Exchange.MessageFlag.FromMe);
            }

            if ((flags & 16u) == 16u)
            {
                flagList.Add(Exchange.MessageFlag.HasAttachment);
            }

            if ((flags & 512u) == 512u)
            {
                flagList.Add(Exchange.MessageFlag.NonReadReportPending);
            }

            if ((flags & 8192u) == 8192u)
            {
                flagList.Add(Exchange.MessageFlag.OriginInternet);
            }

            if ((flags & 32768u) == 32768u)
            {
                flagList.Add(Exchange.MessageFlag.OriginMiscExternal);
            }

            if ((flags & 4096u) == 4096u)
            {
                flagList.Add(Exchange.MessageFlag.OriginX400);
            }

            if ((flags & 1u) == 1u)
            {
                flagList.Add(Exchange.MessageFlag.Read);
            }

            if ((flags & 128u) == 128u)
            {
                flagList.Add(Exchange.MessageFlag.Resend);
            }

            if ((flags & 256u) == 256u)
            {
                flagList.Add(Exchange.MessageFlag.ReadReportPending);
            }

            if ((flags & 4u) == 4u)
            {
                flagList.Add(Exchange.MessageFlag.Submit);
            }

            if ((flags & 2u) == 2u)
            {
                flagList.Add(Exchange.MessageFlag.Unmodified);
            }

            if ((flags & 8u) == 8u)
            {
                flagList.Add(Exchange.MessageFlag.Unsent);
            }

            return flagList;
        }

        /// <summary>
        /// Rebuilds the bit mask by adding each flag's bit value, using the same values that
        /// ParseMessageFlags tests. For example, [Read, HasAttachment] gives 1 + 16 = 17, which
        /// parses back as [HasAttachment, Read]. An empty list gives 0. Passing null throws a
        /// NullReferenceException at the Count read. Values not named in the chain add nothing.
        /// </summary>
        internal static uint CreateMessageFlag(IList<MessageFlag> flags)
        {
            // Uses addition rather than bitwise OR, so a flag listed twice is counted twice. For
            // example, [Read, Read] gives 2, and ParseMessageFlags reads 2 as Unmodified.
            uint value = 0;

            // Walks the list by index through IList, so any IList implementation is accepted and
            // read in its own order.
            for (int i = 0; i < flags.Count; i++)
            {
                MessageFlag flag = flags[i];

                if (flag == MessageFlag.Associated)
                {
                    value += 64u;
                }
                else if (flag == MessageFlag.FromMe)
                {
                    value += 32u;
                }
                else if (flag == MessageFlag.HasAttachment)
                {
                    value += 16u;
                }
                else if (flag == MessageFlag.NonReadReportPending)
                {
                    value += 512u;
                }
                else if (flag == MessageFlag.OriginInternet)
                {
                    value += 8192u;
                }
                else if (flag == MessageFlag.OriginMiscExternal)
                {
                    value += 32768u;
                }
                else if (flag == MessageFlag.OriginX400)
                {
                    value += 4096u;
                }
                else if (flag == MessageFlag.Read)
                {
                    value += 1u;
                }
                else if (flag == MessageFlag.Resend)
                {
                    value += 128u;
                }
                else if (flag == MessageFlag.ReadReportPending)
                {
                    value += 256u;
                }
                else if (flag == MessageFlag.Submit)
                {
                    value += 4u;
                }
                else if (flag == MessageFlag.Unmodified)
                {
                    value += 2u;
                }
                else if (flag == MessageFlag.Unsent)
                {
                    value += 8u;
                }
            }

            return value;
        }

        /// <summary>
        /// Writes the enum member's name for the three performance reasons. None, and any value not
        /// tested, falls through to the final "None".
        /// </summary>
        internal static string CreateDisableReason(DisableReason reason)
        {
            if(DisableReason.MobileClientPerformance == reason)
            {
                return "MobileClientPerformance";
            }
            else if (DisableReason.OutlookClientPerformance == reason)
            {
                return "OutlookClientPerformance";
            }
            else if (DisableReason.OWAClientPerformance == reason)
            {
                return "OWAClientPerformance";
            }

            // This string is exactly what ParseDisableReason falls back on, so None survives a
            // round trip through text.
            return "None";
        }

        /// <summary>
        /// Accepts only the three exact names written by CreateDisableReason. Other text, including
        /// "None" itself and null, yields DisableReason.None through the fallback.
        /// </summary>
        internal static DisableReason ParseDisableReason(string text)
        {
            if (text == "MobileClientPerformance")
            {
                return DisableReason.MobileClientPerformance;
            }
            else if (text == "OutlookClientPerformance")
            {
                return DisableReason.OutlookClientPerformance;
            }
            else if (text == "OWAClientPerformance")
            {
                return DisableReason.OWAClientPerformance;
            }

            return DisableReason.None;
        }

        /// <summary>
        /// Only Default and AllProperties are written by name. Id, None and any other value all
        /// become "IdOnly". Because ParseContactDataShapeType reads "IdOnly" as Id, a None value
        /// comes back as Id after a round trip.
        /// </summary>
        internal static string CreateContactDataShapeType(ContactDataShapeType shape)
        {
            if (ContactDataShapeType.Default == shape)
            {
                return "Default";
            }
            else if (ContactDataShapeType.AllProperties == shape)
            {
                return "AllProperties";
            }

            return "IdOnly";
        }

        /// <summary>
        /// Unlike ParseShapeType, unrecognised text here yields a distinct None value instead of
        /// one of the real shapes. Callers can use that to detect input they did not expect.
        /// </summary>
        internal static ContactDataShapeType ParseContactDataShapeType(string text)
        {
            if (text == "IdOnly")
            {
                return ContactDataShapeType.Id;
            }
            else if (text == "Default")
            {
                return ContactDataShapeType.Default;
            }
            else if (text == "AllProperties")
            {
                return ContactDataShapeType.AllProperties;
            }

            return ContactDataShapeType.None;
        }

        /// <summary>
        /// Id and Default are named. Every other value, including AllProperties, reaches the final
        /// return.
        /// </summary>
        internal static string CreateShapeType(ShapeType shape)
        {
            if (ShapeType.Id == shape)
            {
                return "IdOnly";
            }
            else if (ShapeType.Default == shape)
            {
                return "Default";
            }

            // Because this return is the catch-all, any enum value not tested above is also sent
            // as "AllProperties".
            return "AllProperties";
        }

        /// <summary>
        /// Only "IdOnly" and "Default" are matched. Null, empty, misspelled or differently cased
        /// text all produce AllProperties, because ShapeType has no separate fallback value in this
        /// method.
        /// </summary>
        internal static ShapeType ParseShapeType(string text)
        {
            if (text == "IdOnly")
            {
                return ShapeType.Id;
            }
            else if (text == "Default")
            {
                return ShapeType.Default;
            }

            return ShapeType.AllProperties;
        }

        /// <summary>
        /// Checks for "Ascending" alone. Every other input yields Descending, including null,
        /// "ascending" in lower case and "Descending".
        /// </summary>
        internal static SortDirection ParseSortDirectionType(string text)
        {
            if (text == "Ascending")
            {
                return SortDirection.Ascending;
            }

            return SortDirection.Descending;
        }

        /// <summary>
        /// Mirrors ParseSortDirectionType: Ascending is written by name, and any other value
        /// becomes "Descending".
        /// </summary>
        internal static string CreateSortDirectionType(SortDirection direction)
        {
            if (SortDirection.Ascending == direction)
            {
                return "Ascending";
            }

            return "Descending";
        }

        /// <summary>
        /// Success and Warning must match exactly. Every other input, including null, empty or
        /// lower-case text, is treated as Error, so an unreadable response class is never reported
        /// as a success.
        /// </summary>
        internal static ResponseClass ParseResponseClass(string text)
        {
            if (text == "Success")
            {
                return ResponseClass.Success;
            }
            else if (text == "Warning")
            {
                return ResponseClass.Warning;
            }

            return ResponseClass.Error;
        }

        /// <summary>
        /// The inverse of ParseResponseClass. Error, and any value not tested, becomes "Error", and
        /// each of the three strings parses back to the value it came from.
        /// </summary>
        internal static string CreateResponseClass(ResponseClass responseClass)
        {
            if (ResponseClass.Success == responseClass)
            {
                return "Success";
            }
            else if (ResponseClass.Warning == responseClass)
            {
                return "Warning";
            }

            return "Error";
        }

        /// <summary>
        /// Writes each code as text matching its member name through twenty-three explicit checks.
        /// UnsupportedRule, and any member not listed, reaches the final return. A new enum member
        /// must be added here and in ParseRuleValidationErrorCode; otherwise it is written and read
        /// as "UnsupportedRule".
        /// </summary>
        internal static string CreateRuleValidationErrorCode(RuleValidationErrorCode errorCode)
        {
            if (RuleValidationErrorCode.ADOperationFailure == errorCode)
            {
                return "ADOperationFailure";
            }
            else if (RuleValidationErrorCode.ConnectedAccountNotFound == errorCode)
            {
                return "ConnectedAccountNotFound";
            }
            else if (RuleValidationErrorCode.CreateWithRuleId == errorCode)
            {
                return "CreateWithRuleId";
            }
            else if (RuleValidationErrorCode.EmptyValueFound == errorCode)
            {
                // The order of branches does not matter, because each value can equal only one
                // member. The list order is kept the same as in the parser so the two methods are
                // easy to compare.
                return "EmptyValueFound";
            }
            else if (RuleValidationErrorCode.DuplicatedPriority == errorCode)
            {
                return "DuplicatedPriority";
            }
            else if (RuleValidationErrorCode.DuplicatedOperationOnTheSameRule == errorCode)
            {
                return "DuplicatedOperationOnTheSameRule";
            }
            else if (RuleValidationErrorCode.FolderDoesNotExist == errorCode)
            {
                return "FolderDoesNotExist";
            }
            else if (RuleValidationErrorCode.InvalidAddress == errorCode)
            {
                return "InvalidAddress";
            }
            else if (RuleValidationErrorCode.InvalidDateRange == errorCode)
            {
                return "InvalidDateRange";
            }
            else if (RuleValidationErrorCode.InvalidFolderId == errorCode)
            {
                return "InvalidFolderId";
            }
            else if (RuleValidationErrorCode.InvalidSizeRange == errorCode)
            {
                return "InvalidSizeRange";
            }
            else if (RuleValidationErrorCode.InvalidValue == errorCode)
            {
                return "InvalidValue";
            }
            else if (RuleValidationErrorCode.MessageClassificationNotFound == errorCode)
            {
                return "MessageClassificationNotFound";
            }
            else if (RuleValidationErrorCode.MissingAction == errorCode)
            {
                return "MissingAction";
            }
            else if (RuleValidationErrorCode.MissingParameter == errorCode)
            {
                return "MissingParameter";
            }
            else if (RuleValidationErrorCode.MissingRangeValue == errorCode)
            {
                return "MissingRangeValue";
            }
            else if (RuleValidationErrorCode.NotSettable == errorCode)
            {
                return "NotSettable";
            }
            else if (RuleValidationErrorCode.RecipientDoesNotExist == errorCode)
            {
                return "RecipientDoesNotExist";
            }
            else if (RuleValidationErrorCode.RuleNotFound == errorCode)
            {
                return "RuleNotFound";
            }
            else if (RuleValidationErrorCode.SizeLessThanZero == errorCode)
            {
                return "SizeLessThanZero";
            }
            else if (RuleValidationErrorCode.StringValueTooBig == errorCode)
            {
                return "StringValueTooBig";
            }
            else if (RuleValidationErrorCode.UnsupportedAddress == errorCode)
            {
                return "UnsupportedAddress";
            }
            else if (RuleValidationErrorCode.UnexpectedError == errorCode)
            {
                return "UnexpectedError";
            }

            // Doubles as the text for UnsupportedRule, which is why that member has no branch of
            // its own.
            return "UnsupportedRule";
        }

        /// <summary>
        /// Uses the same twenty-three strings, in the same order, as CreateRuleValidationErrorCode.
        /// Every code written by that method therefore parses back to the same member, and
        /// "UnsupportedRule" is caught by the fallback.
        /// </summary>
        internal static RuleValidationErrorCode ParseRuleValidationErrorCode(string text)
        {
            // Matching is ordinal and case-sensitive, so the text must use exactly the casing
            // these literals have.
            if (text == "ADOperationFailure")
            {
                return RuleValidationErrorCode.ADOperationFailure;
            }
            else if (text == "ConnectedAccountNotFound")
            {
                return RuleValidationErrorCode.ConnectedAccountNotFound;
            }
            else if (text == "CreateWithRuleId")
            {
                return RuleValidationErrorCode.CreateWithRuleId;
            }
            else if (text == "EmptyValueFound")
            {
                return RuleValidationErrorCode.EmptyValueFound;
            }
            else if (text == "DuplicatedPriority")
            {
                return RuleValidationErrorCode.DuplicatedPriority;
            }
            else if (text == "DuplicatedOperationOnTheSameRule")
            {
                return RuleValidationErrorCode.DuplicatedOperationOnTheSameRule;
            }
            else if (text == "FolderDoesNotExist")
            {
                return RuleValidationErrorCode.FolderDoesNotExist;
            }
            else if (text == "InvalidAddress")
            {
                return RuleValidationErrorCode.InvalidAddress;
            }
            else if (text == "InvalidDateRange")
            {
                return RuleValidationErrorCode.InvalidDateRange;
            }
            else if (text == "InvalidFolderId")
            {
                return RuleValidationErrorCode.InvalidFolderId;
            }
            else if (text == "InvalidSizeRange")
            {
                return RuleValidationErrorCode.InvalidSizeRange;
            }
            else if (text == "InvalidValue")
            {
                return RuleValidationErrorCode.InvalidValue;
            }
            else if (text == "MessageClassificationNotFound")
            {
                return RuleValidationErrorCode.MessageClassificationNotFound;
            }
            else if (text == "MissingAction")
            {
                return RuleValidationErrorCode.MissingAction;
            }
            else if (text == "MissingParameter")
            {
                return RuleValidationErrorCode.MissingParameter;
            }
            else if (text == "MissingRangeValue")
            {
                return RuleValidationErrorCode.MissingRangeValue;
            }
            else if (text == "NotSettable")
            {
                return RuleValidationErrorCode.NotSettable;
            }
            else if (text == "RecipientDoesNotExist")
            {
                return RuleValidationErrorCode.RecipientDoesNotExist;
            }
            else if (text == "RuleNotFound")
            {
                return RuleValidationErrorCode.RuleNotFound;
            }
            else if (text == "SizeLessThanZero")
            {
                return RuleValidationErrorCode.SizeLessThanZero;
            }
            else if (text == "StringValueTooBig")
            {
                return RuleValidationErrorCode.StringValueTooBig;
            }
            else if (text == "UnsupportedAddress")
            {
                return RuleValidationErrorCode.UnsupportedAddress;
            }
            else if (text == "UnexpectedError")
            {
                return RuleValidationErrorCode.UnexpectedError;
            }

            // Reached for "UnsupportedRule", for null, and for any code this method does not know.
            // A code added later on the sending side is therefore read as UnsupportedRule rather
            // than raising an error.
            return RuleValidationErrorCode.UnsupportedRule;
        }
    }
}
