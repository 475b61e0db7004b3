/*
 * Holds one inline element inside a paragraph as a raw XML string, captured from the reader or
 * supplied by the caller, and ToString writes it back unchanged. It has no child elements. Its
 * parent is set only through the explicit SetParent, and Clone copies the string without the
 * parent.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Paragraph-level verbatim XML preserved as markup rather than a typed object.
    /// </summary>
    public class VerbatimParagraphContent : IParagraphContent, IContentElement
    {
        private string xml;
        private IContentElement parent;

        public VerbatimParagraphContent()
        {
        }

        public VerbatimParagraphContent(string xml)
        {
            this.xml = xml;
        }

        internal VerbatimParagraphContent(InternalXmlReader reader)
        {
            this.xml = Util.ReadCurrentElementXml(reader);
        }

        /// <summary>
        /// Always returns a new empty list, because the markup is kept as text rather than as child
        /// objects.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        public IContentElement GetParent()
        {
            return parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// The copy carries the same XML string and has no parent.
        /// </summary>
        public VerbatimParagraphContent Clone()
        {
            VerbatimParagraphContent value = new VerbatimParagraphContent();
            value.xml = xml;
            return value;
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Null markup gives an empty string, so nothing is written for an empty instance.
        /// </summary>
        public override string ToString()
        {
            if (xml == null)
            {
                return "";
            }

            return xml;
        }

        public string Xml
        {
            get { return xml; }
            set { xml = value; }
        }
    }
}
