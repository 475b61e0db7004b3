using System.Xml;

namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// Flip transition in the A14 namespace; only the left or right direction is kept.
	/// </summary>
	public class FlipTransition : Transition
	{
        private TransitionLeftRightDirection direction = TransitionLeftRightDirection.None;

        public FlipTransition()
		{

		}

        internal FlipTransition(XmlReader reader)
		{
            Parse(reader);
		}

        private void Parse(XmlReader reader)
        {
            string val = reader.GetAttribute("dir");
            // An absent or empty dir keeps None, so the output writes no dir attribute.
            if (val != null && val.Length > 0) { direction = OfficeConvert.ToTransitionLeftRightDirection(val); }

            // Skips child content until the matching A14 flip end, or stops at once when the
            // element is empty.
            while (!reader.EOF)
            {
                if (reader.LocalName == "flip" && reader.NamespaceURI == Namespace.P14 && reader.NodeType != XmlNodeType.EndElement && reader.IsEmptyElement)
                {
                    break;
                }
                else if (reader.LocalName == "flip" && reader.NamespaceURI == Namespace.P14 && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                reader.Read();
            }
        }

        public FlipTransition Clone()
        {	
			FlipTransition entry = new FlipTransition();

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

            return "<p14:flip" + attributes + "/>";
        }

        public TransitionLeftRightDirection Direction
        {
            get { return direction; }
            set { direction = value; }
        }     
    }
}
