/*
 * Holds a spreadsheet's style definitions as object lists: number formats, fonts, fills, borders,
 * master and cell formats, cell styles, differential formats, table styles and colors. It reads
 * them from styleSheet XML and writes them back as styleSheet XML. The internal constructor walks
 * the XML with a StyleReader and hands each recognised section in Namespaces.Main to the matching
 * element type's reader constructor. Master formats, cell formats, cell styles and table styles
 * also receive this sheet. ToString first pulls every object that the formats, styles and table
 * style elements point at into the lists, then writes the sections. The properties expose the live
 * lists, so changes made through them show up in the next ToString and Clone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Styles
{
    /// <summary>
    /// A new instance from the parameterless constructor holds one default entry in each of the
    /// fonts, borders, master formats and cell formats lists, and two in fills. An instance parsed
    /// from bytes holds only what the XML contained.
    /// </summary>
    public class StyleSheet
    {
        /// <summary>
        /// Written as the borders section. Each list below likewise maps to one section in
        /// ToString: cellStyles, cellStyleXfs, cellXfs, fonts, fills, numFmts and dxfs.
        /// </summary>
        private IList<CellBorder> cellBorders = new List<CellBorder>();
        private IList<CellStyle> cellStyles = new List<CellStyle>();
        /// <summary>
        /// Entries of the cellStyleXfs section. Cell formats and cell styles can point at these
        /// objects.
        /// </summary>
        private IList<MasterCellFormat> masterCellFormats = new List<MasterCellFormat>();
        private IList<CellFormat> cellFormats = new List<CellFormat>();
        private IList<Font> fonts = new List<Font>();
        private IList<Fill> fills = new List<Fill>();
        private IList<NumberFormat> numberFormats = new List<NumberFormat>();
        /// <summary>
        /// Differential formats, written as the dxfs section. ToString also appends here the
        /// formats used by table style elements.
        /// </summary>
        private IList<Format> formats = new List<Format>();

        /// <summary>
        /// Null means the colors section is left out of the output. The same holds for tableStyles.
        /// </summary>
        private Colors colors = null;
        private TableStyles tableStyles = null;

        /// <summary>
        /// Raw XML of the extension list, appended as-is just before the closing tag. The empty
        /// default adds nothing.
        /// </summary>
        private string extLst = "";
        /// <summary>
        /// Set whenever a dxfs element is read, even one with no children, so that ToString can
        /// still write an empty dxfs element when formats is empty.
        /// </summary>
        private bool custumPalette = false;

        /// <summary>
        /// Read from and written back to the fonts element, not the tableStyles element. It stays
        /// null when the attribute is absent.
        /// </summary>
        private string defaultTableStyle = null;
        /// <summary>
        /// Raw outer XML of a tableStyleCustom element, kept only when non-empty and appended
        /// verbatim.
        /// </summary>
        private string customTableStyle = null;

        /// <summary>
        /// Builds the minimal default set. It has one font, two fills, one border, one master
        /// format and one cell format, and every default object sits at index 0 of its list.
        /// </summary>
        public StyleSheet()
        {
            Font normalFont = new Font();
            normalFont.Size = 11;
            normalFont.Name = "Calibri";
            normalFont.Family = 2;
            normalFont.Scheme = FontScheme.Minor;
            // Inserting at 0 into an empty list is the same as Add. This instance is shared with
            // both default formats below.
            fonts.Insert(0, normalFont);

            Fill backgroundFill = new Fill();
            // The first fill keeps a PatternFill with its default settings.
            backgroundFill.Pattern = new PatternFill();

            Fill gray125Fill = new Fill();
            gray125Fill.Pattern = new PatternFill();
            // The second fill is the Gray125 pattern, inserted at index 1.
            gray125Fill.Pattern.Type = PatternType.Gray125;
            
            fills.Insert(0, backgroundFill);
            fills.Insert(1, gray125Fill);

        
            // All five sides are set to empty Border objects rather than left null.
            CellBorder border = new CellBorder();
            border.Left = new Border();
            border.Right = new Border();
            border.Top = new Border();
            border.Bottom = new Border();
            border.Diagonal = new Border();

            cellBorders.Insert(0, border);

            // The master format reuses the same font, fill and border instances that are already
            // in the lists. ToString's Contains checks therefore find them and add no duplicates.
            MasterCellFormat masterCellFormat = new MasterCellFormat();
            masterCellFormat.NumberFormatID = 0;
            masterCellFormat.Font = normalFont;
            masterCellFormat.Fill = backgroundFill;
            masterCellFormat.Border = border;

            masterCellFormats.Insert(0, masterCellFormat);

            CellFormat cellFormat = new CellFormat();
            cellFormat.NumberFormatID = 0;
            cellFormat.Font = normalFont;
            cellFormat.Fill = backgroundFill;
            cellFormat.Border = border;
            // The default cell format points at the default master format object itself, not at a
            // copy.
            cellFormat.MasterFormat = masterCellFormat;


            cellFormats.Insert(0, cellFormat);
        }

        /// <summary>
        /// Parses styleSheet XML bytes. The lists start empty here, so no defaults from the
        /// parameterless constructor are present. Sections may come in any order, but a section can
        /// only see what earlier sections have already added to this sheet.
        /// </summary>
        internal StyleSheet(byte[] content)
        {
            // The stream is disposed when parsing ends, so the reader must not be used after this
            // block.
            using (MemoryStream stream = new MemoryStream(content))
            {
                StyleReader reader = new StyleReader(stream);
                // Visits every node. Each start element in Namespaces.Main with a known section
                // name starts that section's handling.
                while (reader.XmlReader.Read())
                {
                    // Checked before the section dispatch below. The text returned by
                    // Namespaces.ReadXml is stored and later written back unchanged.
                    if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespaces.Main)
                    {
                        extLst = Namespaces.ReadXml(reader.XmlReader, null);
                    }

                    if(reader.XmlReader.IsStartElement())
                    {
                        // Each list section uses the same loop. It starts on the container element
                        // itself, builds one entry for each matching child, and stops at the
                        // container's end tag. For example, a self-closing numFmts element stops
                        // on the first pass and adds nothing.
                        if(reader.XmlReader.LocalName == "numFmts" && reader.XmlReader.NamespaceURI == Namespaces.Main)
                        {
                            do
                            {
                                if(reader.XmlReader.IsStartElement())
                                {
                                    if(reader.XmlReader.LocalName == "numFmt" && reader.XmlReader.NamespaceURI == Namespaces.Main)
                                    {
                                        // The entry's constructor reads its own attributes and
                                        // children from the shared reader, leaving the reader
                                        // wherever that constructor stops.
                                        NumberFormat numberFormat = new NumberFormat(reader);
                                        numberFormats.Add(numberFormat);
                                    }
                                }

                                // IsEmptyElement covers a self-closing container. NodeType covers
                                // the normal closing tag. Without this check the loop would read
                                // on into later sections.
                                if(reader.XmlReader.LocalName == "numFmts" && reader.XmlReader.NamespaceURI == Namespaces.Main && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                                {
                                    break;
                                }
                            }
                            while (reader.XmlReader.Read());
                        }
                        else if(reader.XmlReader.LocalName == "borders" && reader.XmlReader.NamespaceURI == Namespaces.Main)
                        {
                            do
                            {
                                if(reader.XmlReader.IsStartElement())
                                {
                                    if(reader.XmlReader.LocalName == "border" && reader.XmlReader.NamespaceURI == Namespaces.Main)
                                    {
                                        // Entries are appended in document order, so an entry's
                                        // list position matches its position in the XML.
                                        CellBorder cellBorder = new CellBorder(reader);
                                        cellBorders.Add(cellBorder);
                                    }
                                }

                                if(reader.XmlReader.LocalName == "borders" && reader.XmlReader.NamespaceURI == Namespaces.Main && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                                {
                                    break;
                                }
                            }
                            while (reader.XmlReader.Read());

                        }
                        else if(reader.XmlReader.LocalName == "fonts" && reader.XmlReader.NamespaceURI == Namespaces.Main)
                        {
                            // GetAttribute returns null when the attribute is missing. In that
                            // case ToString writes the fonts element without a defaultTableStyle
                            // attribute.
                            defaultTableStyle = reader.XmlReader.GetAttribute("defaultTableStyle", "");
                            do
                            {
                                if(reader.XmlReader.IsStartElement())
                                {
                                    if(reader.XmlReader.LocalName == "font" && reader.XmlReader.NamespaceURI == Namespaces.Main)
                                    {
                                        // Fonts are added in file order, so an index into this
                                        // list follows the XML order of font elements.
                                        Font font = new Font(reader);
                                        fonts.Add(font);
                                    }
                                }

                                if(reader.XmlReader.LocalName == "fonts" && reader.XmlReader.NamespaceURI == Namespaces.Main && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                                {
                                    break;
                                }
                            }
                            while (reader.XmlReader.Read());
                        }
                        else if(reader.XmlReader.LocalName == "fills" && reader.XmlReader.NamespaceURI == Namespaces.Main)
                        {
                            do
                            {
                                if(reader.XmlReader.IsStartElement())
                                {
                                    if(reader.XmlReader.LocalName == "fill" && reader.XmlReader.NamespaceURI == Namespaces.Main)
                                    {
                                        // Fills are appended in file order after any fills already
                                        // in the list.
                                        Fill fill = new Fill(reader);
                                        fills.Add(fill);
                                    }
                                }

                                if(reader.XmlReader.LocalName == "fills" && reader.XmlReader.NamespaceURI == Namespaces.Main && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                                {
                                    break;
                                }
                            }
                            while (reader.XmlReader.Read());
                        }
                        else if(reader.XmlReader.LocalName == "dxfs" && reader.XmlReader.NamespaceURI == Namespaces.Main)
                        {
                            // This flag records that a dxfs element existed, so an empty one
                            // survives a read and write round trip.
                            custumPalette = true;
                            do
                            {
                                if(reader.XmlReader.IsStartElement())
                                {
                                    if(reader.XmlReader.LocalName == "dxf" && reader.XmlReader.NamespaceURI == Namespaces.Main)
                                    {
                                        // Each dxf element becomes one Format, in file order.
                                        Format format = new Format(reader);
                                        formats.Add(format);
                                    }
                                }

                                if(reader.XmlReader.LocalName == "dxfs" && reader.XmlReader.NamespaceURI == Namespaces.Main && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                                {
                                    break;
                                }
                            }
                            while (reader.XmlReader.Read());
                        }
                        else if(reader.XmlReader.LocalName == "cellStyleXfs" && reader.XmlReader.NamespaceURI == Namespaces.Main)
                        {
                            do
                            {
                                if(reader.XmlReader.IsStartElement())
                                {
                                    if(reader.XmlReader.LocalName == "xf" && reader.XmlReader.NamespaceURI == Namespaces.Main)
                                    {
                                        // This sheet is passed in while it is still being filled.
                                        // At this point only sections that appeared earlier in the
                                        // XML are present in its lists.
                                        MasterCellFormat masterCellFormat = new MasterCellFormat(reader, this);
                                        masterCellFormats.Add(masterCellFormat);
                                    }
                                }

                                if(reader.XmlReader.LocalName == "cellStyleXfs" && reader.XmlReader.NamespaceURI == Namespaces.Main && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                                {
                                    break;
                                }
                            }
                            while (reader.XmlReader.Read());
                        }
                        else if(reader.XmlReader.LocalName == "cellXfs" && reader.XmlReader.NamespaceURI == Namespaces.Main)
                        {
                            do
                            {
                                if(reader.XmlReader.IsStartElement())
                                {
                                    if(reader.XmlReader.LocalName == "xf" && reader.XmlReader.NamespaceURI == Namespaces.Main)
                                    {
                                        // Cell formats are built with the same partly filled
                                        // sheet. Their position in the file relative to fonts,
                                        // fills and borders decides what is already there.
                                        CellFormat cellFormat = new CellFormat(reader, this);
                                        cellFormats.Add(cellFormat);
                                    }
                                }

                                if(reader.XmlReader.LocalName == "cellXfs" && reader.XmlReader.NamespaceURI == Namespaces.Main && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                                {
                                    break;
                                }
                            }
                            while (reader.XmlReader.Read());
                        }
                        else if(reader.XmlReader.LocalName == "tableStyles" && reader.XmlReader.NamespaceURI == Namespaces.Main)
                        {
                            // The TableStyles constructor consumes the section from the shared
                            // reader. A second tableStyles element would replace the first.
                            tableStyles = new TableStyles(reader, this);
                        }
                        else if (reader.XmlReader.LocalName == "colors" && reader.XmlReader.NamespaceURI == Namespaces.Main)
                        {
                            // As with tableStyles, a later colors element replaces an earlier one.
                            colors = new Colors(reader);
                        }
                        else if (reader.XmlReader.LocalName == "tableStyleCustom" && reader.XmlReader.NamespaceURI == Namespaces.Main)
                        {

                            // ReadOuterXml returns the element's full markup and moves the reader
                            // past the element.
                            string outerXml = reader.XmlReader.ReadOuterXml();

                            // An empty result leaves customTableStyle null, and nothing is written
                            // for it.
                            if (outerXml != null && outerXml.Length > 0)
                            {
                                customTableStyle = outerXml;
                            }
                        }
                        else if (reader.XmlReader.LocalName == "cellStyles" && reader.XmlReader.NamespaceURI == Namespaces.Main)
                        {
                            do
                            {
                                if(reader.XmlReader.IsStartElement())
                                {
                                    if(reader.XmlReader.LocalName == "cellStyle" && reader.XmlReader.NamespaceURI == Namespaces.Main)
                                    {
                                        // Cell styles are built with this sheet, so they can see
                                        // the master formats only if cellStyleXfs came earlier in
                                        // the file.
                                        CellStyle cellStyle = new CellStyle(reader, this);
                                        cellStyles.Add(cellStyle);
                                    }
                                }

                                if (reader.XmlReader.LocalName == "cellStyles" && reader.XmlReader.NamespaceURI == Namespaces.Main && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                                {
                                    break;
                                }
                            }
                            while (reader.XmlReader.Read());
                        }
                    }
                }

            }
        }

        public StyleSheet Clone()
        {
            // Starts from the parameterless constructor and empties the lists it fills, so the
            // copy holds only the cloned entries.
            StyleSheet styleSheet = new StyleSheet();
            styleSheet.fonts.Clear();
            styleSheet.fills.Clear();
            styleSheet.cellBorders.Clear();
            styleSheet.masterCellFormats.Clear();
            styleSheet.cellFormats.Clear();

            // Each entry is copied through its own Clone, and the order of every list is kept. The
            // numberFormats, formats and cellStyles lists need no clearing because the
            // parameterless constructor leaves them empty.
            foreach (CellBorder border in cellBorders)
            {
                styleSheet.cellBorders.Add(border.Clone());
            }

            foreach (CellStyle cellStyle in cellStyles)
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

            // Colors and table styles are copied only when present. Otherwise they stay null, as
            // the constructor leaves them.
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

            // Strings are immutable, so sharing these references with the source is enough.
            styleSheet.customTableStyle = customTableStyle;
            styleSheet.custumPalette = custumPalette;
            styleSheet.defaultTableStyle = defaultTableStyle;
            styleSheet.extLst = extLst;

            return styleSheet;
        }

        /// <summary>
        /// This method changes the sheet's own lists before it writes anything. Every border, fill,
        /// font, master format and number format that a cell format or cell style points at is
        /// appended if missing, as is every table style element's format. For example, a cell
        /// format whose Font is a new instance not yet in fonts raises the fonts count from 1 to 2.
        /// A second call adds nothing more.
        /// </summary>
        public override string ToString()
        {

            for (int i = 0; i < cellFormats.Count; i++)
            {
                 if (cellFormats[i].Border != null)
                {
                    // Contains relies on the element's equality. The same instance is always
                    // found, which is why shared objects are not duplicated.
                    if (!cellBorders.Contains(cellFormats[i].Border))
                    {
                        cellBorders.Add(cellFormats[i].Border);
                    }
                }

                if (cellFormats[i].Fill != null)
                {
                    if (!fills.Contains(cellFormats[i].Fill))
                    {
                        fills.Add(cellFormats[i].Fill);
                    }
                }

                 if (cellFormats[i].Font != null)
                {
                    if (!fonts.Contains(cellFormats[i].Font))
                    {
                        fonts.Add(cellFormats[i].Font);
                    }
                }

                 if (cellFormats[i].MasterFormat != null)
                {
                    if (!masterCellFormats.Contains(cellFormats[i].MasterFormat))
                    {
                        masterCellFormats.Add(cellFormats[i].MasterFormat);
                    }
                }

                if (cellFormats[i].NumberFormat != null)
                {
                    if (!numberFormats.Contains(cellFormats[i].NumberFormat))
                    {
                        numberFormats.Add(cellFormats[i].NumberFormat);
                    }
                }
            }
            // Master formats reached only through cell styles are added before the master format
            // pass below, so their fonts, fills, borders and number formats are collected as well.
            for (int i = 0; i < cellStyles.Count; i++)
            {


                 if (cellStyles[i].MasterCellFormat != null)
                {
                    if (!masterCellFormats.Contains(cellStyles[i].MasterCellFormat))
                    {
                        masterCellFormats.Add(cellStyles[i].MasterCellFormat);
                    }
                }
            }

            // Count is read again on each pass, so master formats added by the two loops above are
            // included.
            for (int i = 0; i < masterCellFormats.Count; i++)
            {
                if (masterCellFormats[i].Border != null)
                {
                    if (!cellBorders.Contains(masterCellFormats[i].Border))
                    {
                        cellBorders.Add(masterCellFormats[i].Border);
                    }
                }

                if (masterCellFormats[i].Fill != null)
                {
                    if (!fills.Contains(masterCellFormats[i].Fill))
                    {
                        fills.Add(masterCellFormats[i].Fill);
                    }
                }

                 if (masterCellFormats[i].Font != null)
                {
                    if (!fonts.Contains(masterCellFormats[i].Font))
                    {
                        fonts.Add(masterCellFormats[i].Font);
                    }
                }

                    if (masterCellFormats[i].NumberFormat != null)
                {
                    if (!numberFormats.Contains(masterCellFormats[i].NumberFormat))
                    {
                        numberFormats.Add(masterCellFormats[i].NumberFormat);
                    }
                }
            }

            // Formats used by table style elements go into formats, which is written as dxfs.
            if (tableStyles != null)
            {
                for (int i = 0; i < tableStyles.Styles.Count; i++)
                {
                    for (int j = 0; j < tableStyles.Styles[i].Elements.Count; j++)
                    {
                            if (tableStyles.Styles[i].Elements[j].Format != null)
                            {
                                if (!formats.Contains(tableStyles.Styles[i].Elements[j].Format))
                                {
                                    formats.Add(tableStyles.Styles[i].Elements[j].Format);
                                }
                            }
                        }
                }
            }


            // The initial capacity only reserves buffer space. Larger output still grows the
            // builder.
            StringBuilder stylesheetBuilder = new StringBuilder(16384);

            // The root element declares Namespaces.Main as the default namespace, so the child
            // sections written below need no prefix.
            stylesheetBuilder.Append("<styleSheet xmlns=\"" + Namespaces.Main + "\">");


            // Each list section is written only when it has entries. Its count attribute equals
            // the list's Count at write time.
            if (numberFormats.Count > 0)
            {
                stylesheetBuilder.Append("<numFmts count=\"" + numberFormats.Count.ToString() + "\">");

                for (int i = 0; i < numberFormats.Count; i++)
                {
                    stylesheetBuilder.Append(numberFormats[i].ToString());
                }

                stylesheetBuilder.Append("</numFmts>");
            }

            // Sections are written in a fixed order: numFmts, fonts, fills, borders, cellStyleXfs,
            // cellXfs, cellStyles, dxfs, tableStyles, colors, the raw custom table style, then the
            // raw extension list.
            if (fonts.Count > 0)
            {
                // The attribute is added only for a non-empty value, so both null and "" leave it
                // out.
                String defaultTableStyleText = (defaultTableStyle != null && defaultTableStyle.Length > 0 ? " defaultTableStyle=\"" + defaultTableStyle + "\"" : "");

                stylesheetBuilder.Append("<fonts count=\"" + fonts.Count + "\"" + defaultTableStyleText + ">");

                for (int i = 0; i < fonts.Count; i++)
                {
                    stylesheetBuilder.Append(fonts[i].ToString());
                }

                stylesheetBuilder.Append("</fonts>");
            }

            if (fills.Count > 0)
            {
                stylesheetBuilder.Append("<fills count=\"" + fills.Count + "\">");

                for (int i = 0; i < fills.Count; i++)
                {
                    stylesheetBuilder.Append(fills[i].ToString());
                }

                stylesheetBuilder.Append("</fills>");
            }

            if (cellBorders.Count > 0)
            {
                stylesheetBuilder.Append("<borders count=\"" + cellBorders.Count + "\">");

                for (int i = 0; i < cellBorders.Count; i++)
                {
                    stylesheetBuilder.Append(cellBorders[i].ToString());
                }

                stylesheetBuilder.Append("</borders>");
            }

            // For the parameterless default sheet this writes a count of 1, just as the fonts,
            // borders and cellXfs sections do. Fills get a count of 2.
            if (masterCellFormats.Count > 0)
            {
                stylesheetBuilder.Append("<cellStyleXfs count=\"" + masterCellFormats.Count + "\">");

                for (int i = 0; i < masterCellFormats.Count; i++)
                {
                    stylesheetBuilder.Append(masterCellFormats[i].ToString());
                }

                stylesheetBuilder.Append("</cellStyleXfs>");
            }

            if (cellFormats.Count > 0)
            {
                stylesheetBuilder.Append("<cellXfs count=\"" + cellFormats.Count + "\">");

                for (int i = 0; i < cellFormats.Count; i++)
                {
                    stylesheetBuilder.Append(cellFormats[i].ToString());
                }

                stylesheetBuilder.Append("</cellXfs>");
            }

            if (cellStyles.Count > 0)
            {
                stylesheetBuilder.Append("<cellStyles count=\"" + cellStyles.Count + "\">");

                for (int i = 0; i < cellStyles.Count; i++)
                {
                    stylesheetBuilder.Append(cellStyles[i].ToString());
                }

                stylesheetBuilder.Append("</cellStyles>");
            }

            if (formats.Count > 0)
            {
                stylesheetBuilder.Append("<dxfs count=\"" + formats.Count + "\">");

                for (int i = 0; i < formats.Count; i++)
                {
                    stylesheetBuilder.Append(formats[i].ToString());
                }

                stylesheetBuilder.Append("</dxfs>");
            }
            else if (custumPalette)
            {
                // Written only when the source XML had a dxfs element but no formats remain,
                // keeping the empty section in the output.
                stylesheetBuilder.Append("<dxfs count=\"0\"/>");
            }

            // Table styles and colors write themselves in full through their own ToString.
            if (tableStyles != null)
            {
                stylesheetBuilder.Append(tableStyles.ToString());
            }

            if (colors != null)
            {
                stylesheetBuilder.Append(colors.ToString());
            }

            // A null or empty custom table style adds nothing.
            if (customTableStyle != null)
            {
                if (customTableStyle.Length > 0)
                {
                    stylesheetBuilder.Append(customTableStyle);
                }
            }

            // A null extLst is treated like the empty default, so nothing is appended.
            stylesheetBuilder.Append(extLst != null ? extLst : "");

            stylesheetBuilder.Append("</styleSheet>");

            return stylesheetBuilder.ToString();
        }

        /// <summary>
        /// Each list property returns the live list, not a copy. Entries added or removed through
        /// it change what ToString and Clone see.
        /// </summary>
        public IList<CellBorder> CellBorders
        {
            get
            {
                return cellBorders;
            }
        }

        public IList<CellStyle> CellStyles
        {
            get
            {
                return cellStyles;
            }
        }

        public IList<MasterCellFormat> MasterCellFormats
        {
            get
            {
                return masterCellFormats;
            }
        }

        public IList<CellFormat> CellFormats
        {
            get
            {
                return cellFormats;
            }
        }

        public IList<Font> Fonts
        {
            get
            {
                return fonts;
            }
        }

        public IList<Fill> Fills
        {
            get
            {
                return fills;
            }
        }

        public IList<NumberFormat> NumberFormats
        {
            get
            {
                return numberFormats;
            }
        }

        public IList<Format> Formats
        {
            get
            {
                return formats;
            }
        }

        /// <summary>
        /// Setting null removes the colors section from the output.
        /// </summary>
        public Colors Colors
        {
            get
            {
                return colors;
            }
            set
            {
                colors = value;
            }
        }

        /// <summary>
        /// Setting null removes the tableStyles section, and ToString then collects no formats from
        /// table style elements.
        /// </summary>
        public TableStyles TableStyles
        {
            get
            {
                return tableStyles;
            }
            set
            {
                tableStyles = value;
            }
        }

    }
}
