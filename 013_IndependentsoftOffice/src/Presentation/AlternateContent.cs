/*
 * Holds the parsed contents of an mc:AlternateContent element: an ordered list of Choice
 * alternatives and one optional Fallback. The internal constructor walks the XML reader from the
 * element's start tag to its end tag, handing each mc:Choice or mc:Fallback start element to that
 * type's own reader constructor. Clone and ToString then handle the choices in list order,
 * followed by the fallback.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
    public class AlternateContent
    {
        /// <summary>
        /// Exposed directly through Choices, so callers may add items; null entries are tolerated
        /// and are skipped when cloning or writing.
        /// </summary>
        private IList<Choice> choices = new List<Choice>();
        private Fallback fallback;

	public AlternateContent()
        {
        }

        internal AlternateContent(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Expects the reader on the AlternateContent start tag; a self-closing tag ends the loop
        /// on its first pass and leaves both members empty.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            while (true)
            {
                if(reader.XmlReader.LocalName == "Choice" && reader.XmlReader.NamespaceURI == Namespace.MC && reader.XmlReader.IsStartElement())
                {
                    Choice item = new Choice(reader);
                    choices.Add(item);
                }
                else if(reader.XmlReader.LocalName == "Fallback" && reader.XmlReader.NamespaceURI == Namespace.MC && reader.XmlReader.IsStartElement())
                {
                    // A second Fallback in the same element replaces the first.
                    fallback = new Fallback(reader);
                }
                
				if (reader.XmlReader.LocalName == "AlternateContent" && reader.XmlReader.NamespaceURI == Namespace.MC && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();         
            }
        }

        public AlternateContent Clone()
        {
            AlternateContent copy = new AlternateContent();

            foreach (Choice item in choices)
            {
                if (item != null)
                {
                    copy.choices.Add(item.Clone());
                }
            }

            if (fallback != null)
            {
                copy.fallback = fallback.Clone();
            }
           
            return copy;
        }

        public override string ToString()
        {
            string str = "<mc:AlternateContent>";

            foreach (Choice item in choices)
            {
                if (item != null)
                {
                    str += item.ToString();
                }
            }

            if (fallback != null)
            {
                str += fallback.ToString();
            }
                        
            str += "</mc:AlternateContent>";

            return str;
        }

        public IList<Choice> Choices
        {
            get { return choices; }
        }

        public Fallback Fallback
        {
            get { return fallback; }
            set { fallback = value; }
        }
    }
}
