using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Skew effect
    /// </summary>
    public class Skew : IShapeElement, IGroupElement, IContentElement, IVmlElement
    {
        /// <summary>
        /// None means the v:ext attribute was absent, and ToString then leaves it out.
        /// </summary>
        private ExtensionHandlingBehavior extensionHandlingBehavior = ExtensionHandlingBehavior.None;
        private string id;
        private string matrix;
        private string offset;
        /// <summary>
        /// This stays false unless the "on" attribute is present and parses as true. ToString
        /// writes on="t" only when it is true.
        /// </summary>
        private bool display;
        private string origin;

        /// <summary>
        /// Default constructor of Skew
        /// </summary>
        public Skew()
        {

        }

        internal Skew(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads the attributes while the reader is on the opening element, then advances until it
        /// reaches the matching end of the element.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "skew";

            this.id = reader.XmlReader.GetAttribute("id");
            this.matrix = reader.XmlReader.GetAttribute("matrix");
            this.offset = reader.XmlReader.GetAttribute("offset");
            this.origin = reader.XmlReader.GetAttribute("origin");

            // Only ext is read in the VML namespace. The other attributes are looked up without a
            // namespace.
            string extAttribute = reader.XmlReader.GetAttribute("ext", "urn:schemas-microsoft-com:vml");
            string onAttribute = reader.XmlReader.GetAttribute("on");

            // An absent or empty attribute keeps the default of None, so a later ToString writes
            // no v:ext.
            if (extAttribute != null && extAttribute.Length > 0)
            {
                this.extensionHandlingBehavior = VmlEnumUtil.ParseExtensionHandlingBehavior(extAttribute);
            }

            if (onAttribute != null && onAttribute.Length > 0)
            {
                this.display = VmlEnumUtil.ParseTrueFalse(onAttribute);
            }

            // The loop ends on either an end element or a self-closing element with this local
            // name in the office namespace. For <o:skew/> it stops at once, without calling Read.
            while (true)
            {
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns the content elements of this Skew
        /// </summary>
        /// <returns>The list of content elements</returns>
        public IList<IContentElement> GetContentElements()
        {
            // A skew never has child content, so each call returns a new empty list.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a deep copy of this Skew
        /// </summary>
        /// <returns>The deep copy of this Skew</returns>
        public Skew Clone()
        {
            // Every field is a string, bool or enum, so copying the fields gives an independent
            // copy.
            return new Skew { display = display, extensionHandlingBehavior = extensionHandlingBehavior, id = id, matrix = matrix, offset = offset, origin = origin };
        }

        IVmlElement IVmlElement.Clone()
        {
            return Clone();
        }

        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        IShapeElement IShapeElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Converts the current state of the Skew into xml string.
        /// </summary>
        /// <returns>The xml string that represents the Skew.</returns>
        public override string ToString()
        {
            // Null strings and default values are left out, so an attribute that was never read or
            // set is not written.
            string xml = "";

            if (extensionHandlingBehavior != ExtensionHandlingBehavior.None)
            {
                xml += " v:ext=\"" + VmlEnumUtil.ParseExtensionHandlingBehavior(extensionHandlingBehavior) + "\"";
            }

            if (id != null)
            {
                xml += " id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }

            if (matrix != null)
            {
                xml += " matrix=\"" + Util.EncodeEscapeCharacters(matrix) + "\"";
            }

            if (offset != null)
            {
                xml += " offset=\"" + Util.EncodeEscapeCharacters(offset) + "\"";
            }

            if (display)
            {
                xml += " on=\"t\"";
            }

            if (origin != null)
            {
                xml += " origin=\"" + Util.EncodeEscapeCharacters(origin) + "\"";
            }
          
            // Always written as a self-closing element, because a skew has no children.
            return "<o:skew" + xml + "/>";
        }

        /// <summary>
        /// Type of VML behavior.
        /// </summary>
        public ExtensionHandlingBehavior ExtensionHandlingBehavior
        {
            get { return this.extensionHandlingBehavior; }
            set { this.extensionHandlingBehavior = value; }
        }

        /// <summary>
        /// Gets or sets the identifier of this Skew
        /// </summary>
        public string ID
        {
            get { return id; }
            set { this.id = value; }
        }

        /// <summary>
        /// Gets or sets the transformation matrix to apply to the skew.
        /// </summary>
        public string Matrix
        {
            get { return matrix; }
            set { this.matrix = value; }
        }      

        /// <summary>
        /// Gets or sets the offset applied to a coordinate on a shape.
        /// </summary>
        public string Offset
        {
            get { return offset; }
            set { this.offset = value; }
        }

        /// <summary>
        /// Gets or sets if the skew effect is currently to be applied or not.
        /// </summary>
        public bool Display
        {
            get { return this.display; }
            set { this.display = value; }
        }

        /// <summary>
        /// Gets or sets the offset applied relative to the origin of the shape.
        /// </summary>
        public string Origin
        {
            get { return origin; }
            set { this.origin = value; }
        }
    }
}
