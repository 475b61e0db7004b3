/*
 * Holds a fade slide transition with one setting: whether the fade passes through black. It is
 * read from the thruBlk attribute of a p:fade element, after which the reader is advanced to that
 * element's end. It is written back as a self-closing p:fade.
 */
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	public class FadeSlideTransition : Transition
	{
        /// <summary>
        /// False is the default and is also what an absent thruBlk attribute means, so ToString
        /// omits the attribute rather than writing thruBlk="0".
        /// </summary>
        private bool throughBlack = false;

        public FadeSlideTransition()
		{

		}

        internal FadeSlideTransition(InternalXmlReader reader)
		{
            Parse(reader);
		}

        private void Parse(InternalXmlReader reader)
        {
            string val = reader.XmlReader.GetAttribute("thruBlk");

            // A missing or empty attribute leaves the false default, and only non-empty text is
            // passed to Util.ParseBoolean.
            if (val != null && val.Length > 0)
            {
                throughBlack = Independentsoft.Office.Util.ParseBoolean(val);
            }

            while (!reader.XmlReader.EOF)
            {
                if (reader.XmlReader.LocalName == "fade" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.NodeType != XmlNodeType.EndElement && reader.XmlReader.IsEmptyElement)
                {
                    break;
                }
                else if (reader.XmlReader.LocalName == "fade" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public FadeSlideTransition Clone()
        {	
			FadeSlideTransition entry = new FadeSlideTransition();
			entry.throughBlack = throughBlack;

			return entry;
		}

        internal override Transition CloneTransition()
        {
            return Clone();
        }

        public override string ToString()
        {
            string attributes = "";

            if (throughBlack) { attributes = attributes + " thruBlk=\"1\""; }
			
			return "<p:fade" + attributes + "/>";
        }

        public bool TransitionThroughBlack
        {
            get { return throughBlack; }
            set { throughBlack = value; }
        }     
    }
}
