/*
 * Keeps the w:altChunkPr element's children as one raw XML string, read verbatim and written back
 * unchanged inside a new w:altChunkPr wrapper; nothing inside is interpreted.
 */
namespace Independentsoft.Office.Word
{
	public class AltChunkProperties
	{
        private string innerXml;

		public AltChunkProperties()
		{
		}

        internal AltChunkProperties(InternalXmlReader xmlReader)
        {
            Parse(xmlReader);
        }

        private void Parse(InternalXmlReader xmlReader)
        {
            // An empty element is skipped and innerXml stays null; either branch moves the reader
            // past the element, which the calling AltChunk loop relies on.
            if (xmlReader.XmlReader.IsEmptyElement)
            {
                xmlReader.XmlReader.Skip();
            }
            else
            {
                innerXml = xmlReader.XmlReader.ReadInnerXml();
            }
        }

        public AltChunkProperties Clone()
        {
            return new AltChunkProperties(){innerXml = innerXml};
        }

        public override string ToString()
        {
            // Null or empty inner XML yields an empty string, and AltChunk then writes no
            // properties element.
            if (innerXml != null)
            {
                if (innerXml.Length > 0)
                {
                    return "<w:altChunkPr>" + innerXml + "</w:altChunkPr>";
                }
            }
            
            return "";
        }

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
	}
}
