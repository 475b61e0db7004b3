/*
 * Reads one tableStyleElement's dxfId, size and type attributes, resolves dxfId to a differential
 * Format from the style sheet, and writes the element back as a self-closing XML tag. In
 * serialization, a held Format takes priority: its position in the shared workbook's Formats list
 * becomes the id. The stored id is used only when there is no Format or no shared workbook. A
 * value of -1 for the id or band size, or None for the type, means the attribute is left out.
 */
using System;
using System.Xml;

///NameSpace Independentsoft.Office.Spreadsheet.Styles
#pragma warning disable 1591

namespace Independentsoft.Office.Spreadsheet.Styles
{
    /// <summary>
    /// Defines an element of custom table cell formatting.(SML)
    /// </summary>
    public class TableStyleElement
    {
        /// <summary>
        /// Stays null when dxfId is missing or is not less than the count of the style sheet's
        /// Formats list.
        /// </summary>
        private Format format;
        /// <summary>
        /// -1 means no dxfId was read or set.
        /// </summary>
        private int formatID = -1;
        private int bandSize = -1;
        private TableStyleType type = TableStyleType.None;

        /// <summary>
        /// Constructor
        /// </summary>
        public TableStyleElement()
        {

        }

        internal TableStyleElement(InternalXmlReader reader, StyleSheet styleSheet)
        {
            Parse(reader, styleSheet);
        }

        /// <summary>
        /// Expects the reader on this element's start tag, so attributes are read before the loop
        /// moves it. A non-numeric dxfId or size makes Int32.Parse throw.
        /// </summary>
        private void Parse(InternalXmlReader reader, StyleSheet styleSheet)
        {
            string name = "tableStyleElement";

            string formatIDString = reader.XmlReader.GetAttribute("dxfId");
            string bandSizeString = reader.XmlReader.GetAttribute("size");
            string typeString = reader.XmlReader.GetAttribute("type");

            if (formatIDString != null && formatIDString.Length > 0)
            {
                formatID = Int32.Parse(formatIDString);

                // For example, dxfId="3" with five formats picks Formats[3]. With only three
                // formats, format stays null but formatID keeps 3, so ToString still writes
                // dxfId="3".
                if (formatID < styleSheet.Formats.Count)
                {
                    format = styleSheet.Formats[formatID];
                }
            }

            if (bandSizeString != null && bandSizeString.Length > 0)
            {
                bandSize = Int32.Parse(bandSizeString);
            }

            if (typeString != null && typeString.Length > 0)
            {
                type = SpreadsheetEnumUtil.ParseTableStyleType(typeString);
            }

            while (true)
            {
                // Stops on the closing tag, or on the start tag itself when it is self-closing, so
                // the caller's loop resumes from this node. Any child content is skipped.
                if (reader.XmlReader.LocalName == name && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates clone of table style element object.
        /// </summary>
        /// <returns>A table style element object that is a clone of the current instance.</returns>
        public TableStyleElement Clone()
        {
            TableStyleElement element = new TableStyleElement();

            element.formatID = formatID;
            element.bandSize = bandSize;
            element.type = type;

            // The clone gets its own Format copy instead of sharing the reference.
            if (format != null)
            {
                element.format = format.Clone();
            }

            return element;
        }

        /// <summary>
        /// Returns a XML string of the table style element object.
        /// </summary>
        /// <returns>XML string of the table style element object</returns>
        public override string ToString()
        {
            SharedSpreadsheet sharedSpreadsheet = SharedSpreadsheet.GetInstance();

            string formatID1 = "";
            string bandSize1 = "";
            string type1 = "";
            
            // The index found here overwrites the formatID field. For example, a format at
            // position 2 writes dxfId="2". A format not found in the list yields -1, which drops
            // the attribute and leaves formatID at -1.
            if (format != null && sharedSpreadsheet.Workbook != null)
            {
                formatID = sharedSpreadsheet.Workbook.Styles.Formats.IndexOf(format);

                if (formatID > -1)
                {
                    formatID1 = " dxfId=\"" + formatID.ToString() + "\"";
                }
            }
            else if (formatID > -1)
            {
                formatID1 = " dxfId=\"" + formatID.ToString() + "\"";
            }

            if (bandSize > -1)
            {
                bandSize1 = " size=\"" + bandSize.ToString() + "\"";
            }

            if (type != TableStyleType.None)
            {
                type1 = " type=\"" + SpreadsheetEnumUtil.ParseTableStyleType(type) + "\"";
            }

            return "<tableStyleElement" + formatID1 + bandSize1 + type1 + "/>";
        }

        /// <summary>
        /// Differential formatting style ID.
        /// </summary>
        public int FormatID
        {
            get
            {
                return formatID;
            }

            set
            {
                formatID = value;
            }
        }

        /// <summary>
        /// Specifies the number of stripes in the current band element.
        /// </summary>
        public int BandSize
        {
            get
            {
                return bandSize;
            }

            set
            {
                bandSize = value;
            }
        }

        /// <summary>
        /// Indicates the element to which this tableStyleElement applies.
        /// </summary>
        public TableStyleType Type
        {
            get
            {
                return type;
            }

            set
            {
                type = value;
            }
        }

        /// <summary>
        /// Formatting style.
        /// </summary>
        public Format Format
        {
            get { return format; }
            set { format = value; }
        }
    }
}
#pragma warning restore 1591
