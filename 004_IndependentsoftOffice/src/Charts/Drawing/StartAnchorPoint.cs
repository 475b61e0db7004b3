using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Charts.Drawing
{	
	/// <summary>
    /// Represents beginning point of this anchored chart drawing object.
	/// </summary>
    public class StartAnchorPoint
	{
        /// <summary>
        /// -1 means "not set"; ToString only writes coordinates above -1.
        /// </summary>
        private double x = -1;
        private double y = -1; 

		/// <summary>
        /// Default constructor	   
		/// </summary>
        public StartAnchorPoint()
		{
        }

        internal StartAnchorPoint(InternalXmlReader reader)
		{
            Parse(reader);
		}

        private void Parse(InternalXmlReader reader)
        {
            string endElementLocalName = "from";

            while (true)
            {
                if (reader.XmlReader.LocalName == "x" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && reader.XmlReader.IsStartElement())
                {
                    // ReadString reads the element's text; empty text leaves the coordinate at -1.
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        // Parsed with the invariant culture, so "0.25" reads the same under any
                        // locale.
                        x = Double.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
                else if (reader.XmlReader.LocalName == "y" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && reader.XmlReader.IsStartElement())
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        y = Double.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
                    }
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
        public StartAnchorPoint Clone()
        {
            StartAnchorPoint copy = new StartAnchorPoint();    
	        // Plain doubles, copied by value, so the copy needs no further cloning.
	        copy.x = this.x;
	        copy.y = this.y;

	        return copy;
        }

        /// <summary>
        /// Returns the OOXML for this element.
        /// </summary>
        /// <returns>The XML as a String</returns>
        public override string ToString()
        {   
            string value = "<cdr:from>";

	        // Any value of -1 or below is left out, so the output for a point with nothing set is
	        // an empty <cdr:from></cdr:from>.
	        if (x > -1)
	        {
		        // Written with the invariant culture so the decimal separator is always a dot, for
		        // example 0.5 as "0.5".
		        value += "<cdr:x>" + x.ToString(System.Globalization.CultureInfo.InvariantCulture) + "</cdr:x>";
	        }

	        if (y > -1)
	        {
		        value += "<cdr:y>" + y.ToString(System.Globalization.CultureInfo.InvariantCulture) + "</cdr:y>";
	        }

	        value += "</cdr:from>";
	        
	        return value;
        }               

        /// <summary>
        /// Specifies X location of top left corner of drawing object. This shall be unitless measure as a fraction of the entire chart area.
        /// </summary>
        public double X
        {
            get
            {
                return x;
            }
            set
            {
                this.x = value;
            }
        }

        /// <summary>
        /// Specifies Y location of top left corner of drawing object. This shall be unitless measure as a fraction of the entire chart area.
        /// </summary>
        public double Y
        {
            get
            {
                return y;
            }
            set
            {
                this.y = value;
            }
        }
    }
}
