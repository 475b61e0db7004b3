using System.Xml;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Ferris transition in the A14 namespace; only the left or right direction is kept.
    /// </summary>
    public class FerrisTransition : Transition
	{
        private TransitionLeftRightDirection direction = TransitionLeftRightDirection.None;

        public FerrisTransition()
		{

		}

        internal FerrisTransition(XmlReader reader)
		{
            Parse(reader);
		}

        private void Parse(XmlReader reader)
        {
            string val = reader.GetAttribute("dir");
            // An absent or empty dir keeps None, and ToString then writes no dir attribute.
            if (val != null && val.Length > 0) { direction = OfficeConvert.ToTransitionLeftRightDirection(val); }

            // Skips child content until the matching A14 ferris end; a start element in another
            // namespace never stops the loop.
            while (!reader.EOF)
            {
                if (reader.LocalName == "ferris" && reader.NamespaceURI == Namespace.P14 && reader.NodeType != XmlNodeType.EndElement && reader.IsEmptyElement)
                {
                    break;
                }
                else if (reader.LocalName == "ferris" && reader.NamespaceURI == Namespace.P14 && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                reader.Read();
            }
        }

        public FerrisTransition Clone()
        {	
			FerrisTransition entry = new FerrisTransition();

            entry.direction = direction;
	
			return entry;
		}

        internal override Transition CloneTransition()
        {
            return Clone();
        }

        public override string ToString()
        {
            string attributes = "";

            if (direction != TransitionLeftRightDirection.None) { attributes = attributes + " dir=\"" + OfficeConvert.ToString(direction) + "\""; }            

            return "<p14:ferris" + attributes + "/>";
        }

        public TransitionLeftRightDirection Direction
        {
            get { return direction; }
            set { direction = value; }
        }     
    }
}
