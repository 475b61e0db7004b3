/*
 * Holds one table:label-range element. The XML constructor reads the label range address, the data
 * range address and an optional orientation from the start element's attributes, then skips
 * forward to the element's end. ToString writes them back as a self-closing element. Clone copies
 * the three values; strings are immutable and orientation is an enum, so the copy is independent.
 */
using System.Xml;

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Represents the label ranges of a data pilot field. 
	/// </summary>
	public class LabelRange
    {
        private string labelCellRangeAddress;
        private string dataCellRangeAddress;
        /// <summary>
        /// Keeps the enum's default value until an orientation attribute is parsed or assigned.
        /// ToString writes it only when it differs from NotSet.
        /// </summary>
        private LabelRangeOrientation orientation;

        public LabelRange()
        {
        }

        internal LabelRange(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string startElementLocalName = "label-range";
            string startElementNamespaceUri = "urn:oasis:names:tc:opendocument:xmlns:table:1.0";

            labelCellRangeAddress = reader.XmlReader.GetAttribute("label-cell-range-address", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            dataCellRangeAddress = reader.XmlReader.GetAttribute("data-cell-range-address", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
			// An absent or empty attribute leaves orientation unchanged, so the enum parser never
			// receives an empty string.
			string orientationString = reader.XmlReader.GetAttribute("orientation", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
			if (orientationString != null && orientationString.Length > 0)
			{
				orientation = EnumUtil.ParseLabelRangeOrientation(orientationString);
			}

            // No child of label-range is kept, so this loop only skips to the end tag, or stops at
            // once when the element is self-closing.
            while (true)
            {
                if (reader.XmlReader.LocalName == startElementLocalName && reader.XmlReader.NamespaceURI == startElementNamespaceUri && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

		public LabelRange Clone()
		{
            LabelRange clone = new LabelRange();
            clone.dataCellRangeAddress = dataCellRangeAddress;
            clone.labelCellRangeAddress = labelCellRangeAddress;
            clone.orientation = orientation;
            return clone;
		}

        public override string ToString()
        {
            // Both addresses are required. If either one is null or empty, the whole element is
            // dropped and an empty string is returned, whatever the orientation is.
            if (labelCellRangeAddress == null || labelCellRangeAddress.Length == 0)
            {
                return "";
            }

            if (dataCellRangeAddress == null || dataCellRangeAddress.Length == 0)
            {
                return "";
            }

            string attributes = "";
            if (labelCellRangeAddress != null)
            {
                // Each address goes through Util.EncodeEscapeCharacters before it is placed inside
                // the quotes.
                attributes += " table:label-cell-range-address=\"" + Util.EncodeEscapeCharacters(labelCellRangeAddress) + "\"";
            }

            if (dataCellRangeAddress != null)
            {
                attributes += " table:data-cell-range-address=\"" + Util.EncodeEscapeCharacters(dataCellRangeAddress) + "\"";
            }

            if (orientation != LabelRangeOrientation.NotSet)
            {
                attributes += " table:orientation=\"" + EnumUtil.ParseLabelRangeOrientation(orientation) + "\"";
            }

            // Example: label "A1:A3", data "B1:B3" and orientation NotSet give <table:label-range
            // table:label-cell-range-address="A1:A3" table:data-cell-range-address="B1:B3"/>.
            return "<table:label-range" + attributes + "/>";
        }

        /// <summary>
        /// Represents the cell range reference of the text labels used to identify a certain row or column of the selected range.
        /// </summary>
        public string LabelCellRangeAddress
        {
            get { return labelCellRangeAddress; }
            set { labelCellRangeAddress = value; }
        }

        /// <summary>
        /// Represents the cell range reference to the first line of cells that provide data for the row or column.
        /// </summary>
        public string DataCellRangeAddress
        {
            get { return dataCellRangeAddress; }
            set { dataCellRangeAddress = value; }
        }

        /// <summary>
        /// Represents the orientation of the cell range.
        /// </summary>
        public LabelRangeOrientation Orientation
        {
            get { return orientation; }
            set { orientation = value; }
        }
    }
}
