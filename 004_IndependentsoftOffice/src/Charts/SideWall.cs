/*
 * Models the c:sideWall element of a chart: a thickness, shape properties, picture options and an
 * extension list. The reader constructor fills these from child elements until the closing
 * c:sideWall, and Clone deep-copies every child that is set. ToString writes them back in the
 * order thickness, spPr, pictureOptions, extLst, leaving out whatever is unset.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class SideWall
    {
        /// <summary>
        /// -1 means unset. ToString writes c:thickness only for values above -1, so 0 is kept.
        /// </summary>
        private int thickness = -1;
        /// <summary>
        /// Never null in this class: it is only replaced by a parsed instance and has no setter.
        /// </summary>
        private ChartShapeProperties shapeProperties = new ChartShapeProperties();
        private PictureOptions pictureOptions;
        private Independentsoft.Office.Drawing.ExtensionList extensionList;

        public SideWall()
        {
        }

        internal SideWall(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The loop stops at the c:sideWall end element, or on the first pass when the reader
        /// begins on &lt;c:sideWall/&gt;. Children are matched only as start elements in the chart
        /// namespace, and anything else is skipped one node at a time.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string startRootElement = "sideWall";
            while (true)
            {
                if (reader.XmlReader.LocalName == "thickness" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        // Int32.Parse throws FormatException on non-numeric text and
                        // OverflowException outside the int range, and either one propagates out
                        // of the constructor.
                        this.thickness = Int32.Parse(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "pictureOptions" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    this.pictureOptions = new PictureOptions(reader);
                }
                else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    this.shapeProperties = new ChartShapeProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    this.extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
                }

                if (reader.XmlReader.LocalName == startRootElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Optional children are cloned only when present. Shape properties are cloned
        /// unconditionally because they are never null.
        /// </summary>
        public SideWall Clone()
        {
            SideWall newSideWall = new SideWall();

            if (this.pictureOptions != null)
            {
                newSideWall.pictureOptions = this.pictureOptions.Clone();
            }

            newSideWall.shapeProperties = this.shapeProperties.Clone();
            newSideWall.thickness = this.thickness;

            if (this.extensionList != null)
            {
                newSideWall.extensionList = this.extensionList.Clone();
            }

            return newSideWall;
        }

        /// <summary>
        /// Example: with thickness 0 and nothing else set, the result starts
        /// &lt;c:sideWall&gt;&lt;c:thickness val="0" /&gt;, adds spPr only if its text is not
        /// empty, and ends with &lt;/c:sideWall&gt;.
        /// </summary>
        public override string ToString()
        {
            string xml = "<c:sideWall>";

            if (this.thickness > -1)
            {
                xml += "<c:thickness val=\"" + this.thickness.ToString() + "\" />";
            }

            string shapeTextProperty = this.shapeProperties.ToString();

            if (!ChartShapeProperties.IsEmpty(shapeTextProperty))
            {
                xml += shapeTextProperty;
            }

            if (this.pictureOptions != null)
            {
                xml += this.pictureOptions.ToString();
            }

            if (this.extensionList != null)
            {
                xml += this.extensionList.ToXml("c:extLst");
            }

            xml += "</c:sideWall>";

            return xml;
        }

        public Independentsoft.Office.Drawing.ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { this.extensionList = value; }
        }

        public PictureOptions PictureOptions
        {
            get { return this.pictureOptions; }
            set { this.pictureOptions = value; }
        }

        public ChartShapeProperties ChartShapeProperties
        {
            get { return this.shapeProperties; }
        }

        /// <summary>
        /// Setting -1 or any lower value removes the thickness element from the output.
        /// </summary>
        public int Thickness
        {
            get { return this.thickness; }
            set { this.thickness = value; }
        }
    }
}
