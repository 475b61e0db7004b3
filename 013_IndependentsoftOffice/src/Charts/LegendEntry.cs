/*
 * Holds one legend entry's override, which is made up of the target entry index, whether that
 * entry is hidden, and its text properties. It is read from and written back to a c:legendEntry
 * element.
 */
using System;
using Independentsoft.Office.Doc;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class LegendEntry
    {
        private bool delete;

        /// <summary>
        /// -1 marks an unset index. ToString writes c:idx only for values of 0 or more, so index 2
        /// gives &lt;c:idx val="2"/&gt;.
        /// </summary>
        private int index = -1;

        private TextProperties textProperties = new TextProperties();

        public LegendEntry()
        {

        }

        /// <summary>
        /// Ends on the c:legendEntry end tag or on a self-closing c:legendEntry, leaving the reader
        /// there for the enclosing legend loop to advance.
        /// </summary>
        internal LegendEntry(XmlReader reader)
        {
            while (true)
            {
                if (reader.LocalName == "delete" && reader.NamespaceURI == OpenXmlNamespaces.Chart && reader.IsStartElement())
                {
                    string valAttValue = reader.GetAttribute("val");

                    if (valAttValue != null && valAttValue.Length > 0)
                    {
                        delete = Internal.Util.MapOoxBoolean(valAttValue);
                    }
                }

                if (reader.LocalName == "idx" && reader.NamespaceURI == OpenXmlNamespaces.Chart && reader.IsStartElement())
                {
                    string valAttValue = reader.GetAttribute("val");

                    if (valAttValue != null && valAttValue.Length > 0)
                    {
                        // int.Parse throws on a non-numeric or out-of-range val, which aborts the
                        // whole parse.
                        index = int.Parse(valAttValue);
                    }
                }

                if (reader.LocalName == "txPr" && reader.NamespaceURI == OpenXmlNamespaces.Chart && reader.IsStartElement())
                {
                    textProperties = new TextProperties(reader);
                }

                if (reader.LocalName == "legendEntry" && reader.NamespaceURI == OpenXmlNamespaces.Chart && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                if (reader.IsEmptyElement && reader.LocalName == "legendEntry" && reader.NamespaceURI == OpenXmlNamespaces.Chart)
                {
                    break;
                }


                reader.Read();
            }
        }

        /// <summary>
        /// Copies the value fields and clones the text properties, so edits to the copy's
        /// TextProperties leave this entry unchanged.
        /// </summary>
        public LegendEntry Clone()
        {
            LegendEntry copy = new LegendEntry();

            copy.delete = delete;
            copy.index = index;

            copy.textProperties = textProperties.Clone();

            return copy;
        }


        public override string ToString()
        {
            string outXml = "<c:legendEntry>";

            if (index > -1)
            {
                outXml += "<c:idx val=\"" + index.ToString() + "\"/>";
            }

            // A false delete produces no c:delete element, so a parsed val of 0 is not written
            // back.
            if (delete)
            {
                outXml += "<c:delete val=\"1\"/>";
            }

            // Text properties are added only when they serialise to a non-empty string.
            var textPropertiesXml = textProperties.ToString();

            if (!String.IsNullOrEmpty(textPropertiesXml))
            {
                outXml += textPropertiesXml;
            }


            outXml += "</c:legendEntry>";

            return outXml;
        }

        public bool Delete
        {
            get { return delete; }
            set { delete = value; }
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        public TextProperties TextProperties
        {
            get { return textProperties; }
        }
    }
}
