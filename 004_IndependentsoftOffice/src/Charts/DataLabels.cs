/*
 * Models the data-label settings of a chart element as a c:dLbls fragment in the DrawingML chart
 * namespace. The fragment is read from XML and written back as a string. The internal constructor
 * walks a shared InternalXmlReader node by node and fills fields from whichever known child
 * elements it meets, in any order. ToString later emits that state in a fixed order. Optional
 * settings are kept as nullable flags, a None sentinel or null references, so only what was read
 * or set is written back, while the public bool properties report the unset state as false. Clone
 * builds a copy in which every owned child object is cloned too.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class DataLabels
    {
        /// <summary>
        /// Null unless an extLst child was read or the property was set; ToString writes it in both
        /// branches, including the deleted one.
        /// </summary>
        private Independentsoft.Office.Drawing.ExtensionList extensionList;
        /// <summary>
        /// Three states: null (never read or set), true or false. When true, ToString emits only
        /// the per-label entries, the delete flag and the extension list, and drops every other
        /// setting.
        /// </summary>
        private bool? delete;
        /// <summary>
        /// Per-label overrides, filled with one DataLabel per dLbl child during parsing and exposed
        /// live through Labels; the list itself is never null.
        /// </summary>
        private IList<DataLabel> labels = new List<DataLabel>();
        private LeaderLines leaderLines;
        /// <summary>
        /// None works as the unset marker: ToString leaves out dLblPos while the field holds this
        /// value.
        /// </summary>
        private DataLabelPosition position = DataLabelPosition.None;
        private NumberFormat numberFormat;
        /// <summary>
        /// Null means no separator element is written; an empty string is not null, so it still
        /// produces an empty separator element.
        /// </summary>
        private string separator;
        /// <summary>
        /// Each of these seven flags is null until its element is read or its property is set; only
        /// non-null flags are written, always with an explicit val of 1 or 0.
        /// </summary>
        private bool? showBubbleSize;
        private bool? showCategoryName;
        private bool? showLeaderLines;
        private bool? showLegendKey;
        private bool? showPercent;
        private bool? showSeriesName;
        private bool? showValue;
        /// <summary>
        /// Created here and only ever replaced by a parsed instance, with no setter, so it is never
        /// null; Clone and ToString call into it without a check.
        /// </summary>
        private ChartShapeProperties shapeProperties = new ChartShapeProperties();
        /// <summary>
        /// Follows the same non-null rule as the shape properties above.
        /// </summary>
        private TextProperties textProperties = new TextProperties();

        public DataLabels()
        {

        }

        /// <summary>
        /// Fills a new instance from the reader's current position; the reader is left on the
        /// closing dLbls tag, or on the dLbls element itself when it was written self-closing.
        /// </summary>
        internal DataLabels(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Local name of the enclosing element; the end test at the bottom of the loop stops on
            // it.
            string name = "dLbls";

            // Each pass looks at the current node and handles it if it is a known child start
            // element. It then checks for the end of dLbls before reading the next node. Nested
            // objects such as DataLabel or NumberFormat are handed this same reader, so the loop
            // carries on from wherever they leave it.
            while (true)
            {
                if (reader.XmlReader.LocalName == "delete" && reader.XmlReader.NamespaceURI == Namespace.DrawingMLChart && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    // An absent or empty val attribute counts as true, so <c:delete/> sets delete
                    // to true, while a present val goes through ChartsEnumUtil.ParseBoolean. Every
                    // show flag below uses the same rule.
                    if (val != null && val.Length > 0)
                    {
                        delete = ChartsEnumUtil.ParseBoolean(val);
                    }
                    else
                    {
                        delete = true;
                    }
                }
                else if (reader.XmlReader.LocalName == "dLbl" && reader.XmlReader.NamespaceURI == Namespace.DrawingMLChart && reader.XmlReader.IsStartElement())
                {
                    // Each dLbl child adds one entry, so repeated dLbl elements are all kept, in
                    // document order.
                    DataLabel dataLabel = new DataLabel(reader);
                    labels.Add(dataLabel);
                }
                else if (reader.XmlReader.LocalName == "leaderLines" && reader.XmlReader.NamespaceURI == Namespace.DrawingMLChart && reader.XmlReader.IsStartElement())
                {
                    leaderLines = new LeaderLines(reader);
                }
                else if (reader.XmlReader.LocalName == "dLblPos" && reader.XmlReader.NamespaceURI == Namespace.DrawingMLChart && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    // Unlike the flags, an absent or empty val leaves position at None instead of
                    // choosing a value.
                    if (val != null && val.Length > 0)
                    {
                        position = ChartsEnumUtil.ParseDataLabelPosition(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "numFmt" && reader.XmlReader.NamespaceURI == Namespace.DrawingMLChart && reader.XmlReader.IsStartElement())
                {
                    numberFormat = new NumberFormat(reader);
                }
                else if (reader.XmlReader.LocalName == "separator" && reader.XmlReader.NamespaceURI == Namespace.DrawingMLChart && reader.XmlReader.IsStartElement())
                {
                    // The separator comes from the element's text content instead of a val
                    // attribute.
                    separator = reader.ReadString();
                }
                else if (reader.XmlReader.LocalName == "showBubbleSize" && reader.XmlReader.NamespaceURI == Namespace.DrawingMLChart && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        showBubbleSize = ChartsEnumUtil.ParseBoolean(val);
                    }
                    else
                    {
                        showBubbleSize = true;
                    }
                }
                else if (reader.XmlReader.LocalName == "showCatName" && reader.XmlReader.NamespaceURI == Namespace.DrawingMLChart && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        showCategoryName = ChartsEnumUtil.ParseBoolean(val);
                    }
                    else
                    {
                        showCategoryName = true;
                    }
                }
                else if (reader.XmlReader.LocalName == "showLeaderLines" && reader.XmlReader.NamespaceURI == Namespace.DrawingMLChart && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        showLeaderLines = ChartsEnumUtil.ParseBoolean(val);
                    }
                    else
                    {
                        showLeaderLines = true;
                    }
                }
                else if (reader.XmlReader.LocalName == "showLegendKey" && reader.XmlReader.NamespaceURI == Namespace.DrawingMLChart && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        showLegendKey = ChartsEnumUtil.ParseBoolean(val);
                    }
                    else
                    {
                        showLegendKey = true;
                    }
                }
                else if (reader.XmlReader.LocalName == "showPercent" && reader.XmlReader.NamespaceURI == Namespace.DrawingMLChart && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        showPercent = ChartsEnumUtil.ParseBoolean(val);
                    }
                    else
                    {
                        showPercent = true;
                    }
                }
                else if (reader.XmlReader.LocalName == "showSerName" && reader.XmlReader.NamespaceURI == Namespace.DrawingMLChart && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        showSeriesName = ChartsEnumUtil.ParseBoolean(val);
                    }
                    else
                    {
                        showSeriesName = true;
                    }
                }
                else if (reader.XmlReader.LocalName == "showVal" && reader.XmlReader.NamespaceURI == Namespace.DrawingMLChart && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        showValue = ChartsEnumUtil.ParseBoolean(val);
                    }
                    else
                    {
                        showValue = true;
                    }
                }
                else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == Namespace.DrawingMLChart && reader.XmlReader.IsStartElement())
                {
                    // A parsed spPr replaces the default empty instance created with the object; a
                    // later duplicate overwrites an earlier one.
                    shapeProperties = new ChartShapeProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "txPr" && reader.XmlReader.NamespaceURI == Namespace.DrawingMLChart && reader.XmlReader.IsStartElement())
                {
                    textProperties = new TextProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.DrawingMLChart && reader.XmlReader.IsStartElement())
                {
                    extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
                }

                // Stops only on the dLbls end tag in the chart namespace, or on a self-closing
                // dLbls element. For <c:dLbls/> the loop ends on its first pass, with every field
                // left at its default.
                if ((reader.XmlReader.LocalName == name) && (reader.XmlReader.NamespaceURI == Namespace.DrawingMLChart) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Advances one node; nodes matching none of the names above are passed over here.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Makes a deep copy. Nullable flags, the position and the immutable separator string are
        /// copied directly, and each owned child object gets its own Clone.
        /// </summary>
        public DataLabels Clone()
        {
            DataLabels clone = new DataLabels();
            clone.delete = delete;

            // Labels are cloned one by one into the copy's own list, which starts empty from the
            // default constructor.
            foreach (var label in labels)
            {
                clone.labels.Add(label.Clone());
            }

            if(leaderLines != null)
            {
                clone.leaderLines = leaderLines.Clone();
            }

            clone.position = position;

            if(numberFormat != null)
            {
                clone.numberFormat = numberFormat.Clone();
            }

            clone.separator = separator;
            clone.showBubbleSize = showBubbleSize;
            clone.showCategoryName = showCategoryName;
            clone.showLeaderLines = showLeaderLines;
            clone.showLegendKey = showLegendKey;
            clone.showPercent = showPercent;
            clone.showSeriesName = showSeriesName;
            clone.showValue = showValue;
            // No null check is needed here, because these two fields are never null.
            clone.shapeProperties = shapeProperties.Clone();
            clone.textProperties = textProperties.Clone();

            if (extensionList != null)
            {
                clone.extensionList = extensionList.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Builds the dLbls markup by string concatenation. The labels always come first; then
        /// either the delete branch or the full group of settings follows, and the extension list
        /// ends both.
        /// </summary>
        public override string ToString()
        {
            string xml = "<c:dLbls>";

            for (int i = 0; i < labels.Count; i++)
            {
                xml += labels[i].ToString();
            }

            // Only true takes this branch. For example, with Delete and ShowValue both set to
            // true, the result is the dLbl entries, <c:delete val="1" /> and any extLst, with no
            // showVal element.
            if (delete.HasValue && delete.Value == true)
            {
                xml += "<c:delete val=\"1\" />";

                if (extensionList != null)
                {
                    xml += extensionList.ToXml("c:extLst");
                }

                xml += "</c:dLbls>";
                return xml;
            }

            // From here on, elements are appended in a fixed order; parsing accepts them in any
            // order, so this block alone decides the output sequence.
            if (numberFormat != null)
            {
                xml += numberFormat.ToString();
            }

            // Each property object is rendered first and left out when its IsEmpty test finds no
            // content, so the default instances add no output.
            string shapeProperties = this.shapeProperties.ToString();

            if (!Charts.ChartShapeProperties.IsEmpty(shapeProperties))
            {
                xml += shapeProperties;
            }

            string textProperties = this.textProperties.ToString();

            if (!Charts.TextProperties.IsEmpty(textProperties))
            {
                xml += textProperties;
            }

            // ChartsEnumUtil.ParseDataLabelPosition is used in the reverse direction here, turning
            // the enum back into the attribute string.
            if (position != DataLabelPosition.None)
            {
                xml += "<c:dLblPos val=\"" + ChartsEnumUtil.ParseDataLabelPosition(position) + "\" />";
            }

            // A flag is written only when non-null, always with an explicit val. A parsed
            // <c:showLegendKey/> with no val therefore comes back out as <c:showLegendKey val="1"
            // />.
            if (showLegendKey != null)
            {
                xml += (showLegendKey.Value) ? "<c:showLegendKey val=\"1\" />" : "<c:showLegendKey val=\"0\" />";
            }

            if (showValue != null)
            {
                xml += (showValue.Value) ? "<c:showVal val=\"1\" />" : "<c:showVal val=\"0\" />";
            }

            if (showCategoryName != null)
            {
                xml += (showCategoryName.Value) ? "<c:showCatName val=\"1\" />" : "<c:showCatName val=\"0\" />";
            }

            if (showSeriesName != null)
            {
                xml += (showSeriesName.Value) ? "<c:showSerName val=\"1\" />" : "<c:showSerName val=\"0\" />";
            }

            if (showPercent != null)
            {
                xml += (showPercent.Value) ? "<c:showPercent val=\"1\" />" : "<c:showPercent val=\"0\" />";
            }

            if (showBubbleSize != null)
            {
                xml += (showBubbleSize.Value) ? "<c:showBubbleSize val=\"1\" />" : "<c:showBubbleSize val=\"0\" />";
            }

            // The text is passed through Util.EncodeEscapeCharacters before it is placed between
            // the tags, because it is element content, not a fixed value.
            if (separator != null)
            {
                xml += "<c:separator>" + Util.EncodeEscapeCharacters(separator) + "</c:separator>";
            }

            if (showLeaderLines != null)
            {
                xml += "<c:showLeaderLines val=\"" +  ((showLeaderLines.Value) ? "1" : "0")  + "\" />";
            }

            if (leaderLines != null)
            {
                xml += leaderLines.ToString();
            }

            if (extensionList != null)
            {
                xml += extensionList.ToXml("c:extLst");
            }

            xml += "</c:dLbls>";

            return xml;
        }

        public Independentsoft.Office.Drawing.ExtensionList ExtensionList
        {
            get
            {
                return extensionList;
            }
            set
            {
                extensionList = value;
            }
        }

        /// <summary>
        /// Reads unset as false, so the getter cannot tell an unset flag from false. Setting false
        /// stores a value, but ToString writes a delete element only for true.
        /// </summary>
        public bool Delete
        {
            get
            {
                if (delete != null)
                {
                    return delete.Value;
                }

                return false;
            }
            set
            {
                delete = value;
            }
        }

        public LeaderLines LeaderLines
        {
            get
            {
                return leaderLines;
            }
            set
            {
                leaderLines = value;
            }
        }

        /// <summary>
        /// Returns the live list and has no setter; callers add or remove labels on it directly.
        /// </summary>
        public IList<DataLabel> Labels
        {
            get
            {
                return this.labels;
            }
        }

        /// <summary>
        /// Assigning DataLabelPosition.None removes the dLblPos element from the output.
        /// </summary>
        public DataLabelPosition Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }

        public NumberFormat NumberFormat
        {
            get
            {
                return numberFormat;
            }
            set
            {
                numberFormat = value;
            }
        }

        /// <summary>
        /// Setting null drops the separator element from the output.
        /// </summary>
        public string Separator
        {
            get
            {
                return separator;
            }
            set
            {
                separator = value;
            }
        }

        /// <summary>
        /// Like the other show properties, the getter reports an unset flag as false, while any
        /// assignment, even false, makes ToString write the element. For example, a new instance
        /// writes no showBubbleSize, but after ShowBubbleSize = false it writes
        /// &lt;c:showBubbleSize val="0" /&gt;.
        /// </summary>
        public bool ShowBubbleSize
        {
            get
            {
                if (showBubbleSize != null)
                {
                    return showBubbleSize.Value;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                showBubbleSize = value;
            }
        }

        public bool ShowCategoryName
        {
            get
            {
                if (showCategoryName != null)
                {
                    return showCategoryName.Value;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                showCategoryName = value;
            }
        }

        public bool ShowLeaderLines
        {
            get
            {
                if (showLeaderLines != null)
                {
                    return showLeaderLines.Value;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                showLeaderLines = value;
            }
        }

        public bool ShowLegendKey
        {
            get
            {
                if (showLegendKey != null)
                {
                    return showLegendKey.Value;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                showLegendKey = value;
            }
        }

        public bool ShowPercent
        {
            get
            {
                if (showPercent != null)
                {
                    return showPercent.Value;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                showPercent = value;
            }
        }

        public bool ShowSeriesName
        {
            get
            {
                if (showSeriesName != null)
                {
                    return showSeriesName.Value;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                showSeriesName = value;
            }
        }

        public bool ShowValue
        {
            get
            {
                if (showValue != null)
                {
                    return showValue.Value;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                showValue = value;
            }
        }

        /// <summary>
        /// No setter: callers change the returned object in place, and those changes appear in the
        /// next ToString and are copied by Clone.
        /// </summary>
        public ChartShapeProperties ChartShapeProperties
        {
            get
            {
                return shapeProperties;
            }
        }

        /// <summary>
        /// Same live-object rule as ChartShapeProperties; the instance is never null.
        /// </summary>
        public TextProperties TextProperties
        {
            get
            {
                return textProperties;
            }
        }
    }
}
