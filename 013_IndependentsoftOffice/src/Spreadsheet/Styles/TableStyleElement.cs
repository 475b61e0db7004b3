/*
 * Describes one part of a table style: its type, an optional band size and a link to a
 * differential format. Parse turns the dxfId index into a Format object from the style sheet's
 * list when the index fits. ToString goes the other way and looks that object up again in the
 * current workbook's Formats. Because the index is recomputed from the object, the written dxfId
 * reflects where that Format sits at write time, not where it sat when it was read.
 */
using System;

namespace Independentsoft.Office.Spreadsheet.Styles
{
    public class TableStyleElement
    {
        private Format format;
        /// <summary>
        /// -1 means no dxfId; the field can also hold a parsed index for which no Format was
        /// resolved.
        /// </summary>
        private int formatID = -1;
        /// <summary>
        /// -1 leaves out the size attribute on output.
        /// </summary>
        private int bandSize = -1;
        private TableStyleType type = TableStyleType.None;

        public TableStyleElement()
        {

        }

		internal TableStyleElement(EventReader reader, StyleSheet workbook)
        {
            Parse(reader, workbook);
        }

		private void Parse(EventReader reader, StyleSheet workbook)
		{
            string dxfIdString = reader.WpxlReader.GetAttribute("dxfId");

            if (dxfIdString != null && dxfIdString.Length > 0)
            {
                formatID = int.Parse(dxfIdString);

                // Example: with four formats, dxfId="2" links Formats[2], while dxfId="7" leaves
                // format null but keeps formatID 7, which ToString then writes back unchanged.
                if (formatID < workbook.Formats.Count)
                {
                    format = workbook.Formats[formatID];
                }
            }

            string bandSizeString = reader.WpxlReader.GetAttribute("size");

            if (bandSizeString != null && bandSizeString.Length > 0)
            {
                bandSize = int.Parse(bandSizeString);
            }

            string typeString = reader.WpxlReader.GetAttribute("type");

            if (typeString != null && typeString.Length > 0)
            {
                type = Util.ParseTableStyleType(typeString);
            }

            // Any child nodes are skipped; the loop only advances to the element's end tag, or
            // stops at once on a self-closing element.
            while (!(reader.WpxlReader.LocalName == "tableStyleElement" && reader.WpxlReader.NamespaceURI == Constants.schemaMain && (reader.WpxlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.WpxlReader.IsEmptyElement)))
            {
				reader.WpxlReader.Read();
			}
		}

		public TableStyleElement Clone()
		{
			TableStyleElement copy = new TableStyleElement();

            copy.formatID = formatID;
            copy.bandSize = bandSize;
            copy.type = type;

            // The format is cloned rather than shared, so the copy links a separate Format object.
            if (format != null)
            {
                copy.format = format.Clone();
            }
			
			return copy;
		}

		public override string ToString()
		{
            SpreadsheetContext context = SpreadsheetContext.GetCurrent();

			string attributes = "";

            // When both a format and a workbook exist, the index is recomputed and stored back
            // into formatID, so FormatID changes whenever ToString runs; if the format is not in
            // the list, IndexOf gives -1 and dxfId is omitted.
            if (format != null && context.Workbook != null)
            {
                formatID = context.Workbook.Styles.Formats.IndexOf(format);

                if (formatID > -1)
                {
                    attributes += " dxfId=\"" + formatID + "\"";
                }
            }
            else
            {
                if (formatID > -1)
                {
                    attributes += " dxfId=\"" + formatID + "\"";
                }
            }

            if (bandSize > -1)
            {
                attributes += " size=\"" + bandSize + "\"";
            }

            if (type != TableStyleType.None)
            {
                attributes += " type=\"" + Util.TableStyleTypeToString(type) + "\"";
            }

            // Always written self-closing, consistent with the parser, which ignores children.
            return "<x:tableStyleElement" + attributes + "/>";
		}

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

        public Format Format
        {
            get
            {
                return format;
            }
            set
            {
                format = value;
            }
        }
	}
}
