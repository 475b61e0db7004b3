/*
 * Holds the fill of an underline as an a:uFill element, with one field for each fill kind:
 * picture, gradient, group, none, pattern and solid. Parse walks the element's subtree and creates
 * the matching object for each fill child it meets. It passes the reader only where the fill has
 * contents to read. Clone and ToString copy and rewrite whichever fields are non-null.
 */
using System.Linq.Expressions;
using System.Xml;
using System.Xml.Serialization;

namespace Independentsoft.Office.Drawing
{
    public class UnderlineFill
    {
        /// <summary>
        /// Each field is null until set. Nothing here stops more than one being set, and ToString
        /// writes every non-null one.
        /// </summary>
        private PictureFill pictureFill;
        private GradientFill gradientFill;
        private GroupFill groupFill;
        private NoFill noFill;
        private PatternFill patternFill;
        private SolidFill solidFill;

        public UnderlineFill()
        {
        }

        internal UnderlineFill(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // No attributes are read. The loop starts on the uFill start tag and runs until its
            // end.
            string endElementName = "uFill";

            while (true)
            {
                if (reader.XmlReader.LocalName == "blipFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    pictureFill = new PictureFill(reader);
                }
                else if (reader.XmlReader.LocalName == "gradFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    gradientFill = new GradientFill(reader);
                }
                else if (reader.XmlReader.LocalName == "grpFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // grpFill and noFill are created without the reader, so they read nothing, and
                    // the loop's own Read steps past them.
                    groupFill = new GroupFill();
                }
                else if (reader.XmlReader.LocalName == "noFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    noFill = new NoFill();
                }
                else if (reader.XmlReader.LocalName == "pattFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    patternFill = new PatternFill(reader);
                }
                else if (reader.XmlReader.LocalName == "solidFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    solidFill = new SolidFill(reader);
                }

                // Stops on the uFill end tag, or at once if uFill is empty, leaving the reader on
                // that node for the caller.
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Each non-null fill goes through its own Clone, and null ones stay null in the copy.
        /// </summary>
        public UnderlineFill Clone()
        {
            UnderlineFill copy = new UnderlineFill();

            if (pictureFill != null)
            {
                copy.pictureFill = pictureFill.Clone();
            }

            if (gradientFill != null)
            {
                copy.gradientFill = gradientFill.Clone();
            }

            if (groupFill != null)
            {
                copy.groupFill = groupFill.Clone();
            }

            if (noFill != null)
            {
                copy.noFill = noFill.Clone();
            }

            if (patternFill != null)
            {
                copy.patternFill = patternFill.Clone();
            }

            if (solidFill != null)
            {
                copy.solidFill = solidFill.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Writes fills in the order none, solid, gradient, picture, pattern, group, whatever the
        /// parse order was. With no fill set the result is &lt;a:uFill&gt;&lt;/a:uFill&gt;.
        /// </summary>
        public override string ToString()
        {
            string xml = "<a:uFill>";

            if (noFill != null)
            {
                xml += noFill.ToString();
            }

            if (solidFill != null)
            {
                xml += solidFill.ToString();
            }

            if (gradientFill != null)
            {
                xml += gradientFill.ToString();
            }

            if (pictureFill != null)
            {
                xml += pictureFill.ToString();
            }

            if (patternFill != null)
            {
                xml += patternFill.ToString();
            }

            if (groupFill != null)
            {
                xml += groupFill.ToString();
            }

            xml += "</a:uFill>";

            return xml;
        }

        public PictureFill PictureFill { get => pictureFill; set => pictureFill = value; }
        public GradientFill GradientFill { get => gradientFill; set => gradientFill = value; }
        public GroupFill GroupFill { get => groupFill; set => groupFill = value; }
        public NoFill NoFill { get => noFill; set => noFill = value; }
        public PatternFill PatternFill { get => patternFill; set => patternFill = value; }
        public SolidFill SolidFill { get => solidFill; set => solidFill = value; }
    }
}
