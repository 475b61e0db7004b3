/*
 * Models a pivotArea element of spreadsheet XML: on/off flags, an axis, a type, two field numbers
 * and a list of PivotAreaReference items. The internal constructor reads the attributes and the
 * nested reference elements through Parse. ToString writes the same data back as markup, and Clone
 * copies it with each reference cloned. Defaults depend on how the object is built: parsing starts
 * dataOnly and outline at true, while the public constructor leaves them false. A field number of
 * -1 or an enum value of None counts as absent and is left out of the output.
 */
using System;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    public class PivotArea
    {
        private bool dataOnly;
        private bool collapsedLevelsAreSubtotals;
        private bool includeColumnGrandTotal;
        private bool includeRowGrandTotal;
        private bool isCacheIndex;
        private bool labelsOnly;
        private bool outline;
        /// <summary>
        /// Owned by this instance and never replaced, so the References property, Clone and
        /// ToString all work on this same list.
        /// </summary>
        private System.Collections.Generic.IList<PivotAreaReference> references = new System.Collections.Generic.List<PivotAreaReference>();
        /// <summary>
        /// None means no axis attribute; ToString writes axis only when this differs from None.
        /// </summary>
        private PivotTableAxis axis = PivotTableAxis.None;
        /// <summary>
        /// -1 marks a missing field attribute; ToString only writes values above -1.
        /// </summary>
        private int fieldIndex  = -1;
        /// <summary>
        /// Same -1 convention as fieldIndex, but read from and written to the fld attribute.
        /// </summary>
        private int fieldPosition  = -1;
        private PivotAreaType type = PivotAreaType.None;

        /// <summary>
        /// Leaves dataOnly and outline false, so ToString emits dataOnly="0" and outline="0" until
        /// they are set to true.
        /// </summary>
        public PivotArea()
        {
        }

        internal PivotArea(XmlReader reader)
        {
            // These two are set before Parse so that a pivotArea without dataOnly or outline
            // attributes reads as true for both.
            dataOnly = true;
            outline = true;
            Parse(reader);
        }

        /// <summary>
        /// Attributes absent or empty keep their defaults, so a missing dataOnly or outline stays
        /// true, any other missing flag stays false and a missing field stays -1.
        /// </summary>
        private void Parse(XmlReader reader)
        {
            string dataOnlyString = reader.reader.GetAttribute("dataOnly");

            if (dataOnlyString != null && dataOnlyString.Length > 0)
            {
                dataOnly = Util.ParseOnOffBooleanValue(dataOnlyString);
            }

            string axisString = reader.reader.GetAttribute("axis");

            if (axisString != null && axisString.Length > 0)
            {
                axis = Util.ParseAxisValue(axisString);
            }

            string isCacheIndexString = reader.reader.GetAttribute("cacheIndex");

            if (isCacheIndexString != null && isCacheIndexString.Length > 0)
            {
                isCacheIndex = Util.ParseOnOffBooleanValue(isCacheIndexString);
            }

            string collapsedLevelsAreSubtotalsString = reader.reader.GetAttribute("collapsedLevelsAreSubtotals");

            if (collapsedLevelsAreSubtotalsString != null && collapsedLevelsAreSubtotalsString.Length > 0)
            {
                collapsedLevelsAreSubtotals = Util.ParseOnOffBooleanValue(collapsedLevelsAreSubtotalsString);
            }

            string fieldIndexString = reader.reader.GetAttribute("field");

            if (fieldIndexString != null && fieldIndexString.Length > 0)
            {
                // int.Parse throws on text that is not an integer or does not fit in an int, so a
                // malformed field or fld value stops construction.
                fieldIndex = int.Parse(fieldIndexString);
            }

            string fieldPositionString = reader.reader.GetAttribute("fld");

            if (fieldPositionString != null && fieldPositionString.Length > 0)
            {
                fieldPosition = int.Parse(fieldPositionString);
            }

            string includeColumnGrandTotalString = reader.reader.GetAttribute("grandCol");

            if (includeColumnGrandTotalString != null && includeColumnGrandTotalString.Length > 0)
            {
                includeColumnGrandTotal = Util.ParseOnOffBooleanValue(includeColumnGrandTotalString);
            }

            string includeRowGrandTotalString = reader.reader.GetAttribute("grandRow");

            if (includeRowGrandTotalString != null && includeRowGrandTotalString.Length > 0)
            {
                includeRowGrandTotal = Util.ParseOnOffBooleanValue(includeRowGrandTotalString);
            }

            string labelsOnlyString = reader.reader.GetAttribute("labelOnly");

            if (labelsOnlyString != null && labelsOnlyString.Length > 0)
            {
                labelsOnly = Util.ParseOnOffBooleanValue(labelsOnlyString);
            }

            string outlineString = reader.reader.GetAttribute("outline");

            if (outlineString != null && outlineString.Length > 0)
            {
                outline = Util.ParseOnOffBooleanValue(outlineString);
            }

            string typeString = reader.reader.GetAttribute("type");

            if (typeString != null && typeString.Length > 0)
            {
                type = Util.ParsePivotAreaTypeValue(typeString);
            }

            // Starts on the pivotArea start element and walks forward node by node until the
            // matching pivotArea end element. Only a references element in the Main namespace is
            // handled; every other child is passed over by the Read at the bottom.
            while (true)
            {
                if (reader.reader.IsStartElement())
                {
                    if (reader.reader.LocalName == "references")
                    {
                        if (reader.reader.NamespaceURI == Namespace.Main)
                        {
                            // Inner scan over the children of references, collecting each
                            // reference element in document order; other nodes are skipped.
                            while (true)
                            {
                                if (reader.reader.IsStartElement())
                                {
                                    if (reader.reader.LocalName == "reference" && reader.reader.NamespaceURI == Namespace.Main)
                                    {
                                        // The reference constructor is given the same reader, so
                                        // wherever it leaves the position is where this loop
                                        // continues before its next Read.
                                        PivotAreaReference reference = new PivotAreaReference(reader);
                                        references.Add(reference);
                                    }
                                }

                                // Stops on the references end element, or at once on a
                                // self-closing references, so the scan never runs into the
                                // pivotArea's own end tag from here.
                                if (reader.reader.LocalName == "references" && reader.reader.NamespaceURI == Namespace.Main)
                                {
                                    if (reader.reader.NodeType == System.Xml.XmlNodeType.EndElement)
                                    {
                                        break;
                                    }
                                    else if (reader.reader.IsEmptyElement)
                                    {
                                        break;
                                    }
                                }

                                reader.reader.Read();
                            }
                        }
                    }
                }

                // On the first pass the reader is still on the pivotArea start tag: if it is
                // self-closing the loop ends without reading, otherwise only the end tag stops it.
                if (reader.reader.LocalName == "pivotArea" && reader.reader.NamespaceURI == Namespace.Main)
                {
                    if (reader.reader.NodeType == System.Xml.XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.reader.Read();
            }
        }

        /// <summary>
        /// Builds through the public constructor, which is safe here because every field, including
        /// dataOnly and outline, is overwritten below.
        /// </summary>
        public PivotArea Clone()
        {
            PivotArea clone = new PivotArea();

            // Each reference is cloned rather than shared, so editing the copy's references leaves
            // this instance untouched.
            foreach (PivotAreaReference item in references)
            {
                clone.references.Add(item.Clone());
            }

            clone.axis = this.axis;
            clone.dataOnly = this.dataOnly;
            clone.fieldIndex = this.fieldIndex;
            clone.fieldPosition = this.fieldPosition;
            clone.includeColumnGrandTotal = this.includeColumnGrandTotal;
            clone.includeRowGrandTotal = this.includeRowGrandTotal;
            clone.isCacheIndex = this.isCacheIndex;
            clone.labelsOnly = this.labelsOnly;
            clone.outline = this.outline;
            clone.type = this.type;
            clone.collapsedLevelsAreSubtotals = this.collapsedLevelsAreSubtotals;
            return clone;
        }

        /// <summary>
        /// Writes attributes in a fixed order. Example: fieldIndex 2, type None, dataOnly and
        /// outline true and no references give &lt;pivotArea field="2" dataOnly="1"
        /// outline="1"&gt;&lt;/pivotArea&gt;.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (fieldIndex > -1)
            {
                attributes = attributes + " field=\"" + fieldIndex.ToString() + "\"";
            }

            if (type != PivotAreaType.None)
            {
                attributes = attributes + " type=\"" + Util.GetPivotAreaType(type) + "\"";
            }

            // dataOnly is always written, as 1 or 0, because its parsed default is true and
            // omitting it would read back as true.
            if (dataOnly == true)
            {
                attributes += " dataOnly=\"1\"";
            }
            else
            {
                attributes += " dataOnly=\"0\"";
            }

            // labelOnly, grandRow, grandCol, cacheIndex and collapsedLevelsAreSubtotals are
            // written only when true, matching their false default in Parse.
            if (labelsOnly == true)
            {
                attributes += " labelOnly=\"1\"";
            }

            if (includeRowGrandTotal == true)
            {
                attributes += " grandRow=\"1\"";
            }

            if (includeColumnGrandTotal == true)
            {
                attributes += " grandCol=\"1\"";
            }

            if (isCacheIndex == true)
            {
                attributes += " cacheIndex=\"1\"";
            }

            // Written in both states for the same reason as dataOnly: a missing outline parses
            // back as true.
            if (outline == true)
            {
                attributes += " outline=\"1\"";
            }
            else
            {
                attributes += " outline=\"0\"";
            }

            if (collapsedLevelsAreSubtotals == true)
            {
                attributes += " collapsedLevelsAreSubtotals=\"1\"";
            }

            if (axis != PivotTableAxis.None)
            {
                attributes = attributes + " axis=\"" + Util.GetAxis(axis) + "\"";
            }

            if (fieldPosition > -1)
            {
                attributes = attributes + " fld=\"" + fieldPosition.ToString() + "\"";
            }

            // Always emits an explicit end tag, even with no children, never the self-closing
            // form.
            string value = "<pivotArea" + attributes + ">";

            if (references.Count > 0)
            {
                // The count attribute is taken from the list size at the moment of writing, so it
                // always matches the number of reference elements that follow.
                value += "<references" + " count=\"" + references.Count.ToString() + "\">";

                for (int i = 0; i < references.Count; i++)
                {
                    value += references[i].ToString();
                }

                value += "</references>";
            }

            value += "</pivotArea>";

            return value;
        }

        /// <summary>
        /// Read-only property over the live list: callers add or remove references directly, and
        /// the changes show up in ToString and Clone.
        /// </summary>
        public System.Collections.Generic.IList<PivotAreaReference> References
        {
            get
            {
                return references;
            }
        }

        public PivotTableAxis Axis
        {
            get
            {
                return axis;
            }
            set
            {
                axis = value;
            }
        }

        public bool IsCacheIndex
        {
            get
            {
                return isCacheIndex;
            }
            set
            {
                isCacheIndex = value;
            }
        }

        public bool CollapsedLevelsAreSubtotals
        {
            get
            {
                return collapsedLevelsAreSubtotals;
            }
            set
            {
                collapsedLevelsAreSubtotals = value;
            }
        }

        public bool DataOnly
        {
            get
            {
                return dataOnly;
            }
            set
            {
                dataOnly = value;
            }
        }

        /// <summary>
        /// Any value of -1 or lower drops the field attribute from ToString output.
        /// </summary>
        public int FieldIndex
        {
            get
            {
                return fieldIndex;
            }
            set
            {
                fieldIndex = value;
            }
        }

        /// <summary>
        /// Same rule as FieldIndex: values below 0 leave fld out of the output.
        /// </summary>
        public int FieldPosition
        {
            get
            {
                return fieldPosition;
            }
            set
            {
                fieldPosition = value;
            }
        }

        public bool IncludeColumnGrandTotal
        {
            get
            {
                return includeColumnGrandTotal;
            }
            set
            {
                includeColumnGrandTotal = value;
            }
        }

        public bool IncludeRowGrandTotal
        {
            get
            {
                return includeRowGrandTotal;
            }
            set
            {
                includeRowGrandTotal = value;
            }
        }

        public bool LabelsOnly
        {
            get
            {
                return labelsOnly;
            }
            set
            {
                labelsOnly = value;
            }
        }

        /// <summary>
        /// Defaults to true only for parsed instances; both true and false are written out.
        /// </summary>
        public bool Outline
        {
            get
            {
                return outline;
            }
            set
            {
                outline = value;
            }
        }

        /// <summary>
        /// None leaves the type attribute out; other values are turned into text by
        /// Util.GetPivotAreaType.
        /// </summary>
        public PivotAreaType Type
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
    }
}
