using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
    public class AlternateContent
    {
        private IList<Choice> choices = new List<Choice>();
        private Fallback fallback;

	public AlternateContent()
        {
        }

        internal AlternateContent(XmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Expects the reader on the mc:AlternateContent start tag and leaves it on that element's
        /// end tag, or on the start tag itself if the element is empty. Choice and Fallback read
        /// their own subtrees. If more than one Fallback appears, only the last one is kept.
        /// </summary>
        private void Parse(XmlReader reader)
        {
            while (true)
            {
                if(reader.LocalName == "Choice" && reader.NamespaceURI == Namespace.MC && reader.IsStartElement())
                {
                    Choice item = new Choice(reader);
                    choices.Add(item);
                }
                else if(reader.LocalName == "Fallback" && reader.NamespaceURI == Namespace.MC && reader.IsStartElement())
                {
                    fallback = new Fallback(reader);
                }
                
				// This test runs after the child handling so that a self-closing element stops the
				// loop before Read moves past it.
				if (reader.LocalName == "AlternateContent" && reader.NamespaceURI == Namespace.MC && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();         
            }
        }

        /// <summary>
        /// Makes a deep copy. Null entries in Choices are dropped rather than copied.
        /// </summary>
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

        /// <summary>
        /// Writes the choices first, then the fallback. No xmlns is emitted, so the surrounding
        /// output must declare the mc prefix.
        /// </summary>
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
