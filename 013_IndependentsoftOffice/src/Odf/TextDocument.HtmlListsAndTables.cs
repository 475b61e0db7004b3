/*
 * Renders a text document's lists and tables as markup strings, and turns named text and paragraph
 * styles into style text that is HTML-encoded into attributes. ListToHtml picks a tag and
 * attributes from the list style entry that matches the nesting level, then walks each item. It
 * sends paragraph content to ParagraphContentToHtml, nested lists back into itself with level + 1,
 * and other content to ContentToHtml. TableToHtml writes column entries, then header rows through
 * RowToHtml with isHeader true, then body rows with isHeader false. Style text is built by
 * appending fragments to one shared StringBuilder, so each Append helper adds to what earlier
 * helpers wrote.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Text;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf
{
    public partial class TextDocument : Document
    {
        /// <summary>
        /// Returns the markup for one list. level is the nesting depth used to pick a level style,
        /// and recursive calls for nested lists pass level + 1. If no list style resolves, the tag
        /// stays at the jv.vtr(921) default and attributes stay empty.
        /// </summary>
        string ListToHtml(List list, string path, int level)
        {
            var html = new StringBuilder();
            string tag = jv.vtr(921);
            string attributes = "";
            ListStyle listStyle = null;
            // A null or empty style name skips the lookup, leaving listStyle null so the default
            // tag is used.
            if (string.IsNullOrEmpty(list.Style) == false)
            {
                listStyle = GetListStyle(list.Style);
            }

            if (listStyle != null && listStyle.Styles != null)
            {
                IListStyleContent levelStyle = null;
                // Takes the first number or bullet entry whose Level equals level. A number entry
                // with a different level jumps straight to the next entry, and entries of any
                // other type are passed over.
                foreach (IListStyleContent content in listStyle.Styles)
                {
                    if (content is NumberLevelStyle)
                    {
                        NumberLevelStyle numberStyle = (NumberLevelStyle)content;
                        if (numberStyle.Level != level)
                        {
                            continue;
                        }

                        levelStyle = numberStyle;
                        break;
                    }

                    if (content is BulletLevelStyle)
                    {
                        BulletLevelStyle bulletStyle = (BulletLevelStyle)content;
                        if (bulletStyle.Level == level)
                        {
                            levelStyle = bulletStyle;
                            break;
                        }
                    }
                }

                // When no entry matches the level, the first entry is used whatever its type. For
                // example, a level-3 nested list under a style that defines only level 1 gets
                // level 1's formatting. If that entry is neither a number nor a bullet entry, both
                // branches below are skipped.
                if (levelStyle == null && listStyle.Styles.Count > 0)
                {
                    levelStyle = listStyle.Styles[0];
                }

                if (levelStyle is NumberLevelStyle)
                {
                    tag = jv.vtr(926);
                    NumberLevelStyle numberStyle = (NumberLevelStyle)levelStyle;
                    string format = numberStyle.NumberFormat;
                    if (string.IsNullOrEmpty(format) == false)
                    {
                        // Only four formats map to attributes. Any other format leaves attributes
                        // empty, but the start value below may still be added.
                        if (format == jv.vtr(88402))
                        {
                            attributes = jv.vtr(227884);
                        }
                        else if (format == jv.vtr(227845))
                        {
                            attributes = jv.vtr(227867);
                        }
                        else if (format == jv.vtr(20678))
                        {
                            attributes = jv.vtr(228348);
                        }
                        else if (format == jv.vtr(63507))
                        {
                            attributes = jv.vtr(228309);
                        }
                    }

                    // A start value of 1 or less adds nothing. StartValue 5 appends the
                    // jv.vtr(117557) text, then 5, then the jv.vtr(24950) text. It is added with
                    // += so it follows any format attribute.
                    if (numberStyle.StartValue > 1)
                    {
                        attributes += jv.vtr(117557) + numberStyle.StartValue + jv.vtr(24950);
                    }
                }
                else if (levelStyle is BulletLevelStyle)
                {
                    // Bullet entries set the tag to the same value as the default, so a list
                    // resolving to a bullet entry gets the same tag as a list with no style.
                    tag = jv.vtr(921);
                    string bullet = ((BulletLevelStyle)levelStyle).BulletCharacter;
                    if (string.IsNullOrEmpty(bullet) == false)
                    {
                        // Each of the three attribute values is chosen by either of two bullet
                        // characters. A character not listed leaves attributes empty.
                        if (bullet == jv.vtr(228238) || bullet == jv.vtr(228226))
                        {
                            attributes = jv.vtr(228230);
                        }
                        else if (bullet == jv.vtr(228196) || bullet == jv.vtr(228216))
                        {
                            attributes = jv.vtr(228220);
                        }
                        else if (bullet == jv.vtr(228178) || bullet == jv.vtr(228182))
                        {
                            attributes = jv.vtr(228138);
                        }
                    }
                }
            }

            // The opening tag is built here from tag and attributes, and the closing tag at the
            // end reuses tag, so the two always match.
            html.AppendLine(jv.vtr(32470) + tag + attributes + jv.vtr(32431));
            foreach (ListItem item in list.Items)
            {
                html.Append(jv.vtr(16760));
                // Paragraph children are flattened: their content pieces are rendered one after
                // another with no wrapper of their own. Null content fails every type test and is
                // skipped.
                foreach (ITextContent content in item.Content)
                {
                    if (content is Paragraph)
                    {
                        foreach (IParagraphContent paragraphContent in ((Paragraph)content).Content)
                        {
                            html.Append(ParagraphContentToHtml(paragraphContent, path));
                        }
                    }
                    else if (content is List)
                    {
                        // Recursion depth follows the document's list nesting, and each nested
                        // list is written inside the current item.
                        html.Append(ListToHtml((List)content, path, level + 1));
                    }
                    else if (content != null)
                    {
                        html.Append(ContentToHtml(content, path));
                    }
                }

                html.AppendLine(jv.vtr(16755));
            }

            html.AppendLine(jv.vtr(938) + tag + jv.vtr(32431));
            return html.ToString();
        }

        /// <summary>
        /// Builds table markup in a fixed order: the opening tag with an optional encoded style,
        /// column entries, header rows, body rows, then closing tags. Header and body rows both go
        /// through RowToHtml, which differs only in the cell tag it uses.
        /// </summary>
        string TableToHtml(Table table, string path)
        {
            StringBuilder html = new StringBuilder();
            string tableStyle = GetTableStyleCss(table.Style);
            html.Append(jv.vtr(16684));
            // The style attribute is added only when GetTableStyleCss returns non-empty text. The
            // text is HTML-encoded so quotes or ampersands in it cannot break out of the
            // attribute.
            if (string.IsNullOrEmpty(tableStyle) == false)
            {
                html.Append(jv.vtr(86300) + WebUtility.HtmlEncode(tableStyle) + jv.vtr(24950));
            }

            html.AppendLine(jv.vtr(32431));
            // The column group is written only when the table has at least one column.
            if (table.Columns != null && table.Columns.Count > 0)
            {
                html.Append(jv.vtr(228109));
                foreach (Column column in table.Columns)
                {
                    string columnStyle = GetColumnStyleCss(column.Style);
                    // A column with NumberOfRepeatedColumns of 3 writes three identical entries.
                    // Values of 1 or less write one entry, so every column is written at least
                    // once.
                    int repeatCount = column.NumberOfRepeatedColumns > 1 ? column.NumberOfRepeatedColumns : 1;
                    for (int i = 0; i < repeatCount; i++)
                    {
                        if (string.IsNullOrEmpty(columnStyle) == false)
                        {
                            html.Append(jv.vtr(228122) + WebUtility.HtmlEncode(columnStyle) + jv.vtr(25688));
                        }
                        else
                        {
                            html.Append(jv.vtr(228117));
                        }
                    }
                }

                html.AppendLine(jv.vtr(227567));
            }

            // Header rows get their own section, and their cells use the header cell tag.
            if (table.HeaderRows != null && table.HeaderRows.Count > 0)
            {
                html.AppendLine(jv.vtr(227579));
                foreach (Row row in table.HeaderRows)
                {
                    html.Append(RowToHtml(row, path, true));
                }

                html.AppendLine(jv.vtr(227571));
            }

            html.AppendLine(jv.vtr(227530));
            // TableRows takes precedence. Rows is used only when TableRows is null or has no
            // entries.
            IList<Row> rows = (table.TableRows == null || table.TableRows.Count <= 0) ? table.Rows : table.TableRows;
            foreach (Row row in rows)
            {
                html.Append(RowToHtml(row, path, false));
            }

            html.AppendLine(jv.vtr(227522));
            html.AppendLine(jv.vtr(24195));
            return html.ToString();
        }

        /// <summary>
        /// Returns the markup for one row: the row element with an optional encoded style, then
        /// each cell with its span and style attributes and its rendered content. isHeader picks
        /// the cell tag: jv.vtr(6732) when true, jv.vtr(6735) otherwise.
        /// </summary>
        string RowToHtml(Row row, string path, bool isHeader)
        {
            StringBuilder html = new StringBuilder();
            string rowStyle = GetRowStyleCss(row.Style);
            html.Append(jv.vtr(227545));
            if (string.IsNullOrEmpty(rowStyle) == false)
            {
                html.Append(jv.vtr(86300) + WebUtility.HtmlEncode(rowStyle) + jv.vtr(24950));
            }

            html.Append(jv.vtr(32431));
            string cellTag = isHeader ? jv.vtr(6732) : jv.vtr(6735);
            foreach (Cell cell in row.Cells)
            {
                StringBuilder cellStyle = new StringBuilder();
                // Cell style text is looked up only for a named style. An empty result leaves
                // cellStyle empty, so no style attribute is written.
                if (string.IsNullOrEmpty(cell.Style) == false)
                {
                    string css = GetCellStyleCss(cell.Style);
                    if (string.IsNullOrEmpty(css) == false)
                    {
                        cellStyle.Append(css);
                    }
                }

                html.Append(jv.vtr(32470) + cellTag);
                // A span value of 1 or less writes nothing. A cell covering 2 columns and 3 rows
                // gets both span attributes, with values 2 and 3.
                if (cell.SpannedColumnsCount > 1)
                {
                    html.Append(jv.vtr(24236) + cell.SpannedColumnsCount + jv.vtr(24950));
                }

                if (cell.SpannedRowsCount > 1)
                {
                    html.Append(jv.vtr(227549) + cell.SpannedRowsCount + jv.vtr(24950));
                }

                if (cellStyle.Length > 0)
                {
                    html.Append(jv.vtr(86300) + WebUtility.HtmlEncode(cellStyle.ToString()) + jv.vtr(24950));
                }

                html.Append(jv.vtr(32431));
                // Null entries in the cell content are skipped; every other entry goes through
                // ContentToHtml.
                foreach (ICellContent content in cell.Content)
                {
                    if (content != null)
                    {
                        html.Append(ContentToHtml(content, path));
                    }
                }

                html.Append(jv.vtr(938) + cellTag + jv.vtr(32431));
            }

            html.AppendLine(jv.vtr(24201));
            return html.ToString();
        }

        /// <summary>
        /// Wraps the text style's CSS in the same jv.vtr(86300) and jv.vtr(24950) pieces used for
        /// table and row styles, after HTML-encoding it. It returns an empty string for an empty
        /// name or an empty result, so callers can append the return value without checking it.
        /// </summary>
        string GetTextStyleAttribute(string styleName)
        {
            if (string.IsNullOrEmpty(styleName))
            {
                return "";
            }

            string css = GetTextStyleCss(styleName);
            if (string.IsNullOrEmpty(css) == false)
            {
                return jv.vtr(86300) + WebUtility.HtmlEncode(css) + jv.vtr(24950);
            }

            return "";
        }

        /// <summary>
        /// Works like GetTextStyleAttribute but takes its text from GetParagraphStyleCss, so the
        /// result holds paragraph properties as well as text properties.
        /// </summary>
        string GetParagraphStyleAttribute(string styleName)
        {
            if (string.IsNullOrEmpty(styleName))
            {
                return "";
            }

            string css = GetParagraphStyleCss(styleName);
            if (string.IsNullOrEmpty(css) == false)
            {
                return jv.vtr(86300) + WebUtility.HtmlEncode(css) + jv.vtr(24950);
            }

            return "";
        }

        /// <summary>
        /// A text style with this name wins. Only if none is found is a paragraph style with the
        /// same name tried, and then only its text properties are used. If neither style exists,
        /// the result is empty.
        /// </summary>
        string GetTextStyleCss(string styleName)
        {
            StringBuilder css = new StringBuilder();
            TextStyle textStyle = GetTextStyle(styleName);
            if (textStyle != null)
            {
                AppendTextStyle(css, textStyle);
            }
            else
            {
                ParagraphStyle paragraphStyle = GetParagraphStyle(styleName);
                if (paragraphStyle != null)
                {
                    AppendTextProperties(css, paragraphStyle.TextProperties);
                }
            }

            return css.ToString();
        }

        /// <summary>
        /// Appends one fragment per set property to css, in a fixed order. Unset properties (None,
        /// null or empty) add nothing, so an all-default style leaves css unchanged.
        /// </summary>
        void AppendTextStyle(StringBuilder css, TextStyle style)
        {
            if (style == null)
            {
                return;
            }

            // Font is preferred over FontFamily; when both are set, only Font is written.
            if (string.IsNullOrEmpty(style.Font) == false)
            {
                css.Append(jv.vtr(227498) + style.Font + jv.vtr(227515));
            }
            else if (string.IsNullOrEmpty(style.FontFamily) == false)
            {
                css.Append(jv.vtr(7872) + style.FontFamily + jv.vtr(416));
            }

            if (style.FontSize != null)
            {
                css.Append(jv.vtr(227519) + style.FontSize.ToString() + jv.vtr(416));
            }

            // Bold and Normal have fixed fragments. Every other weight is converted through
            // OdfHtmlUtil.FontWeightToCssValue.
            if (style.FontWeight != FontWeight.None)
            {
                if (style.FontWeight == FontWeight.Bold)
                {
                    css.Append(jv.vtr(227467));
                }
                else if (style.FontWeight == FontWeight.Normal)
                {
                    css.Append(jv.vtr(227487));
                }
                else
                {
                    css.Append(jv.vtr(227425) + OdfHtmlUtil.FontWeightToCssValue(style.FontWeight) + jv.vtr(416));
                }
            }

            // Only Italic and Oblique write anything. Any other non-None value is ignored.
            if (style.FontStyleType != FontStyleType.None)
            {
                if (style.FontStyleType == FontStyleType.Italic)
                {
                    css.Append(jv.vtr(227443));
                }
                else if (style.FontStyleType == FontStyleType.Oblique)
                {
                    css.Append(jv.vtr(227398));
                }
            }

            if (string.IsNullOrEmpty(style.Color) == false)
            {
                css.Append(jv.vtr(227368) + style.Color + jv.vtr(416));
            }

            if (string.IsNullOrEmpty(style.BackgroundColor) == false)
            {
                css.Append(jv.vtr(7923) + style.BackgroundColor + jv.vtr(416));
            }

            // Underline and line-through are collected first and written as one fragment, with
            // their values joined by jv.vtr(32472). Line-through counts when either its line type
            // or its line style is set.
            IList<string> decorations = new List<string>();
            if (style.UnderlineStyle != UnderlineStyle.None)
            {
                decorations.Add(jv.vtr(61071));
            }

            if (style.TextLineThrough != LineType.None || style.TextLineThroughStyle != LineStyle.None)
            {
                decorations.Add(jv.vtr(61061));
            }

            if (decorations.Count > 0)
            {
                string[] values = new string[decorations.Count];
                decorations.CopyTo(values, 0);
                css.Append(jv.vtr(227360) + string.Join(jv.vtr(32472), values) + jv.vtr(416));
            }

            // Underline color is written only when an underline is present, even if a color is
            // set.
            if (style.UnderlineStyle != UnderlineStyle.None && string.IsNullOrEmpty(style.UnderlineColor) == false)
            {
                css.Append(jv.vtr(227382) + style.UnderlineColor + jv.vtr(416));
            }

            if (style.TextPosition != null)
            {
                string position = style.TextPosition.VerticalPosition;
                if (string.IsNullOrEmpty(position) == false)
                {
                    // Only the start of VerticalPosition is tested, so values with text after the
                    // matched prefix still match. A position matching none of the five prefixes
                    // writes nothing.
                    if (position.StartsWith(jv.vtr(53901)) || position.StartsWith(jv.vtr(68066)) || position.StartsWith(jv.vtr(68001)))
                    {
                        css.Append(jv.vtr(227358));
                    }
                    else if (position.StartsWith(jv.vtr(7894)) || position.StartsWith(jv.vtr(4108)))
                    {
                        css.Append(jv.vtr(227787));
                    }
                }
            }

            if (style.LetterSpacing != null)
            {
                css.Append(jv.vtr(227746) + style.LetterSpacing.ToString() + jv.vtr(416));
            }

            if (style.TextTransformation != TextTransformation.None)
            {
                // Transformation values not handled in this switch add nothing.
                switch (style.TextTransformation)
                {
                    case TextTransformation.UpperCase:
                        css.Append(jv.vtr(7863));
                        break;
                    case TextTransformation.LowerCase:
                        css.Append(jv.vtr(227761));
                        break;
                    case TextTransformation.Capitalize:
                        css.Append(jv.vtr(227741));
                        break;
                }
            }

            // Only SmallCaps writes a fragment; any other variant adds nothing.
            if (style.FontVariant == FontVariant.SmallCaps)
            {
                css.Append(jv.vtr(7850));
            }

            if (string.IsNullOrEmpty(style.Shadow) == false)
            {
                css.Append(jv.vtr(227704) + style.Shadow + jv.vtr(416));
            }

            if (style.TextOutline)
            {
                css.Append(jv.vtr(227658));
            }

            if (style.FontRelief == FontRelief.Embossed)
            {
                css.Append(jv.vtr(227638));
            }
            else if (style.FontRelief == FontRelief.Engraved)
            {
                css.Append(jv.vtr(227014));
            }

            // TextScale is treated as a percentage. Values of 0 or less, and exactly 100, write
            // nothing. A value of 150 becomes 1.5, formatted with the jv.vtr(63915) format in the
            // invariant culture, so the decimal separator does not depend on the current locale.
            if (style.TextScale > 0 && style.TextScale != 100)
            {
                css.Append(jv.vtr(226966) + (style.TextScale / 100d).ToString(jv.vtr(63915), CultureInfo.InvariantCulture) + jv.vtr(226939));
            }
        }

        /// <summary>
        /// Text properties are appended before paragraph properties. A style name that does not
        /// resolve gives an empty string.
        /// </summary>
        string GetParagraphStyleCss(string styleName)
        {
            StringBuilder css = new StringBuilder();
            ParagraphStyle paragraphStyle = GetParagraphStyle(styleName);
            if (paragraphStyle != null)
            {
                AppendTextProperties(css, paragraphStyle.TextProperties);
                ParagraphProperties paragraphProperties = paragraphStyle.ParagraphProperties;
                if (paragraphProperties != null)
                {
                    AppendParagraphProperties(css, paragraphProperties);
                }
            }

            return css.ToString();
        }
    }
}
