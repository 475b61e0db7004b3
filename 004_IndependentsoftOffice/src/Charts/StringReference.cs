/*
 * Holds a chart string reference made of a formula, an optional cache of string values and an
 * optional extension list. It is filled either by the internal reader constructor, which walks a
 * c:strRef element, or through the properties. ToString writes the same parts back as c:strRef
 * markup, and Clone builds a copy that shares no nested objects.
 */
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class StringReference
    {
	    private string formula;
        private StringCache stringCache;
        private Independentsoft.Office.Drawing.ExtensionList extensionList;

        public StringReference()
        {
		}

        internal StringReference(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Expects the reader to be on the strRef start element. Each pass tests the current node
        /// against the known children in the chart namespace and either reads the formula text or
        /// passes the reader to the nested type's constructor. It stops on the closing strRef or on
        /// a self-closing strRef. The end test runs after the child tests, so an empty
        /// &lt;c:strRef/&gt; ends the loop on the first pass.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "strRef";
            while (true)
            {

                if (reader.XmlReader.LocalName == "f" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    formula = reader.ReadString();
                }
                else if (reader.XmlReader.LocalName == "strCache" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    stringCache = new StringCache(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
                }

                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }
        
		
		/// <summary>
		/// The cache and extension list are copied through their own Clone, so changing them on the
		/// copy leaves this instance alone. The formula string can be shared because .NET strings
		/// are immutable.
		/// </summary>
		public StringReference Clone()
		{
			StringReference stringReference = new StringReference();
			stringReference.formula = formula;			

            if (extensionList != null)
            {
                stringReference.extensionList = extensionList.Clone();
            }

            if (stringCache != null)
            {
                stringReference.stringCache = stringCache.Clone();
            }
            
            return stringReference;
		}

        /// <summary>
        /// Null parts are skipped, so a new instance renders as &lt;c:strRef&gt;&lt;/c:strRef&gt;.
        /// The formula goes through Util.EncodeEscapeCharacters because it is written as element
        /// text. Output order is f, strCache, extLst.
        /// </summary>
        public override string ToString()
        {
            string stringValue = "<c:strRef>";

            if (formula != null)
            {
                stringValue += "<c:f>" + Util.EncodeEscapeCharacters(formula) + "</c:f>";
            }

            if (stringCache != null)
            {
                stringValue += stringCache.ToString();
            }

            if (extensionList != null)
            {
                stringValue += extensionList.ToXml("c:extLst");
            }

            stringValue += "</c:strRef>";

            return stringValue;
        }
        
		public Independentsoft.Office.Drawing.ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { extensionList = value; }
        }

        public string Formula
        {
            get { return formula; }
            set { formula = value; }
        }

        public StringCache StringCache
        {
            get { return stringCache; }
            set { stringCache = value; }
        }
    }
}
