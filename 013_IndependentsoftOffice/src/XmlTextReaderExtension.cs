/*
 * Wraps an XmlReader over a stream, placed on the document's first content node, together with an
 * Odf.Document that callers can attach and share while parsing. Element classes read through the
 * exposed XmlReader.
 */
using System.IO;
using System.Xml;

namespace Independentsoft.Office
{
    internal class XmlTextReaderExtension
    {
        private XmlReader xmlReader = null;
        private Odf.Document document;

        internal XmlTextReaderExtension(Stream stream)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            XmlReaderSettings xmlSettings = settings;
            bool ignoreWhitespace = false;
            xmlSettings.IgnoreWhitespace = ignoreWhitespace;

            xmlReader = XmlReader.Create(stream, settings);
            // MoveToContent skips the XML declaration, comments and whitespace, so parsing starts
            // on the root element.
            xmlReader.MoveToContent();
        }

        internal XmlTextReaderExtension(Stream stream, XmlReaderSettings settings)
        {
            xmlReader = XmlReader.Create(stream, settings);
            xmlReader.MoveToContent();
        }

        internal string ReadValue()
        {
            // For <a>xyz</a> the reader moves onto the text node and returns "xyz". For an empty
            // element it stays put and returns the element node's Value, which is the empty
            // string.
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

        internal Odf.Document Document
        {
            get { return document; }
            set { document = value; }
        }
    }
}
