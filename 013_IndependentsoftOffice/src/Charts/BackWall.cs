/*
 * Holds the back-wall settings of a chart: a thickness, shape properties and optional picture
 * options. The internal constructor reads them from an OpenXmlReader positioned at a backWall
 * element and hands the spPr and pictureOptions subtrees to those types' own reading constructors.
 * ToString writes the parts back as chart-namespace XML, and Clone copies them through each part's
 * Clone method.
 */
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class BackWall 
    {
        private PictureOptions pictureOptions;
        private ChartShapeProperties shapeProperties = new ChartShapeProperties();
        /// <summary>
        /// -1 marks the thickness as unset; ToString writes the thickness element only for values
        /// above -1, so 0 is still written.
        /// </summary>
        private int thickness = -1;

        public BackWall()
        {        
        }

        internal BackWall(OpenXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Checks each node for a child with a known local name in the chart namespace and passes
        /// over anything else. An empty or missing val attribute leaves thickness at -1, and
        /// non-integer text makes int.Parse throw.
        /// </summary>
        private void Parse(OpenXmlReader reader)
        { 
            while(true)
            {                
                if(reader.Reader.LocalName == "thickness" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    string val = reader.Reader.GetAttribute("val");

                    if(val != null && val.Length > 0)
                    {
                        thickness = int.Parse(val);
                    }
                }
                else if(reader.Reader.LocalName == "spPr" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    shapeProperties = new ChartShapeProperties(reader);
                }
                else if(reader.Reader.LocalName == "pictureOptions" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    pictureOptions = new PictureOptions(reader);
                }

                // Stops at the closing backWall tag, or at once when the element is self-closing,
                // leaving the reader on the backWall node for the caller.
                if(reader.Reader.LocalName == "backWall" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                reader.Reader.Read();
            }
        }
        
        /// <summary>
        /// pictureOptions is copied only when set, but shapeProperties is cloned without a check,
        /// because the field is initialised and only ever replaced by a new instance.
        /// </summary>
        public BackWall Clone()
        {
            BackWall backWall = new BackWall();

            if(pictureOptions != null)
            {

                backWall.pictureOptions = pictureOptions.Clone();
            }

            backWall.shapeProperties = shapeProperties.Clone();
            backWall.thickness = thickness;

            return backWall;
        }


        /// <summary>
        /// Writes thickness, spPr and pictureOptions in that order, leaving out unset parts, then
        /// appends the backWall closing tag.
        /// </summary>
        public override string ToString()
        {
            string text = "";

            if (thickness > -1)
            {
                text = text + "<c:thickness val=\"" + thickness.ToString() + "\"/>";
            }


            string shapePropertiesText = shapeProperties.ToString();

            if(!ChartShapeProperties.IsNullOrEmpty(shapePropertiesText))
            {
                text = text + shapePropertiesText;
            }

            if(pictureOptions != null)
            {

                text = text + pictureOptions.ToString();
            }

            text = text + "</c:backWall>";

            return text;
        }

        public PictureOptions PictureOptions
        {
            get
            {
                return pictureOptions;
            }
            set
            {
                pictureOptions = value;
            }
        }

        public ChartShapeProperties ChartShapeProperties
        {
            get
            {
                return shapeProperties;
            }
        }

        public int Thickness
        {
            get
            {
                return thickness;
            }
            set
            {
                thickness = value;
            }
        }
    }
}
