using System;
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts.Drawing
{
    /// <summary>
    /// Represents the extents of a rectangular frame for positioning a chart drawing object.
    /// </summary>
    public class ShapeExtent
    {
        private Unit width;
        private Unit height;

		/// <summary>
        /// Default constructor	   
        /// </summary>
		public ShapeExtent()
        {
        }

        /// <summary>
        /// Constructs new object	   
        /// </summary>
        /// <param name="width">Specifies the width</param>
        /// <param name="height">Specifies the height</param>
        public ShapeExtent(Unit width, Unit height)
        {
            this.width  = width;
            this.height = height;
        }

        /// <summary>
        /// Constructs new object	   
        /// </summary>
        /// <param name="width">Specifies the width</param>
        /// <param name="height">Specifies the height</param>
        public ShapeExtent(long width, long height)
        {
            this.width  = new Unit(width, UnitType.EnglishMetricUnit);
            this.height = new Unit(height, UnitType.EnglishMetricUnit);
        }

        /// <summary>
        /// Parsing starts with the reader on the cdr:ext start tag and stops on its end tag, or on
        /// the tag itself when it is self-closing.
        /// </summary>
        internal ShapeExtent(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElementLocalName = "ext";

            // The attributes are read first, before the loop moves the reader away from the start
            // tag where they live.
            string widthString  = reader.XmlReader.GetAttribute("cx");
            string heightString = reader.XmlReader.GetAttribute("cy");

            // An attribute that is missing or empty leaves that side null, and ToString then omits
            // it.
            if (widthString != null && widthString.Length > 0)
            {
                width = new Unit(widthString);
            }

            if (heightString != null && heightString.Length > 0)
            {
                height = new Unit(heightString);
            }

            while (true)
            {
                // The loop only stops on a cdr:ext in the chartDrawing namespace, so an a:ext with
                // the same local name inside a child element does not end it early.
                if (reader.XmlReader.LocalName == endElementLocalName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new deep copy of this object
        /// </summary>
        /// <returns>Returns a new object of this type</returns>
        public ShapeExtent Clone()
        {
            // Each non-null Unit is cloned, so the copy and the source can be edited separately.
            ShapeExtent copy = new ShapeExtent();

            if (this.height != null)
            {
                copy.height = this.height.Clone();
            }

            if (this.width != null)
            {
                copy.width = this.width.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Returns the OOXML for this element.
        /// </summary>
        /// <returns>The XML as a String</returns>
        public override string ToString()
        {
            string xml = "";

            if (this.width != null)
            {
                // Both sides are written in EMUs whatever unit they were set in, so a Unit built
                // from other units is converted on output.
                xml += " cx=\"" + this.width.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (this.height != null)
            {
                xml += " cy=\"" + this.height.ToEnglishMetricUnit().ToString() + "\"";
            }

            // With both sides null the output is a bare <cdr:ext/>.
            return "<cdr:ext" + xml + "/>";
        }

        /// <summary>
        /// Specifies extent width (in EMUs) in which to position this drawing.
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
        /// Specifies extent height (in EMUs) in which to position this drawing.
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
