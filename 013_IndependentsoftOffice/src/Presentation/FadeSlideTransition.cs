using System.Xml;

namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// Fade transition; the only setting is whether it passes through black.
	/// </summary>
	public class FadeSlideTransition : Transition
	{
        private bool throughBlack = false;

        public FadeSlideTransition()
		{

		}

        internal FadeSlideTransition(XmlReader reader)
		{
            Parse(reader);
		}

        private void Parse(XmlReader reader)
        {
            // An absent or empty thruBlk leaves the default false.
            string val = reader.GetAttribute("thruBlk");

            if (val != null && val.Length > 0)
            {
                throughBlack = OfficeConvert.ToBool(val);
            }

            // Skips child content up to the matching p:fade end, or stops at once when the element
            // is empty.
            while (!reader.EOF)
            {
                if (reader.LocalName == "fade" && reader.NamespaceURI == Namespace.P && reader.NodeType != XmlNodeType.EndElement && reader.IsEmptyElement)
                {
                    break;
                }
                else if (reader.LocalName == "fade" && reader.NamespaceURI == Namespace.P && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                reader.Read();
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

            // Written only when true, since false is the default and the attribute is left out.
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
