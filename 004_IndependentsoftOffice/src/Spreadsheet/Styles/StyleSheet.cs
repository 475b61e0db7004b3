/*
 * Holds a workbook style part: fonts, fills, borders, number formats, master cell formats
 * (cellStyleXfs), cell formats (cellXfs), named cell styles and differential formats (dxfs), plus
 * colors, table styles and an extension list. The public constructor seeds minimal default entries
 * at the start of the lists. The internal constructor parses a byte buffer in one forward pass,
 * filling each list in document order and passing this sheet to the parsers of formats, styles and
 * table styles. ToString first appends any referenced entry missing from its list, then writes the
 * sections in a fixed order, with each count attribute taken from the list size. Clone builds a
 * new sheet and clones every list and child object into it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Text;

///NameSpace Independentsoft.Office.Spreadsheet.Styles
#pragma warning disable 1591

namespace Independentsoft.Office.Spreadsheet.Styles
{

    /// <summary>
    /// Defines style sheet object model.(SML)
    /// </summary>
    public class StyleSheet
    {
        /// <summary>
        /// A list position is the index by which the rest of the file refers to an entry. ToString
        /// only appends to these lists, so entries already present keep their positions.
        /// </summary>
        private IList<CellBorder> cellBorders = new List<CellBorder>();
        private IList<CellStyle> cellStyles = new List<CellStyle>();
        private IList<MasterCellFormat> masterCellFormats = new List<MasterCellFormat>();
        private IList<CellFormat> cellFormats = new List<CellFormat>();
        private Colors colors;
        private IList<Font> fonts = new List<Font>();
        private IList<Fill> fills = new List<Fill>();
        /// <summary>
        /// Records that a numFmts element was present in the parsed XML, so an empty numFmts
        /// section is written back even with no number formats.
        /// </summary>
        private bool numberFormatsPresent;
        private IList<NumberFormat> numberFormats = new List<NumberFormat>();
        private TableStyles tableStyles;
        private Extensions.ExtensionList extensionList;
        private IList<Format> formats = new List<Format>();
        /// <summary>
        /// Plays the same role for dxfs: an empty dxfs read in is written back as dxfs count="0".
        /// </summary>
        private bool dxfsPresent;
        /// <summary>
        /// Holds extra namespace declarations and ignorable markers taken from the parsed root,
        /// appended verbatim to the written styleSheet tag; it is empty for a new sheet.
        /// </summary>
        private string rootExtraAttributes = "";
        /// <summary>
        /// Holds the raw knownFonts attribute of the fonts element; null when the attribute is
        /// absent.
        /// </summary>
        private string knownFonts;

        /// <summary>
        /// Constructor
        /// </summary>
        public StyleSheet()
        {
            // The default font is Calibri 11, family 2, minor scheme, placed at index 0.
            Font normalFont = new Font();
            normalFont.Size = 11;
            normalFont.Name = "Calibri";
            normalFont.Family = 2;
            normalFont.Scheme = FontScheme.Minor;
            fonts.Insert(0, normalFont);

            // Two fills are seeded: index 0 with an empty pattern fill and index 1 with the
            // Gray125 pattern.
            Fill noFill = new Fill();
            noFill.Pattern = new PatternFill();

            Fill gray125Fill = new Fill();
            gray125Fill.Pattern = new PatternFill();
            gray125Fill.Pattern.Type = PatternType.Gray125;

            fills.Insert(0, noFill);
            fills.Insert(1, gray125Fill);

            // The default border has all five sides set to empty Border objects.
            CellBorder noBorder = new CellBorder();

            noBorder.Left = new Border();
            noBorder.Right = new Border();
            noBorder.Top = new Border();
            noBorder.Bottom = new Border();
            noBorder.Diagonal = new Border();

            cellBorders.Insert(0, noBorder);

            // The master format and cell format at index 0 point at the same font, fill and border
            // objects as the lists, and the cell format points at that master. ToString's Contains
            // checks therefore find them already present.
            MasterCellFormat masterFormat = new MasterCellFormat();

            masterFormat.NumberFormatID = 0;
            masterFormat.Font = normalFont;
            masterFormat.Fill = noFill;
            masterFormat.Border = noBorder;

            masterCellFormats.Insert(0, masterFormat);

            CellFormat cellFormat = new CellFormat();

            cellFormat.NumberFormatID = 0;
            cellFormat.Font = normalFont;
            cellFormat.Fill = noFill;
            cellFormat.Border = noBorder;
            cellFormat.MasterFormat = masterFormat;

            cellFormats.Insert(0, cellFormat);
        }

        /// <summary>
        /// Does not run the public constructor, so the lists start empty and hold only what the
        /// buffer contains.
        /// </summary>
        internal StyleSheet(byte[] buffer)
        {
            Parse(buffer);
        }

        private void Parse(byte[] buffer)
        {
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                // The stream is disposed when the using block ends, so all parsing must finish
                // inside it.
                InternalXmlReader reader = new InternalXmlReader(stream);

                // Checks the current node before the first Read, covering a reader already placed
                // on the root; the same check inside the loop covers reaching the root by reading.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "styleSheet" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    rootExtraAttributes = Util.GetRootExtraNamespacesAndIgnorable(reader.XmlReader, null);
                }

                // Each branch consumes its section up to the section's end tag, and the next Read
                // moves past it. Sections may come in any order, but a parser handed this sheet
                // sees only lists filled by earlier sections.
                while (reader.XmlReader.Read())
                {
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "styleSheet" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        rootExtraAttributes = Util.GetRootExtraNamespacesAndIgnorable(reader.XmlReader, null);
                    }

                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "numFmts" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        numberFormatsPresent = true;

                        // Every inner loop uses the same pattern: inspect the current node, build
                        // a child on a matching start tag, leave on the section's end tag or on an
                        // empty section element, and otherwise read one node.
                        while (true)
                        {
                            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "numFmt" && reader.XmlReader.NamespaceURI == Util.S)
                            {
                                NumberFormat numberFormat = new NumberFormat(reader);
                                numberFormats.Add(numberFormat);
                            }

                            if (reader.XmlReader.LocalName == "numFmts" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.XmlReader.Read();
                        }
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "borders" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        while (true)
                        {
                            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "border" && reader.XmlReader.NamespaceURI == Util.S)
                            {
                                CellBorder cellBorder = new CellBorder(reader);
                                cellBorders.Add(cellBorder);
                            }

                            if (reader.XmlReader.LocalName == "borders" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.XmlReader.Read();
                        }
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fonts" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        // knownFonts is looked up by local name and namespace URI, so it is found
                        // under that namespace whatever prefix the file uses.
                        knownFonts = reader.XmlReader.GetAttribute("knownFonts", "http://schemas.microsoft.com/office/spreadsheetml/2009/9/ac");
                        
                        while (true)
                        {
                            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "font" && reader.XmlReader.NamespaceURI == Util.S)
                            {
                                Font font = new Font(reader);
                                fonts.Add(font);
                            }

                            if (reader.XmlReader.LocalName == "fonts" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.XmlReader.Read();
                        }
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fills" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        while (true)
                        {
                            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fill" && reader.XmlReader.NamespaceURI == Util.S)
                            {
                                Fill fill = new Fill(reader);
                                fills.Add(fill);
                            }

                            if (reader.XmlReader.LocalName == "fills" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.XmlReader.Read();
                        }
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "dxfs" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        dxfsPresent = true;

                        while (true)
                        {
                            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "dxf" && reader.XmlReader.NamespaceURI == Util.S)
                            {
                                Format format = new Format(reader);
                                formats.Add(format);
                            }

                            if (reader.XmlReader.LocalName == "dxfs" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.XmlReader.Read();
                        }
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cellStyleXfs" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        while (true)
                        {
                            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "xf" && reader.XmlReader.NamespaceURI == Util.S)
                            {
                                // Receives this sheet while parsing is still running, so the lists
                                // it can see contain only entries from sections read so far.
                                MasterCellFormat masterCellFormat = new MasterCellFormat(reader, this);
                                masterCellFormats.Add(masterCellFormat);
                            }

                            if (reader.XmlReader.LocalName == "cellStyleXfs" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.XmlReader.Read();
                        }
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cellXfs" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        while (true)
                        {
                            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "xf" && reader.XmlReader.NamespaceURI == Util.S)
                            {
                                CellFormat cellFormat = new CellFormat(reader, this);
                                cellFormats.Add(cellFormat);
                            }

                            if (reader.XmlReader.LocalName == "cellXfs" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.XmlReader.Read();
                        }
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "colors" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        // The Colors, TableStyles and ExtensionList constructors advance the
                        // reader through their own elements.
                        colors = new Colors(reader);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tableStyles" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        // TableStyles gets this sheet so its elements can resolve dxfId values
                        // against formats. The lookup finds entries only when dxfs came before
                        // tableStyles in the XML.
                        tableStyles = new TableStyles(reader, this);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        // Extension content is parsed using the StyleSheet choice of the content
                        // factory.
                        extensionList = new Extensions.ExtensionList(reader, Extensions.ExtensionContentFactory.StyleSheet);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cellStyles" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        while (true)
                        {
                            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cellStyle" && reader.XmlReader.NamespaceURI == Util.S)
                            {
                                CellStyle cellStyle = new CellStyle(reader, this);
                                cellStyles.Add(cellStyle);
                            }

                            if (reader.XmlReader.LocalName == "cellStyles" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.XmlReader.Read();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates clone of style sheet object.
        /// </summary>
        /// <returns>A style sheet object that is a clone of the current instance.</returns>
        public StyleSheet Clone()
        {
            // The public constructor adds default entries, so the five lists it seeds are cleared
            // and the copy holds only clones of this sheet's entries. cellStyles, numberFormats
            // and formats are not seeded and need no clearing.
            StyleSheet styleSheet = new StyleSheet();
            styleSheet.cellBorders.Clear();
            styleSheet.masterCellFormats.Clear();
            styleSheet.cellFormats.Clear();
            styleSheet.fonts.Clear();
            styleSheet.fills.Clear();

            // Entries are cloned one by one in order, so list positions, and with them indices,
            // match the source.
            foreach (CellBorder cellBorder in cellBorders)
            {
                styleSheet.cellBorders.Add(cellBorder.Clone());
            }

            foreach(CellStyle cellStyle in cellStyles)
            {
                styleSheet.cellStyles.Add(cellStyle.Clone());
            }

            foreach (MasterCellFormat masterCellFormat in masterCellFormats)
            {
                styleSheet.masterCellFormats.Add(masterCellFormat.Clone());
            }

            foreach (CellFormat cellFormat in cellFormats)
            {
                styleSheet.cellFormats.Add(cellFormat.Clone());
            }

            if (colors != null)
            {
                styleSheet.colors = colors.Clone();
            }

            foreach (Font font in fonts)
            {
                styleSheet.fonts.Add(font.Clone());
            }

            foreach (Fill fill in fills)
            {
                styleSheet.fills.Add(fill.Clone());
            }

            // Flags and raw strings are copied so the clone writes the same optional empty
            // sections, root attributes and knownFonts.
            styleSheet.numberFormatsPresent = numberFormatsPresent;
            
            foreach (NumberFormat numberFormat in numberFormats)
            {
                styleSheet.numberFormats.Add(numberFormat.Clone());
            }

            foreach (Format format in formats)
            {
                styleSheet.formats.Add(format.Clone());
            }

            if (tableStyles != null)
            {
                styleSheet.tableStyles = tableStyles.Clone();
            }

            if (extensionList != null)
            {
                styleSheet.extensionList = extensionList.Clone();
            }

            styleSheet.dxfsPresent = dxfsPresent;

            styleSheet.rootExtraAttributes = rootExtraAttributes;

            styleSheet.knownFonts = knownFonts;
            
            return styleSheet;
        }

        /// <summary>
        /// Cell borders.
        /// </summary>
        public IList<CellBorder> CellBorders
        {
            // Returns the live list, not a copy. Changes made through it are written by the next
            // ToString, with a matching count.
            get { return cellBorders; }
        }

        /// <summary>
        /// Cell styles.
        /// </summary>
        public IList<CellStyle> CellStyles
        {
            get { return cellStyles; }
        }

        /// <summary>
        /// Master cell formats.
        /// </summary>
        public IList<MasterCellFormat> MasterCellFormats
        {
            get { return masterCellFormats; }
        }

        /// <summary>
        /// Cell formats.
        /// </summary>
        public IList<CellFormat> CellFormats
        {
            get { return cellFormats; }
        }
        
        /// <summary>
        /// Colors.
        /// </summary>
        public Colors Colors
        {
            get { return colors; }
            // A null value means no colors element is written.
            set { colors = value; }
        }
        
        /// <summary>
        /// Fonts.
        /// </summary>
        public IList<Font> Fonts
        {
            get { return fonts; }
        }
        
        /// <summary>
        /// Fills.
        /// </summary>
        public IList<Fill> Fills
        {
            get { return fills; }
        }

        /// <summary>
        /// Number formats.
        /// </summary>
        public IList<NumberFormat> NumberFormats
        {
            get { return numberFormats; }
        }

        /// <summary>
        /// Table styles.
        /// </summary>
        public TableStyles TableStyles
        {
            // A null value leaves tableStyles out of the output.
            get
            {
                return tableStyles;
            }
            set
            {
                tableStyles = value;
            }
        }
        
        /// <summary>
        /// Extension list.
        /// </summary>
        public Extensions.ExtensionList ExtensionList
        {
            get
            {
                return extensionList;
            }
            set
            {
                extensionList = value;
            }
        }

        /// <summary>
        /// Formats.
        /// </summary>
        public IList<Format> Formats
        {
            get { return formats; }
        }       

        /// <summary>
        /// Returns a XML string of the style sheet object.
        /// </summary>
        /// <returns>XML string of the style sheet object</returns>
        public override string ToString()
        {
            ///add missing borders, fills, fonts, master formats and number formats for cellformats
            for (int i = 0; i < cellFormats.Count; i++)
            {

                // Serializing changes this sheet. Any border, fill, font, master format or number
                // format that a cell format refers to, but that is not in its list by Contains, is
                // appended at the end. Example: with the two default fills, a cell format whose
                // Fill is a new object adds it at position 2, and fills count becomes 3. A second
                // ToString adds nothing more, because the entries are then present.
                if (cellFormats[i].Border != null && !cellBorders.Contains(cellFormats[i].Border))
                {
                    cellBorders.Add(cellFormats[i].Border);
                }

                if (cellFormats[i].Fill != null && !fills.Contains(cellFormats[i].Fill))
                {
                    fills.Add(cellFormats[i].Fill);
                }

                if (cellFormats[i].Font != null && !fonts.Contains(cellFormats[i].Font))
                {
                    fonts.Add(cellFormats[i].Font);
                }

                if (cellFormats[i].MasterFormat != null && !masterCellFormats.Contains(cellFormats[i].MasterFormat))
                {
                    masterCellFormats.Add(cellFormats[i].MasterFormat);
                }

                if (cellFormats[i].NumberFormat != null && !numberFormats.Contains(cellFormats[i].NumberFormat))
                {
                    numberFormats.Add(cellFormats[i].NumberFormat);
                }
            }

            // Master formats referenced only by named cell styles are collected here, before the
            // next loop, so their own fonts, fills, borders and number formats are gathered too.
            for (int i = 0; i < cellStyles.Count; i++)
            {
                if (cellStyles[i].MasterCellFormat != null && !masterCellFormats.Contains(cellStyles[i].MasterCellFormat))
                {
                    masterCellFormats.Add(cellStyles[i].MasterCellFormat);
                }
            }

            // Runs after both loops above, so it also covers master formats they appended. Its own
            // additions go to other lists, so its Count stays fixed.
            for (int i = 0; i < masterCellFormats.Count; i++)
            {

                if (masterCellFormats[i].Border != null && !cellBorders.Contains(masterCellFormats[i].Border))
                {
                    cellBorders.Add(masterCellFormats[i].Border);
                }

                if (masterCellFormats[i].Fill != null && !fills.Contains(masterCellFormats[i].Fill))
                {
                    fills.Add(masterCellFormats[i].Fill);
                }

                if (masterCellFormats[i].Font != null && !fonts.Contains(masterCellFormats[i].Font))
                {
                    fonts.Add(masterCellFormats[i].Font);
                }

                if (masterCellFormats[i].NumberFormat != null && !numberFormats.Contains(masterCellFormats[i].NumberFormat))
                {
                    numberFormats.Add(masterCellFormats[i].NumberFormat);
                }
            }

            // Differential formats used by table style elements are appended to formats. The dxfs
            // section written below then contains them, and TableStyleElement.ToString can find
            // their index there.
            if (tableStyles != null)
            {
                for (int i = 0; i < tableStyles.Styles.Count; i++)
                {
                    for (int j = 0; j < tableStyles.Styles[i].Elements.Count; j++)
                    {
                        if (tableStyles.Styles[i].Elements[j].Format != null && !formats.Contains(tableStyles.Styles[i].Elements[j].Format))
                        {
                            formats.Add(tableStyles.Styles[i].Elements[j].Format);
                        }
                    }
                }
            }

            // 16384 is only the initial capacity; StringBuilder grows as needed.
            StringBuilder xmlBuilder = new StringBuilder(16384);
            
            xmlBuilder.Append("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\" ?>");
            // rootExtraAttributes is inserted without escaping, because it holds attribute markup
            // copied from the parsed root.
            xmlBuilder.Append("<styleSheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"" + rootExtraAttributes + ">");

            // numFmts is written when the parsed file had it or when any number format exists; an
            // empty one is written as numFmts count="0" with open and close tags.
            if (numberFormatsPresent || numberFormats.Count > 0)
            {
                xmlBuilder.Append("<numFmts count=\"" + numberFormats.Count.ToString() + "\">");

                for (int i = 0; i < numberFormats.Count; i++)
                {
                    xmlBuilder.Append(numberFormats[i].ToString());
                }

                xmlBuilder.Append("</numFmts>");
            }

            if (fonts.Count > 0)
            {
                // The x14ac prefix is written literally, and the attribute appears only when
                // knownFonts is non-empty.
                string knownFontsString = (knownFonts != null && knownFonts.Length > 0) ? " x14ac:knownFonts=\"" + knownFonts + "\"" : "";
                
                xmlBuilder.Append("<fonts count=\"" + fonts.Count.ToString() + "\"" + knownFontsString + ">");
                
                for (int i = 0; i < fonts.Count; i++)
                {
                    xmlBuilder.Append(fonts[i].ToString());
                }

                xmlBuilder.Append("</fonts>");
            }

            if (fills.Count > 0)
            {
                xmlBuilder.Append("<fills count=\"" + fills.Count.ToString() + "\">");
                
                for (int i = 0; i < fills.Count; i++)
                {
                    xmlBuilder.Append(fills[i].ToString());
                }

                xmlBuilder.Append("</fills>");
            }

            if (cellBorders.Count > 0)
            {
                xmlBuilder.Append("<borders count=\"" + cellBorders.Count.ToString() + "\">");
                for (int i = 0; i < cellBorders.Count; i++)
                {
                    xmlBuilder.Append(cellBorders[i].ToString());
                }

                xmlBuilder.Append("</borders>");
            }

            // Sections follow a fixed order: numFmts, fonts, fills, borders, cellStyleXfs,
            // cellXfs, cellStyles, dxfs, tableStyles, colors, extLst.
            if(masterCellFormats.Count > 0)
            {
                xmlBuilder.Append("<cellStyleXfs count=\"" + masterCellFormats.Count.ToString() + "\">");
                for (int i = 0; i < masterCellFormats.Count; i++)
                {
                    xmlBuilder.Append(masterCellFormats[i].ToString());
                }

                xmlBuilder.Append("</cellStyleXfs>");               
            }

            if (cellFormats.Count > 0)
            {
                xmlBuilder.Append("<cellXfs count=\"" + cellFormats.Count.ToString() + "\">");
                for (int i = 0; i < cellFormats.Count; i++)
                {
                    xmlBuilder.Append(cellFormats[i].ToString());
                }

                xmlBuilder.Append("</cellXfs>");
            }

            if (cellStyles.Count > 0)
            {
                xmlBuilder.Append("<cellStyles count=\"" + cellStyles.Count.ToString() + "\">");
                for (int i = 0; i < cellStyles.Count; i++)
                {
                    xmlBuilder.Append(cellStyles[i].ToString());
                }

                xmlBuilder.Append("</cellStyles>");
            }

            // A non-empty formats list is written in full. An empty one is written as an empty
            // element only if dxfs was present when parsed, and is otherwise left out.
            if (formats.Count > 0)
            {
                xmlBuilder.Append("<dxfs count=\"" + formats.Count.ToString() + "\">");

                for (int i = 0; i < formats.Count; i++)
                {
                    xmlBuilder.Append(formats[i].ToString());
                }

                xmlBuilder.Append("</dxfs>");
            }
            else if (dxfsPresent)
            {
                xmlBuilder.Append("<dxfs count=\"0\"/>");
            }

            // Table styles are written after dxfs and refer to the same formats list filled above.
            if (tableStyles != null)
            {
                xmlBuilder.Append(tableStyles.ToString());
            }

            if (colors != null)
            {
                xmlBuilder.Append(colors.ToString());
            }

            if (extensionList != null)
            {
                xmlBuilder.Append(extensionList.ToString());
            }

            xmlBuilder.Append("</styleSheet>");

            return xmlBuilder.ToString();
        }
    }
}
#pragma warning restore 1591
