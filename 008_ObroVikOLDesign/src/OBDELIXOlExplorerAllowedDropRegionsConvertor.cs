/*
 * Converts OBDELIXOlExplorerAllowedDropRegions flag values to and from the text shown in a
 * property grid. ConvertTo tests each of 17 named flags in a fixed order and joins the names that
 * are set with semicolons, giving "Unknown" when none is set. ConvertFrom splits the text on
 * semicolons, matches each trimmed part against the upper-cased enum names through
 * Globals.CompareOBDELIXStrings, and ORs the matching flags together. The two directions share no
 * state and agree only through the flag names written in both.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using ObroVik.Extensions.Design;

namespace ObroVik.OL.Design
{
    /// <summary>
    /// Has no fields, so one instance can serve any number of properties. A flag added to the enum
    /// needs a new term in ConvertTo and a new branch in ConvertFrom, or it will neither show nor
    /// parse.
    /// </summary>
    public class OBDELIXOlExplorerAllowedDropRegionsConvertor : TypeConverter
    {
        /// <summary>
        /// Answers true for every destination type; only string is handled here, and ConvertTo
        /// passes the rest to the base converter.
        /// </summary>
        public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type sourceType)
        {
            return true;
        }
        public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Only string output is built here; the converted number is held as a long so it can
            // be masked against each flag cast to long.
            if (destinationType == typeof(string))
            {
                // The value to convert is taken from the value argument.
                long allowedRegions = Convert.ToInt32(value, CultureInfo.InvariantCulture);
                // Each term adds a name plus ';' when all bits of that flag are in the value. The
                // output follows this expression's order, not the drop-down's: a value holding
                // TopSubpane and DockLeft yields "TopSubpane;DockLeft;" before trimming.
                string tmp = (((allowedRegions & (long)OBDELIXOlExplorerAllowedDropRegions.BottomNavigationPane) == (long)OBDELIXOlExplorerAllowedDropRegions.BottomNavigationPane) ? "BottomNavigationPane;" : "") +
                    (((allowedRegions & (long)OBDELIXOlExplorerAllowedDropRegions.BottomOutlookBar) == (long)OBDELIXOlExplorerAllowedDropRegions.BottomOutlookBar) ? "BottomOutlookBar;" : "") +
                    (((allowedRegions & (long)OBDELIXOlExplorerAllowedDropRegions.BottomReadingPane) == (long)OBDELIXOlExplorerAllowedDropRegions.BottomReadingPane) ? "BottomReadingPane;" : "") +
                    (((allowedRegions & (long)OBDELIXOlExplorerAllowedDropRegions.BottomSubpane) == (long)OBDELIXOlExplorerAllowedDropRegions.BottomSubpane) ? "BottomSubpane;" : "") +
                    (((allowedRegions & (long)OBDELIXOlExplorerAllowedDropRegions.BottomTodoBar) == (long)OBDELIXOlExplorerAllowedDropRegions.BottomTodoBar) ? "BottomTodoBar;" : "") +
                    (((allowedRegions & (long)OBDELIXOlExplorerAllowedDropRegions.FolderView) == (long)OBDELIXOlExplorerAllowedDropRegions.FolderView) ? "FolderView;" : "") +
                    (((allowedRegions & (long)OBDELIXOlExplorerAllowedDropRegions.LeftReadingPane) == (long)OBDELIXOlExplorerAllowedDropRegions.LeftReadingPane) ? "LeftReadingPane;" : "") +
                    (((allowedRegions & (long)OBDELIXOlExplorerAllowedDropRegions.LeftSubpane) == (long)OBDELIXOlExplorerAllowedDropRegions.LeftSubpane) ? "LeftSubpane;" : "") +
                    (((allowedRegions & (long)OBDELIXOlExplorerAllowedDropRegions.ReadingPane) == (long)OBDELIXOlExplorerAllowedDropRegions.ReadingPane) ? "ReadingPane;" : "") +
                    (((allowedRegions & (long)OBDELIXOlExplorerAllowedDropRegions.RightReadingPane) == (long)OBDELIXOlExplorerAllowedDropRegions.RightReadingPane) ? "RightReadingPane;" : "") +
                    (((allowedRegions & (long)OBDELIXOlExplorerAllowedDropRegions.RightSubpane) == (long)OBDELIXOlExplorerAllowedDropRegions.RightSubpane) ? "RightSubpane;" : "") +
                    (((allowedRegions & (long)OBDELIXOlExplorerAllowedDropRegions.TopReadingPane) == (long)OBDELIXOlExplorerAllowedDropRegions.TopReadingPane) ? "TopReadingPane;" : "") +
                    (((allowedRegions & (long)OBDELIXOlExplorerAllowedDropRegions.TopSubpane) == (long)OBDELIXOlExplorerAllowedDropRegions.TopSubpane) ? "TopSubpane;" : "") +
                    (((allowedRegions & (long)OBDELIXOlExplorerAllowedDropRegions.DockTop) == (long)OBDELIXOlExplorerAllowedDropRegions.DockTop) ? "DockTop;" : "") +
                    (((allowedRegions & (long)OBDELIXOlExplorerAllowedDropRegions.DockBottom) == (long)OBDELIXOlExplorerAllowedDropRegions.DockBottom) ? "DockBottom;" : "") +
                    (((allowedRegions & (long)OBDELIXOlExplorerAllowedDropRegions.DockRight) == (long)OBDELIXOlExplorerAllowedDropRegions.DockRight) ? "DockRight;" : "") +
                    (((allowedRegions & (long)OBDELIXOlExplorerAllowedDropRegions.DockLeft) == (long)OBDELIXOlExplorerAllowedDropRegions.DockLeft) ? "DockLeft;" : "");
                // Every non-empty result ends in ';' because each term does, so the last character
                // is cut: "FolderView;DockTop;" becomes "FolderView;DockTop".
                if (tmp.Length > 0)
                {
                    if (tmp[tmp.Length - 1] == ';')
                    {
                        tmp = tmp.Remove(tmp.Length - 1, 1);
                    }
                }
                else
                {
                    // A value with none of the listed flags, zero included, is shown as "Unknown".
                    tmp = "Unknown";
                }
                return tmp;
            }
            else
            {
                // Non-string destinations are left to TypeConverter's own handling.
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }
        /// <summary>
        /// Returns true for any source type, so the grid may pass in any value; only strings are
        /// parsed below.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return true;
        }
        /// <summary>
        /// ORs in one flag for each recognised part, so a repeated name changes nothing and parts
        /// that match no name are skipped without error. Text whose parts match DockTop and
        /// FolderView yields DockTop | FolderView.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                // Zero is the starting point, so text with no recognised part yields the enum's
                // zero value.
                OBDELIXOlExplorerAllowedDropRegions region = (OBDELIXOlExplorerAllowedDropRegions)0;
                // There is no upper-casing here, unlike the item-types converter, so how case is
                // handled depends on Globals.CompareOBDELIXStrings.
                string[] strArr = ((string)value).Split(new char[] { ';' });
                // Split always returns at least one element, so this test passes even for an empty
                // string.
                if (strArr.Length > 0)
                {
                    for (int i = 0; i < strArr.Length; i++)
                    {
                        // The else-if chain stops at the first name a part matches, so each part
                        // adds at most one flag.
                        if (Globals.CompareOBDELIXStrings(strArr[i].Trim(), OBDELIXOlExplorerAllowedDropRegions.BottomNavigationPane.ToString().ToUpper(CultureInfo.InvariantCulture)))
                        {
                            region |= OBDELIXOlExplorerAllowedDropRegions.BottomNavigationPane;
                        }
                        else if (Globals.CompareOBDELIXStrings(strArr[i].Trim(), OBDELIXOlExplorerAllowedDropRegions.BottomOutlookBar.ToString().ToUpper(CultureInfo.InvariantCulture)))
                        {
                            region |= OBDELIXOlExplorerAllowedDropRegions.BottomOutlookBar;
                        }
                        else if (Globals.CompareOBDELIXStrings(strArr[i].Trim(), OBDELIXOlExplorerAllowedDropRegions.BottomReadingPane.ToString().ToUpper(CultureInfo.InvariantCulture)))
                        {
                            region |= OBDELIXOlExplorerAllowedDropRegions.BottomReadingPane;
                        }
                        else if (Globals.CompareOBDELIXStrings(strArr[i].Trim(), OBDELIXOlExplorerAllowedDropRegions.BottomSubpane.ToString().ToUpper(CultureInfo.InvariantCulture)))
                        {
                            region |= OBDELIXOlExplorerAllowedDropRegions.BottomSubpane;
                        }
                        else if (Globals.CompareOBDELIXStrings(strArr[i].Trim(), OBDELIXOlExplorerAllowedDropRegions.BottomTodoBar.ToString().ToUpper(CultureInfo.InvariantCulture)))
                        {
                            region |= OBDELIXOlExplorerAllowedDropRegions.BottomTodoBar;
                        }
                        else if (Globals.CompareOBDELIXStrings(strArr[i].Trim(), OBDELIXOlExplorerAllowedDropRegions.FolderView.ToString().ToUpper(CultureInfo.InvariantCulture)))
                        {
                            region |= OBDELIXOlExplorerAllowedDropRegions.FolderView;
                        }
                        else if (Globals.CompareOBDELIXStrings(strArr[i].Trim(), OBDELIXOlExplorerAllowedDropRegions.LeftReadingPane.ToString().ToUpper(CultureInfo.InvariantCulture)))
                        {
                            region |= OBDELIXOlExplorerAllowedDropRegions.LeftReadingPane;
                        }
                        else if (Globals.CompareOBDELIXStrings(strArr[i].Trim(), OBDELIXOlExplorerAllowedDropRegions.LeftSubpane.ToString().ToUpper(CultureInfo.InvariantCulture)))
                        {
                            region |= OBDELIXOlExplorerAllowedDropRegions.LeftSubpane;
                        }
                        else if (Globals.CompareOBDELIXStrings(strArr[i].Trim(), OBDELIXOlExplorerAllowedDropRegions.ReadingPane.ToString().ToUpper(CultureInfo.InvariantCulture)))
                        {
                            region |= OBDELIXOlExplorerAllowedDropRegions.ReadingPane;
                        }
                        else if (Globals.CompareOBDELIXStrings(strArr[i].Trim(), OBDELIXOlExplorerAllowedDropRegions.RightReadingPane.ToString().ToUpper(CultureInfo.InvariantCulture)))
                        {
                            region |= OBDELIXOlExplorerAllowedDropRegions.RightReadingPane;
                        }
                        else if (Globals.CompareOBDELIXStrings(strArr[i].Trim(), OBDELIXOlExplorerAllowedDropRegions.RightSubpane.ToString().ToUpper(CultureInfo.InvariantCulture)))
                        {
                            region |= OBDELIXOlExplorerAllowedDropRegions.RightSubpane;
                        }
                        else if (Globals.CompareOBDELIXStrings(strArr[i].Trim(), OBDELIXOlExplorerAllowedDropRegions.TopReadingPane.ToString().ToUpper(CultureInfo.InvariantCulture)))
                        {
                            region |= OBDELIXOlExplorerAllowedDropRegions.TopReadingPane;
                        }
                        else if (Globals.CompareOBDELIXStrings(strArr[i].Trim(), OBDELIXOlExplorerAllowedDropRegions.TopSubpane.ToString().ToUpper(CultureInfo.InvariantCulture)))
                        {
                            region |= OBDELIXOlExplorerAllowedDropRegions.TopSubpane;
                        }
                        else if (Globals.CompareOBDELIXStrings(strArr[i].Trim(), OBDELIXOlExplorerAllowedDropRegions.DockTop.ToString().ToUpper(CultureInfo.InvariantCulture)))
                        {
                            region |= OBDELIXOlExplorerAllowedDropRegions.DockTop;
                        }
                        else if (Globals.CompareOBDELIXStrings(strArr[i].Trim(), OBDELIXOlExplorerAllowedDropRegions.DockBottom.ToString().ToUpper(CultureInfo.InvariantCulture)))
                        {
                            region |= OBDELIXOlExplorerAllowedDropRegions.DockBottom;
                        }
                        else if (Globals.CompareOBDELIXStrings(strArr[i].Trim(), OBDELIXOlExplorerAllowedDropRegions.DockRight.ToString().ToUpper(CultureInfo.InvariantCulture)))
                        {
                            region |= OBDELIXOlExplorerAllowedDropRegions.DockRight;
                        }
                        else if (Globals.CompareOBDELIXStrings(strArr[i].Trim(), OBDELIXOlExplorerAllowedDropRegions.DockLeft.ToString().ToUpper(CultureInfo.InvariantCulture)))
                        {
                            region |= OBDELIXOlExplorerAllowedDropRegions.DockLeft;
                        }
                    }
                }
                // Returned as the enum type, holding exactly the flags whose names matched.
                return region;
            }
            else
            {
                // Non-string values go to TypeConverter's own ConvertFrom.
                return base.ConvertFrom(context, culture, value);
            }
        }
    }
}
