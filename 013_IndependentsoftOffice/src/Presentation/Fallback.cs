/*
 * Wraps the mc:Fallback branch of markup-compatibility alternate content and holds at most one
 * slide transition. The reader constructor walks forward until the enclosing mc:AlternateContent
 * element ends, so it consumes the rest of that block. On the way it builds the transition from a
 * matching p-namespace start element. Clone deep-copies the transition, and ToString nests its
 * text inside mc:Fallback tags.
 */
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	public class Fallback
	{
        private SlideTransition slideTransition;

        public Fallback()
		{

		}

        internal Fallback(InternalXmlReader reader)
		{
            Parse(reader);
		}

        private void Parse(InternalXmlReader reader)
        {
            while (!reader.XmlReader.EOF)
            {
                if (reader.XmlReader.LocalName == "sld" && reader.XmlReader.NamespaceURI == Namespace.P)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        slideTransition = new SlideTransition(reader);
                    }
                }

                if (reader.XmlReader.LocalName == "AlternateContent" && reader.XmlReader.NamespaceURI == Namespace.MC && reader.XmlReader.NodeType != XmlNodeType.EndElement && reader.XmlReader.IsEmptyElement)
                {
                    break;
                }
                else if (reader.XmlReader.LocalName == "AlternateContent" && reader.XmlReader.NamespaceURI == Namespace.MC && reader.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public Fallback Clone()
        {	
			Fallback entry = new Fallback();

			// The transition may be null, both when none was parsed and when the property is set
			// to null, so Clone and ToString both check before using it.
			if(slideTransition != null)
			{
				entry.slideTransition = slideTransition.Clone();
			}            

			return entry;
		}

        public override string ToString()
        {
			string xml = "<mc:Fallback>";

			if(slideTransition != null)
			{
				xml += slideTransition.ToString();
			}
            
			xml += "</mc:Fallback>";
			
			return xml;
        }

        public SlideTransition Transition
        {
            get { return slideTransition; }
            set { slideTransition = value; }
        }
    }
}
