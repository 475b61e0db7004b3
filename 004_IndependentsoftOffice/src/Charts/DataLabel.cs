/*
 * Models one chart data label, c:dLbl: index, delete flag, layout, number format, text, shape and
 * text properties, position, six show flags, separator and extension list. The internal
 * constructor walks the children from start to end tag, storing each recognised one; Clone copies
 * field by field; ToString writes the children back in a fixed order. Flags are Nullable<bool> so
 * one absent from the input stays absent on output, while the public bool properties report absent
 * as false. A label with delete set to true is written with only its index, the delete marker and
 * any extension list.
 */
using System;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts
{
    public class DataLabel
    {
        /// <summary>
        /// Null means no c:delete was read or set; ToString writes c:delete only when this is true,
        /// so null and false serialise the same.
        /// </summary>
        private Nullable<bool> delete = null;
        /// <summary>
        /// -1 marks a missing index; ToString writes c:idx for any value above -1, so an index of 0
        /// is written.
        /// </summary>
        private int index = -1;
        private Layout layout = null;
        private NumberFormat numberFormat = null;
        private string separator = null;        
        /// <summary>
        /// For each show flag, null means absent and is skipped by ToString, while true or false is
        /// written as val 1 or 0. For example, setting ShowValue to false yields a showVal element
        /// with val 0, whereas leaving it untouched writes nothing.
        /// </summary>
        private Nullable<bool> showBubbleSize = null;
        private Nullable<bool> showCategoryName = null;
        private Nullable<bool> showLegendKey = null;
        private Nullable<bool> showPercent = null;
        private Nullable<bool> showSeriesName = null;
        private Nullable<bool> showValue = null;

        /// <summary>
        /// Shape and text properties start as empty instances rather than null and have no setters,
        /// so they are never null; Clone and ToString call into them without a null check and use
        /// IsEmpty to decide whether to write them.
        /// </summary>
        private ChartShapeProperties shapeProperties = new ChartShapeProperties();
        private ChartText chartText = null;
        /// <summary>
        /// None means no dLblPos was read; ToString omits the element in that case.
        /// </summary>
        private DataLabelPosition position = DataLabelPosition.None;
        private TextProperties textProperties = new TextProperties();
        private ExtensionList extensionList = null;

        public DataLabel()
        {           
        }

        internal DataLabel(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElementName = "dLbl";

            while (true)
            {
                // A boolean child with a missing or empty val attribute counts as true, so a bare
                // c:delete element marks the label deleted; the same rule is applied to each show
                // flag below.
                if (reader.XmlReader.LocalName == "delete" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string attribute = reader.XmlReader.GetAttribute("val");
                    delete = attribute != null && attribute.Length > 0 ? ChartsEnumUtil.ParseBoolean(attribute) : true;
                }
                else if (reader.XmlReader.LocalName == "dLblPos" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string attribute = reader.XmlReader.GetAttribute("val");

                    // An empty or missing val leaves the position at None.
                    if (attribute != null && attribute.Length > 0)
                    {
                        position = ChartsEnumUtil.ParseDataLabelPosition(attribute);
                    }
                }
                else if (reader.XmlReader.LocalName == "idx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string attribute = reader.XmlReader.GetAttribute("val");

                    if (attribute != null && attribute.Length > 0)
                    {
                        // int.Parse throws FormatException on non-numeric text and
                        // OverflowException on values outside the int range, and the exception
                        // propagates out of the constructor.
                        index = int.Parse(attribute);
                    }
                }
                else if (reader.XmlReader.LocalName == "layout" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    layout = new Layout(reader);
                }
                else if (reader.XmlReader.LocalName == "numFmt" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    numberFormat = new NumberFormat(reader);
                }
                else if (reader.XmlReader.LocalName == "separator" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    // The separator is the element's text content rather than a val attribute; it
                    // is written back escaped through Util.EncodeEscapeCharacters.
                    separator = reader.ReadString();
                }
                else if (reader.XmlReader.LocalName == "showBubbleSize" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string attribute = reader.XmlReader.GetAttribute("val");
                    showBubbleSize = attribute != null && attribute.Length > 0 ? ChartsEnumUtil.ParseBoolean(attribute) : true;
                }
                else if (reader.XmlReader.LocalName == "showCatName" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string attribute = reader.XmlReader.GetAttribute("val");
                    showCategoryName = attribute != null && attribute.Length > 0 ? ChartsEnumUtil.ParseBoolean(attribute) : true;
                }                
                else if (reader.XmlReader.LocalName == "showLegendKey" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string attribute = reader.XmlReader.GetAttribute("val");
                    showLegendKey = attribute != null && attribute.Length > 0 ? ChartsEnumUtil.ParseBoolean(attribute) : true;
                }
                else if (reader.XmlReader.LocalName == "showPercent" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string attribute = reader.XmlReader.GetAttribute("val");
                    showPercent = attribute != null && attribute.Length > 0 ? ChartsEnumUtil.ParseBoolean(attribute) : true;
                }
                else if (reader.XmlReader.LocalName == "showSerName" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string attribute = reader.XmlReader.GetAttribute("val");
                    showSeriesName = attribute != null && attribute.Length > 0 ? ChartsEnumUtil.ParseBoolean(attribute) : true;
                }
                else if (reader.XmlReader.LocalName == "showVal" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string attribute = reader.XmlReader.GetAttribute("val");
                    showValue = attribute != null && attribute.Length > 0 ? ChartsEnumUtil.ParseBoolean(attribute) : true;
                }              
                else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    // A parsed spPr replaces the default empty instance created at field
                    // initialisation.
                    shapeProperties = new ChartShapeProperties(reader);                        
                }
                else if (reader.XmlReader.LocalName == "tx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    chartText = new ChartText(reader);
                }
                else if (reader.XmlReader.LocalName == "txPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    textProperties = new TextProperties(reader);
                }                 
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    // Unlike ColorMapOverride, the extension list here is matched in the chart
                    // namespace and written back with the c: prefix.
                    extensionList = new ExtensionList(reader);
                }
                                
                // Ends on the dLbl end tag or on a self-closing dLbl, leaving the reader on that
                // node; the Read below happens only when the loop continues.
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Value-type fields, nullable flags and the immutable separator string are copied
        /// directly; layout, number format, text and extension list are cloned only when set, and
        /// shape and text properties are cloned unconditionally since they are never null.
        /// </summary>
        public DataLabel Clone()
        {
            DataLabel dataLabel = new DataLabel();
        
            dataLabel.delete = delete;
            dataLabel.position = position;
            dataLabel.index = index;

            if (layout != null)
            {
                dataLabel.layout = layout.Clone();
            }

            if (numberFormat != null)
            {
                dataLabel.numberFormat = numberFormat.Clone();
            }

            dataLabel.separator = separator;

            dataLabel.showBubbleSize = showBubbleSize;
            dataLabel.showCategoryName = showCategoryName;
            dataLabel.showLegendKey = showLegendKey;
            dataLabel.showPercent = showPercent;
            dataLabel.showSeriesName = showSeriesName;
            dataLabel.showValue = showValue;
            
            dataLabel.shapeProperties = shapeProperties.Clone();

            if (chartText != null)
            {
                dataLabel.chartText = chartText.Clone();
            }

            dataLabel.textProperties = textProperties.Clone();

            if (extensionList != null)
            {
                dataLabel.extensionList = extensionList.Clone();
            }

            return dataLabel;
        }
        
        /// <summary>
        /// Children are written in one fixed order regardless of the order they were read: idx,
        /// then either delete or the group layout, tx, numFmt, spPr, txPr, dLblPos, the six show
        /// flags and separator, then extLst.
        /// </summary>
        public override string ToString()
        {
            string element = "";

            element += "<c:dLbl>";

            if (index > -1)
            {
                element += "<c:idx val=\"" + index.ToString() + "\" />";
            }

            // Only a true delete flag takes this branch; the label's other content is then dropped
            // from the output even if it is set, though idx and extLst are still written.
            if (delete != null && delete.Value == true)
            {
                element += "<c:delete val=\"1\" />";               
            }
            else
            {
                if (layout != null)
                {
                    element += layout.ToString();
                }

                if (chartText != null)
                {
                    element += chartText.ToString();
                }

                if (numberFormat != null)
                {
                    element += numberFormat.ToString();
                }

                // The serialised string is checked with IsEmpty before being appended, so the
                // always-present instance is written only when that check says it has content.
                string shapeProperties = this.shapeProperties.ToString();

                if (!ChartShapeProperties.IsEmpty(shapeProperties))
                {
                    element += shapeProperties;
                }
                
                string textProperties = this.textProperties.ToString();

                if (!TextProperties.IsEmpty(textProperties))
                {
                    element += textProperties;
                }

                if (position != DataLabelPosition.None)
                {
                    element += "<c:dLblPos val=\"" + ChartsEnumUtil.ParseDataLabelPosition(position) + "\" />";
                }

                // These six flags are written in the order legend key, value, category name,
                // series name, percent, bubble size, each as val 1 or 0.
                if (showLegendKey != null)
                {
                    element += showLegendKey.Value == true ? "<c:showLegendKey val=\"1\" />" : "<c:showLegendKey val=\"0\" />";
                }

                if (showValue != null)
                {
                    element += showValue.Value == true ? "<c:showVal val=\"1\" />" : "<c:showVal val=\"0\" />";
                }

                if (showCategoryName != null)
                {
                    element += showCategoryName.Value == true ? "<c:showCatName val=\"1\" />" : "<c:showCatName val=\"0\" />";
                }

                if (showSeriesName != null)
                {
                    element += showSeriesName.Value == true ? "<c:showSerName val=\"1\" />" : "<c:showSerName val=\"0\" />";
                }

                if (showPercent != null)
                {
                    element += showPercent.Value == true ? "<c:showPercent val=\"1\" />" : "<c:showPercent val=\"0\" />";
                }

                if (showBubbleSize != null)
                {
                    element += showBubbleSize.Value == true ? "<c:showBubbleSize val=\"1\" />" : "<c:showBubbleSize val=\"0\" />";
                }

                // A null separator is skipped, but an empty string still produces an empty
                // c:separator element.
                if (separator != null)
                {
                    element += "<c:separator>" + Util.EncodeEscapeCharacters(separator) + "</c:separator>";
                }
            }

            // The extension list sits outside the delete branch, so it is written for deleted and
            // visible labels alike.
            if (extensionList != null)
            {
                element += extensionList.ToXml("c:extLst");
            }

            element += "</c:dLbl>";

            return element;
        }

        public ExtensionList ExtensionList
        {            
            get { return extensionList; }
            set {extensionList = value;}
        }

        /// <summary>
        /// Reports false when the flag is null; assigning false stores a non-null value, which
        /// ToString still does not write.
        /// </summary>
        public bool Delete
        {
            get {if(delete == null){return false;} else {return delete.Value;}}
            set{delete = value;}
        }

        public DataLabelPosition Position
        {
            get { return position; }
            set{ position = value;}
        }

        public int Index
        {
            get { return index; }
            set {index = value;}
        }

        public Layout Layout
        {
            get {return layout;}
            set{layout = value;}
        }

        public NumberFormat NumberFormat
        {
            get {return numberFormat;}
            set{numberFormat = value;}
        }

        public string Separator
        {
            get { return separator; }
            set {separator = value;}
        }

        /// <summary>
        /// These getters hide the difference between absent and false, but the setters always store
        /// a non-null value, so any assignment makes the flag appear in the output.
        /// </summary>
        public bool ShowBubbleSize
        {
            get {if(showBubbleSize == null){return false;} else {return showBubbleSize.Value;}}
            set{showBubbleSize = value;}
        }

        public bool ShowCategoryName
        {
            get{if(showCategoryName == null){return false;} else{return showCategoryName.Value;}}
            set{showCategoryName = value;}
        }

        public bool ShowLegendKey
        {
            get{if(showLegendKey == null){return false;} else{return showLegendKey.Value;}}
            set{showLegendKey = value;}
        }

        public bool ShowPercent
        {
            get{if(showPercent == null){return false;} else{return showPercent.Value;}}
            set{showPercent = value;}
        }

        public bool ShowSeriesName
        {
            get{if(showSeriesName == null){return false;} else{return showSeriesName.Value;}}
            set{showSeriesName = value;}
        }

        public bool ShowValue
        {
            get{if(showValue == null){return false;} else{return showValue.Value;}}
            set{showValue = value;}
        }
        
        /// <summary>
        /// No setter: the same instance stays with the label unless Parse replaces it, which keeps
        /// it non-null.
        /// </summary>
        public ChartShapeProperties ChartShapeProperties
        {
            get{return shapeProperties;} 
        }

        public ChartText ChartText
        {
            get {return chartText;}
            set {chartText = value;}
        }                       

        public TextProperties TextProperties
        {
            get { return textProperties; }            
        }
    }
}
