/*
 * Represents an exclusive time node, written as p:excl around a set of common time node
 * properties. Parsing walks the reader until the p:excl element ends or is self-closing, and
 * builds the properties object when it meets the start of a matching child. Clone deep-copies that
 * object through its own Clone. ToString inserts the object's text only when
 * CommonTimeNodeProperties.IsEmpty does not report it as empty.
 */
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	public class Exclusive : TimeNode
	{
		/// <summary>
		/// Starts as a fresh object so Clone and ToString can use it without a null check, even
		/// when parsing finds no properties.
		/// </summary>
		private CommonTimeNodeProperties commonTimeNodeProperties = new CommonTimeNodeProperties();
		
		public Exclusive()
		{

		}

        internal Exclusive(InternalXmlReader reader)
		{
            Parse(reader);
		}

        private void Parse(InternalXmlReader reader)
        {
            while (!reader.XmlReader.EOF)
            {
                if (reader.XmlReader.LocalName == "par" && reader.XmlReader.NamespaceURI == Namespace.P)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        commonTimeNodeProperties = new CommonTimeNodeProperties(reader);
                    }
                }

                if (reader.XmlReader.LocalName == "excl" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.NodeType != XmlNodeType.EndElement && reader.XmlReader.IsEmptyElement)
                {
                    break;
                }
                else if (reader.XmlReader.LocalName == "excl" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public Exclusive Clone()
        {	
			Exclusive entry = new Exclusive();
            entry.commonTimeNodeProperties = commonTimeNodeProperties.Clone();

			return entry;
		}

        public override TimeNode CloneTimeNode()
        {
            return Clone();
        }

        public override string ToString()
        {
			// The p:excl wrapper is written even when the properties are empty, which gives
			// <p:excl></p:excl>.
			string xml = "<p:excl>";
			string p = commonTimeNodeProperties.ToString();

			if(!CommonTimeNodeProperties.IsEmpty(p))
			{
				xml += p;
			}

			xml += "</p:excl>";

			return xml;
        }

		public CommonTimeNodeProperties CommonTimeNodeProperties
		{
			get{return commonTimeNodeProperties;}
		}
    }
}
