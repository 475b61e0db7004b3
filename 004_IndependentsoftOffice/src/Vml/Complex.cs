/*
 * Represents an o:complex element that keeps only its v:ext attribute. The reader-based
 * constructor reads that attribute, then advances past any child content to the element's end.
 * ToString writes the attribute back as a self-closing tag, and Clone copies it.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Vml
{
    public class Complex : IVmlElement, IContentElement
    {
        private string val;

        public Complex()
        {

        }

        internal Complex(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string name = "complex";

            // The attribute is read before the loop because Read moves the reader away from the
            // start tag's attributes.
            val = reader.XmlReader.GetAttribute("ext", "urn:schemas-microsoft-com:vml");

            while (true)
            {
                // Stops at this element's end tag, or at once when the start tag is self-closing,
                // so any child nodes are skipped.
                if (reader.XmlReader.LocalName == name && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            } 
        }

        public string Value
        {
            get {return val;}
            set {val = value;}
        }

        public System.Collections.Generic.IList<IContentElement> GetContentElements()
        {
            // Returns a new empty list each call, since no child content is kept.
            return new System.Collections.Generic.List<IContentElement>();
        }

        public Complex Clone()
        {
            Complex clone = new Complex();
            clone.val = val;

            return clone;
        }

        IVmlElement IVmlElement.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            string attributesAndNamespaces = "";

            // A null value leaves the attribute out, giving "<o:complex/>".
            if (val != null)
            {
                attributesAndNamespaces = attributesAndNamespaces + " v:ext=\"" + Util.EncodeEscapeCharacters(val) + "\"";
            }

            return "<o:complex" + attributesAndNamespaces + "/>";
        }
    }
}
