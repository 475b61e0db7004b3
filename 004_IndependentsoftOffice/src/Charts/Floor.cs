/*
 * Models the c:floor element of a 3-D chart, which holds an optional thickness, shape properties,
 * picture options and an extension list. The internal constructor fills these from an XmlReader
 * positioned on the floor start tag. ToString writes them back as a c:floor fragment, and Clone
 * produces a copy whose nested objects are cloned rather than shared.
 */
using System.Text;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Represents the floor of the 3-D chart.
    /// </summary>
    public class Floor
    {
        private PictureOptions pictureOptions = null;
        private Independentsoft.Office.Drawing.ExtensionList extensionList = null;
        private ChartShapeProperties shapeProperties = new ChartShapeProperties();
        /// <summary>
        /// -1 marks the thickness as unset; ToString writes it only for values above -1, so an
        /// explicit 0 is still emitted.
        /// </summary>
        private int thickness = -1;

        /// <summary>
        /// Creates a new floor instance.
        /// </summary>
        public Floor()
        {
        }

        internal Floor(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "floor";

            // Stops on the closing floor tag, or at once when the floor element is self-closing;
            // nodes that match no branch are passed over one Read at a time.
            while (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.C && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {                  
                if (reader.XmlReader.LocalName == "thickness" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    string attributeValue = reader.XmlReader.GetAttribute("val");
                    
                    // An absent or empty val leaves thickness at -1 instead of calling int.Parse
                    // on it.
                    if (attributeValue != null && attributeValue.Length > 0)
                    {
                        thickness = int.Parse(attributeValue);
                    }
                }
                else if (reader.XmlReader.LocalName == "pictureOptions" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {  
                    pictureOptions = new PictureOptions(reader);
                }
                else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    // Replaces the default instance, so the shape properties field is never null
                    // afterwards either.
                    shapeProperties = new ChartShapeProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
                }
                
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Clones the floor.
        /// </summary>
        /// <returns>A new floor instance.</returns>
        public Floor Clone()
        {   
            Floor copy = new Floor();

            if(pictureOptions != null)
            {
                copy.pictureOptions = pictureOptions.Clone();
            }

            // No null check is needed here because the shape properties field starts with an
            // instance and is only ever replaced by a parsed one.
            copy.shapeProperties = shapeProperties.Clone();
            copy.thickness = thickness;
            
            if (extensionList != null)
            {
                copy.extensionList = extensionList.Clone();
            }
            
            return copy;
        }

        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            // Children are written as thickness, shape properties, picture options and then
            // extensions, independent of the order they were read in.
            stringBuilder.Append("<c:floor>");

            if (thickness > -1)
            {
                // Example: thickness 0 gives <c:thickness val="0" />, while the default -1 gives
                // no thickness element.
                stringBuilder.Append("<c:thickness val=\"" + thickness.ToString() + "\" />");
            }

            string chartShapePropertiesString = shapeProperties.ToString();

            if (!ChartShapeProperties.IsEmpty(chartShapePropertiesString))
            {
                stringBuilder.Append(chartShapePropertiesString);
            }

            if (pictureOptions != null)
            {
                stringBuilder.Append(pictureOptions.ToString());
            }

            if (extensionList != null)
            {
                stringBuilder.Append(extensionList.ToXml("c:extLst"));
            }

            stringBuilder.Append("</c:floor>");

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Gets or sets the list of chart extensions.
        /// </summary>
        public Independentsoft.Office.Drawing.ExtensionList ExtensionList
        {
            get
            {
                return extensionList;
            }
            set
            {
                extensionList = value;
            }
        }

        /// <summary>
        /// Gets or sets the options describing how a picture is applied to a chart element.
        /// </summary>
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

        /// <summary>
        /// Gets the chart shape properties.
        /// </summary>
        public ChartShapeProperties ChartShapeProperties
        {
            get
            {
                return shapeProperties;
            }
        }

        /// <summary>
        /// Gets or sets the thickness and units of the floor. 
        /// </summary>
        public int Thickness
        {
            get
            {
                // Returns -1 while no thickness was parsed or set; assigning -1 removes it from
                // the output again.
                return thickness;
            }

            set
            {
                thickness = value;
            }
        }
    }
}
