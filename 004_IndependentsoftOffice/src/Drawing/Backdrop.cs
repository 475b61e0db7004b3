/*
 * Models the DrawingML backdrop element, which groups an anchor point, a normal vector, an up
 * vector and an extension list, each of them optional. Parse reads these children in whatever
 * order they appear and gives each to its own class. Clone copies each part that is set through
 * that part's Clone, and ToString rebuilds the a:backdrop element from whichever parts are
 * present. The properties expose the four fields directly, so parts can be set or cleared between
 * parsing and output.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies backdrop plane for 3D space.
    /// </summary>
    public class Backdrop
    {
        /// <summary>
        /// All four parts start null and stay null when their child is absent; every consumer below
        /// checks each for null separately.
        /// </summary>
        AnchorPoint anchorPoint;
        NormalVector normalVector;
        UpVector upVector;
        ExtensionList extensionList;

        /// <summary>
        /// Initializes a new instance of the Backdrop class.
        /// </summary>
        public Backdrop()
        {

        }

        /// <summary>
        /// Returns or sets a list of extensions.
        /// </summary>
        public ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { extensionList = value; }
        }
        /// <summary>
        /// Specifies an anchor point for backdrop.
        /// </summary>
        public AnchorPoint AnchorPoint
        {
            get { return anchorPoint; }
            set { anchorPoint = value; }
        }
        /// <summary>
        /// Specifies a normal vector for backdrop.
        /// </summary>
        public NormalVector NormalVector
        {
            get { return normalVector; }
            set { normalVector = value; }
        }
        /// <summary>
        /// Specifies an up vector for backdrop.
        /// </summary>
        public UpVector UpVector
        {
            get { return upVector; }
            set { upVector = value; }
        }

        internal Backdrop(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Parse begins on the backdrop element and reads forward until that element's end or its
        /// self-closing form. Children other than anchor, norm, up and extLst are skipped.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string endName = "backdrop";

            while (true)
            {
                // Children are told apart by local name and the DrawingML namespace. A repeated
                // child, such as a second anchor, replaces the one read earlier.
                if (reader.XmlReader.LocalName == "anchor" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    anchorPoint = new AnchorPoint(reader);
                }
                else if (reader.XmlReader.LocalName == "norm" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    normalVector = new NormalVector(reader);
                }
                else if (reader.XmlReader.LocalName == "up" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    upVector = new UpVector(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }

                // Only an end node, or an empty element named backdrop, stops the loop. The end
                // nodes of nested anchor, norm or up children carry other names, so reading
                // carries on past them.
                if (reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of this instance. 
        /// </summary>
        public Backdrop Clone()
        {
            // Each part is copied only if set, so a backdrop holding only an up vector yields a
            // clone with the other three left null.
            Backdrop clone = new Backdrop();

            if (anchorPoint != null)
            {
                clone.anchorPoint = anchorPoint.Clone();
            }
            if (normalVector != null)
            {
                clone.normalVector = normalVector.Clone();
            }
            if (upVector != null)
            {
                clone.upVector = upVector.Clone();
            }
            if (extensionList != null)
            {
                clone.extensionList = extensionList.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            string xml = "<a:backdrop>";


            // Output order is fixed as anchor, norm, up, then extLst, whatever order the source
            // XML used. An empty backdrop gives <a:backdrop></a:backdrop>.
            if (anchorPoint != null)
            {
                xml += anchorPoint.ToString();
            }
            if (normalVector != null)
            {
                xml += normalVector.ToString();
            }
            if (upVector != null)
            {
                xml += upVector.ToString();
            }

            if (extensionList != null)
            {
                // The extension list writes itself under the element name given here, unlike the
                // other three parts, which are written with ToString.
                xml += extensionList.ToXml("a:extLst");
            }

            xml += "</a:backdrop>";

            return xml;
        }
    }
}
