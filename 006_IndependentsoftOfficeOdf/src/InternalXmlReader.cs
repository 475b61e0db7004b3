/*
 * Gives the ODF parsers one shared, forward-only XmlReader. Both constructors create a reader over
 * the stream and wrap it inside the compatibility reader and then the depth-limiting reader. Each
 * then moves to the first content node, so a parser starts on the root element. Each parser
 * advances this single reader past its own element, so the order of parser calls follows document
 * order.
 */
using System.IO;
using System.IO.Compression;
using System.Xml;

namespace Independentsoft.Office.Odf
{
    // ODF streams can be untrusted; bound element nesting so a crafted
    // deeply-nested document can't exhaust the stack.
    internal class InternalXmlReader
    {
        internal const int MaxOdfDepth = 1024;

        private XmlReader xmlReader;
        private Document mainDocument;

        internal InternalXmlReader(Stream stream)
		{
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreWhitespace = false;
			// IgnoreWhitespace set to false keeps whitespace-only text nodes, so ReadString can
			// return a value made only of spaces.
			xmlReader = new DepthLimitedXmlReader(new OdfCompatibilityXmlReader(XmlReader.Create(stream, settings)), MaxOdfDepth);
			xmlReader.MoveToContent();
		}

        internal InternalXmlReader(Stream stream, XmlReaderSettings settings)
        {
            xmlReader = new DepthLimitedXmlReader(new OdfCompatibilityXmlReader(XmlReader.Create(stream, settings)), MaxOdfDepth);
            xmlReader.MoveToContent();
        }

        /// <summary>
        /// Advances one node and returns that node's value, so only the first node after the start
        /// element is read. On a self-closing element the reader stays put and the element node's
        /// own value is returned.
        /// </summary>
        internal string ReadString()
        {
			if (!xmlReader.IsEmptyElement)
			{
		        xmlReader.Read();
			}

            return xmlReader.Value;
        }

        internal XmlReader XmlReader
        {
            get { return xmlReader; }
        }

        // The same reader under the names that the files from 013's copy call.
        internal XmlReader Reader => xmlReader;
        internal string LocalName => xmlReader.LocalName;
        internal string NamespaceURI => xmlReader.NamespaceURI;
        internal XmlNodeType NodeType => xmlReader.NodeType;
        internal bool IsEmptyElement => xmlReader.IsEmptyElement;
        internal bool IsStartElement() => xmlReader.IsStartElement();
        internal string GetAttribute(string localName, string namespaceURI) => xmlReader.GetAttribute(localName, namespaceURI);
        internal bool Read() => xmlReader.Read();

        internal Document MainDocument
        {
            get { return mainDocument; }
            set { mainDocument = value; }
        }
    }
}
