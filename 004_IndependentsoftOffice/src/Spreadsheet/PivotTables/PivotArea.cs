/*
 * Models a spreadsheet pivotArea element: it reads the element's attributes and nested reference
 * children from an XML reader, keeps them in settable fields, copies them, and writes them back as
 * markup. The internal constructor runs Parse, which reads all attributes first and then walks
 * forward until the pivotArea end tag, or the element itself if it is empty. Clone and ToString
 * both read the same fields. ToString writes attributes in a fixed order and puts any references
 * inside a references wrapper.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    public class PivotArea
    {
        /// <summary>
        /// Filled by Parse or through References; ToString writes a references block only when this
        /// holds at least one item.
        /// </summary>
        private IList<PivotAreaReference> references = new List<PivotAreaReference>();
        /// <summary>
        /// None means no axis attribute is written.
        /// </summary>
        private PivotTableAxis axis = PivotTableAxis.None;
        private bool isCacheIndex = false;
        private bool collapsedLevelsAreSubtotals = false;
        /// <summary>
        /// False for a new instance, but Parse sets it to true when the attribute is absent, so the
        /// two construction paths start with different values.
        /// </summary>
        private bool dataOnly = false;
        /// <summary>
        /// -1 marks the field as unset; ToString skips it for any negative value.
        /// </summary>
        private int fieldIndex = -1;
        private int fieldPosition = -1;
        private bool includeColumnGrandTotal = false;
        private bool includeRowGrandTotal = false;
        private bool labelsOnly = false;
        /// <summary>
        /// Same split as dataOnly: false for a new instance, true after Parse when the attribute is
        /// missing.
        /// </summary>
        private bool outline = false;
        private PivotAreaType type = PivotAreaType.None;

        public PivotArea()
        {
        }

        /// <summary>
        /// The reader must be positioned on the pivotArea start element, because Parse reads
        /// attributes from the current node before moving.
        /// </summary>
        internal PivotArea(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Used only to recognise the node that ends the scan below.
            string elementLocalName = "pivotArea";

            string axis_string = reader.XmlReader.GetAttribute("axis");
            string isCacheIndex_string = reader.XmlReader.GetAttribute("cacheIndex");
            string collapsedLevelsAreSubtotals_string = reader.XmlReader.GetAttribute("collapsedLevelsAreSubtotals");
            string dataOnly_string = reader.XmlReader.GetAttribute("dataOnly");
            string fieldIndex_string = reader.XmlReader.GetAttribute("field");
            string fieldPosition_string = reader.XmlReader.GetAttribute("fieldPosition");
            string includeColumnGrandTotal_string = reader.XmlReader.GetAttribute("grandCol");
            string includeRowGrandTotal_string = reader.XmlReader.GetAttribute("grandRow");
            string labelsOnly_string = reader.XmlReader.GetAttribute("labelOnly");
            string outline_string = reader.XmlReader.GetAttribute("outline");
            string type_string = reader.XmlReader.GetAttribute("type");

            if (axis_string != null && axis_string.Length > 0)
            {
                axis = SpreadsheetEnumUtil.ParsePivotTableAxis(axis_string);
            }

            if (isCacheIndex_string != null && isCacheIndex_string.Length > 0)
            {
                isCacheIndex = SpreadsheetEnumUtil.ParseBoolean(isCacheIndex_string);
            }

            if (collapsedLevelsAreSubtotals_string != null && collapsedLevelsAreSubtotals_string.Length > 0)
            {
                collapsedLevelsAreSubtotals = SpreadsheetEnumUtil.ParseBoolean(collapsedLevelsAreSubtotals_string);
            }

            // A missing or empty dataOnly is read as true, whereas the other booleans keep false.
            // For example, a bare pivotArea tag parses with dataOnly true and labelsOnly false.
            if (dataOnly_string != null && dataOnly_string.Length > 0)
            {
                dataOnly = SpreadsheetEnumUtil.ParseBoolean(dataOnly_string);
            }
            else
            {
                dataOnly = true;
            }

            if (fieldIndex_string != null && fieldIndex_string.Length > 0)
            {
                // int.Parse throws on a non-numeric value, which aborts the whole parse.
                fieldIndex = int.Parse(fieldIndex_string);
            }

            if (fieldPosition_string != null && fieldPosition_string.Length > 0)
            {
                fieldPosition = int.Parse(fieldPosition_string);
            }

            if (includeColumnGrandTotal_string != null && includeColumnGrandTotal_string.Length > 0)
            {
                includeColumnGrandTotal = SpreadsheetEnumUtil.ParseBoolean(includeColumnGrandTotal_string);
            }

            if (includeRowGrandTotal_string != null && includeRowGrandTotal_string.Length > 0)
            {
                includeRowGrandTotal = SpreadsheetEnumUtil.ParseBoolean(includeRowGrandTotal_string);
            }

            if (labelsOnly_string != null && labelsOnly_string.Length > 0)
            {
                labelsOnly = SpreadsheetEnumUtil.ParseBoolean(labelsOnly_string);
            }

            if (outline_string != null && outline_string.Length > 0)
            {
                outline = SpreadsheetEnumUtil.ParseBoolean(outline_string);
            }
            else
            {
                outline = true;
            }

            if (type_string != null && type_string.Length > 0)
            {
                type = SpreadsheetEnumUtil.ParsePivotAreaType(type_string);
            }

            // Advances node by node. The end check runs before any Read, so an empty pivotArea tag
            // ends the loop without moving the reader, and a full one leaves the reader on its end
            // tag.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "references" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    while (true)
                    {
                        // PivotAreaReference consumes its own element from the shared reader; the
                        // loop then checks the current node and reads on.
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "reference" && reader.XmlReader.NamespaceURI == Util.S)
                        {
                            PivotAreaReference reference = new PivotAreaReference(reader);
                            references.Add(reference);
                        }

                        // Stops on the references end tag or an empty references tag. Control
                        // returns to the outer loop, whose Read moves past it.
                        if (reader.XmlReader.LocalName == "references" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }

                if (reader.XmlReader.LocalName == elementLocalName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Starts from a default instance and overwrites every field, so the values Parse set for
        /// dataOnly and outline carry over. Each reference is added through its own Clone rather
        /// than by sharing the item.
        /// </summary>
        public PivotArea Clone()
        {
            PivotArea clone = new PivotArea();

            foreach (PivotAreaReference item in this.references)
            {
                clone.references.Add(item.Clone());
            }

            clone.axis = this.axis;
            clone.isCacheIndex = this.isCacheIndex;
            clone.collapsedLevelsAreSubtotals = this.collapsedLevelsAreSubtotals;
            clone.dataOnly = this.dataOnly;
            clone.fieldIndex = this.fieldIndex;
            clone.fieldPosition = this.fieldPosition;
            clone.includeColumnGrandTotal = this.includeColumnGrandTotal;
            clone.includeRowGrandTotal = this.includeRowGrandTotal;
            clone.labelsOnly = this.labelsOnly;
            clone.outline = this.outline;
            clone.type = this.type;

            return clone;
        }

        /// <summary>
        /// Builds the pivotArea markup by string concatenation. dataOnly and outline are always
        /// written as 0 or 1, while the other booleans appear only when true. For example, a new
        /// PivotArea with FieldIndex 2 gives &lt;pivotArea field="2" dataOnly="0"
        /// outline="0"&gt;&lt;/pivotArea&gt;.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (fieldIndex > -1)
            {
                attributes += " field=\"" + fieldIndex.ToString() + "\"";
            }

            if (type != PivotAreaType.None)
            {
                // This overload turns the enum back into its attribute text.
                attributes += " type=\"" + SpreadsheetEnumUtil.ParsePivotAreaType(type) + "\"";
            }

            if (dataOnly)
            {
                attributes += " dataOnly=\"1\"";
            }
            else
            {
                attributes += " dataOnly=\"0\"";
            }

            if (labelsOnly)
            {
                attributes += " labelOnly=\"1\"";
            }

            if (includeRowGrandTotal)
            {
                attributes += " grandRow=\"1\"";
            }

            if (includeColumnGrandTotal)
            {
                attributes += " grandCol=\"1\"";
            }

            if (isCacheIndex)
            {
                attributes += " cacheIndex=\"1\"";
            }

            if (outline)
            {
                attributes += " outline=\"1\"";
            }
            else
            {
                attributes += " outline=\"0\"";
            }

            if (collapsedLevelsAreSubtotals)
            {
                attributes += " collapsedLevelsAreSubtotals=\"1\"";
            }

            if (axis != PivotTableAxis.None)
            {
                attributes += " axis=\"" + SpreadsheetEnumUtil.ParsePivotTableAxis(axis) + "\"";
            }

            if (fieldPosition > -1)
            {
                attributes += " fieldPosition=\"" + fieldPosition.ToString() + "\"";
            }

            // The element is always written with a separate end tag, even with no references.
            string xml = "<pivotArea" + attributes + ">";

            if (references.Count > 0)
            {
                // The count attribute is the list size at the time of writing, so it always
                // matches the number of references written.
                xml += "<references count=\"" + references.Count.ToString() + "\">";
                for (int i = 0; i < references.Count; i++)
                {
                    xml += references[i].ToString();
                }
                xml += "</references>";
            }

            xml += "</pivotArea>";

            return xml;
        }

        /// <summary>
        /// Returns the live list, not a copy: adding or removing items changes later ToString and
        /// Clone output.
        /// </summary>
        public IList<PivotAreaReference> References
        {
            get { return references; }
        }

        public PivotTableAxis Axis
        {
            get { return axis; }
            set { axis = value; }
        }

        public bool IsCacheIndex
        {
            get { return isCacheIndex; }
            set { isCacheIndex = value; }
        }

        public bool CollapsedLevelsAreSubtotals
        {
            get { return collapsedLevelsAreSubtotals; }
            set { collapsedLevelsAreSubtotals = value; }
        }

        public bool DataOnly
        {
            get { return dataOnly; }
            set { dataOnly = value; }
        }

        /// <summary>
        /// Setting any negative value leaves the field attribute out of ToString output.
        /// </summary>
        public int FieldIndex
        {
            get { return fieldIndex; }
            set { fieldIndex = value; }
        }

        /// <summary>
        /// As with FieldIndex, any negative value leaves fieldPosition out of the output.
        /// </summary>
        public int FieldPosition
        {
            get { return fieldPosition; }
            set { fieldPosition = value; }
        }

        public bool IncludeColumnGrandTotal
        {
            get { return includeColumnGrandTotal; }
            set { includeColumnGrandTotal = value; }
        }

        public bool IncludeRowGrandTotal
        {
            get { return includeRowGrandTotal; }
            set { includeRowGrandTotal = value; }
        }

        public bool LabelsOnly
        {
            get { return labelsOnly; }
            set { labelsOnly = value; }
        }

        /// <summary>
        /// When false, ToString writes outline="0" explicitly rather than leaving the attribute
        /// out.
        /// </summary>
        public bool Outline
        {
            get { return outline; }
            set { outline = value; }
        }

        public PivotAreaType Type
        {
            get { return type; }
            set { type = value; }
        }
    }
}
