/*
 * Reads and writes one pivot table format element. Parsing takes the action and dxfId attributes
 * from the reader's current element and then walks forward to pick up an optional pivotArea child.
 * ToString rebuilds the same element as markup, leaving out any attribute still at its unset
 * default.
 */
using System;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    public class PivotTableFormat
    {
        private PivotArea area;
        /// <summary>
        /// None marks the action as unset, so ToString writes no action attribute for it.
        /// </summary>
        private PivotTableFormatType type = PivotTableFormatType.None;
        /// <summary>
        /// -1 marks the dxfId as unset; any value of 0 or more is written out.
        /// </summary>
        private int id = -1;

        public PivotTableFormat()
        {

        }

        internal PivotTableFormat(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            String endElement = "format";

            string typeValue = reader.XmlReader.GetAttribute("action");
            // Attributes are read before the loop moves the reader, because they belong to the
            // format element the reader sits on at entry.
            string idValue = reader.XmlReader.GetAttribute("dxfId");

            if (typeValue != null && typeValue.Length > 0)
            {
               type = SpreadsheetEnumUtil.ParsePivotTableFormatType(typeValue);
            }

            if (idValue != null && idValue.Length > 0)
            {
                // Int32.Parse throws if dxfId holds text that is not a whole number.
                id = Int32.Parse(idValue);
            }

            // Each pass checks for a pivotArea start and for the end of this format, then reads
            // one node, so the reader finishes on the format's closing node.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pivotArea" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    // If several pivotArea children appear, each one replaces the last, so only
                    // the final one is kept.
                    area = new PivotArea(reader);
                }

                // An empty format element has no separate end tag, so the empty check stops the
                // loop on the first pass.
                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new copy of PivotTableFormat.
        /// <returns>Returns a new copy of PivotTableFormat.</returns>
        /// </summary>
        public PivotTableFormat Clone()
        {
            // The pivot area is copied too, as PivotChartFormat.Clone does.
            return new PivotTableFormat { area = area != null ? area.Clone() : null, type = type, id = id };
        }

        public override string ToString()
        {
            string attributes = "";

            if (type != PivotTableFormatType.None)
            {
                attributes += " action=\"" + SpreadsheetEnumUtil.ParsePivotTableFormatType(type) + "\"";
            }

            if (id > -1)
            {
                attributes += " dxfId=\"" + id.ToString() + "\"";
            }

            String str = "<format" + attributes + ">";

            if (area != null)
            {
                str += area.ToString(); 
            }

            str += "</format>";
          
            return str;
        }

        /// <summary>
        /// Gets or sets the pivot table area.
        /// </summary>
        public PivotArea Area
        {
            get { return area; }
            set { area = value; }
        }

        /// <summary>
        /// Gets or sets the pivot table format type.
        /// </summary>
        public PivotTableFormatType Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Gets or sets the pivot table format identifier.
        /// </summary>
        public int ID
        {
            get { return id; }
            set { id = value; }
        }
    }
}
