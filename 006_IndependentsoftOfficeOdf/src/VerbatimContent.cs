/*
 * Holds one block-level element as a raw XML string, either captured from the reader or supplied
 * by the caller, and ToString writes it back unchanged. It has no child elements. Its parent is
 * kept only through the explicit SetParent. Each typed Clone returns the same kind of copy,
 * carrying the string but not the parent.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Block-level verbatim XML preserved as markup rather than a typed object.
    /// </summary>
    public class VerbatimContent : ITextContent, IIndexContent, IContentElement, ICellContent
    {
        private string xml;
        private IContentElement parent;

        public VerbatimContent()
        {
        }

        public VerbatimContent(string xml)
        {
            this.xml = xml;
        }

        internal VerbatimContent(InternalXmlReader reader)
        {
            this.xml = Util.ReadCurrentElementXml(reader);
        }

        /// <summary>
        /// Returns a new empty list on every call, because the stored markup is not parsed into
        /// child elements.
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
        /// The copy shares the XML string but starts with no parent.
        /// </summary>
        public VerbatimContent Clone()
        {
            VerbatimContent value = new VerbatimContent();
            value.xml = xml;
            return value;
        }

        ITextContent ITextContent.Clone()
        {
            return Clone();
        }

        IIndexContent IIndexContent.Clone()
        {
            return Clone();
        }

        ICellContent ICellContent.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// A null string is written as nothing at all, so an empty instance adds no markup.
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
