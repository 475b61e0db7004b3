/*
 * Models one axis of an ODF chart. It reads a chart:axis element from an XML reader, keeps the
 * axis attributes, its title and its grid lines, and writes them back as XML text. Parsing walks
 * forward through the reader and hands each chart:title and chart:grid start element to the Title
 * and Grid constructors, stopping at the end of the axis element. Clone gives a deep copy, and
 * ToString rebuilds the markup from the fields alone.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;

//https://docs.oasis-open.org/office/OpenDocument/v1.3/OpenDocument-v1.3-part3-schema.html

namespace Independentsoft.Office.Odf.Charts
{
    public class Axis : IContentElement
    {
        /// <summary>
        /// Defaults to X; parsing replaces it only when a non-empty chart:dimension attribute is
        /// present.
        /// </summary>
        private Dimension dimension = Dimension.X;

        private string style;
        private string name;

        /// <summary>
        /// Read from the chartooo namespace rather than chart, and written back under the chartooo
        /// prefix.
        /// </summary>
        private string axisType;

        private Title title;

        private IList<Grid> grids = new List<Grid>();

        /// <summary>
        /// Set only through the explicit IContentElement.SetParent; Clone does not carry it over.
        /// </summary>
        private IContentElement parent;

        public Axis()
        {
        }

        internal Axis(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endName  = "axis";
            string endNamespace = "urn:oasis:names:tc:opendocument:xmlns:chart:1.0";

            // The attributes are read while the reader still sits on the chart:axis start element,
            // before the loop below moves it.
            style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            axisType = reader.XmlReader.GetAttribute("axis-type", "http://openoffice.org/2010/chart");
            string dimensionString = reader.XmlReader.GetAttribute("dimension", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            if (dimensionString != null && dimensionString.Length > 0)
            {
                this.dimension = EnumUtil.ParseDimension(dimensionString);
            }

            while (true)
            {
                // Each child constructor consumes its element, and the end check below then runs
                // on whatever node that constructor left the reader on.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "grid" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:chart:1.0")
                {
                    Grid grid = new Grid(reader);
                    grids.Add(grid);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "title" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:chart:1.0")
                {
                    title = new Title(reader);
                }

                // Stops on the axis end tag. For a self-closing <chart:axis/> it stops on the
                // start element itself in the first pass, so an empty axis reads no children.
                if (reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == endNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        public IContentElement GetParent()
        {
            return parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Deep copy: grids and title are cloned, while the strings and the enum value are shared.
        /// </summary>
        public Axis Clone()
        {
            Axis axis = new Axis();
            axis.dimension = this.dimension;
            axis.style = this.style;
            axis.name = this.name;
            axis.axisType = this.axisType;

            foreach(Grid grid in grids)
            {
                axis.grids.Add(grid.Clone());
            }

            if (title != null)
            {
                axis.title = title.Clone();
            }
           
            return axis;
        }

        public override string ToString()
        {
            string attributes = "";

            // The dimension is always written even if it was never set, so a new axis emits
            // chart:dimension for X.
            attributes += " " + "chart:dimension=\"" + EnumUtil.ParseDimension(dimension) + "\"";
            if (name != null)
            {
                attributes += " " + "chart:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (axisType != null)
            {
                attributes += " " + "chartooo:axis-type=\"" + Util.EncodeEscapeCharacters(axisType) + "\"";
            }

            if (style != null)
            {
                attributes += " " + "chart:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
            }
            
            // The title is emitted before all grids, whatever their order was in the source.
            string textXml = "<chart:axis" + attributes + ">";

            if (title != null)
            {
                textXml += title.ToString();
            }

            for (int i = 0; i < grids.Count; i++)
            {
                textXml += grids[i].ToString();
            }

            textXml += "</chart:axis>";

            return textXml;
        }

        public Dimension Dimension
        {
            get { return dimension; }
            set { dimension = value; }
        }

        public string Style
        {
            get { return style; }
            set { style = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// There is no setter; callers change the grids by editing this same list, which Clone and
        /// ToString read.
        /// </summary>
        public IList<Grid> Grids
        {
            get { return grids; }
        }

        public Title Title
        {
            get { return title; }
            set { title = value; }
        }
    }
}
