/*
 * Represents a label-range element with a label cell range, a data cell range and an orientation.
 * The internal constructor reads these from the attributes of the reader's current element and
 * then moves the reader to that element's end, so the caller can continue after it. Clone copies
 * the three fields into a new instance. ToString writes them back as a text:label-range element
 * and leaves out any value that is unset.
 */
using System.Xml;

namespace Independentsoft.Office.Odf
{
    public class LabelRange
    {
        private string cellRangeAddress;
        private string labelCellRangeAddress;
        /// <summary>
        /// None marks an unset orientation; Parse keeps it when the attribute is missing or empty,
        /// and ToString then omits the orientation attribute.
        /// </summary>
        private LabelRangeOrientation orientation = LabelRangeOrientation.None;

        public LabelRange()
        {

        }

        /// <summary>
        /// Expects the reader on the label-range start element; on return the reader sits on that
        /// element's end tag, or on the element itself when it is self-closing.
        /// </summary>
        internal LabelRange(OdfReader reader)
        {
            Parse(reader);
        }

        private void Parse(OdfReader reader)
        {
            labelCellRangeAddress = reader.XmlReader.GetAttribute("label-cell-range-address", "");
            // data-cell-range-address takes precedence; cell-range-address is read only when the
            // first attribute is absent (null), not when it is present but empty.
            cellRangeAddress = reader.XmlReader.GetAttribute("data-cell-range-address", "") ?? reader.XmlReader.GetAttribute("cell-range-address", "");

            string value = reader.XmlReader.GetAttribute("orientation", "");

            if (value != null && value.Length > 0)
            {
                orientation = OdfEnumConverter.ConvertToLabelRangeOrientation(value);
            }

            // Skips any child content until the reader reaches this element's end; the
            // IsEmptyElement test lets a self-closing label-range stop at once instead of reading
            // past it into following siblings.
            while (!(reader.XmlReader.LocalName == "label-range" && reader.XmlReader.NamespaceURI == "" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                reader.XmlReader.Read();
            }
        }

        public LabelRange Clone()
        {
            return new LabelRange { labelCellRangeAddress = labelCellRangeAddress, cellRangeAddress = cellRangeAddress, orientation = orientation };
        }

        public override string ToString()
        {
            string xml = "";

            if (labelCellRangeAddress != null)
            {
                xml += "label-cell-range-address=" + OdfUtil.EncodeAndAddQuotation(labelCellRangeAddress) + " ";
            }

            if (cellRangeAddress != null)
            {
                // The data range is written under the name cell-range-address, which Parse also
                // accepts as its fallback when reading.
                xml += "cell-range-address=" + OdfUtil.EncodeAndAddQuotation(cellRangeAddress) + " ";
            }

            if (orientation != LabelRangeOrientation.None)
            {
                xml += "orientation=" + OdfEnumConverter.ConvertFromLabelRangeOrientation(orientation) + " ";
            }

            return "<text:label-range " + xml + "/>";
        }

        public string LabelCellRangeAddress
        {
            get { return labelCellRangeAddress; }
            set { labelCellRangeAddress = value; }
        }
        public string DataCellRangeAddress
        {
            get { return cellRangeAddress; }
            set { cellRangeAddress = value; }
        }
        public LabelRangeOrientation Orientation
        {
            get { return orientation; }
            set { orientation = value; }
        }
    }
}
