/*
 * Holds a named draw:marker shape with a view box and an SVG path, read from the reader's current
 * start tag and written back as a self-closing element. Parse reads the four attributes and then
 * only advances the reader to the element's end, since a marker keeps no child content. ToString
 * writes nothing unless both the path data and the name are non-empty.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class Marker
    {
        private string name;
        private string displayName;
        private string viewBox;
        private string pathData;

        public Marker()
        {
        }

        internal Marker(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "marker";
            string drawingNamepaceUri = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";

            name = reader.XmlReader.GetAttribute("name", Namespace.Drawing);
            displayName = reader.XmlReader.GetAttribute("display-name", Namespace.Drawing);
            viewBox = reader.XmlReader.GetAttribute("viewBox", Namespace.Svg);
            // The path comes from svg:d and is kept as the raw string.
            pathData = reader.XmlReader.GetAttribute("d", Namespace.Svg);

            // Any child content is read past and discarded until the end tag; an empty element
            // ends the loop on the first pass.
            while (true)
            {
                if ((reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == drawingNamepaceUri) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// All four fields are strings, so assigning them gives a full copy.
        /// </summary>
        public Marker Clone()
        {
            Marker marker = new Marker();

            marker.name = name;
            marker.displayName = displayName;
            marker.viewBox = viewBox;
            marker.pathData = pathData;

            return marker;
        }

        public override string ToString()
        {
            // Both guards return an empty string, so a marker missing path data or a name leaves
            // nothing in the output.
            if (pathData == null || pathData.Length == 0)
            {
                return "";
            }

            if (name == null || name.Length == 0)
            {
                return "";
            }

            string attributesPart = "";

            attributesPart = attributesPart + " draw:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";

            if (displayName != null)
            {
                attributesPart = attributesPart + " draw:display-name=\"" + Util.EncodeEscapeCharacters(displayName) + "\"";
            }

            // When no view box was set, a fixed default string is written, so the attribute is
            // always present.
            attributesPart = attributesPart + " svg:viewBox=\"" + (viewBox != null ? Util.EncodeEscapeCharacters(viewBox) : "0 0 21600 21600") + "\"";

            // pathData is known to be non-empty here, so this always adds svg:d.
            if (pathData != null)
            {
                attributesPart = attributesPart + " svg:d=\"" + Util.EncodeEscapeCharacters(pathData) + "\"";
            }

            return "<draw:marker" + attributesPart + "/>";
        }

        /// <summary>
        /// Gets or sets the marker's name.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the marker's display name.
        /// </summary>
        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        /// <summary>
        /// Gets or sets the marker's view box.
        /// </summary>
        public string ViewBox
        {
            get { return viewBox; }
            set { viewBox = value; }
        }

        /// <summary>
        /// Gets or sets the marker's path data.
        /// </summary>
        public string PathData
        {
            get { return pathData; }
            set { pathData = value; }
        }
    }
}
