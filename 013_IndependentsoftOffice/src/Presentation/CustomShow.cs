/*
 * Reads and writes a p:custShow element, keeping only its numeric id attribute. Parse reads id
 * from the start tag and skips to the element's end. ToString writes the element back self-closing
 * and leaves out id while it holds a negative value.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
    public class CustomShow : SlideList
    {
        public CustomShow()
            : base()
        {
        }

        internal CustomShow(InternalXmlReader parser)
            : base()
        {
            Parse(parser);
        }

        private void Parse(InternalXmlReader parser)
        {
            string elementName = "custShow";

            string value = parser.XmlReader.GetAttribute("id");

            if (value != null && value.Length > 0)
            {
                // Int32.Parse throws FormatException on a non-numeric id and OverflowException on
                // one outside the int range.
                id = Int32.Parse(value);
            }

            while (!(parser.XmlReader.LocalName == elementName && parser.XmlReader.NamespaceURI == Namespace.P && (parser.XmlReader.NodeType == XmlNodeType.EndElement || parser.XmlReader.IsEmptyElement)))
            {
                parser.XmlReader.Read();
            }
        }

        public new CustomShow Clone()
        {
            CustomShow customShow = new CustomShow();

            customShow.id = id;

            return customShow;
        }

        internal override SlideList Copy()
        {
            return Clone();
        }

        public override String ToString()
        {
            string xml = "";

            // -1 is the unset value: a parsed id of 7 gives <p:custShow id="7"/>, while an id
            // below 0 gives <p:custShow/>.
            if (id > -1)
            {
                xml += " id=\"" + id + "\"";
            }

            return "<p:custShow" + xml + "/>";
        }

        public int ID
        {
            get { return id; }
        }

        private int id = -1;
    }
}
