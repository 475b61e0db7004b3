/*
 * Models one dgm:styleLbl entry of a diagram color transform: an optional name plus up to six
 * color lists, for fill, line and effect and their text counterparts. Parsing takes the name
 * attribute first. It then walks the shared reader, and whenever it meets a known child start tag
 * it hands the reader to that list type's constructor, until the styleLbl end tag. Clone
 * duplicates each present list through its own Clone. ToString writes the name and the present
 * lists in a fixed order, which need not match the order they were read in.
 */
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
    public class ColorTransformStyleLabel
    {
        /// <summary>
        /// Each list field stays null until its child element is parsed or a value is assigned.
        /// Clone and ToString both skip null lists.
        /// </summary>
        private EffectColorList effectColorList;
        private FillColorList fillColorList;
        private LineColorList lineColorList;
        private TextEffectColorList textEffectColorList;
        private TextFillColorList textFillColorList;
        private TextLineColorList textLineColorList;
        /// <summary>
        /// Raw attribute text. It is null when the name attribute is missing, and then ToString
        /// writes a start tag with no attributes.
        /// </summary>
        private string name;

        
        public EffectColorList EffectColorList
        {
            get
            {
                return effectColorList;
            }
            set
            {
                effectColorList = value;
            }
        }

        public FillColorList FillColorList
        {
            get
            {
                return fillColorList;
            }
            set
            {
                fillColorList = value;
            }
        }

        public LineColorList LineColorList
        {
            get
            {
                return lineColorList;
            }
            set
            {
                lineColorList = value;
            }
        }

        public TextEffectColorList TextEffectColorList
        {
            get
            {
                return textEffectColorList;
            }
            set
            {
                textEffectColorList = value;
            }
        }

        public TextFillColorList TextFillColorList
        {
            get
            {
                return textFillColorList;
            }
            set
            {
                textFillColorList = value;
            }
        }

        public TextLineColorList TextLineColorList
        {
            get
            {
                return textLineColorList;
            }
            set
            {
                textLineColorList = value;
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

        public ColorTransformStyleLabel()
        {

        }

        internal ColorTransformStyleLabel(XmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlReader reader)
        {
            string element = "styleLbl";

            // The attribute must be read before the loop's first Read call, while the reader still
            // sits on the styleLbl start tag.
            name = reader.GetAttribute("name");

            // Children are recognized in any order. If the same child appears twice, the later one
            // replaces the earlier, since each branch simply overwrites its field.
            while (reader.NodeType != XmlNodeType.None)
            {
                // Each list constructor gets the same reader and consumes its child element from
                // it. The loop then continues from wherever that constructor left the reader, and
                // the else-if chain means at most one list is built per pass.
                if (reader.IsStartElement() && reader.LocalName == "effectClrLst" && reader.NamespaceURI == OfficeNamespaces.DiagramMain2010)
                {
                    effectColorList = new EffectColorList(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "fillClrLst" && reader.NamespaceURI == OfficeNamespaces.DiagramMain2010)
                {
                    fillColorList = new FillColorList(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "linClrLst" && reader.NamespaceURI == OfficeNamespaces.DiagramMain2010)
                {
                    lineColorList = new LineColorList(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "txEffectClrLst" && reader.NamespaceURI == OfficeNamespaces.DiagramMain2010)
                {
                    textEffectColorList = new TextEffectColorList(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "txFillClrLst" && reader.NamespaceURI == OfficeNamespaces.DiagramMain2010)
                {
                    textFillColorList = new TextFillColorList(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "txLinClrLst" && reader.NamespaceURI == OfficeNamespaces.DiagramMain2010)
                {
                    textLineColorList = new TextLineColorList(reader);
                }

                // This end check runs in the same pass as the child branches. It stops at the
                // styleLbl end tag, or at once when the start tag is self-closing (<dgm:styleLbl
                // name="x"/>), which has no end tag to wait for.
                if (reader.LocalName == element && reader.NamespaceURI == OfficeNamespaces.DiagramMain2010)
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                // Advances one node. Unknown children and whitespace are passed over without being
                // stored.
                reader.Read();
            }
        }

        public ColorTransformStyleLabel Clone()
        {
            ColorTransformStyleLabel colorTransformStyleLabel = new ColorTransformStyleLabel();
            
            // Each present list is duplicated through its own Clone. Lists that are null here stay
            // null in the copy.
            if (effectColorList != null)
            {
                colorTransformStyleLabel.effectColorList = effectColorList.Clone();
            }

            if (fillColorList != null)
            {
                colorTransformStyleLabel.fillColorList = fillColorList.Clone();
            }
            
            if (lineColorList != null)
            {
                colorTransformStyleLabel.lineColorList = lineColorList.Clone();
            }
            
            if (textEffectColorList != null)
            {
                colorTransformStyleLabel.textEffectColorList = textEffectColorList.Clone();
            }
            
            if (textFillColorList != null)
            {
                colorTransformStyleLabel.textFillColorList = textFillColorList.Clone();
            }
            
            if (textLineColorList != null)
            {
                colorTransformStyleLabel.textLineColorList = textLineColorList.Clone();
            }

            // Strings are immutable, so sharing the name reference gives the copy an independent
            // value.
            colorTransformStyleLabel.name = name;
            
            return colorTransformStyleLabel;
        }

        public override string ToString()
        {
            string value = "";

            // Start tag used when name is null.
            string xml = "<dgm:styleLbl" + value + ">";

            if (name != null)
            {
                // The name is passed through StringHelper.EncodeToXml before being placed inside
                // the quoted attribute.
                xml = "<dgm:styleLbl name=\"" + StringHelper.EncodeToXml(name) + "\">";
            }
            
            // Lists are emitted as fill, line, effect, then text line, text fill, text effect,
            // whatever order they were parsed in. For example, input holding effectClrLst then
            // fillClrLst is written back as fillClrLst then effectClrLst.
            if (fillColorList != null)
            {
                xml += fillColorList.ToString();
            }

            if (lineColorList != null)
            {
                xml += lineColorList.ToString();
            }

            if (effectColorList != null)
            {
                xml += effectColorList.ToString();
            }
            
            if (textLineColorList != null)
            {
                xml += textLineColorList.ToString();
            }

            if (textFillColorList != null)
            {
                xml += textFillColorList.ToString();
            }

            if (textEffectColorList != null)
            {
                xml += textEffectColorList.ToString();
            }
            
            // The closing tag is always written, so even a label with no lists produces a start
            // tag and end tag pair.
            xml += "</dgm:styleLbl>";

            return xml;
        }
    }
}
