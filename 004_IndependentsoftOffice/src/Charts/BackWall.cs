/*
 * Reads, copies and writes the back wall element (c:backWall) of a chart, made of an optional
 * thickness, shape properties, picture options and an extension list. Parse walks the shared
 * reader to the backWall end tag and hands spPr, pictureOptions and extLst to their own
 * constructors. Clone copies every part, and ToString writes them back in the order thickness,
 * spPr, pictureOptions, extLst.
 */
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts
{
    public class BackWall
    {
        private PictureOptions pictureOptions;
        private ExtensionList extensionList;

        private ChartShapeProperties shapeProperties = new ChartShapeProperties();
        /// <summary>
        /// -1 means no thickness. ToString writes c:thickness only for values above -1, so 0 gives
        /// val="0".
        /// </summary>
        private int thickness = -1;

        public BackWall()
        {

        }

        internal BackWall(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Stops on the backWall end tag, or on an empty <c:backWall/>, which exits on the
            // first pass with the defaults kept.
            string endElementName = "backWall";

            while (true)
            {
                if (reader.XmlReader.LocalName == "thickness" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string thicknessStringValue = reader.XmlReader.GetAttribute("val");

                    // A missing or empty val keeps -1. Other text goes to int.Parse, which throws
                    // on non-numeric or out-of-range input.
                    if (thicknessStringValue != null && thicknessStringValue.Length > 0)
                    {
                        thickness = int.Parse(thicknessStringValue);
                    }
                }
                else if (reader.XmlReader.LocalName == "pictureOptions" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    pictureOptions = new PictureOptions(reader);
                }
                else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    shapeProperties = new ChartShapeProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }

                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public BackWall Clone()
        {
            BackWall clone = new BackWall();

            if (pictureOptions != null)
            {
                clone.pictureOptions = pictureOptions.Clone();
            }

            // shapeProperties is set when the object is created and replaced only by a parsed
            // object, and it has no property setter, so it is cloned without a null check.
            clone.shapeProperties = shapeProperties.Clone();
            clone.thickness = thickness;

            if (extensionList != null)
            {
                clone.extensionList = extensionList.Clone();
            }

            return clone;
        }

        public override string ToString()
        {
            string xml = "<c:backWall>";

            if (thickness > -1)
            {
                xml += "<c:thickness val=\"" + thickness.ToString() + "\" />";
            }

            string shapeXml = shapeProperties.ToString();

            // The default empty shape properties are left out, because IsEmpty is checked on the
            // generated markup first.
            if (!ChartShapeProperties.IsEmpty(shapeXml))
            {
                xml += shapeXml;
            }

            if (pictureOptions != null)
            {
                xml += pictureOptions.ToString();
            }

            if (extensionList != null)
            {
                xml += extensionList.ToXml("c:extLst");
            }

            xml += "</c:backWall>";

            return xml;
        }

        public ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { extensionList = value; }
        }

        public PictureOptions PictureOptions
        {
            get { return pictureOptions; }
            set { pictureOptions = value; }
        }

        /// <summary>
        /// Getter only: callers edit the returned object in place.
        /// </summary>
        public ChartShapeProperties ChartShapeProperties
        {
            get { return shapeProperties; }
        }

        public int Thickness
        {
            get { return thickness; }
            set { thickness = value; }
        }
    }
}
