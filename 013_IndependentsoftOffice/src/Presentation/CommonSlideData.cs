/*
 * Reads a p:cSld element from an InternalXmlReader into its name, background, shape tree and the
 * raw inner markup of its extLst child, and writes the same element back as an XML string. Parse
 * walks the reader forward from the cSld start tag until it reaches the end of cSld. Along the way
 * it hands each bg and spTree start tag to the SlideBackground and GroupShape constructors. Clone
 * and ToString work only from the four fields, so a parsed instance can be copied or serialized
 * without the reader.
 */
using System.Xml;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Net.Http;

namespace Independentsoft.Office.Presentation
{
    public class CommonSlideData
    {
        private string name;
        private Independentsoft.Office.Presentation.Drawing.GroupShape shapeTree;
        private SlideBackground slideBackground;
        /// <summary>
        /// Holds the inner XML of extLst as read, unparsed; ToString writes it back verbatim
        /// between p:extLst tags, and null means no extLst is written.
        /// </summary>
        private string externalRelationshipId;

        public CommonSlideData()
        {
        }

        internal CommonSlideData(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Read before the loop moves the reader off the cSld start tag; a missing attribute
            // leaves name null, and ToString then omits it.
            name = reader.XmlReader.GetAttribute("name");

            while (true)
            {
                if (reader.XmlReader.LocalName == "bg" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                {
                    slideBackground = new SlideBackground(reader);
                }
                else if (reader.XmlReader.LocalName == "spTree" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                {
                    shapeTree = new Independentsoft.Office.Presentation.Drawing.GroupShape(reader, "spTree");
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                {
                    // An empty extLst has no inner XML, so the field stays null and no extLst is
                    // written later.
                    if (reader.XmlReader.IsEmptyElement)
                    {
                        reader.XmlReader.Skip();
                        continue;
                    }
                    // ReadInnerXml leaves the reader past the extLst end tag, so continue skips
                    // the bottom Read, which would pass over the next node.
                    externalRelationshipId = reader.XmlReader.ReadInnerXml();
                    continue;
                }
                if (reader.XmlReader.LocalName == "cSld" && reader.XmlReader.NamespaceURI == Namespace.P)
                {
                    // A self-closing cSld also ends the loop, right on its start tag.
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }
                reader.XmlReader.Read();
            }
        }

        internal CommonSlideData Clone()
        {
            // Children are copied through their own Clone methods, so changing the copy's
            // background or shape tree leaves this instance unchanged.
            CommonSlideData copy = new CommonSlideData();

            if (slideBackground != null)
            {
                copy.slideBackground = slideBackground.Clone();
            }

            if (shapeTree != null)
            {
                copy.shapeTree = shapeTree.Clone();
            }

            copy.name = name;
            copy.externalRelationshipId = externalRelationshipId;
            return copy;
        }

        public override string ToString()
        {
            string str = "";

            if (name != null)
            {
                str = " name=\"" + Independentsoft.Office.Util.EncodeEscapeCharacters(name) + "\"";
            }

            // With name "Title" this yields <p:cSld name="Title">; children follow in the order
            // bg, spTree, extLst.
            string xml = "<p:cSld" + str + ">";

            if (slideBackground != null)
            {
                xml += slideBackground.ToString();
            }

            if (shapeTree != null)
            {
                xml += shapeTree.ToString("spTree");
            }

            if (externalRelationshipId != null)
            {
                xml += "<p:extLst>" + externalRelationshipId + "</p:extLst>";
            }

            xml += "</p:cSld>";

            return xml;
        }

        public SlideBackground SlideBackground
        {
            get
            {
                return slideBackground;
            }
            set
            {
                slideBackground = value;
            }
        }

        public Independentsoft.Office.Presentation.Drawing.GroupShape ShapeTree
        {
            get
            {
                return shapeTree;
            }
            set
            {
                shapeTree = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
    }
}
