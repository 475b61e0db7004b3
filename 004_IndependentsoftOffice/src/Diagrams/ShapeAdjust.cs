using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
    /// <summary>
    /// Represents an adjustment that was made to a specified shape.
    /// </summary>
    public class ShapeAdjust
    {
        /// <summary>
        /// Index 0 is treated as unset. ToString writes idx only when it is positive, so an index
        /// of 0 or less is dropped on output.
        /// </summary>
        private long index = 0;
        /// <summary>
        /// double.MinValue marks the value as unset. Only larger values are written as val.
        /// </summary>
        private double val = double.MinValue;

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public ShapeAdjust()
        {
            
        }

        internal ShapeAdjust(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string qName = "adj";

            string attributeValue = reader.XmlReader.GetAttribute("idx");
            // This parse uses the current culture, while val below uses invariant culture. Bad
            // text throws FormatException.
            if (attributeValue != null && attributeValue.Length > 0) index = long.Parse(attributeValue);

            attributeValue = reader.XmlReader.GetAttribute("val");
            if (attributeValue != null && attributeValue.Length > 0) val = double.Parse(attributeValue, CultureInfo.InvariantCulture);

            // adj has no children that are read. The loop only moves to this element's end, or
            // stops at once when adj is self-closing.
            while (true)
            {
                if (reader.XmlReader.LocalName == qName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates new object that is a copy of the current instance.
        /// </summary>
        /// <returns></returns>
        public ShapeAdjust Clone()
        {
            ShapeAdjust adjust = new ShapeAdjust();
            adjust.index = index;
            adjust.val = val;
            return adjust;
        }

        /// <summary>
        /// Returns element xml string representation.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string attributes = "";

            if(index > 0) attributes += " idx=\"" + index.ToString() + "\"";
            if(val > double.MinValue) attributes += " val=\"" + val.ToString(CultureInfo.InvariantCulture) + "\"";

            // The element is always self-closing, so it may have no attributes when both fields
            // are unset.
            return "<dgm:adj" + attributes + "/>";
        }

        /// <summary>
        /// Gets or sets the index value of the applied adjustment.
        /// </summary>
        public long Index
        {
            get{return index;}
            set{index = value;}
        }

        /// <summary>
        /// Gets or sets the value of the specified adjustment.
        /// </summary>
        public double Value
        {
            get{return val;}
            set{val = value;}
        }
    }
}
