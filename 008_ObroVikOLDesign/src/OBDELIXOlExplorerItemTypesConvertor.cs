/*
 * Converts OBDELIXOlExplorerItemTypes flags to and from semicolon-separated short names such as
 * "Mail;Task". ConvertTo writes each set flag's name without the "ol" prefix and the "Item"
 * suffix. ConvertFrom upper-cases the text and compares every trimmed part with fixed upper-case
 * literals, so parsing ignores case.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace ObroVik.OL.Design
{
    public class OBDELIXOlExplorerItemTypesConvertor : TypeConverter
    {
        /// <summary>
        /// True for any destination; requests for other than string fall through to the base
        /// converter.
        /// </summary>
        public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type sourceType)
        {
            return true;
        }
        public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                // The string is built from the value argument.
                int oItemTypes = Convert.ToInt32(value, CultureInfo.InvariantCulture);
                // A flag adds its short name and ';' when all its bits are present. For example,
                // olMailItem and olTaskItem together give "Mail;Task;" here, which the next step
                // trims to "Mail;Task". The output order is fixed by this expression.
                string tmp = ((oItemTypes & (int)OBDELIXOlExplorerItemTypes.olMailItem) == (int)OBDELIXOlExplorerItemTypes.olMailItem ? "Mail;" : "") +
                    ((oItemTypes & (int)OBDELIXOlExplorerItemTypes.olAppointmentItem) == (int)OBDELIXOlExplorerItemTypes.olAppointmentItem ? "Appointment;" : "") +
                    ((oItemTypes & (int)OBDELIXOlExplorerItemTypes.olContactItem) == (int)OBDELIXOlExplorerItemTypes.olContactItem ? "Contact;" : "") +
                    ((oItemTypes & (int)OBDELIXOlExplorerItemTypes.olTaskItem) == (int)OBDELIXOlExplorerItemTypes.olTaskItem ? "Task;" : "") +
                    ((oItemTypes & (int)OBDELIXOlExplorerItemTypes.olJournalItem) == (int)OBDELIXOlExplorerItemTypes.olJournalItem ? "Journal;" : "") +
                    ((oItemTypes & (int)OBDELIXOlExplorerItemTypes.olNoteItem) == (int)OBDELIXOlExplorerItemTypes.olNoteItem ? "Note;" : "") +
                    ((oItemTypes & (int)OBDELIXOlExplorerItemTypes.olPostItem) == (int)OBDELIXOlExplorerItemTypes.olPostItem ? "Post;" : "") +
                    ((oItemTypes & (int)OBDELIXOlExplorerItemTypes.olDistributionListItem) == (int)OBDELIXOlExplorerItemTypes.olDistributionListItem ? "DistributionList;" : "");
                if (tmp.Length > 0)
                {
                    if (tmp[tmp.Length - 1] == ';')
                    {
                        tmp = tmp.Remove(tmp.Length - 1, 1);
                    }
                }
                else
                {
                    // A value with none of the listed flags, zero included, is shown as "Unknown",
                    // which ConvertFrom parses back to zero because it matches no literal.
                    tmp = "Unknown";
                }
                return tmp;
            }
            else
            {
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }
        /// <summary>
        /// True for any source; only strings are parsed, and everything else goes to the base.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return true;
        }
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                OBDELIXOlExplorerItemTypes oItemTypes = (OBDELIXOlExplorerItemTypes)0;
                // ToUpper uses the current culture. After it, "mail; Task" becomes the parts
                // "MAIL" and " TASK", and Trim then lets both match.
                string[] strArr = ((string)value).ToUpper().Split(new char[] { ';' });
                if (strArr.Length > 0)
                {
                    for (int i = 0; i < strArr.Length; i++)
                    {
                        // Each part sets at most one flag. Duplicates OR the same bit again, and
                        // unknown words are skipped, as are empty parts from ";;" or a trailing
                        // ';'.
                        if (strArr[i].Trim() == "MAIL")
                        {
                            oItemTypes |= OBDELIXOlExplorerItemTypes.olMailItem;
                        }
                        else if (strArr[i].Trim() == "APPOINTMENT")
                        {
                            oItemTypes |= OBDELIXOlExplorerItemTypes.olAppointmentItem;
                        }
                        else if (strArr[i].Trim() == "CONTACT")
                        {
                            oItemTypes |= OBDELIXOlExplorerItemTypes.olContactItem;
                        }
                        else if (strArr[i].Trim() == "TASK")
                        {
                            oItemTypes |= OBDELIXOlExplorerItemTypes.olTaskItem;
                        }
                        else if (strArr[i].Trim() == "JOURNAL")
                        {
                            oItemTypes |= OBDELIXOlExplorerItemTypes.olJournalItem;
                        }
                        else if (strArr[i].Trim() == "NOTE")
                        {
                            oItemTypes |= OBDELIXOlExplorerItemTypes.olNoteItem;
                        }
                        else if (strArr[i].Trim() == "POST")
                        {
                            oItemTypes |= OBDELIXOlExplorerItemTypes.olPostItem;
                        }
                        else if (strArr[i].Trim() == "DISTRIBUTIONLIST")
                        {
                            oItemTypes |= OBDELIXOlExplorerItemTypes.olDistributionListItem;
                        }
                    }
                }
                // Returned as the enum type, with only the recognised flags set.
                return oItemTypes;
            }
            else
            {
                return base.ConvertFrom(context, culture, value);
            }
        }
    }
}
