/*
 * Represents one chart data label element, c:dLbl, in chart XML: it is read from a
 * PowerpointReader, deep-copied with Clone, and written back out as an XML string by ToString. The
 * internal constructor hands the reader to Parse, which fills the private fields from child
 * elements in whatever order they appear. Clone and ToString both work from those same fields, and
 * the public properties read and write them directly. Settings that are null, -1 or None are left
 * out of the output; the show flags are always written as 0 or 1.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Charts
{
	/// <summary>
	/// Holds one data label's settings, and the defaults set on the fields decide what ToString
	/// omits when nothing was read or set.
	/// </summary>
	public class DataLabel
	{
		/// <summary>
		/// Defaults to false, so no c:delete element is written unless the label is deleted.
		/// </summary>
		private bool delete=false;
		/// <summary>
		/// None is the "not set" value: ToString skips dLblPos while the position is None.
		/// </summary>
		private DataLabelPosition position=DataLabelPosition.None;
		/// <summary>
		/// -1 means no index; ToString writes c:idx only when the value is greater than -1, so 0 is
		/// written.
		/// </summary>
		private int index=-1;
		/// <summary>
		/// Layout, numberFormat, separator and chartText stay null until read or assigned, and null
		/// means the element is left out.
		/// </summary>
		private Layout layout;
		private NumberFormat numberFormat;
		private string separator;
		private bool showBubbleSize;
		private bool showCategoryName;
		private bool showLegendKey;
		private bool showPercent;
		private bool showSeriesName;
		private bool showValue;
		/// <summary>
		/// Created up front and only replaced by a parsed instance, so Clone and ToString call it
		/// without a null check.
		/// </summary>
		private ChartShapeProperties chartShapeProperties=new ChartShapeProperties();
		private ChartText chartText;
        /// <summary>
        /// Like chartShapeProperties, this is never null; its ToString returning an empty string is
        /// how an unused value is skipped.
        /// </summary>
        private TextProperties textProperties=new TextProperties();

		public DataLabel()
		{
		}

        /// <summary>
        /// Expects the reader to be positioned on a c:dLbl node; Parse reads until the matching end
        /// of that element.
        /// </summary>
        internal DataLabel(PowerpointReader reader)
        {
            Parse(reader);
        }

        private void Parse(PowerpointReader reader)
        {
            // Each pass checks the current node against the known child elements, then either
            // stops at the end of dLbl or moves forward one node. Unknown elements are passed over
            // without error.
            while (true)
            {
                if (reader.XmlReader.LocalName == "delete" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    // If the val attribute is missing or empty, the field keeps its default, so
                    // delete stays false.
                    string str = reader.XmlReader.GetAttribute("val");
                    if (str != null && str.Length > 0)
                    {
                        delete = Utility.ParseBoolean(str);
                    }
                }
                else if (reader.XmlReader.LocalName == "dLblPos" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    string str = reader.XmlReader.GetAttribute("val");
                    if (str != null && str.Length > 0)
                    {
                        position = Utility.ParseDataLabelPosition(str);
                    }
                }
                else if (reader.XmlReader.LocalName == "idx" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    string str = reader.XmlReader.GetAttribute("val");
                    if (str != null && str.Length > 0)
                    {
                        // int.Parse throws on a value that is not an integer, which stops the
                        // whole parse.
                        index = int.Parse(str);
                    }
                }
                else if (reader.XmlReader.LocalName == "layout" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    // The nested types take the same reader and read their own element from it;
                    // their results replace the field values.
                    layout = new Layout(reader);
                }
                else if (reader.XmlReader.LocalName == "numFmt" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    numberFormat = new NumberFormat(reader);
                }
                else if (reader.XmlReader.LocalName == "separator" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    // The separator is kept as plain text here; ToString wraps it again through
                    // FormattedString.
                    separator = reader.ReadContentAsString();
                }
                else if (reader.XmlReader.LocalName == "showBubbleSize" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    string str = reader.XmlReader.GetAttribute("val");
                    if (str != null && str.Length > 0)
                    {
                        showBubbleSize = Utility.ParseBoolean(str);
                    }
                }
                else if (reader.XmlReader.LocalName == "showCatName" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    string str = reader.XmlReader.GetAttribute("val");
                    if (str != null && str.Length > 0)
                    {
                        showCategoryName = Utility.ParseBoolean(str);
                    }
                }
                else if (reader.XmlReader.LocalName == "showLegendKey" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    string str = reader.XmlReader.GetAttribute("val");
                    if (str != null && str.Length > 0)
                    {
                        showLegendKey = Utility.ParseBoolean(str);
                    }
                }
                else if (reader.XmlReader.LocalName == "showPercent" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    string str = reader.XmlReader.GetAttribute("val");
                    if (str != null && str.Length > 0)
                    {
                        showPercent = Utility.ParseBoolean(str);
                    }
                }
                else if (reader.XmlReader.LocalName == "showSerName" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    string str = reader.XmlReader.GetAttribute("val");
                    if (str != null && str.Length > 0)
                    {
                        showSeriesName = Utility.ParseBoolean(str);
                    }
                }
                else if (reader.XmlReader.LocalName == "showVal" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    string str = reader.XmlReader.GetAttribute("val");
                    if (str != null && str.Length > 0)
                    {
                        showValue = Utility.ParseBoolean(str);
                    }
                }
                else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    // Replaces the empty default instance with the parsed one.
                    chartShapeProperties = new ChartShapeProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "tx" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    chartText = new ChartText(reader);
                }
                else if (reader.XmlReader.LocalName == "txPr" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    textProperties = new TextProperties(reader);
                }

                // This check comes after the dispatch, so the last child handled before the end
                // tag is still read. An empty <c:dLbl/> also ends the loop at once, leaving every
                // default in place.
                if (reader.XmlReader.LocalName == "dLbl" && reader.XmlReader.NamespaceURI == Namespace.C && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                else
                {
                    reader.XmlReader.Read();
                }
            }
        }

        /// <summary>
        /// Value fields and the separator string are copied directly; nested objects are copied
        /// through their own Clone, and null ones stay null in the copy.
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

            // No null check is needed because this field always holds an instance.
            dataLabel.chartShapeProperties = chartShapeProperties.Clone();
 
            if (chartText != null)
            {
                dataLabel.chartText = chartText.Clone();
            }
  
            dataLabel.textProperties = textProperties.Clone();

            return dataLabel;
        }

        /// <summary>
        /// Builds the element by string concatenation in a fixed order, which does not depend on
        /// the order Parse met the elements in. For example, index 2 with Delete true gives
        /// &lt;c:dLbl&gt;&lt;c:idx val="2"/&gt;&lt;c:delete val="1"/&gt;&lt;/c:dLbl&gt;.
        /// </summary>
        public override string ToString()
        {
            string xml = "<c:dLbl>";

            if (index > -1)
            {
                xml = xml + "<c:idx val=\"" + index.ToString() + "\"/>";
            }
   
            // A deleted label writes only idx and delete. Every other setting is dropped from the
            // output but kept in the fields.
            if (delete)
            {
                xml = xml + "<c:delete val=\"1\"/>";
            }
            else
            {               
                if (layout != null)
                {
                    xml = xml + layout.ToString();
                }

                if (chartText != null)
                {
                    xml = xml + chartText.ToString();
                }

                if (numberFormat != null)
                {
                    xml = xml + numberFormat.ToString();
                }

                // An empty string from the shape properties means nothing to write, so no element
                // is added.
                string temp = chartShapeProperties.ToString();

                if (temp != "")
                {
                    xml = xml + temp;
                }

                temp = textProperties.ToString();

                if (temp != "")
                {
                    xml = xml + temp;
                }

                // Utility.GetValue turns the enumeration into the text written in the val
                // attribute.
                if (position != DataLabelPosition.None)
                {
                    xml = xml + "<c:dLblPos val=\"" + Utility.GetValue(position) + "\"/>";
                }

                // Unlike delete, each show flag is always written, with val 0 for false, so a
                // default label states explicitly that every part is hidden.
                if (showLegendKey)
                {
                    xml = xml + "<c:showLegendKey val=\"1\"/>";
                }
                else
                {
                    xml = xml + "<c:showLegendKey val=\"0\"/>";
                }

                if (showValue)
                {
                    xml = xml + "<c:showVal val=\"1\"/>";
                }
                else
                {
                    xml = xml + "<c:showVal val=\"0\"/>";
                }

                if (showCategoryName)
                {
                    xml = xml + "<c:showCatName val=\"1\"/>";
                }
                else
                {
                    xml = xml + "<c:showCatName val=\"0\"/>";
                }

                if (showSeriesName)
                {
                    xml = xml + "<c:showSerName val=\"1\"/>";
                }
                else
                {
                    xml = xml + "<c:showSerName val=\"0\"/>";
                }

                if (showPercent)
                {
                    xml = xml + "<c:showPercent val=\"1\"/>";
                }
                else
                {
                    xml = xml + "<c:showPercent val=\"0\"/>";
                }

                if (showBubbleSize)
                {
                    xml = xml + "<c:showBubbleSize val=\"1\"/>";
                }
                else
                {
                    xml = xml + "<c:showBubbleSize val=\"0\"/>";
                }

                // A null separator writes nothing, but an empty string still writes a c:separator
                // element.
                if (separator != null)
                {
                    // The separator text passes through FormattedString before it goes between the
                    // tags.
                    xml = xml + "<c:separator>" + new FormattedString(separator).ToString() + "</c:separator>";
                }
            }

            xml = xml + "</c:dLbl>";

            return xml;
        }

        /// <summary>
        /// True if the data label is deleted.
        /// </summary>
        public bool Delete
        {
            get
            {
                return delete;
            }

            // Setting this to true makes ToString write only idx and delete, whatever the other
            // properties hold.
            set
            {
                delete = value;
            }
        }

        public DataLabelPosition Position
        {
            get
            {
                return position;
            }

            // Assigning None removes dLblPos from the output.
            set
            {
                position = value;
            }
        }

        /// <summary>
        /// The index of the labeled point or category.
        /// </summary>
        public int Index
        {
            get
            {
                return index;
            }

            // Any negative value, not only -1, keeps c:idx out of the output.
            set
            {
                index = value;
            }
        }

        public Layout Layout
        {
            get
            {
                return layout;
            }

            // Assigning null removes the layout element from the output.
            set
            {
                layout = value;
            }
        }

        public NumberFormat NumberFormat
        {
            get
            {
                return numberFormat;
            }

            // Assigning null removes numFmt from the output.
            set
            {
                numberFormat = value;
            }
        }

        /// <summary>
        /// The punctuation that is displayed between the text elements shown for each data label.
        /// </summary>
        public string Separator
        {
            get
            {
                return separator;
            }

            // Null leaves the separator out; any other string, even an empty one, is written.
            set
            {
                separator = value;
            }
        }

        /// <summary>
        /// True if the bubble size is included in the data label. 
        /// </summary>
        public bool ShowBubbleSize
        {
            get
            {
                return showBubbleSize;
            }

            // False is still written, as val="0".
            set
            {
                showBubbleSize = value;
            }
        }

        /// <summary>
        /// True if the category name is included in the data label.
        /// </summary>
        public bool ShowCategoryName
        {
            get
            {
                return showCategoryName;
            }

            set
            {
                showCategoryName = value;
            }
        }

        /// <summary>
        /// True if the legend key is shown as part of the data label.
        /// </summary>
        public bool ShowLegendKey
        {
            get
            {
                return showLegendKey;
            }

            set
            {
                showLegendKey = value;
            }
        }

        /// <summary>
        /// True if the percentage is included in the data label for this series. 
        /// </summary>
        public bool ShowPercent
        {
            get
            {
                return showPercent;
            }

            set
            {
                showPercent = value;
            }
        }

        /// <summary>
        /// True if the series name is included in the data label. 
        /// </summary>
        public bool ShowSeriesName
        {
            get
            {
                return showSeriesName;
            }

            set
            {
                showSeriesName = value;
            }
        }

        /// <summary>
        /// True if the value is included in the data label.
        /// </summary>
        public bool ShowValue
        {
            get
            {
                return showValue;
            }

            set
            {
                showValue = value;
            }
        }

        public ChartShapeProperties ChartShapeProperties
        {
            // There is no setter, and the instance is never null, so callers change the shape
            // settings in place on the returned object.
            get
            {
                return chartShapeProperties;
            }
        }

        public ChartText ChartText
        {
            get
            {
                return chartText;
            }

            // Null leaves out the tx element; a value set here is written after the layout and
            // before numFmt.
            set
            {
                chartText = value;
            }
        }

        public TextProperties TextProperties
        {
            // Read-only like ChartShapeProperties; it is changed through the returned instance,
            // and the output skips it while its ToString returns an empty string.
            get
            {
                return textProperties;
            }
        }
	}
}
