// Wrappers around the XmlReader that InternalXmlReader creates; no file of the first commit holds them.
using System.Xml;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Hands every call on to the reader it wraps. It is the layer between the parser and the
    /// depth limit; the files give it no other rule, so the document is read as it stands.
    /// </summary>
    internal class OdfCompatibilityXmlReader : XmlReader
    {
        protected readonly XmlReader reader;

        internal OdfCompatibilityXmlReader(XmlReader reader)
        {
            this.reader = reader;
        }

        public override bool Read() => reader.Read();
        public override int AttributeCount => reader.AttributeCount;
        public override string BaseURI => reader.BaseURI;
        public override int Depth => reader.Depth;
        public override bool EOF => reader.EOF;
        public override bool HasValue => reader.HasValue;
        public override bool IsDefault => reader.IsDefault;
        public override bool IsEmptyElement => reader.IsEmptyElement;
        public override string LocalName => reader.LocalName;
        public override string Name => reader.Name;
        public override string NamespaceURI => reader.NamespaceURI;
        public override XmlNameTable NameTable => reader.NameTable;
        public override XmlNodeType NodeType => reader.NodeType;
        public override string Prefix => reader.Prefix;
        public override ReadState ReadState => reader.ReadState;
        public override string Value => reader.Value;
        public override string XmlLang => reader.XmlLang;
        public override XmlSpace XmlSpace => reader.XmlSpace;
        public override string GetAttribute(int i) => reader.GetAttribute(i);
        public override string GetAttribute(string name) => reader.GetAttribute(name);
        public override string GetAttribute(string name, string namespaceURI) => reader.GetAttribute(name, namespaceURI);
        public override string LookupNamespace(string prefix) => reader.LookupNamespace(prefix);
        public override void MoveToAttribute(int i) => reader.MoveToAttribute(i);
        public override bool MoveToAttribute(string name) => reader.MoveToAttribute(name);
        public override bool MoveToAttribute(string name, string ns) => reader.MoveToAttribute(name, ns);
        public override bool MoveToElement() => reader.MoveToElement();
        public override bool MoveToFirstAttribute() => reader.MoveToFirstAttribute();
        public override bool MoveToNextAttribute() => reader.MoveToNextAttribute();
        public override bool ReadAttributeValue() => reader.ReadAttributeValue();
        public override void ResolveEntity() => reader.ResolveEntity();
        public override void Close() => reader.Close();
    }

    /// <summary>
    /// Throws an XmlException when a read moves deeper than the nesting allowed, so a crafted,
    /// deeply nested document cannot exhaust the stack of the recursive parsers.
    /// </summary>
    internal class DepthLimitedXmlReader : OdfCompatibilityXmlReader
    {
        private readonly int maxDepth;

        internal DepthLimitedXmlReader(XmlReader reader, int maxDepth) : base(reader)
        {
            this.maxDepth = maxDepth;
        }

        public override bool Read()
        {
            bool result = reader.Read();

            if (result && reader.Depth > maxDepth)
            {
                throw new XmlException("The document is nested deeper than " + maxDepth + " levels.");
            }

            return result;
        }
    }
}
