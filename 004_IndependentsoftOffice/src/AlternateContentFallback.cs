namespace Independentsoft.Office
{
    /// <summary>
    /// The mc:Fallback branch of an alternate-content block, holding its body as raw XML.
    /// </summary>
    public class AlternateContentFallback
    {
        private string innerXml = "";

        public string InnerXml
        {
            get
            {
                return innerXml;
            }
            set
            {
                innerXml = value;
            }
        }

        public AlternateContentFallback()
        {

        }

        internal AlternateContentFallback(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // An empty element is skipped so the reader ends past it, just as ReadInnerXml leaves
            // it for a non-empty one.
            if (reader.XmlReader.IsEmptyElement)
            {
                innerXml = "";
                reader.XmlReader.Skip();
                return;
            }
            else
            {
                innerXml = reader.XmlReader.ReadInnerXml();
            }
        }

        public AlternateContentFallback Clone()
        {
            AlternateContentFallback clone = new AlternateContentFallback();
            clone.innerXml = innerXml;
            return clone;
        }

        public override string ToString()
        {
            // InnerXml is written verbatim and must already be well-formed.
            return "<mc:Fallback>" + innerXml + "</mc:Fallback>";
        }
    }
}
