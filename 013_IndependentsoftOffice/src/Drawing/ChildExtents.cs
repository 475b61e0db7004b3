using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Child Extent Element.
    /// </summary>
    public class ChildExtents
    {
        private Unit width;
        private Unit height;

        /// <summary>
        /// Specifies the child extends Element.
        /// </summary>
        public ChildExtents()
        {
        }

        /// <summary>
        /// Specifies the child extends Element with specified width and the height.
        /// </summary>
        public ChildExtents(Unit width, Unit height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Specifies the child extends Element with specified width and the height. Uses EMU units.
        /// </summary>
        /// <param name="width">Specifies the width,in English Metric Units (EMUs), of the graphic during
        /// presentation time along the x-axis(horizontal) .</param>
        /// <param name="height">Specifies the height, in English Metric Units (EMUs), of the graphic during
        /// presentation time along the y-axis(vertical).</param>
        public ChildExtents(long width, long height)
        {
            this.width = new Unit(width, UnitType.EnglishMetricUnit);
            this.height = new Unit(height, UnitType.EnglishMetricUnit);
        }

        internal ChildExtents(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Attributes are read while the reader still sits on chExt. A missing or empty cx or cy
        /// leaves that dimension null rather than zero.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string value = reader.XmlReader.GetAttribute("cx");

            if (value != null && value.Length > 0)
            {
                width = new Unit(value);
            }

            value = reader.XmlReader.GetAttribute("cy");

            if (value != null && value.Length > 0)
            {
                height = new Unit(value);
            }

            // Children are ignored. The loop only moves the reader to the element's end so the
            // caller resumes after it.
            while (true)
            {
                if (reader.XmlReader.LocalName == "chExt" &&
                    reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main"
				    && reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement)
                {
                    break;
                }
            
                if (reader.XmlReader.IsEmptyElement)
                {
                    break;
                }
			
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates new copy of object.
        /// </summary>
        /// <returns>ChildExtents</returns>
        public ChildExtents Clone()
        {
            // Each Unit is cloned so that later edits to the copy's units do not affect the
            // original.
            ChildExtents childExtents = new ChildExtents();

            if (height != null)
            {
                childExtents.height = height.Clone();
            }

            if (width != null)
            {
                childExtents.width = width.Clone();
            }
            return childExtents;
        }

        /// <summary>
        /// Returns string that represents the current object.
        /// </summary>
        /// <returns>String that represents the current object.</returns>
        public override string ToString()
        {
            // Every unit is converted to EMU on output, whatever unit it was set in. A null
            // dimension drops its attribute.
            string str = "";

            if (width != null)
            {
                str += " cx=\"" + width.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (height != null)
            {
                str += " cy=\"" + height.ToEnglishMetricUnit().ToString() + "\"";
            }

            return "<a:chExt" + str + "/>";
        }

        /// <summary>
        /// Specifies the width, in English Metric Units (EMUs), of the graphic frame.
        /// </summary>
        public Unit Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }

        /// <summary>
        /// Specifies the height, in English Metric Units (EMUs), of the graphic frame.
        /// </summary>
        public Unit Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }
    }
}
