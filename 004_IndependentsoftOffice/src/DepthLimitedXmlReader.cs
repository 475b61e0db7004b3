using System.Xml;

namespace Independentsoft.Office
{
    /// <summary>
    /// Passes every call to the wrapped reader, and refuses markup nested deeper than MaxDepth, so
    /// a hostile part cannot drive the recursive element parsers into a stack overflow.
    /// </summary>
    internal class DepthLimitedXmlReader : XmlReader
    {
        internal const int MaxDepth = 1000;

        private readonly XmlReader reader;

        internal DepthLimitedXmlReader(XmlReader reader)
        {
            this.reader = reader;
        }

        public override bool Read()
        {
            bool result = reader.Read();

            if (result && reader.Depth > MaxDepth)
            {
                throw new XmlException("The markup is nested deeper than " + MaxDepth + " levels.");
            }

            return result;
        }

        public override XmlNodeType NodeType { get { return reader.NodeType; } }
        public override string LocalName { get { return reader.LocalName; } }
        public override string NamespaceURI { get { return reader.NamespaceURI; } }
        public override string Prefix { get { return reader.Prefix; } }
        public override string Value { get { return reader.Value; } }
        public override int Depth { get { return reader.Depth; } }
        public override string BaseURI { get { return reader.BaseURI; } }
        public override bool IsEmptyElement { get { return reader.IsEmptyElement; } }
        public override int AttributeCount { get { return reader.AttributeCount; } }
        public override bool EOF { get { return reader.EOF; } }
        public override ReadState ReadState { get { return reader.ReadState; } }
        public override XmlNameTable NameTable { get { return reader.NameTable; } }
        public override XmlReaderSettings Settings { get { return reader.Settings; } }
        public override XmlSpace XmlSpace { get { return reader.XmlSpace; } }

        public override string GetAttribute(string name) { return reader.GetAttribute(name); }
        public override string GetAttribute(string name, string namespaceURI) { return reader.GetAttribute(name, namespaceURI); }
        public override string GetAttribute(int i) { return reader.GetAttribute(i); }
        public override string LookupNamespace(string prefix) { return reader.LookupNamespace(prefix); }
        public override bool MoveToAttribute(string name) { return reader.MoveToAttribute(name); }
        public override bool MoveToAttribute(string name, string ns) { return reader.MoveToAttribute(name, ns); }
        public override bool MoveToElement() { return reader.MoveToElement(); }
        public override bool MoveToFirstAttribute() { return reader.MoveToFirstAttribute(); }
        public override bool MoveToNextAttribute() { return reader.MoveToNextAttribute(); }
        public override bool ReadAttributeValue() { return reader.ReadAttributeValue(); }
        public override void ResolveEntity() { reader.ResolveEntity(); }

        public override void Close()
        {
            reader.Close();
        }
    }
}
