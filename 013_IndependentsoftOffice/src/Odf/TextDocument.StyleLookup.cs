/*
 * Resolves style names used by the text document into style objects and turns page and border
 * settings into attribute text. Each typed lookup searches the document's own AutomaticStyles
 * first and then the shared commonStyles. It returns the first entry with the requested type and
 * an exact name match, or null. GetPageLayout runs the same two-step search over page layouts.
 * GetMasterStyleProperties uses it to turn the first master page's layout into fo: attributes.
 * GetBorderString formats a single border as a space-separated width, style and optional color.
 */
using System;
using System.Text;

namespace Independentsoft.Office.Odf
{
    public partial class TextDocument : Document
    {
        /// <summary>
        /// Returns null when the border is null or its style is None, so a caller can skip writing
        /// the attribute. Otherwise it builds "width style [color]". For example, a null Width,
        /// Dashed style and Color "#000000" give "0.0178cm dashed #000000".
        /// </summary>
        private string GetBorderString(Styles.Border border)
        {
            if (border != null &&
                border.Style != Styles.BorderStyle.None)
            {
                StringBuilder result = new StringBuilder();

                if (border.Width != null)
                {
                    // The width text comes from the Width object's own ToString, so its unit
                    // format is whatever that type produces.
                    result.Append(border.Width.ToString());
                }
                else
                {
                    // Fallback width used when the border has a style but no width, so the first
                    // token is never missing.
                    result.Append("0.0178cm");
                }

                result.Append(" ");

                switch (border.Style)
                {
                    case Styles.BorderStyle.Solid:
                        result.Append("solid");
                        break;
                    case Styles.BorderStyle.Dotted:
                        result.Append("dotted");
                        break;
                    case Styles.BorderStyle.Dashed:
                        result.Append("dashed");
                        break;
                    case Styles.BorderStyle.Double:
                        result.Append("double");
                        break;
                    case Styles.BorderStyle.Groove:
                        result.Append("groove");
                        break;
                    case Styles.BorderStyle.Ridge:
                        result.Append("ridge");
                        break;
                    case Styles.BorderStyle.Inset:
                        result.Append("inset");
                        break;
                    case Styles.BorderStyle.Outset:
                        result.Append("outset");
                        break;
                    // Any style value not listed above is written as solid, so the middle token is
                    // always present.
                    default:
                        result.Append("solid");
                        break;
                }

                // The color is appended only when non-empty, so the result may have just two
                // tokens, such as "0.0178cm solid".
                if (!string.IsNullOrEmpty(border.Color))
                {
                    result.Append(" " + border.Color);
                }

                return result.ToString();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Only the first master page is examined, because every path through the loop body ends in
        /// break, so the loop runs at most once. If that page has no layout name, its layout can't
        /// be found, or the layout has no properties, the result is an empty string, not null. Each
        /// attribute ends with a trailing space. For example, PageWidth "21cm" and LeftMargin "2cm"
        /// give `fo:page-width="21cm" fo:margin-left="2cm" `.
        /// </summary>
        private string GetMasterStyleProperties()
        {
            StringBuilder result = new StringBuilder();

            if (commonStyles != null && commonStyles.MasterStyles != null && commonStyles.MasterStyles.MasterPages != null)
            {
                foreach (var masterPage in commonStyles.MasterStyles.MasterPages)
                {
                    // An empty layout name stops the whole method, not just this page, because of
                    // break.
                    if (string.IsNullOrEmpty(masterPage.PageLayout))
                    {
                        break;
                    }

                    // The name is resolved through GetPageLayout, so a layout in the document's
                    // automatic styles takes precedence over one in the common styles.
                    var layout = GetPageLayout(masterPage.PageLayout);

                    if (layout == null)
                    {
                        break;
                    }

                    if (layout.PageLayoutProperties == null)
                    {
                        break;
                    }

                    var properties = layout.PageLayoutProperties;

                    if (properties.PageWidth != null)
                    {
                        result.Append("fo:page-width=\"" + properties.PageWidth.ToString() + "\" ");
                    }

                    if (properties.LeftMargin != null)
                    {
                        result.Append("fo:margin-left=\"" + properties.LeftMargin.ToString() + "\" ");
                    }

                    if (properties.RightMargin != null)
                    {
                        result.Append("fo:margin-right=\"" + properties.RightMargin.ToString() + "\" ");
                    }

                    if (properties.TopMargin != null)
                    {
                        result.Append("fo:margin-top=\"" + properties.TopMargin.ToString() + "\" ");
                    }

                    if (properties.BottomMargin != null)
                    {
                        result.Append("fo:margin-bottom=\"" + properties.BottomMargin.ToString() + "\" ");
                    }

                    if (!string.IsNullOrEmpty(properties.BackgroundColor))
                    {
                        result.Append("fo:background-color=\"" + properties.BackgroundColor + "\" ");
                    }

                    // A writing mode of None means no attribute. Any other value is written by
                    // AppendWritingModeAttribute into the same builder, after the margin and color
                    // attributes.
                    if (properties.WritingMode != Styles.WritingMode.None)
                    {
                        AppendWritingModeAttribute(result, properties.WritingMode);
                    }

                    // Ends the loop after the first master page even when its properties were
                    // written, so later master pages never contribute.
                    break;
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// The name check uses string ==, so it is exact and case-sensitive. A null or empty name
        /// returns null without searching. Only TextStyle entries, or types derived from it, are
        /// considered, so a paragraph style with the same name is skipped. Automatic styles win
        /// over common styles of the same name, and within each collection the first match wins.
        /// </summary>
        private Styles.TextStyle GetTextStyle(string styleName)
        {
            if (string.IsNullOrEmpty(styleName))
            {
                return null;
            }

            // AutomaticStyles and its Styles collection are dereferenced here without a check,
            // unlike commonStyles below, so both must be set before this method runs.
            foreach (Styles.Style style in AutomaticStyles.Styles)
            {
                if (style is Styles.TextStyle)
                {
                    if (style.Name == styleName)
                    {
                        return (Styles.TextStyle)style;
                    }
                }
            }

            // When no common styles are attached, only the automatic styles are searched and a
            // miss returns null.
            if (commonStyles != null)
            {
                foreach (Styles.Style style in commonStyles.Styles)
                {
                    if (style is Styles.TextStyle)
                    {
                        if (style.Name == styleName)
                        {
                            return (Styles.TextStyle)style;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Uses the same search order and matching rules as GetTextStyle, filtering on
        /// ParagraphStyle. If both collections hold a ParagraphStyle named "P1", the one in
        /// AutomaticStyles is returned.
        /// </summary>
        private Styles.ParagraphStyle GetParagraphStyle(string styleName)
        {
            if (string.IsNullOrEmpty(styleName))
            {
                return null;
            }

            // As in GetTextStyle, AutomaticStyles.Styles is iterated with no null check.
            foreach (Styles.Style style in AutomaticStyles.Styles)
            {
                if (style is Styles.ParagraphStyle)
                {
                    if (style.Name == styleName)
                    {
                        return (Styles.ParagraphStyle)style;
                    }
                }
            }

            if (commonStyles != null)
            {
                foreach (Styles.Style style in commonStyles.Styles)
                {
                    if (style is Styles.ParagraphStyle)
                    {
                        if (style.Name == styleName)
                        {
                            return (Styles.ParagraphStyle)style;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Finds a ListStyle by exact name, with automatic styles first and common styles second.
        /// It returns null for an empty name or when neither collection has a match.
        /// </summary>
        private Styles.ListStyle GetListStyle(string styleName)
        {
            if (string.IsNullOrEmpty(styleName))
            {
                return null;
            }

            foreach (Styles.Style style in AutomaticStyles.Styles)
            {
                if (style is Styles.ListStyle)
                {
                    if (style.Name == styleName)
                    {
                        return (Styles.ListStyle)style;
                    }
                }
            }

            if (commonStyles != null)
            {
                foreach (Styles.Style style in commonStyles.Styles)
                {
                    if (style is Styles.ListStyle)
                    {
                        if (style.Name == styleName)
                        {
                            return (Styles.ListStyle)style;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Finds a CellStyle by exact name with the same two-step order. A same-named style of
        /// another type, such as a TableStyle, is passed over.
        /// </summary>
        private Styles.CellStyle GetCellStyle(string styleName)
        {
            if (string.IsNullOrEmpty(styleName))
            {
                return null;
            }

            foreach (Styles.Style style in AutomaticStyles.Styles)
            {
                if (style is Styles.CellStyle)
                {
                    if (style.Name == styleName)
                    {
                        return (Styles.CellStyle)style;
                    }
                }
            }

            if (commonStyles != null)
            {
                foreach (Styles.Style style in commonStyles.Styles)
                {
                    if (style is Styles.CellStyle)
                    {
                        if (style.Name == styleName)
                        {
                            return (Styles.CellStyle)style;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Finds a TableStyle by exact name, with automatic styles first and common styles second.
        /// It returns null for an empty name or when no match exists.
        /// </summary>
        private Styles.TableStyle GetTableStyle(string styleName)
        {
            if (string.IsNullOrEmpty(styleName))
            {
                return null;
            }

            foreach (Styles.Style style in AutomaticStyles.Styles)
            {
                if (style is Styles.TableStyle)
                {
                    if (style.Name == styleName)
                    {
                        return (Styles.TableStyle)style;
                    }
                }
            }

            if (commonStyles != null)
            {
                foreach (Styles.Style style in commonStyles.Styles)
                {
                    if (style is Styles.TableStyle)
                    {
                        if (style.Name == styleName)
                        {
                            return (Styles.TableStyle)style;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Finds a ColumnStyle by exact name with the same two-step order and null results as the
        /// other typed lookups.
        /// </summary>
        private Styles.ColumnStyle GetColumnStyle(string styleName)
        {
            if (string.IsNullOrEmpty(styleName))
            {
                return null;
            }

            foreach (Styles.Style style in AutomaticStyles.Styles)
            {
                if (style is Styles.ColumnStyle)
                {
                    if (style.Name == styleName)
                    {
                        return (Styles.ColumnStyle)style;
                    }
                }
            }

            if (commonStyles != null)
            {
                foreach (Styles.Style style in commonStyles.Styles)
                {
                    if (style is Styles.ColumnStyle)
                    {
                        if (style.Name == styleName)
                        {
                            return (Styles.ColumnStyle)style;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Finds a RowStyle by exact name, with automatic styles first and common styles second. It
        /// returns null when the name is empty or unmatched.
        /// </summary>
        private Styles.RowStyle GetRowStyle(string styleName)
        {
            if (string.IsNullOrEmpty(styleName))
            {
                return null;
            }

            foreach (Styles.Style style in AutomaticStyles.Styles)
            {
                if (style is Styles.RowStyle)
                {
                    if (style.Name == styleName)
                    {
                        return (Styles.RowStyle)style;
                    }
                }
            }

            if (commonStyles != null)
            {
                foreach (Styles.Style style in commonStyles.Styles)
                {
                    if (style is Styles.RowStyle)
                    {
                        if (style.Name == styleName)
                        {
                            return (Styles.RowStyle)style;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Unlike the typed lookups, this one searches the PageLayouts collections. Its fallback is
        /// commonStyles.AutomaticStyles, not commonStyles.Styles. Every level is null-checked, so a
        /// missing collection yields null instead of an exception.
        /// </summary>
        private Styles.PageLayout GetPageLayout(string styleName)
        {
            if (string.IsNullOrEmpty(styleName))
            {
                return null;
            }

            // A null AutomaticStyles or PageLayouts skips straight to the common styles instead of
            // failing.
            if (AutomaticStyles != null)
            {
                if (AutomaticStyles.PageLayouts != null)
                {
                    foreach (Styles.PageLayout style in AutomaticStyles.PageLayouts)
                    {
                        if (style.Name == styleName)
                        {
                            return style;
                        }
                    }
                }
            }

            // The second search covers only the automatic part of the common styles, because that
            // is where this lookup expects page layouts to be stored.
            if (commonStyles != null)
            {
                if (commonStyles.AutomaticStyles != null)
                {
                    if (commonStyles.AutomaticStyles.PageLayouts != null)
                    {
                        foreach (Styles.PageLayout style in commonStyles.AutomaticStyles.PageLayouts)
                        {
                            if (style.Name == styleName)
                            {
                                return style;
                            }
                        }
                    }
                }
            }

            return null;
        }
    }
}
