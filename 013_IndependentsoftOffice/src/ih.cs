/*
 * Converts between StyleFamily values and their string forms. Both methods take the strings from
 * jv.vtr and use the same key for each family. Writing one of the fifteen mapped families and
 * parsing the result gives back that family, as long as the fifteen strings differ.
 */
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office
{
    internal partial class ih
    {
        /// <summary>
        /// Tests the keys in a fixed order with ordinal, case-sensitive equality and returns the
        /// first match, so if two strings were equal, the earlier family would win. Null or
        /// unmatched input falls through to None.
        /// </summary>
        internal static StyleFamily ParseStyleFamily(string b)
        {
            if (b == jv.vtr(53169))
            {
                return StyleFamily.Paragraph;
            }
            else if (b == jv.vtr(65188))
            {
                return StyleFamily.Text;
            }
            else if (b == jv.vtr(42023))
            {
                return StyleFamily.Section;
            }
            else if (b == jv.vtr(4571))
            {
                return StyleFamily.Table;
            }
            else if (b == jv.vtr(179008))
            {
                return StyleFamily.Column;
            }
            else if (b == jv.vtr(167247))
            {
                return StyleFamily.Row;
            }
            else if (b == jv.vtr(180135))
            {
                return StyleFamily.Cell;
            }
            else if (b == jv.vtr(167237))
            {
                return StyleFamily.TablePage;
            }
            else if (b == jv.vtr(58589))
            {
                return StyleFamily.Chart;
            }
            else if (b == jv.vtr(52101))
            {
                return StyleFamily.Default;
            }
            else if (b == jv.vtr(167250))
            {
                return StyleFamily.DrawingPage;
            }
            else if (b == jv.vtr(83975))
            {
                return StyleFamily.Graphic;
            }
            else if (b == jv.vtr(167213))
            {
                return StyleFamily.Presentation;
            }
            else if (b == jv.vtr(18451))
            {
                return StyleFamily.Control;
            }
            else if (b == jv.vtr(167224))
            {
                return StyleFamily.Ruby;
            }

            // Unrecognized input yields None instead of an exception, so callers must treat None
            // as "not recognized".
            return StyleFamily.None;
        }
        /// <summary>
        /// Mirrors ParseStyleFamily, checking the families in the same order with the same keys.
        /// </summary>
        internal static string GetStyleFamilyValue(StyleFamily b)
        {
            if (b == StyleFamily.Paragraph)
            {
                return jv.vtr(53169);
            }
            else if (b == StyleFamily.Text)
            {
                return jv.vtr(65188);
            }
            else if (b == StyleFamily.Section)
            {
                return jv.vtr(42023);
            }
            else if (b == StyleFamily.Table)
            {
                return jv.vtr(4571);
            }
            else if (b == StyleFamily.Column)
            {
                return jv.vtr(179008);
            }
            else if (b == StyleFamily.Row)
            {
                return jv.vtr(167247);
            }
            else if (b == StyleFamily.Cell)
            {
                return jv.vtr(180135);
            }
            else if (b == StyleFamily.TablePage)
            {
                return jv.vtr(167237);
            }
            else if (b == StyleFamily.Chart)
            {
                return jv.vtr(58589);
            }
            else if (b == StyleFamily.Default)
            {
                return jv.vtr(52101);
            }
            else if (b == StyleFamily.DrawingPage)
            {
                return jv.vtr(167250);
            }
            else if (b == StyleFamily.Graphic)
            {
                return jv.vtr(83975);
            }
            else if (b == StyleFamily.Presentation)
            {
                return jv.vtr(167213);
            }
            else if (b == StyleFamily.Control)
            {
                return jv.vtr(18451);
            }
            else if (b == StyleFamily.Ruby)
            {
                return jv.vtr(167224);
            }

            // None, and any value not listed above, gets the string for a key that
            // ParseStyleFamily never tests.
            return jv.vtr(53194);
        }
    }
}
