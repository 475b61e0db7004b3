/*
 * Holds the data-label settings of a chart element, read from and written back to a c:dLbls
 * element in the DrawingML chart namespace. The internal constructor hands an AspectReader to
 * Parse. Parse walks the reader node by node, filling fields and passing the reader to the
 * constructors of nested parts such as DataLabel, LeaderLines and NumberFormat. ToString turns the
 * fields back into a c:dLbls string in a fixed element order, writing some parts only when they
 * are set. Clone builds an independent copy by cloning each nested part. The public properties
 * read and write the same fields that Parse fills and ToString emits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class DataLabels
    {
        private bool delete;
        /// <summary>
        /// Starts empty and only grows, through Parse or through the Labels getter; Clone and
        /// ToString walk it in list order, so each c:dLbl is written in the order it was read or
        /// added.
        /// </summary>
        private IList<DataLabel> labels = new List<DataLabel>();
        private LeaderLines leaderLines;
        /// <summary>
        /// None means no position: ToString writes a c:dLblPos element only for other values, so
        /// leaving this at None or setting it to None drops the element.
        /// </summary>
        private DataLabelPosition position = DataLabelPosition.None;
        private NumberFormat numberFormat;
        /// <summary>
        /// Null means ToString writes no c:separator element; any non-null value is passed through
        /// Utility.EncodeXml and written as element content.
        /// </summary>
        private string separator;
        private bool showBubbleSize;
        private bool showCategoryName;
        /// <summary>
        /// Nullable so that an absent showLeaderLines element stays distinct from one set to false;
        /// ToString writes the element only when this has a value.
        /// </summary>
        private bool? showLeaderLines;
        private bool showLegendKey;
        private bool showPercent;
        private bool showSeriesName;
        private bool showValue;
        /// <summary>
        /// These two start as fresh instances and are only ever replaced by new parsed instances,
        /// never set to null, so Clone and ToString call into them without a null check.
        /// </summary>
        private ChartShapeProperties chartShapeProperties = new ChartShapeProperties();
        private TextProperties textProperties = new TextProperties();

        /// <summary>
        /// Creates empty settings: no labels, position None, all flags false and showLeaderLines
        /// unset, so ToString emits only the six show flags with val="0" plus whatever the empty
        /// shape and text properties produce.
        /// </summary>
        public DataLabels()
        {
        }

        /// <summary>
        /// Parsing stops at the first c:dLbls end element or empty c:dLbls element the reader
        /// reaches, so the reader should sit on the c:dLbls start element; for an empty c:dLbls
        /// element the loop ends at once and all defaults are kept.
        /// </summary>
        internal DataLabels(AspectReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads one node per pass and matches start elements of the chart namespace by local name;
        /// nodes from other namespaces or with unknown names fall through to the Read at the end of
        /// the loop and are skipped.
        /// </summary>
        private void Parse(AspectReader reader)
        {
            // Ends on the c:dLbls end tag, or on an empty c:dLbls element, which has no separate
            // end tag; a c:dLbl end tag never matches because its local name differs.
            while (!(reader.XmlTextReader.LocalName == "dLbls" &&
                reader.XmlTextReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" &&
                ((reader.XmlTextReader.NodeType == XmlNodeType.EndElement) || (reader.XmlTextReader.IsEmptyElement == true))))
            {
                if (reader.XmlTextReader.LocalName == "delete" && reader.XmlTextReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlTextReader.IsStartElement() == true)
                {
                    string value = reader.XmlTextReader.GetAttribute("val");
                    // A missing or empty val attribute leaves delete at its current value, false
                    // from the initializer; dLblPos and most show flags below follow the same
                    // pattern.
                    if (value != null && value.Length > 0)
                        delete = EnumConverter.ParseBoolean(value);
                }
                else if (reader.XmlTextReader.LocalName == "dLbl" && reader.XmlTextReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlTextReader.IsStartElement() == true)
                {
                    // The reader goes to the DataLabel constructor, which reads from it; after
                    // that constructor returns, the Read at the bottom of this loop moves on from
                    // wherever the reader was left.
                    DataLabel label = new DataLabel(reader);
                    labels.Add(label);
                }
                else if (reader.XmlTextReader.LocalName == "leaderLines" && reader.XmlTextReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlTextReader.IsStartElement() == true)
                    leaderLines = new LeaderLines(reader);
                else if (reader.XmlTextReader.LocalName == "dLblPos" && reader.XmlTextReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlTextReader.IsStartElement() == true)
                {
                    string val = reader.XmlTextReader.GetAttribute("val");
                    if (val != null && val.Length > 0)
                        position = EnumConverter.ParseDataLabelPosition(val);
                }
                else if (reader.XmlTextReader.LocalName == "numFmt" && reader.XmlTextReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlTextReader.IsStartElement() == true)
                    numberFormat = new NumberFormat(reader);
                else if (reader.XmlTextReader.LocalName == "separator" && reader.XmlTextReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlTextReader.IsStartElement() == true)
                    separator = reader.ParseString();
                else if (reader.XmlTextReader.LocalName == "showBubbleSize" && reader.XmlTextReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlTextReader.IsStartElement() == true)
                {
                    string val = reader.XmlTextReader.GetAttribute("val");
                    if (val != null && val.Length > 0)
                        showBubbleSize = EnumConverter.ParseBoolean(val);
                }
                else if (reader.XmlTextReader.LocalName == "showCatName" && reader.XmlTextReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlTextReader.IsStartElement() == true)
                {
                    string val = reader.XmlTextReader.GetAttribute("val");
                    if (val != null && val.Length > 0)
                        showCategoryName = EnumConverter.ParseBoolean(val);
                }
                else if (reader.XmlTextReader.LocalName == "showLeaderLines" && reader.XmlTextReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlTextReader.IsStartElement() == true)
                {
                    string val = reader.XmlTextReader.GetAttribute("val");

                    // Unlike the other flags, a showLeaderLines element with no val or an empty
                    // val sets true. Any such element makes the field non-null, so ToString writes
                    // it back.
                    if (val != null && val.Length > 0)
                        showLeaderLines = EnumConverter.ParseBoolean(val);
                    else
                        showLeaderLines = true;
                }
                else if (reader.XmlTextReader.LocalName == "showLegendKey" && reader.XmlTextReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlTextReader.IsStartElement() == true)
                {
                    string val = reader.XmlTextReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                        showLegendKey = EnumConverter.ParseBoolean(val);
                }
                else if (reader.XmlTextReader.LocalName == "showPercent" && reader.XmlTextReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlTextReader.IsStartElement() == true)
                {
                    string val = reader.XmlTextReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                        showPercent = EnumConverter.ParseBoolean(val);
                }
                else if (reader.XmlTextReader.LocalName == "showSerName" && reader.XmlTextReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlTextReader.IsStartElement() == true)
                {
                    string val = reader.XmlTextReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                        showSeriesName = EnumConverter.ParseBoolean(val);
                }
                else if (reader.XmlTextReader.LocalName == "showVal" && reader.XmlTextReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlTextReader.IsStartElement() == true)
                {
                    string val = reader.XmlTextReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                        showValue = EnumConverter.ParseBoolean(val);
                }
                else if (reader.XmlTextReader.LocalName == "spPr" && reader.XmlTextReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlTextReader.IsStartElement() == true)
                    chartShapeProperties = new ChartShapeProperties(reader);
                else if (reader.XmlTextReader.LocalName == "txPr" && reader.XmlTextReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlTextReader.IsStartElement() == true)
                    textProperties = new TextProperties(reader);

                // Advances exactly one node per pass; nested parts handled by child constructors
                // continue from where those constructors stopped.
                reader.XmlTextReader.Read();
            }
        }

        /// <summary>
        /// Copies value fields directly and calls Clone on every nested part, so changes to the
        /// copy's labels, leader lines, number format, shape or text properties do not reach this
        /// instance.
        /// </summary>
        public DataLabels Clone()
        {
            DataLabels dataLabels = new DataLabels();
            dataLabels.delete = this.delete;

            foreach (DataLabel label in this.labels)
            {
                dataLabels.labels.Add(label.Clone());
            }

            // leaderLines and numberFormat may be null and stay null in the copy; the shape and
            // text properties are cloned without a check because they are never null.
            if (leaderLines != null)
                dataLabels.leaderLines = this.leaderLines.Clone();

            dataLabels.position = this.position;

            if (numberFormat != null)
                dataLabels.numberFormat = this.numberFormat.Clone();

            dataLabels.separator = this.separator;
            dataLabels.showBubbleSize = this.showBubbleSize;
            dataLabels.showCategoryName = this.showCategoryName;
            dataLabels.showLeaderLines = this.showLeaderLines;
            dataLabels.showLegendKey = this.showLegendKey;
            dataLabels.showPercent = this.showPercent;
            dataLabels.showSeriesName = this.showSeriesName;
            dataLabels.showValue = this.showValue;

            dataLabels.chartShapeProperties = this.chartShapeProperties.Clone();
            dataLabels.textProperties = this.textProperties.Clone();

            return dataLabels;
        }

        public override string ToString()
        {
            // The root element declares the c, a and r prefixes itself, so the returned fragment
            // binds every prefix it uses.
            string result = "<c:dLbls xmlns:c=\"http://schemas.openxmlformats.org/drawingml/2006/chart\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\">";

            // Elements are appended in the fixed order below, whatever order they were parsed in:
            // c:dLbl entries first, then delete, number format, shape and text properties,
            // position, the six show flags, separator, showLeaderLines and leader lines.
            for (int i = 0; i < labels.Count; i++)
            {
                result += labels[i].ToString();
            }

            // Only true is written; a false delete produces no element at all.
            if (delete == true)
                result += "<c:delete val=\"1\"/>";

            if (numberFormat != null)
            {
                result += numberFormat.ToString();
            }

            string shapePropertiesString = chartShapeProperties.ToString();
            // An empty string from the shape or text properties means there is nothing to write,
            // so no element is added.
            if (String.IsNullOrEmpty(shapePropertiesString) == false)
                result += shapePropertiesString;

            string textPropertiesString = textProperties.ToString();
            if (String.IsNullOrEmpty(textPropertiesString) == false)
                result += textPropertiesString;

            if (position != DataLabelPosition.None)
                result += "<c:dLblPos val=\"" + EnumConverter.ParseDataLabelPosition(position) + "\"/>";

            // The six show flags are always written, as val="0" or val="1". For example, new
            // settings with only ShowValue = true give showLegendKey 0, showVal 1 and 0 for the
            // other four.
            if (showLegendKey == false)
                result += "<c:showLegendKey val=\"0\"/>";
            else
                result += "<c:showLegendKey val=\"1\"/>";

            if (showValue == false)
                result += "<c:showVal val=\"0\"/>";
            else
                result += "<c:showVal val=\"1\"/>";

            if (showCategoryName == false)
                result += "<c:showCatName val=\"0\"/>";
            else
                result += "<c:showCatName val=\"1\"/>";

            if (showSeriesName == false)
                result += "<c:showSerName val=\"0\"/>";
            else
                result += "<c:showSerName val=\"1\"/>";

            if (showPercent == false)
                result += "<c:showPercent val=\"0\"/>";
            else
                result += "<c:showPercent val=\"1\"/>";

            if (showBubbleSize == false)
                result += "<c:showBubbleSize val=\"0\"/>";
            else
                result += "<c:showBubbleSize val=\"1\"/>";

            if (separator != null)
                result += "<c:separator>" + Utility.EncodeXml(separator) + "</c:separator>";

            // Written only once showLeaderLines has a value, from parsing or from the setter; an
            // untouched instance omits the element.
            if (showLeaderLines.HasValue)
                result += "<c:showLeaderLines val=\"" + (showLeaderLines.Value == true ? "1" : "0") + "\"/>";

            if (leaderLines != null)
                result += leaderLines.ToString();

            result += "</c:dLbls>";

            return result;
        }

        /// <summary>
        /// Specified that the parent data label is not to be shown on the rendered chart.
        /// </summary>
        public bool Delete
        {
            get { return delete; }
            set { delete = value; }
        }

        /// <summary>
        /// The leader line properties for the current data label.
        /// </summary>
        public LeaderLines LeaderLines
        {
            get { return leaderLines; }
            set { leaderLines = value; }
        }

        /// <summary>
        /// Label for this data label on the data series.
        /// </summary>
        public IList<DataLabel> Labels
        {
            // No setter: callers change labels by editing this live list, which ToString and Clone
            // both read.
            get { return labels; }
        }

        /// <summary>
        /// The position of the current data label.
        /// </summary>
        public DataLabelPosition Position
        {
            get { return position; }
            // Setting None removes c:dLblPos from the ToString output.
            set { position = value; }
        }

        /// <summary>
        /// The number format for the current data label.
        /// </summary>
        public NumberFormat NumberFormat
        {
            get { return numberFormat; }
            // Null omits the c:numFmt element from ToString and leaves the field null in clones.
            set { numberFormat = value; }
        }

        /// <summary>
        /// Autogenerated separator string specification for data labels.
        /// </summary>
        public string Separator
        {
            get { return separator; }
            set { separator = value; }
        }

        /// <summary>
        /// Specifies that the data label bubble size shall be shown on the data labels for a bubble chart.
        /// </summary>
        public bool ShowBubbleSize
        {
            get { return showBubbleSize; }
            set { showBubbleSize = value; }
        }

        /// <summary>
        /// Specifies that the category name shall be shown on the data labels.
        /// </summary>
        public bool ShowCategoryName
        {
            get { return showCategoryName; }
            set { showCategoryName = value; }
        }

        /// <summary>
        /// Specifies whether leader lines shall be shown on the rendered chart.
        /// </summary>
        public bool ShowLeaderLines
        {
            // Returns false while unset. Assigning any value, false included, makes ToString write
            // c:showLeaderLines; for example, setting false emits val="0" where nothing was
            // written before.
            get { return showLeaderLines.GetValueOrDefault(); }
            set { showLeaderLines = value; }
        }

        /// <summary>
        /// Specified that legend key for this data label shall be shown.
        /// </summary>
        public bool ShowLegendKey
        {
            get { return showLegendKey; }
            set { showLegendKey = value; }
        }

        /// <summary>
        /// Specifies that the data label percent shall be shown on the data labels for this data series or on all data series in this chart.
        /// </summary>
        public bool ShowPercent
        {
            get { return showPercent; }
            set { showPercent = value; }
        }

        /// <summary>
        /// Specifies that the series name shall be shown on the data labels.
        /// </summary>
        public bool ShowSeriesName
        {
            get { return showSeriesName; }
            set { showSeriesName = value; }
        }

        /// <summary>
        /// Specifies that the data label value shall be shown on the data labels for this data series or on all data series in this chart.
        /// </summary>
        public bool ShowValue
        {
            get { return showValue; }
            set { showValue = value; }
        }

        /// <summary>
        /// Shape formatting.
        /// </summary>
        public ChartShapeProperties ChartShapeProperties
        {
            // Returns the held instance itself, so edits to it show up in this object's ToString
            // output and are carried into clones.
            get { return chartShapeProperties; }
        }

        /// <summary>
        /// Text formatting.
        /// </summary>
        public TextProperties TextProperties
        {
            // Same as the shape properties: the returned instance is the one ToString serializes.
            get { return textProperties; }
        }
    }
}
