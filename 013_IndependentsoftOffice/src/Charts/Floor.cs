/*
 * Reads and writes the c:floor element of a chart. The internal constructor collects its
 * thickness, shape properties and picture options from the reader, Clone copies them, and ToString
 * writes them back in a fixed order, leaving out anything still at its unset default.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Represents a Floor of a chart. 
    /// </summary>
    public class Floor
    {

        /// <summary>
        /// -1 marks an unset thickness; ToString writes c:thickness only for values above -1, so 0
        /// is still written.
        /// </summary>
        private int thickness = -1;
        /// <summary>
        /// Never null: it is created here and only replaced by the parser, which lets Clone and
        /// ToString use it without a null check.
        /// </summary>
        private ChartShapeProperties chartShapeProperties = new ChartShapeProperties();
        private PictureOptions pictureOptions;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Floor()
        {

        }

        /// <summary>
        /// Expects the reader on the c:floor start element and advances one node per pass until it
        /// stands on the closing or self-closing c:floor. Unrecognised nodes are stepped over, and
        /// the reader is handed to the PictureOptions and ChartShapeProperties constructors for
        /// their elements.
        /// </summary>
        internal Floor(Reader parser)
        {
            while (true)
            {
                if (parser.LocalName == "thickness" && parser.NamespaceURI == Namespace.c && parser.IsStartElement())
                {
                    string val = parser.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        // An empty or missing val keeps -1; otherwise, for example, val="5" sets
                        // thickness to 5.
                        thickness = int.Parse(val);
                    }
                }
                else if (parser.LocalName == "pictureOptions" && parser.NamespaceURI == Namespace.c && parser.IsStartElement())
                {
                    pictureOptions = new PictureOptions(parser);
                }
                else if (parser.LocalName == "spPr" && parser.NamespaceURI == Namespace.c && parser.IsStartElement())
                {
                    chartShapeProperties = new ChartShapeProperties(parser);
                }

                if (parser.LocalName == "floor" && parser.NamespaceURI == Namespace.c && (parser.NodeType == System.Xml.XmlNodeType.EndElement || parser.IsEmptyElement))
                {
                    break;
                }

                parser.Read();
            }
        }

        /// <summary>
        /// Copies a floor object.
        /// </summary>
        public Floor Clone()
        {
            // Thickness is copied by value. Picture options stay null in the copy when they are
            // null here; otherwise both objects are copied via their own Clone.
            Floor copy = new Floor();

            if (this.pictureOptions != null)
            {
                copy.pictureOptions = this.pictureOptions.Clone();
            }

            copy.chartShapeProperties = this.chartShapeProperties.Clone();
            copy.thickness = this.thickness;

            return copy;
        }

        /// <summary>
        /// Returns a String that represents the current Floor.
        /// </summary>
        /// <returns>A String that represents the current Floor.</returns>
        public override string ToString()
        {
            // Output order is thickness, spPr, pictureOptions, independent of the order in which
            // they were parsed.
            string xml = "<c:floor>";

            if (thickness > -1)
            {
                xml += "<c:thickness val=\"" + thickness.ToString() + "\"/>";
            }

            string shapeProperties = chartShapeProperties.ToString();
            if (!ChartShapeProperties.IsNullOrEmpty(shapeProperties))
            {
                xml += chartShapeProperties.ToString();
            }

            if (pictureOptions != null)
            {
                xml += pictureOptions.ToString();
            }

            xml += "</c:floor>";

            return xml;
        }

        /// <summary>
        /// Gets picture options.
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
        /// Gets shape properties.
        /// </summary>
        public ChartShapeProperties ChartShapeProperties
        {
            get
            {
                return chartShapeProperties;
            }
        }

        /// <summary>
        /// Gets or sets thickness.
        /// </summary>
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
