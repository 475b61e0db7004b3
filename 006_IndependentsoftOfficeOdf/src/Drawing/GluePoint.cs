/*
 * Represents a draw:glue-point element, parsed from a reader and written back as a self-closing
 * tag. Coordinates are kept as the raw attribute strings. The id is parsed to an integer, and
 * alignment and escape direction are turned into enums through EnumUtil. Parse and ToString mirror
 * each other, and Clone copies every field into a new instance.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Drawing
{
    public class GluePoint
    {
        private string x;
        private string y;
        private Alignment alignment;
        private EscapeDirection escapeDirection;
        /// <summary>
        /// -1 marks an id that was never set. Parse keeps it when the attribute is missing or
        /// empty, and ToString then writes a default instead.
        /// </summary>
        private int id = -1;

        public GluePoint()
        {
        }

        internal GluePoint(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads the attributes from the start tag, then advances until the reader stands on this
        /// element's end tag or on its self-closing start tag, so the caller's loop resumes after
        /// it.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "glue-point";
            string ns = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";

            x = reader.XmlReader.GetAttribute("x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            y = reader.XmlReader.GetAttribute("y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");

            string idString = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string alignString = reader.XmlReader.GetAttribute("align", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string escapeDirectionString = reader.XmlReader.GetAttribute("escape-direction", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

            if (idString != null && idString.Length > 0)
            {
                id = Util.ParseInteger(idString);
            }

            if (alignString != null && alignString.Length > 0)
            {
                alignment = EnumUtil.ParseAlignment(alignString);
            }

            if (escapeDirectionString != null && escapeDirectionString.Length > 0)
            {
                escapeDirection = EnumUtil.ParseEscapeDirection(escapeDirectionString);
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public GluePoint Clone()
        {
            GluePoint gluePoint = new GluePoint();

            gluePoint.alignment = this.alignment;
            gluePoint.escapeDirection = this.escapeDirection;
            gluePoint.id = this.id;
            gluePoint.x = this.x;
            gluePoint.y = this.y;

            return gluePoint;
        }

        public override string ToString()
        {
            string attributes = "";

            // draw:id, svg:x and svg:y are always written: an unset id (-1) becomes 4, and a null
            // coordinate becomes 0cm. For example, a new GluePoint with only X set to 1cm yields
            // draw:id="4" svg:x="1cm" svg:y="0cm".
            attributes += " draw:id=\"" + ((id > -1) ? id : 4).ToString() + "\"";
            attributes += " svg:x=\"" + ((x != null) ? Util.EncodeEscapeCharacters(x) : "0cm") + "\"";
            attributes += " svg:y=\"" + ((y != null) ? Util.EncodeEscapeCharacters(y) : "0cm") + "\"";

            // Alignment and escape direction at NotSet produce no attribute; other values are
            // turned back into attribute text by EnumUtil.
            if (alignment != Alignment.NotSet)
            {
                attributes += " draw:align=\"" + EnumUtil.ParseAlignment(alignment) + "\"";
            }

            if (escapeDirection != EscapeDirection.NotSet)
            {
                attributes += " draw:escape-direction=\"" + EnumUtil.ParseEscapeDirection(escapeDirection) + "\"";
            }

            return "<draw:glue-point" + attributes + "/>";
        }

        /// <summary>
        /// Setting any negative id makes ToString fall back to the default id.
        /// </summary>
        public int ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        public string X
        {
            get
            {
                return x;
            }
            set
            {
                x = value;
            }
        }

        public string Y
        {
            get
            {
                return y;
            }
            set
            {
                y = value;
            }
        }

        public Alignment Alignment
        {
            get
            {
                return alignment;
            }
            set
            {
                alignment = value;
            }
        }

        public EscapeDirection EscapeDirection
        {
            get
            {
                return escapeDirection;
            }
            set
            {
                escapeDirection = value;
            }
        }
    }
}
