/*
 * Round-trips the `a:stCxn` element, which names a connection point by its id and idx attributes.
 * It is built from an XmlReaderContext and reads through context.Reader. Parse reads both
 * attributes and moves the reader to the element's close. ToString writes them back as a
 * self-closing element, omitting any value below zero, and Clone copies both.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class ConnectionStart
    {
        /// <summary>
        /// -1 means unset. ToString tests for greater than -1, so any negative value is left out of
        /// the output.
        /// </summary>
        private int id = -1;
        private int index = -1;

        public ConnectionStart()
        {

        }

        internal ConnectionStart(XmlReaderContext context)
        {
            Parse(context);
        }

        private void Parse(XmlReaderContext context)
        {
            XmlReader reader = context.Reader;

            string attributeValue = reader.GetAttribute("id");
            string attributeValue2 = reader.GetAttribute("idx");

            // A missing or empty attribute keeps -1. Any other text goes to int.Parse, which
            // throws on non-numeric or out-of-range input.
            if (attributeValue != null && attributeValue.Length > 0)
            {
                id = int.Parse(attributeValue);
            }

            if (attributeValue2 != null && attributeValue2.Length > 0)
            {
                index = int.Parse(attributeValue2);
            }

            // The loop exits on the `a:stCxn` end tag, or at once on an empty start tag such as
            // `<a:stCxn id="2" idx="1"/>`.
            while (!(reader.LocalName == "stCxn" && reader.NamespaceURI == Namespace.A && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
            {
                reader.Read();
            }
        }

        public ConnectionStart Clone()
        {
            return new ConnectionStart { id = id, index = index };
        }

        public override string ToString()
        {
            string xml = "";

            if (id > -1)
            {
                xml += " id=\"" + id.ToString() + "\"";
            }

            if (index > -1)
            {
                xml += " idx=\"" + index.ToString() + "\"";
            }

            return "<a:stCxn" + xml + "/>";
        }

        public int ID
        {
            get
            {
                return id;
            }
            // Setting a negative value removes the id attribute from ToString output.
            set
            {
                id = value;
            }
        }

        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
            }
        }
    }
}
