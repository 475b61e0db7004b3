/*
 * Represents a chart axis element read from an ODF content stream. The reader-based constructor
 * parses the axis attributes and its grid and title children, Clone makes a deep copy, and
 * ToString writes the axis back as XML text. Parsing, the properties and ToString all use the same
 * fields, so a value set through a property shows up in the next ToString output. The parent link
 * is set only through IContentElement.SetParent and is not copied by Clone.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Charts
{
    public class Axis : IContentElement
    {
        /// <summary>
        /// Left at the enum's default value when the dimension attribute is missing or empty;
        /// ToString still writes it.
        /// </summary>
        private Dimension dimension;
        private string style;
        private string name;

        /// <summary>
        /// Filled in document order while parsing; the Grids property returns this same list and
        /// has no setter, so callers change it in place.
        /// </summary>
        private IList<Grid> grids = new List<Grid>();
        /// <summary>
        /// Null when no title was read or assigned, in which case ToString leaves it out.
        /// </summary>
        private Title title;

        private IContentElement parent;

        public Axis()
        {

        }

        /// <summary>
        /// The reader must sit on the axis start element so that the attributes read in Parse
        /// belong to the axis.
        /// </summary>
        internal Axis(OdfStreamReader reader)
        {
            Parse(reader);
        }

        private void Parse(OdfStreamReader reader)
        {
            if (reader.XmlReader.HasAttributes)
            {
                style = reader.XmlReader.GetAttribute("style-name", OdfNamespace.CHART);

                name = reader.XmlReader.GetAttribute("name", OdfNamespace.CHART);

                string attributeValue = reader.XmlReader.GetAttribute("dimension", OdfNamespace.CHART);

                // A missing attribute gives null and an empty one is skipped too, so neither is
                // passed to the converter.
                if (attributeValue != null && attributeValue.Length > 0)
                {
                    dimension = OdfEnumConverter.ParseDimension(attributeValue);
                }
            }

            // The first pass sees the axis start element itself; if that element is empty, the
            // second break check ends parsing without reading past it.
            do
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "grid" && reader.XmlReader.NamespaceURI == OdfNamespace.CHART)
                {
                    Grid grid = new Grid(reader);
                    grids.Add(grid);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "title" && reader.XmlReader.NamespaceURI == OdfNamespace.CHART)
                {
                    // If several title children appear, each replaces the previous one, so the
                    // last is kept.
                    title = new Title(reader);
                }

                // Stopping on the axis end tag keeps the nodes after the axis from being consumed
                // here.
                if (reader.XmlReader.LocalName == "axis" && reader.XmlReader.NamespaceURI == OdfNamespace.CHART && reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement)
                {
                    break;
                }
                else if (reader.XmlReader.LocalName == "axis" && reader.XmlReader.NamespaceURI == OdfNamespace.CHART && reader.XmlReader.IsEmptyElement)
                {
                    break;
                }
            }
            while (reader.XmlReader.Read());
        }

        /// <summary>
        /// Returns a new empty list on every call, so grids and title are not reported as children
        /// here.
        /// </summary>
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

        public Axis Clone()
        {
            // The public constructor leaves the copy without a parent.
            Axis axis = new Axis();
            axis.dimension = dimension;
            axis.style = style;
            axis.name = name;

            foreach (Grid grid in grids)
            {
                // Grids and title are cloned rather than shared, so changing the copy leaves this
                // axis unchanged.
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

            // Written even if the dimension was never set, using the default enum value.
            attributes = attributes + " odf:dimension=\"" + OdfEnumConverter.ConvertDimension(dimension) + "\"";

            if (name != null)
            {
                attributes = attributes + " odf:name=\"" + OdfEncoder.Encode(name) + "\"";
            }

            if (style != null)
            {
                attributes = attributes + " odf:style-name=\"" + OdfEncoder.Encode(style) + "\"";
            }

            // The title is written before the grids, whatever order they had in the parsed input.
            string value = "<odf:axis" + attributes + ">";

            if (title != null)
            {
                value = value + title.ToString();
            }

            for (int i = 0; i < grids.Count; i++)
            {
                value = value + grids[i].ToString();
            }

            value = value + "</odf:axis>";

            return value;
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
