/*
 * Describes a chart's pivot table source as a c:pivotSource element: a name, a format id and
 * optional extensions. It is parsed from an XML reader and written back by ToString. Unlike the
 * optional children of the other chart types, name and fmtId are always written, and defaults take
 * the place of unset values.
 */
using System.Xml;
using System.Xml.Schema;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts
{
    public class PivotSource
    {
        /// <summary>
        /// -1 means no fmtId was read or set. ToString writes it as 0.
        /// </summary>
        private int formatID = -1;
        private string name;
        private ExtensionList extensionList;

        public PivotSource()
        {
        }

        internal PivotSource(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads until the closing pivotSource tag or a self-closing pivotSource element;
        /// unrecognised nodes are stepped over one at a time.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string end = "pivotSource";

            while (true)
            {
                if (reader.XmlReader.LocalName == "fmtId" && reader.XmlReader.NamespaceURI == Namespace.Chart && reader.XmlReader.IsStartElement())
                {
                    string indexString = reader.XmlReader.GetAttribute("val");

                    if (indexString != null && indexString.Length > 0)
                    {
                        // int.Parse is called without a culture argument, and a non-numeric val
                        // throws FormatException out of the constructor.
                        formatID = int.Parse(indexString);
                    }
                }
                else if (reader.XmlReader.LocalName == "name" && reader.XmlReader.NamespaceURI == Namespace.Chart && reader.XmlReader.IsStartElement())
                {
                    // The name comes from the element's text content rather than from a val
                    // attribute.
                    name = reader.ReadString();
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.Chart && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }
               
                if (reader.XmlReader.LocalName == end && reader.XmlReader.NamespaceURI == Namespace.Chart &&
                   (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// formatID and name are copied by assignment; only the extension list is cloned.
        /// </summary>
        public PivotSource Clone()
        {
            PivotSource clone = new PivotSource();

            clone.formatID = formatID;
            clone.name = name;

            if (extensionList != null)
            {
                clone.extensionList = extensionList.Clone();
            }

            return clone;
        }

        public override string ToString()
        {
            string str = "<c:pivotSource>";

            // A null name is written as an empty <c:name></c:name>. Non-null text passes through
            // Util.EncodeEscapeCharacters before it is placed in the markup.
            str += "<c:name>" + Util.EncodeEscapeCharacters(name ?? "") + "</c:name>";

            // Example: the unset -1 is written as val="0", while 3 is written as val="3".
            str += "<c:fmtId val=\"" + (formatID > -1 ? formatID : 0) + "\" />";

            if (extensionList != null)
            {
                str += extensionList.ToXml("c:extLst");
            }

            str += "</c:pivotSource>";

            return str;
        }

        /// <summary>
        /// Specifies future extensions to this DrawingML chart format.
        /// </summary>
        public ExtensionList ExtensionList
        {
            get
            {
                return extensionList;
            }
            set
            {
                 extensionList = value; 
            }
        }

        /// <summary>
        /// Specifies the index of the associated Pivot Table Formatting object to use when displaying this chart.
        /// </summary>
        public int FormatID
        {
            get
            {
                // Returns -1 when unset, even though ToString writes 0 in that case.
                return formatID;
            }
            set
            {
                 formatID = value; 
            }
        }

        /// <summary>
        /// Specifies the name of the Pivot Table or CUBE that contains the data represented by this DrawingML chart.
        /// </summary>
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
