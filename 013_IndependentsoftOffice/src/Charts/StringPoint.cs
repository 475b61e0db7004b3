using System;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Specifies string point.
    /// </summary>
    public class StringPoint
    {
        /// <summary>
        /// -1 marks the index as unset, so no idx attribute is written.
        /// </summary>
        private int index = -1;
        private string value;
 
        /// <summary>
        /// Creates new StringPoint.
        /// </summary>
		public StringPoint()
        {

        }

        /// <summary>
        /// Creates new StringPoint.
        /// </summary>
        /// <param name="index">Specify the index.</param>
        /// <param name="value">Specify the value.</param>
		public StringPoint(int index, string value)
        {
            this.index = index;
            this.Value = value;
        }

        internal StringPoint(XmlPrefixReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlPrefixReader reader)
        {
            string endElement = ChartTag.StringPoint;

            // The idx attribute is read before the loop, while the reader is still on the pt start
            // tag; after the first Read the attribute is no longer reachable.
            string indexValue = reader.XmlReader.GetAttribute(AttributeTag.Index);

            if (indexValue != null && indexValue.Length > 0)
            {
                index = int.Parse(indexValue);
            }
         
            // Stops on the closing pt tag, or right away for a self-closing pt, which leaves the
            // value null.
            while (!(reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == Namespace.Chart && (reader.XmlReader.IsEmptyElement || (!reader.XmlReader.IsEmptyElement && reader.XmlReader.NodeType == XmlNodeType.EndElement))))
            {
                if (reader.XmlReader.LocalName == ChartTag.Value && reader.XmlReader.NamespaceURI == Namespace.Chart)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // The text is read through the reader wrapper, which moves past the v
                        // element before the Read below runs.
                        value = reader.ReadElementContentAsString();
                    }
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new string point by copying an existing one.
        /// </summary>
        /// <returns>Returns a copy of the current string point.</returns>
        public StringPoint Clone()
        {
            StringPoint clone = new StringPoint();
            clone.index = index;
            clone.value = value;

            return clone;
        }

        /// <summary>
        /// Converts the value of this instance to its equivalent string representation.
        /// </summary>
        /// <returns>The string representation of the value of this instance.</returns>
        public override string ToString()
        {
            string indexValue = "";

            if (index > -1)
            {
                indexValue += " idx='" + index.ToString() + "'";
            }

            // With index 2 and value "A" this gives <c:pt idx='2'><c:v>A</c:v></c:pt>.
            string chartDocumentValue = "<c:pt" + indexValue + ">";

            // A null value leaves out the v element, but an empty string still writes an empty
            // one.
            if (value != null)
            {
                // The value is encoded so that markup characters in the text do not break the XML.
                chartDocumentValue += "<c:v>" + Text.EncodePcData(value) + "</c:v>";
            }

            chartDocumentValue += "</c:pt>";  

            return chartDocumentValue;
        }

        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        public int Index
        {
            set
            {
                index = value;
            }

            get
            {
                return index;
            }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public string Value
        {
            set
            {
                this.value = value;
            }

            get
            {
                return value;
            }
        }
    }
}
