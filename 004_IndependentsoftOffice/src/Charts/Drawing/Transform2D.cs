using System;
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts.Drawing
{
    /// <summary>
    /// Represents the transform for a shape in a chart drawing.
    /// </summary>
    public class Transform2D
    {
        private bool  horizontalFlip;
        private bool  verticalFlip;
        private Independentsoft.Office.Drawing.Extents extents;
        private Independentsoft.Office.Drawing.Offset  offset;
	    /// <summary>
	    /// Int32.MinValue means "no rotation given"; ToString then leaves out the rot attribute.
	    /// </summary>
	    private int rotation = Int32.MinValue;
	    
		/// <summary>
        /// Default constructor	   
		/// </summary>
        public Transform2D()
		{
        }
        
		/// <summary>
        /// Constructs new object	   
		/// </summary>
        /// <param name="offset">Specifies the offset</param>
        public Transform2D(Independentsoft.Office.Drawing.Offset offset)
		{
			this.offset = offset;
        }

        /// <summary>
        /// Constructs new object	   
        /// </summary>
        /// <param name="extents">Specifies the extents</param>
        public Transform2D(Independentsoft.Office.Drawing.Extents extents)
        {
            this.extents = extents;
        }

        /// <summary>
        /// Constructs new object	   
        /// </summary>
        /// <param name="offset">Specifies the offset</param>
        /// <param name="extents">Specifies the extents</param>
        public Transform2D(Independentsoft.Office.Drawing.Offset offset, Independentsoft.Office.Drawing.Extents extents)
        {
	        this.offset = offset;
            this.extents = extents;
        }

        internal Transform2D(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElementLocalName = "xfrm";

            // The attributes are read while the reader is still on the xfrm start tag.
            string horizontalFlipString = reader.XmlReader.GetAttribute("flipH");
            string verticalFlipString   = reader.XmlReader.GetAttribute("flipV");
            string rotationString       = reader.XmlReader.GetAttribute("rot");

            if (horizontalFlipString != null && horizontalFlipString.Length > 0)
            {
                horizontalFlip = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseBoolean(horizontalFlipString);
            }

            if (verticalFlipString != null && verticalFlipString.Length > 0)
            {
                verticalFlip = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseBoolean(verticalFlipString);
            }

            if (rotationString != null && rotationString.Length > 0)
            {
                // rot is parsed as an integer with the current culture, and text that is not an
                // integer throws a FormatException.
                rotation = Int32.Parse(rotationString);
            }

            while (true)
            {
                // off and ext are matched in the DrawingML main namespace, while the end tag is
                // matched in the chartDrawing namespace.
                if (reader.XmlReader.LocalName == "ext" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extents = new Independentsoft.Office.Drawing.Extents(reader);
                }  
                else if (reader.XmlReader.LocalName == "off" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    offset = new Independentsoft.Office.Drawing.Offset(reader);
                }                               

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
        public Transform2D Clone()
        {
            Transform2D copy = new Transform2D();

            if (this.extents != null)
            {
                copy.extents = this.extents.Clone();
            }

            copy.horizontalFlip = this.horizontalFlip;

            if (this.offset != null)
            {
                copy.offset = this.offset.Clone();
            }

            // Rotation and the flips are value types and are copied directly.
            copy.rotation     = this.rotation;
            copy.verticalFlip = this.verticalFlip;

            return copy;
        }

        /// <summary>
        /// Returns the OOXML for this element.
        /// </summary>
        /// <returns>The XML as a String</returns>
        public override string ToString()
        {
            string xml = "";

            // Only the marker value is left out; any other value is written, including 0 and
            // negative angles.
            if (rotation > Int32.MinValue)
            {
                xml += " rot=\"" + rotation.ToString() + "\"";
            }

            // A flip that is false is not written, so an explicit flipH="0" does not survive a
            // round trip.
            if (horizontalFlip)
            {
                xml += " flipH=\"1\"";
            }


            if (verticalFlip)
            {
                xml += " flipV=\"1\"";
            }

            string value = "<cdr:xfrm" + xml + ">";

            // off is written before ext, in schema order, whatever order they were read or set in.
            if (offset != null)
            {
                value += offset.ToString();
            }

            if (extents != null)
            {
                value += extents.ToString();
            }

            value += "</cdr:xfrm>";

            return value;
        }


        /// <summary>
        /// Specifies whether the geometry should be flipped horizontally (about the center of its bounding box) - left/right.
        /// </summary>
        public bool HorizontalFlip
	    {
		    get 
            { 
                return horizontalFlip;
            }
		    set 
            {
                horizontalFlip = value;
            }
	    }

        /// <summary>
        /// Specifies whether the geometry should be flipped vertically (about the center of its bounding box) - up/down.
        /// </summary>
	    public bool VerticalFlip
	    {
		    get 
            { 
                return verticalFlip;
            }
		    set 
            {
                verticalFlip = value;
            }
	    }

        /// <summary>
        /// Specifies the clockwise rotation of the parent shape in 60,000ths of a degree.
        /// </summary>
	    public int Rotation
	    {
		    get 
            { 
                return rotation;
            }
		    set 
            {
                rotation = value;
            }
	    }

        /// <summary>
        /// Specifies the height and width of the drawing shape's bounding box.
        /// </summary>
        public Independentsoft.Office.Drawing.Extents Extents
        {
            get
            {
                return extents;
            }
            set
            {
                extents = value;
            }
        }

        /// <summary>
        /// Specifies the location of the drawing shape within its bounding box.
        /// </summary>
        public Independentsoft.Office.Drawing.Offset Offset
        {
            get
            {
                return offset;
            }
            set
            {
                offset = value;
            }
        }
    }
}
