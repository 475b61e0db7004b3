/*
 * Models one xf entry of a stylesheet's cell format table: it reads the entry from XML and writes
 * it back as an xf element. Parse resolves the borderId, fillId, fontId and xfId attributes by
 * position in the StyleSheet's tables, which must already be loaded, and matches numFmtId against
 * number format IDs. It then scans child elements for alignment and protection. ToString works in
 * reverse, looking up each referenced object's position in the current workbook's Styles tables
 * through SpreadsheetContext, so a referenced object must be in those tables for its attribute to
 * be written. The apply flags are nullable so that only flags that were read or set are written
 * out.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet.Styles
{
    /// <summary>
    /// Holds references to shared style table entries (border, fill, font, number format, master
    /// format) plus its own alignment and protection, which are written inline as child elements.
    /// </summary>
    public class CellFormat
    {
        private CellAlignment alignment;
        private Protection protection;
        /// <summary>
        /// Null means the attribute was absent and was never set, and ToString then omits it; the
        /// public getters report null as false.
        /// </summary>
        private bool? applyAlignment;
        private bool? applyBorder;
        private bool? applyFill;
        private bool? applyFont;
        private bool? applyNumberFormat;
        private bool? applyProtection;
        /// <summary>
        /// -1 means no number format ID; ToString writes numFmtId from this field only when it is
        /// above -1.
        /// </summary>
        private int numberFormatId = -1;
        private bool hasPivotButton;
        private bool hasQuotePrefix;
        private CellBorder border;
        private Fill fill;
        private Font font;
        private NumberFormat numberFormat;
        /// <summary>
        /// Resolved from the xfId attribute by position in the stylesheet's MasterCellFormats.
        /// </summary>
        private MasterCellFormat masterCellFormat;

        /// <summary>
        /// Creates a new <see cref="CellFormat"/> instance.
        /// </summary>
        public CellFormat()
        {
        }

        /// <summary>
        /// The reader must be positioned on the xf start element, because Parse reads attributes
        /// from the current node before it moves on.
        /// </summary>
        internal CellFormat(XmlStreamReader xmlReader, StyleSheet styleSheet)
        {
            Parse(xmlReader, styleSheet);
        }

        private void Parse(XmlStreamReader xmlReader, StyleSheet styleSheet)
        {
            // All attributes are captured before the child loop below, because each Read moves the
            // reader off the xf element and its attributes become unreachable.
            string attributeValue2 = xmlReader.Reader.GetAttribute("borderId");
            string attributeValue3 = xmlReader.Reader.GetAttribute("fillId");
            string attributeValue4 = xmlReader.Reader.GetAttribute("fontId");
            string attributeValue5 = xmlReader.Reader.GetAttribute("numFmtId");
            string attributeValue6 = xmlReader.Reader.GetAttribute("pivotButton");
            string attributeValue7 = xmlReader.Reader.GetAttribute("quotePrefix");
            string attributeValue8 = xmlReader.Reader.GetAttribute("applyAlignment");
            string attributeValue9 = xmlReader.Reader.GetAttribute("applyBorder");
            string attributeValue10 = xmlReader.Reader.GetAttribute("applyFill");
            string attributeValue11 = xmlReader.Reader.GetAttribute("applyFont");
            string attributeValue12 = xmlReader.Reader.GetAttribute("applyNumberFormat");
            string attributeValue13 = xmlReader.Reader.GetAttribute("applyProtection");
            string attributeValue14 = xmlReader.Reader.GetAttribute("xfId");

            // An empty attribute value is treated like a missing one, so the field stays null
            // rather than being parsed.
            if (attributeValue8 != null && attributeValue8.Length > 0)
            {
                applyAlignment = Util.ParseBool(attributeValue8);
            }

            if (attributeValue9 != null && attributeValue9.Length > 0)
            {
                applyBorder = Util.ParseBool(attributeValue9);
            }

            if (attributeValue10 != null && attributeValue10.Length > 0)
            {
                applyFill = Util.ParseBool(attributeValue10);
            }

            if (attributeValue11 != null && attributeValue11.Length > 0)
            {
                applyFont = Util.ParseBool(attributeValue11);
            }

            if (attributeValue12 != null && attributeValue12.Length > 0)
            {
                applyNumberFormat = Util.ParseBool(attributeValue12);
            }

            if (attributeValue13 != null && attributeValue13.Length > 0)
            {
                applyProtection = Util.ParseBool(attributeValue13);
            }

            if (attributeValue2 != null && attributeValue2.Length > 0)
            {
                // Indices are positional: with two borders in the table, borderId="1" picks the
                // second and borderId="2" fails the bound check, leaving border null. Text that is
                // not a number makes int.Parse throw a FormatException.
                int borderIndex = int.Parse(attributeValue2);

                if (borderIndex < styleSheet.CellBorders.Count)
                {
                    border = styleSheet.CellBorders[borderIndex];
                }
            }

            if (attributeValue3 != null && attributeValue3.Length > 0)
            {
                int fillIndex = int.Parse(attributeValue3);

                if (fillIndex < styleSheet.Fills.Count)
                {
                    fill = styleSheet.Fills[fillIndex];
                }
            }

            if (attributeValue4 != null && attributeValue4.Length > 0)
            {
                int fontIndex = int.Parse(attributeValue4);

                if (fontIndex < styleSheet.Fonts.Count)
                {
                    font = styleSheet.Fonts[fontIndex];
                }
            }

            if (attributeValue5 != null && attributeValue5.Length > 0)
            {
                // The raw ID is kept even when no entry matches. For example, numFmtId="14" with
                // no custom format of ID 14 leaves numberFormat null and numberFormatId at 14, so
                // ToString still writes numFmtId="14".
                numberFormatId = int.Parse(attributeValue5);

                // numFmtId is matched against each format's ID in NumberFormats.
                for (int i = 0; i < styleSheet.NumberFormats.Count; i++)
                {
                    if (styleSheet.NumberFormats[i].ID == numberFormatId)
                    {
                        numberFormat = styleSheet.NumberFormats[i];
                        break;
                    }
                }
            }

            if (attributeValue6 != null && attributeValue6.Length > 0)
            {
                hasPivotButton = Util.ParseBool(attributeValue6);
            }

            if (attributeValue7 != null && attributeValue7.Length > 0)
            {
                hasQuotePrefix = Util.ParseBool(attributeValue7);
            }

            if (attributeValue14 != null && attributeValue14.Length > 0)
            {
                // Same positional lookup as border, fill and font; an index past the end leaves
                // masterCellFormat null.
                int masterCellIndex = int.Parse(attributeValue14);

                if (masterCellIndex < styleSheet.MasterCellFormats.Count)
                {
                    masterCellFormat = styleSheet.MasterCellFormats[masterCellIndex];
                }
            }

            // The loop ends at the end of this xf element (or an empty xf), or at the end of the
            // enclosing cellXfs element. Alignment and protection children are read on the way.
            while (true)
            {
                // IsStartElement first moves past whitespace and other non-content nodes, so the
                // name tests that follow see the next real element.
                if (xmlReader.Reader.IsStartElement() && xmlReader.Reader.LocalName == "alignment" && xmlReader.Reader.NamespaceURI == Namespace.NS)
                {
                    // CellAlignment reads from the same reader, so the reader's position
                    // afterwards depends on that constructor before the exit test below runs.
                    alignment = new CellAlignment(xmlReader);
                }
                else if (xmlReader.Reader.IsStartElement())
                {
                    if (xmlReader.Reader.LocalName == "protection" && xmlReader.Reader.NamespaceURI == Namespace.NS)
                    {
                        protection = new Protection(xmlReader);
                    }
                }

                // On the first pass the reader is on the xf start tag; an empty xf stops here at
                // once, while a non-empty one is neither empty nor an end tag and continues.
                // Because the name must be xf or cellXfs, an empty alignment or protection child
                // does not end the loop.
                if ((xmlReader.Reader.LocalName == "xf" || xmlReader.Reader.LocalName == "cellXfs") && xmlReader.Reader.NamespaceURI == Namespace.NS && (xmlReader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || (xmlReader.Reader.IsEmptyElement)))
                {
                    break;
                }

                // Advances one node at a time. Child elements other than alignment and protection
                // are passed over without being stored.
                xmlReader.Reader.Read();
            }
        }

        /// <summary>
        /// Produces an independent format whose alignment and protection can be edited without
        /// affecting the source.
        /// </summary>
        public CellFormat Clone()
        {
            CellFormat copy = new CellFormat();

            if (alignment != null)
            {
                copy.alignment = alignment.Clone();
            }

            if (protection != null)
            {
                copy.protection = protection.Clone();
            }

            // The nullable state is copied as it is, so the clone writes exactly the same apply
            // attributes as the source.
            copy.applyAlignment = applyAlignment;
            copy.applyBorder = applyBorder;
            copy.applyFill = applyFill;
            copy.applyFont = applyFont;
            copy.applyNumberFormat = applyNumberFormat;
            copy.applyProtection = applyProtection;
            copy.hasPivotButton = hasPivotButton;
            copy.hasQuotePrefix = hasQuotePrefix;
            copy.numberFormatId = numberFormatId;

            // Table references are assigned directly rather than cloned, so the copy points at the
            // same border, fill, font and format entries the source does.
            if (border != null)
            {
                copy.border = border;
            }

            if (fill != null)
            {
                copy.fill = fill;
            }

            if (font != null)
            {
                copy.font = font;
            }

            if (numberFormat != null)
            {
                copy.numberFormat = numberFormat;
            }

            if (masterCellFormat != null)
            {
                copy.masterCellFormat = masterCellFormat;
            }

            return copy;
        }

        /// <summary>
        /// Each reference is written as its position in the current workbook's tables, except the
        /// number format, which is written by its ID. A reference not found there, or a missing
        /// workbook, omits the attribute.
        /// </summary>
        public override string ToString()
        {
            // The current context supplies the workbook whose style tables turn references into
            // positions, so ToString gives different output depending on which workbook is
            // current.
            SpreadsheetContext context = SpreadsheetContext.GetCurrent();

            // Attributes are appended in a fixed order: numFmtId, fontId, fillId, borderId, xfId,
            // quotePrefix, pivotButton, then the apply flags.
            string attributes = "";

            if (numberFormat != null && context.Workbook != null)
            {
                // Writes the format's ID when the format is in the list; otherwise numFmtId is left out.
                int numberFormatIndex = context.Workbook.Styles.NumberFormats.IndexOf(numberFormat);

                if (numberFormatIndex > -1)
                {
                    attributes += " numFmtId=\"" + numberFormat.ID + "\"";
                }
            }
            else if (numberFormatId > -1)
            {
                attributes += " numFmtId=\"" + numberFormatId + "\"";
            }

            if (font != null)
            {
                if (context.Workbook != null)
                {
                    // The written ID is the position, not any ID on the font: if the font is the
                    // third entry in Fonts, fontId="2" is written.
                    int fontIndex = context.Workbook.Styles.Fonts.IndexOf(font);

                    if (fontIndex > -1)
                    {
                        attributes += " fontId=\"" + fontIndex + "\"";
                    }
                }
            }

            if (fill != null)
            {
                if (context.Workbook != null)
                {
                    int fillIndex = context.Workbook.Styles.Fills.IndexOf(fill);

                    if (fillIndex > -1)
                    {
                        attributes += " fillId=\"" + fillIndex + "\"";
                    }
                }
            }

            if (border != null)
            {
                if (context.Workbook != null)
                {
                    int borderIndex = context.Workbook.Styles.CellBorders.IndexOf(border);

                    if (borderIndex > -1)
                    {
                        attributes += " borderId=\"" + borderIndex + "\"";
                    }
                }
            }

            if (masterCellFormat != null)
            {
                if (context.Workbook != null)
                {
                    int masterXfIndex = context.Workbook.Styles.MasterCellFormats.IndexOf(masterCellFormat);

                    if (masterXfIndex > -1)
                    {
                        attributes += " xfId=\"" + masterXfIndex + "\"";
                    }
                }
            }

            // Only true is written; false is left out, and Parse leaves the field false when the
            // attribute is missing.
            if (hasQuotePrefix)
            {
                attributes += " quotePrefix=\"1\"";
            }

            if (hasPivotButton)
            {
                attributes += " pivotButton=\"1\"";
            }

            // The nullable flag is written as "1" or "0" whenever it has a value, so an explicit
            // false set through the property still appears as applyNumberFormat="0".
            if (applyNumberFormat != null)
            {
                attributes += " applyNumberFormat=\"" + ((bool)applyNumberFormat ? "1" : "0") + "\"";
            }

            if (applyFont != null)
            {
                attributes += " applyFont=\"" + ((bool)applyFont ? "1" : "0") + "\"";
            }

            if (applyFill != null)
            {
                attributes += " applyFill=\"" + ((bool)applyFill ? "1" : "0") + "\"";
            }

            if (applyBorder != null)
            {
                attributes += " applyBorder=\"" + ((bool)applyBorder ? "1" : "0") + "\"";
            }

            if (applyAlignment != null)
            {
                attributes += " applyAlignment=\"" + ((bool)applyAlignment ? "1" : "0") + "\"";
            }

            if (applyProtection != null)
            {
                attributes += " applyProtection=\"" + ((bool)applyProtection ? "1" : "0") + "\"";
            }

            // An explicit closing tag is always written, even with no children, giving for example
            // <xf numFmtId="0"></xf>.
            string innerXml = "<xf" + attributes + ">";

            if (alignment != null)
            {
                // Alignment comes before protection, the same order the children are written in
                // every time.
                innerXml += alignment.ToString();
            }

            if (protection != null)
            {
                innerXml += protection.ToString();
            }

            innerXml += "</xf>";

            return innerXml;
        }

        /// <summary>
        /// Gets or sets <see cref="Alignment"/>.
        /// </summary>
        public CellAlignment Alignment
        {
            get
            {
                return alignment;
            }
            set
            {
                alignment = value;
            }
        }

        /// <summary>
        /// Gets or sets <see cref="Spreadsheet.Styles.Protection"/>.
        /// </summary>
        public Protection Protection
        {
            get
            {
                return protection;
            }
            set
            {
                protection = value;
            }
        }

        /// <summary>
        /// Gets or sets if alignment should be applied.
        /// </summary>
        public bool ApplyAlignment
        {
            get
            {
                // Returns false both when the flag is false and when it was never set.
                return applyAlignment.GetValueOrDefault();
            }
            set
            {
                // Assigning any value, false included, makes the flag non-null, so ToString will
                // then write it.
                applyAlignment = value;
            }
        }

        /// <summary>
        /// Gets or sets if border should be applied.
        /// </summary>
        public bool ApplyBorder
        {
            get
            {
                return applyBorder.GetValueOrDefault();
            }
            set
            {
                applyBorder = value;
            }
        }

        /// <summary>
        /// Gets or sets if fill should be applied.
        /// </summary>
        public bool ApplyFill
        {
            get
            {
                return applyFill.GetValueOrDefault();
            }
            set
            {
                applyFill = value;
            }
        }

        /// <summary>
        /// Gets or sets if font should be applied.
        /// </summary>
        public bool ApplyFont
        {
            get
            {
                return applyFont.GetValueOrDefault();
            }
            set
            {
                applyFont = value;
            }
        }

        /// <summary>
        /// Gets or sets if number format should be applied.
        /// </summary>
        public bool ApplyNumberFormat
        {
            get
            {
                return applyNumberFormat.GetValueOrDefault();
            }
            set
            {
                applyNumberFormat = value;
            }
        }

        /// <summary>
        /// Gets or sets if protection should be applied.
        /// </summary>
        public bool ApplyProtection
        {
            get
            {
                return applyProtection.GetValueOrDefault();
            }
            set
            {
                applyProtection = value;
            }
        }

        /// <summary>
        /// Gets or sets if cell has pivot button.
        /// </summary>
        public bool HasPivotButton
        {
            get
            {
                return hasPivotButton;
            }
            set
            {
                hasPivotButton = value;
            }
        }

        /// <summary>
        /// Gets or sets if cell has a quote prefix.
        /// </summary>
        public bool HasQuotePrefix
        {
            get
            {
                return hasQuotePrefix;
            }
            set
            {
                hasQuotePrefix = value;
            }
        }

        /// <summary>
        /// Gets or sets numeric identifier of a number format
        /// </summary>
        public int NumberFormatID
        {
            // Holds the raw ID from numFmtId or from the NumberFormat setter, and is -1 when
            // neither supplied one.
            get
            {
                return numberFormatId;
            }
            set
            {
                // Changing only the ID leaves NumberFormat as it is; when that object is non-null
                // and a workbook is current, ToString writes the object's ID and not this one.
                numberFormatId = value;
            }
        }

        /// <summary>
        /// Gets or sets <see cref="Border"/>.
        /// </summary>
        public CellBorder Border
        {
            get
            {
                return border;
            }
            set
            {
                // The assigned border must also be present in the current workbook's CellBorders
                // table, or ToString leaves borderId out.
                border = value;
            }
        }

        /// <summary>
        /// Gets or sets <see cref="Spreadsheet.Styles.Fill"/>.
        /// </summary>
        public Fill Fill
        {
            get
            {
                return fill;
            }
            set
            {
                fill = value;
            }
        }

        /// <summary>
        /// Gets or sets <see cref="Spreadsheet.Styles.Font"/>.
        /// </summary>
        public Font Font
        {
            get
            {
                return font;
            }
            set
            {
                font = value;
            }
        }

        /// <summary>
        /// Gets or sets <see cref="NumberFormat"/>.
        /// </summary>
        public NumberFormat NumberFormat
        {
            get
            {
                return numberFormat;
            }
            set
            {
                // Keeps numberFormatId in step with the object. Assigning null skips this, so the
                // previous ID stays and ToString writes it through the fallback branch.
                if (value != null)
                {
                    numberFormatId = value.ID;
                }

                numberFormat = value;
            }
        }

        /// <summary>
        /// Gets or sets <see cref="MasterCellFormat"/>.
        /// </summary>
        public MasterCellFormat MasterFormat
        {
            get
            {
                return masterCellFormat;
            }
            set
            {
                // As with the other table references, the master format is written as its position
                // in the current workbook's MasterCellFormats table and left out when absent.
                masterCellFormat = value;
            }
        }
    }
}
