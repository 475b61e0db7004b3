/*
 * Converts parts of an ODF text document into Markdown strings, using style lookups by name
 * through GetTextStyle, GetParagraphStyle and GetListStyle, and run text from
 * AppendParagraphContent. A paragraph becomes one string wrapped in Markdown or HTML markers
 * according to its styles. A table is written as a pipe table into a caller-supplied
 * StringBuilder, with an alignment row taken from the paragraph styles of one reference row. Cell
 * contents, including nested lists, are flattened through GetString(Cell) and GetString(List) with
 * "<br>" separators, so that each table row stays on one output line.
 */
using Independentsoft.Office.Odf.Styles;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Independentsoft.Office.Odf
{
    public partial class TextDocument : Document
    {
        /// <summary>
        /// Builds the Markdown for one paragraph by concatenating its content items, then wrapping
        /// the text according to formatting flags gathered from the paragraph's style name.
        /// </summary>
        private string GetString(AttributedText paragraph)
        {
            StringBuilder stringBuilder= new StringBuilder();

            if(paragraph.Content != null)
            {
                foreach(IParagraphContent content in paragraph.Content)
                {
                    stringBuilder.Append(AppendParagraphContent(content));
                }
            }

            string text = stringBuilder.ToString();

            // Empty paragraphs return before any style lookup, so they never produce bare markers
            // such as "****".
            if(String.IsNullOrEmpty(text))
            {
                return "";
            }

            // These flags can only be switched on, never off. The text style and the paragraph
            // style's TextProperties are both checked below, and either one is enough to set a
            // flag.
            bool bold = false;
            bool italic = false;
            bool underline = false;
            bool sub = false;
            bool super = false;
            bool mono = false;

            string paragraphStyle = paragraph.Style;
            Independentsoft.Office.Odf.Styles.TextStyle paragraphTextStyle = GetTextStyle(paragraphStyle);
           
            if(paragraphTextStyle != null)
            {
                // Bold counts as the Bold keyword or a numeric weight of 700, 800 or 900. Lighter
                // numeric weights leave the flag off.
                if(paragraphTextStyle.FontWeight == FontWeight.Bold || paragraphTextStyle.FontWeight == FontWeight.Weight700 || paragraphTextStyle.FontWeight == FontWeight.Weight800 ||
                paragraphTextStyle.FontWeight == FontWeight.Weight900)
                {
                    bold = true;
                }
                  
                if(paragraphTextStyle.FontStyleType == FontStyleType.Italic || paragraphTextStyle.FontStyleType== FontStyleType.Oblique)
                {
                    italic = true; 
                }

                // Any line-through type other than None sets the underline flag, which later
                // produces the "__" wrapper.
                if(paragraphTextStyle.TextLineThrough != LineType.None)
                {
                    underline = true; 
                }

                if(paragraphTextStyle.TextPosition != null)
                {
                    string position = paragraphTextStyle.TextPosition.VerticalPosition;

                    if(!String.IsNullOrEmpty(position))
                    {
                        // Matching is by substring. A position such as "super 58%" sets super, and
                        // a value containing "sub" or "down" sets sub first, so super is checked
                        // only when neither is present.
                        if(position.Contains("sub") || position.Contains("sub") || position.Contains("down"))
                        {
                            sub = true;
                        }
                        else if (position.Contains("super") || position.Contains("super") || position.Contains("up"))
                        {
                            super = true;
                        }
                    }

                }

                if(paragraphTextStyle.FontPitch == FontPitch.Fixed)
                {
                    mono = true;
                }

                // Font names are lower-cased before substring tests, so "Liberation Mono" becomes
                // "liberation mono" and sets mono through "mono". A Fixed font pitch alone also
                // sets mono.
                if(!String.IsNullOrEmpty(paragraphTextStyle.Font))
                {
                    string font = paragraphTextStyle.Font.ToLowerInvariant();
                    if(font.Contains("courier") || font.Contains("consolas") || font.Contains("mono") || font.Contains("monospace"))
                    {
                        mono = true; 
                    }
                }
            }
            

            // The same name is resolved a second time as a paragraph style, and its TextProperties
            // go through the same tests as the text style above.
            Independentsoft.Office.Odf.Styles.ParagraphStyle auto =  GetParagraphStyle(paragraphStyle);

            if(auto != null)
            {
                if(auto.TextProperties != null)
                {
                    TextProperties auto_text = auto.TextProperties;

                    if (auto_text.FontWeight == FontWeight.Bold || auto_text.FontWeight == FontWeight.Weight700 || auto_text.FontWeight == FontWeight.Weight800 ||
                    auto_text.FontWeight == FontWeight.Weight900)
                    {
                        bold = true;
                    }

                    if (auto_text.FontStyleType == Independentsoft.Office.Odf.Styles.FontStyleType.Italic || auto_text.FontStyleType == Independentsoft.Office.Odf.Styles.FontStyleType.Oblique)
                    {
                        italic = true;
                    }

                    if (auto_text.TextLineThrough != Independentsoft.Office.Odf.Styles.LineType.None)
                    {
                        underline = true;
                    }

                    if (auto_text.TextPosition != null)
                    {
                        string position = auto_text.TextPosition.VerticalPosition;

                        if (!String.IsNullOrEmpty(position))
                        {
                            if (position.Contains("sub") || position.Contains("sub") || position.Contains("down"))
                            {
                                sub = true;
                            }
                            else if (position.Contains("super") || position.Contains("super") || position.Contains("up"))
                            {
                                super = true;
                            }
                        }
                    }

                    if (auto_text.FontPitch == Independentsoft.Office.Odf.Styles.FontPitch.Fixed)
                    {
                        mono = true;
                    }

                    if (!String.IsNullOrEmpty(auto_text.Font))
                    {
                        string font = auto_text.Font.ToLowerInvariant();
                        if (font.Contains("courier") || font.Contains("consolas") || font.Contains("mono") || font.Contains("monospace"))
                        {
                            mono = true;
                        }
                    }
                }
                
            }
            
            // Mono returns at once, so code spans never carry bold, italic, underline or sub/sup
            // markers. Sub takes precedence over super.
            if(mono)
            {
                return "`"+ text +"`";
            }
            else if(sub)
            {
               text = "<sub>" + text + "</sub>";
            }
            else if(super)
            {
                text = "<sup>" + text + "</sup>";
            }

            // Wrappers nest from the inside out: sub/sup, then "__", then emphasis. For example,
            // bold, italic and line-through on "x" yields "***__x__***".
            if(underline)
            {
                text = "__" + text + "__";
            }

            if(bold & italic)
            {
                text = "***" + text + "***";
            }
            else if(bold)
            {
                text = "**" + text + "**";
            }
            else if(italic)
            {
                text = "*" + text + "*";
            }

            return text;

        }

        /// <summary>
        /// Appends a Markdown pipe table to stringBuilder, followed by a blank line. Nothing is
        /// written if the table has no rows, or if no column count can be determined.
        /// </summary>
        private void GetString(StringBuilder stringBuilder, Table table)
        {   
            if(table.HeaderRows == null && table.Rows == null)
            {
                return;
            }

            // The column count comes first from the column declarations, where each column counts
            // NumberOfRepeatedColumns times, or once when that value is zero or less. For example,
            // columns with repeats 3 and 0 give 4.
            int numberOfColumns = 0;

            if(table.Columns != null)
            {
                foreach(Column column in table.Columns)
                {
                    int count = column.NumberOfRepeatedColumns > 0 ? column.NumberOfRepeatedColumns : 1;
                    numberOfColumns = numberOfColumns + count;
                }
            }

            // When there are no column declarations, the width is the widest row, with each cell
            // counting its span. Cells spanning 2 and 1 give 3.
            if(numberOfColumns == 0)
            {
                List<Row> rows = new List<Row>();

                if (table.HeaderRows != null)
                {
                    foreach(Row row in table.HeaderRows)
                    {
                        rows.Add(row);
                    }
                }

                if (table.Rows != null)
                {
                    foreach(Row row in table.Rows)
                    {
                        rows.Add(row);
                    }
                }

                foreach(Row row in rows)
                {
                    if(row.Cells != null)
                    {
                        int columnNumber = 0;

                        foreach(Cell cell in row.Cells)
                        {
                            columnNumber = columnNumber + (cell.SpannedColumnsCount > 1 ? cell.SpannedColumnsCount : 1);
                        }

                        if(columnNumber > numberOfColumns)
                        {
                            numberOfColumns = columnNumber;
                        }
                    }
                }

                if(numberOfColumns == 0)
                {
                    return;
                }
            }

            string[] alignment = new string[numberOfColumns];

            for (int i = 0; i < numberOfColumns; i++)
            {
                alignment[i] = ":---";
            }

            List<Row> totalRows = new List<Row>();

            // Records whether non-empty header rows exist, which decides where the alignment row
            // is placed.
            bool wasHeader = false; 
           

            if(table.HeaderRows != null && table.HeaderRows.Count > 0)
            {
                foreach(Row row in table.HeaderRows)
                {
                    totalRows.Add(row);
                }

                wasHeader = true; 
            }

            if(table.Rows != null)
            {
                foreach(Row row in table.Rows)
                {
                    totalRows.Add(row);
                }
            }

            if(totalRows.Count == 0)
            {
                return; 
            }

            // position counts only rows that have cells, and it is compared with the header row
            // count to find the last header row.
            bool wasAlignment = false; 
            int position = 0;

            foreach (Row row in totalRows)
            {
                if (row.Cells != null)
                {
                    //Row start
                    stringBuilder.Append("|");

                    int column = 0; 

                    foreach (Cell cell in row.Cells)
                    {
                        // Cells past numberOfColumns are dropped, so no row is ever wider than the
                        // separator row.
                        if (column < numberOfColumns)
                        {
                            string cellText = GetString(cell);
                            // Newlines become spaces and pipes are escaped, because a raw newline
                            // or "|" would break the row's cell structure.
                            cellText = cellText.Replace(Environment.NewLine, " ").Replace("\n", "").Trim();
                            cellText = cellText.Replace("|", "\\|");
                            int cellSpan = cell.SpannedColumnsCount > 1 ? cell.SpannedColumnsCount : 1;
                            stringBuilder.Append(" "+cellText+" |");


                            // A spanned cell is followed by empty cells for the extra columns,
                            // capped at the table width. In a 4-column table, a first cell
                            // spanning 3 adds two " |" and moves column to 3.
                            for(int i = 1; i < cellSpan && ( column + i ) < numberOfColumns; i++)
                            {
                                //Empty cells
                                stringBuilder.Append(" |");
                            }

                            column = column + cellSpan;
                        }
                    }

                    // Short rows are padded with empty cells, so every line has numberOfColumns
                    // cells.
                    while( column < numberOfColumns)
                    {
                        stringBuilder.Append(" |");
                        column++;
                    }

                    //Row end
                    stringBuilder.AppendLine();

                    //Alignment
                    if (!wasAlignment)
                    {
                        // With header rows, the alignment row goes after the last one. With 2
                        // header rows, position 0 satisfies 0 < 1 and is skipped, and position 1
                        // emits it. Without header rows, it goes after the first written row.
                        if(wasHeader)
                        {
                            bool header = true;

                            if(table.HeaderRows != null && position < table.HeaderRows.Count - 1)
                            {
                                header = false;
                            }

                            if(header)
                            {
                                stringBuilder.Append("|");

                                for (int i = 0; i < numberOfColumns; i++)
                                {
                                    string cellText = GetCellAlignment(table, i);
                                    stringBuilder.Append(" " + cellText + " |");
                                }

                                stringBuilder.AppendLine();

                                wasAlignment = true;
                            }  
                        }
                        else
                        {
                            //Insert alignment 
                            stringBuilder.Append("|");

                            for (int i = 0; i < numberOfColumns; i++)
                            {
                                string cellText = GetCellAlignment(table, i);
                                stringBuilder.Append(" " + cellText + " |");
                            }
                            stringBuilder.AppendLine();
                            wasAlignment = true;
                        }
                    }

                    // position advances only for rows that have cells.
                    position++;
                }
            }

            

            // The trailing blank line ends the table, so following text is not read as part of it.
            stringBuilder.AppendLine();
        }


        /// <summary>
        /// Returns the Markdown alignment marker for a column, read from the first body row, or
        /// from the first header row when there are no body rows. The result is ":---:" for centre,
        /// "---:" for right or end, and ":---" otherwise.
        /// </summary>
        private String GetCellAlignment(Table table, int index)
        {
            List<Row> rows = new List<Row>();

            if(table.Rows != null)
            {
                foreach(Row row in table.Rows)
                {
                    rows.Add(row);
                }
            }

            if(rows.Count == 0)
            {
                if(table.HeaderRows != null)
                {
                    foreach(Row row in table.HeaderRows)
                    {
                        rows.Add(row);
                    }
                }
            }

            // Columns are located by adding up cell spans. An index that falls inside a span
            // rather than at a cell's start matches no cell and gets the default.
            if(rows.Count > 0 && rows[0].Cells != null)
            {
                int i = 0; 
                foreach(Cell cell in rows[0].Cells)
                {
                    if(i == index)
                    {
                        if(cell.Content == null)
                        {
                            break; 
                        }

                        // Only the first content item is examined, because every path through this
                        // loop body returns or breaks. A non-paragraph first item, or a paragraph
                        // without a resolvable style or paragraph properties, yields ":---".
                        foreach(ICellContent cellContent in cell.Content)
                        {
                            if(!(cellContent is Paragraph))
                            {
                                break;
                            }

                            ParagraphStyle style = GetParagraphStyle(((Paragraph)cellContent).Style);

                            if(style == null)
                            {
                                break;
                            }

                            if(style.ParagraphProperties == null)
                            {
                                break; 
                            }

                            TextAlignment alignment = style.ParagraphProperties.TextAlignment;

                            if(alignment == TextAlignment.Center)
                            {
                                return ":---:";
                            }
                            else if(alignment == TextAlignment.Right || alignment == TextAlignment.End)
                            {
                                return "---:";
                            }

                            break;
                        }

                        return ":---";
                    }

                    // Spans advance the column index. A first cell spanning 2 means the next cell
                    // matches index 2.
                    i = i + (cell.SpannedColumnsCount > 1 ? cell.SpannedColumnsCount : 1);
                }
            }

            return ":---";
        }

        /// <summary>
        /// Flattens a cell's paragraphs and lists into one string, inserting "&lt;br&gt;" between
        /// items. Other content types are skipped, and a cell without content gives "".
        /// </summary>
        private string GetString(Cell cell)
        {
            if(cell.Content == null)
            {
                return "";
            }

            StringBuilder stringBuilder = new StringBuilder();

            bool first = true;

            foreach (ICellContent content in cell.Content)
            {
                
                if(content is Paragraph)
                {
                    Paragraph paragraph = (Paragraph)content;

                    // The separator is added before a paragraph even when its content is null, so
                    // an empty paragraph still shows up as a line break between its neighbours.
                    if(!first)
                    {
                        stringBuilder.Append("<br>");
                    }

                    first = false;

                    if (paragraph.Content == null)
                    {
                        continue; 
                    }

                    foreach(IParagraphContent element in paragraph.Content)
                    {
                        stringBuilder.Append(AppendParagraphContent(element));
                    }
                }
                else if(content is List)
                {
                    List list = (List)content;

                    if(!first)
                    {
                        stringBuilder.Append("<br>");
                    }

                    first = false;
                    stringBuilder.Append(GetString(list));


                }

            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Renders a list as one line of items separated by "&lt;br&gt;". Each paragraph in an item
        /// is prefixed with either a number or "- ", and nested lists inside items are not
        /// rendered.
        /// </summary>
        private string GetString(List list)
        {
            StringBuilder stringBuilder = new StringBuilder();


            if (list.Items == null)
            {
                return "";
            }


            // The flag below is set when the list style contains any NumberLevelStyle. In that
            // case, items are prefixed "1. ", "2. " and so on, and otherwise "- ".
            int position = 1;
            bool bulleted = false;

            Independentsoft.Office.Odf.Styles.ListStyle listStyle = GetListStyle(list.Style);

            if (listStyle != null && listStyle.Styles != null)
            {
                foreach (IListStyleContent element in listStyle.Styles)
                {
                    if (element is NumberLevelStyle)
                    {
                        
                        bulleted = true;
                        break;
                    }
                }
            }

            foreach (ListItem item in list.Items)
            {
                if (item.Content != null)
                {
                    foreach (ITextContent content in item.Content)
                    {
                        if (content is Paragraph)
                        {
                            // The separator is inserted only after some output exists, so the
                            // string never starts with "<br>".
                            if (stringBuilder.Length > 0)
                            {
                                stringBuilder.Append("<br>");
                            }

                            stringBuilder.Append(bulleted ? position.ToString()+ ". " : "- ");

                            Paragraph paragraph = (Paragraph)content;

                            if (paragraph.Content != null)
                            {
                                foreach (IParagraphContent element in paragraph.Content)
                                {
                                    stringBuilder.Append(AppendParagraphContent(element));
                                }
                            }
                        }
                    }

                    // The counter advances once per item with non-null content, whether or not
                    // that item held a paragraph. Items with null content do not advance it.
                    position++;
                }

            }

            return stringBuilder.ToString();
        }

      

    }
}
