/*
 * Converts the five flags of OBDELIXOlInspectorAllowedDropRegions to and from semicolon-separated
 * names for a property grid. ConvertTo lists the set flags in a fixed order, or "Unknown" when
 * none is set. ConvertFrom ORs together the flags whose names match the parts of the text.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using ObroVik.Extensions.Design;

namespace ObroVik.OL.Design
{
    public class OBDELIXOlInspectorAllowedDropRegionsConvertor : TypeConverter
    {
        /// <summary>
        /// True for any destination; only string is handled below.
        /// </summary>
        public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type sourceType)
        {
            return true;
        }
        public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                // The value to convert is taken from the value argument.
                long allowedRegions = Convert.ToInt32(value, CultureInfo.InvariantCulture);
                // A flag's name and ';' are added only when all of its bits are set. A value with
                // LeftSubpane and TopSubpane gives "LeftSubpane;TopSubpane;", which is trimmed to
                // "LeftSubpane;TopSubpane" below.
                string tmp = (((allowedRegions & (long)OBDELIXOlInspectorAllowedDropRegions.BottomSubpane) == (long)OBDELIXOlInspectorAllowedDropRegions.BottomSubpane) ? "BottomSubpane;" : "") +
                    (((allowedRegions & (long)OBDELIXOlInspectorAllowedDropRegions.InspectorRegion) == (long)OBDELIXOlInspectorAllowedDropRegions.InspectorRegion) ? "InspectorRegion;" : "") +
                    (((allowedRegions & (long)OBDELIXOlInspectorAllowedDropRegions.LeftSubpane) == (long)OBDELIXOlInspectorAllowedDropRegions.LeftSubpane) ? "LeftSubpane;" : "") +
                    (((allowedRegions & (long)OBDELIXOlInspectorAllowedDropRegions.RightSubpane) == (long)OBDELIXOlInspectorAllowedDropRegions.RightSubpane) ? "RightSubpane;" : "") +
                    (((allowedRegions & (long)OBDELIXOlInspectorAllowedDropRegions.TopSubpane) == (long)OBDELIXOlInspectorAllowedDropRegions.TopSubpane) ? "TopSubpane;" : "");
                // Every term ends in ';', so a non-empty result always loses exactly its last
                // character here.
                if (tmp.Length > 0)
                {
                    if (tmp[tmp.Length - 1] == ';')
                    {
                        tmp = tmp.Remove(tmp.Length - 1, 1);
                    }
                }
                else
                {
                    // Zero, or a value with none of the five flags, is shown as "Unknown".
                    tmp = "Unknown";
                }
                return tmp;
            }
            else
            {
                // Other destination types are left to TypeConverter.
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }
        /// <summary>
        /// True for every source type, so values that are not strings reach base.ConvertFrom below.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return true;
        }
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                // Zero is the start, so the result holds only flags named in the text, and a name
                // given twice leaves it unchanged.
                OBDELIXOlInspectorAllowedDropRegions region = (OBDELIXOlInspectorAllowedDropRegions)0;
                // Each part is trimmed and compared against the upper-cased enum name via
                // Globals.CompareOBDELIXStrings; parts matching no name add nothing.
                string[] strArr = ((string)value).Split(new char[] { ';' });
                if (strArr.Length > 0)
                {
                    for (int i = 0; i < strArr.Length; i++)
                    {
                        // The else-if chain lets each part add at most one flag.
                        if (Globals.CompareOBDELIXStrings(strArr[i].Trim(), OBDELIXOlInspectorAllowedDropRegions.BottomSubpane.ToString().ToUpper(CultureInfo.InvariantCulture)))
                        {
                            region |= OBDELIXOlInspectorAllowedDropRegions.BottomSubpane;
                        }
                        else if (Globals.CompareOBDELIXStrings(strArr[i].Trim(), OBDELIXOlInspectorAllowedDropRegions.InspectorRegion.ToString().ToUpper(CultureInfo.InvariantCulture)))
                        {
                            region |= OBDELIXOlInspectorAllowedDropRegions.InspectorRegion;
                        }
                        else if (Globals.CompareOBDELIXStrings(strArr[i].Trim(), OBDELIXOlInspectorAllowedDropRegions.LeftSubpane.ToString().ToUpper(CultureInfo.InvariantCulture)))
                        {
                            region |= OBDELIXOlInspectorAllowedDropRegions.LeftSubpane;
                        }
                        else if (Globals.CompareOBDELIXStrings(strArr[i].Trim(), OBDELIXOlInspectorAllowedDropRegions.RightSubpane.ToString().ToUpper(CultureInfo.InvariantCulture)))
                        {
                            region |= OBDELIXOlInspectorAllowedDropRegions.RightSubpane;
                        }
                        else if (Globals.CompareOBDELIXStrings(strArr[i].Trim(), OBDELIXOlInspectorAllowedDropRegions.TopSubpane.ToString().ToUpper(CultureInfo.InvariantCulture)))
                        {
                            region |= OBDELIXOlInspectorAllowedDropRegions.TopSubpane;
                        }
                    }
                }
                return region;
            }
            else
            {
                // Input that is not a string goes to TypeConverter's own ConvertFrom.
                return base.ConvertFrom(context, culture, value);
            }
        }
    }
}
