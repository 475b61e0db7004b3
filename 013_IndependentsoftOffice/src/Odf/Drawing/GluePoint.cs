/*
 * Represents a single draw:glue-point. Load reads its attributes from an ODFXmlReader and leaves
 * the reader on the glue-point's last node, which the caller's loop then steps past with Read.
 * Clone copies the fields one by one, and ToString writes the glue point back as a self-closing
 * element.
 */
using System;

namespace Independentsoft.Office.Odf.Drawing
{
    public class GluePoint
    {
        /// <summary>
        /// The coordinates are kept as raw attribute strings rather than parsed sizes, and ToString
        /// escapes them through Util.ToXmlString.
        /// </summary>
        private string x;
        private string y;
        /// <summary>
        /// -1 means no id was read or set; ToString skips the id attribute for any negative value.
        /// </summary>
        private int id = -1;
        private Alignment alignment = Alignment.None;
        private EscapeDirection escapeDirection = EscapeDirection.None;

        public GluePoint()
        {

        }

        internal GluePoint(ODFXmlReader reader)
        {
            Load(reader);
        }

        private void Load(ODFXmlReader reader)
        {
            this.x = reader.xmlReader.GetAttribute("x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            this.y = reader.xmlReader.GetAttribute("y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            // The id, align and escape-direction attributes go into locals and are converted only
            // when non-empty, so an empty attribute keeps the field's default.
            string idValue = reader.xmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string alignValue = reader.xmlReader.GetAttribute("align", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string escapeDirectionValue = reader.xmlReader.GetAttribute("escape-direction", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

            if (idValue != null)
            {
                if (idValue.Length > 0)
                {
                    // Int32.Parse throws on non-numeric or out-of-range text, and that exception
                    // propagates out of the constructor.
                    id = Int32.Parse(idValue);
                }
            }

            if (alignValue != null)
            {
                if (alignValue.Length > 0)
                {
                    alignment = Helper.ParseAlignment(alignValue);
                }
            }

            if (escapeDirectionValue != null)
            {
                if (escapeDirectionValue.Length > 0)
                {
                    escapeDirection = Helper.ParseEscapeDirection(escapeDirectionValue);
                }
            }

            // Moves forward until the reader sits on the glue-point's end tag, or stays put if the
            // element is empty. Any child nodes are skipped and discarded, so ToString never
            // reproduces them.
            while (true)
            {
                if (reader.xmlReader.LocalName == "glue-point" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    if (reader.xmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.xmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.xmlReader.Read();
            }
        }

        /// <summary>
        /// Copying each field is enough for a full copy, because every field is either a value type
        /// or an immutable string.
        /// </summary>
        public GluePoint Clone()
        {
            GluePoint copy = new GluePoint();

            copy.alignment = alignment;
            copy.escapeDirection = escapeDirection;
            copy.id = id;
            copy.x = x;
            copy.y = y;

            return copy;
        }

        /// <summary>
        /// The output is always a self-closing tag; the id is written when it is 0 or greater, so
        /// an id of 0 gives draw:id="0", while None alignment and None escape direction are
        /// omitted.
        /// </summary>
        public override string ToString()
        {
            string xmlString = "";

            if (id > -1)
            {
                xmlString += " draw:id=\"" + id.ToString() + "\"";
            }

            if (x != null)
            {
                xmlString += " svg:x=\"" + Util.ToXmlString(x) + "\"";
            }

            if (y != null)
            {
                xmlString += " svg:y=\"" + Util.ToXmlString(y) + "\"";
            }

            if (alignment != Alignment.None)
            {
                xmlString += " draw:align=\"" + Helper.ToString(alignment) + "\"";
            }

            if (escapeDirection != EscapeDirection.None)
            {
                xmlString += " draw:escape-direction=\"" + Helper.ToString(escapeDirection) + "\"";
            }

            return "<draw:glue-point" + xmlString + "/>";
        }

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
