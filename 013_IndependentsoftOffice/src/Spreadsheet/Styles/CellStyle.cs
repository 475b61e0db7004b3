/*
 * Holds one named cell style. It reads builtinId, customBuiltin, hidden, iLevel, name and xfId
 * from the reader's current element and writes them back as a self-closing cellStyle element. When
 * parsed, xfId is turned into an object from the style sheet's master cell formats; when written,
 * that object is turned back into an index through the current workbook's Styles. The integer
 * fields use -1 to mean missing, and the boolean fields are written only when true.
 */
using System;

namespace Independentsoft.Office.Spreadsheet.Styles
{
    public class CellStyle
    {
        /// <summary>
        /// A value of -1 in builtinID or outlineStyle makes ToString leave out the matching
        /// attribute.
        /// </summary>
        private int builtinID = -1;
        private bool isCustomBuiltin;
        private bool isHidden;
        private int outlineStyle = -1;
        private string name;
        private MasterCellFormat masterCellFormat;

        /// <summary>
        /// Creates a new <see cref="CellStyle"/> instance.
        /// </summary>
        public CellStyle()
        {
        }

        internal CellStyle(XmlStreamReader xmlReader, StyleSheet styleSheet)
        {
            Parse(xmlReader, styleSheet);
        }

        private void Parse(XmlStreamReader xmlReader, StyleSheet styleSheet)
        {
            string attributeValue = xmlReader.Reader.GetAttribute("builtinId");
            string attributeValue2 = xmlReader.Reader.GetAttribute("customBuiltin");
            string attributeValue3 = xmlReader.Reader.GetAttribute("hidden");
            string attributeValue4 = xmlReader.Reader.GetAttribute("iLevel");
            string attributeValue5 = xmlReader.Reader.GetAttribute("name");
            string attributeValue6 = xmlReader.Reader.GetAttribute("xfId");

            // Stored as read. This is null when there is no name attribute, and ToString then
            // skips the name.
            name = attributeValue5;

            if (attributeValue != null && attributeValue.Length > 0)
            {
                builtinID = int.Parse(attributeValue);
            }

            if (attributeValue2 != null && attributeValue2.Length > 0)
            {
                isCustomBuiltin = Util.ParseBool(attributeValue2);
            }

            if (attributeValue3 != null && attributeValue3.Length > 0)
            {
                isHidden = Util.ParseBool(attributeValue3);
            }

            if (attributeValue4 != null && attributeValue4.Length > 0)
            {
                outlineStyle = int.Parse(attributeValue4);
            }

            // An xfId at or past the end of MasterCellFormats leaves masterCellFormat null, so the
            // style loses its xfId on output.
            if (attributeValue6 != null && attributeValue6.Length > 0)
            {
                int masterCellStyleId = int.Parse(attributeValue6);

                if (masterCellStyleId < styleSheet.MasterCellFormats.Count)
                {
                    masterCellFormat = styleSheet.MasterCellFormats[masterCellStyleId];
                }
            }

            // Advances until the reader is on the cellStyle end tag or on an empty cellStyle
            // element. For a self-closing element the first check already matches, and nothing is
            // read.
            while (true)
            {
                if (xmlReader.Reader.LocalName == "cellStyle" && xmlReader.Reader.NamespaceURI == Namespace.NS && (xmlReader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || (xmlReader.Reader.IsEmptyElement)))
                {
                    break;
                }

                xmlReader.Reader.Read();
            }
        }

        /// <summary>
        /// Unlike CellFormat.Clone, the master format is taken from MasterCellFormat.Clone instead
        /// of being shared by reference.
        /// </summary>
        public CellStyle Clone()
        {
            CellStyle copy = new CellStyle();

            copy.builtinID = builtinID;
            copy.isCustomBuiltin = isCustomBuiltin;
            copy.isHidden = isHidden;
            copy.outlineStyle = outlineStyle;
            copy.name = name;

            if (masterCellFormat != null)
            {
                copy.masterCellFormat = masterCellFormat.Clone();
            }

            return copy;
        }

        /// <summary>
        /// The name goes through Util.EscapeString because it is free text placed inside an
        /// attribute value. The numeric fields are written as they are.
        /// </summary>
        public override string ToString()
        {
            SpreadsheetContext context = SpreadsheetContext.GetCurrent();

            string attributes = "";

            if (builtinID > -1)
            {
                attributes += " builtinId=\"" + builtinID + "\"";
            }

            if (isCustomBuiltin)
            {
                attributes += " customBuiltin=\"1\"";
            }

            if (isHidden)
            {
                attributes += " hidden=\"1\"";
            }

            if (outlineStyle > -1)
            {
                attributes += " iLevel=\"" + outlineStyle + "\"";
            }

            if (name != null)
            {
                attributes += " name=\"" + Util.EscapeString(name) + "\"";
            }

            // xfId needs a workbook in the current SpreadsheetContext and an entry found by
            // IndexOf. Otherwise it is left out without any error.
            if (masterCellFormat != null && context.Workbook != null)
            {
                int masterXfIndex = context.Workbook.Styles.MasterCellFormats.IndexOf(masterCellFormat);

                if (masterXfIndex > -1)
                {
                    attributes += " xfId=\"" + masterXfIndex + "\"";
                }

            }

            return "<cellStyle" + attributes + "/>";
        }

        /// <summary>
        /// Gets or sets id.
        /// </summary>
        public int ID
        {
            get
            {
                // Backs the builtinId attribute, which is written only when the value is above -1.
                return builtinID;
            }
            set
            {
                builtinID = value;
            }
        }

        /// <summary>
        /// Gets or sets if it is a custom builtin style.
        /// </summary>
        public bool IsCustomBuiltin
        {
            get
            {
                return isCustomBuiltin;
            }
            set
            {
                isCustomBuiltin = value;
            }
        }

        /// <summary>
        /// Gets or sets if the style is hidden.
        /// </summary>
        public bool IsHidden
        {
            get
            {
                return isHidden;
            }
            set
            {
                isHidden = value;
            }
        }

        /// <summary>
        /// Gets or sets an irecord indicating this style shall be displayed a specific number of times in the outline.
        /// </summary>
        public int OutlineStyle
        {
            get
            {
                // Written as the iLevel attribute when above -1.
                return outlineStyle;
            }
            set
            {
                outlineStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets name.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Gets or sets <see cref="MasterCellFormat"/>.
        /// </summary>
        public MasterCellFormat MasterCellFormat
        {
            get
            {
                return masterCellFormat;
            }
            set
            {
                masterCellFormat = value;
            }
        }
    }
}
