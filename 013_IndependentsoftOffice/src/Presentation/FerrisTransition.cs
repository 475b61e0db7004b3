/*
 * Holds a ferris slide transition with an optional left or right direction, read from and written
 * to a p14:ferris element. The reader constructor reads the dir attribute while still on the start
 * element. It then advances the shared reader to the element's end so the caller continues after
 * it. Clone copies the direction, and ToString rebuilds the element.
 */
using System.Xml;

namespace Independentsoft.Office.Presentation
{
    public class FerrisTransition : Transition
	{
        /// <summary>
        /// None stands for an unset direction and keeps dir out of the output, so a transition
        /// parsed without dir is written back without it.
        /// </summary>
        private TransitionLeftRightDirection direction = TransitionLeftRightDirection.None;

        public FerrisTransition()
		{

		}

        internal FerrisTransition(InternalXmlReader reader)
		{
            Parse(reader);
		}

        private void Parse(InternalXmlReader reader)
        {
            string val = reader.XmlReader.GetAttribute("dir");
            if (val != null && val.Length > 0) { direction = Independentsoft.Office.EnumConverter.ParseTransitionLeftRightDirection(val); }

            while (!reader.XmlReader.EOF)
            {
                // The element lives in the p14 namespace, so an element with the same local name
                // in the p namespace would not end the loop.
                if (reader.XmlReader.LocalName == "ferris" && reader.XmlReader.NamespaceURI == Namespace.P14 && reader.XmlReader.NodeType != XmlNodeType.EndElement && reader.XmlReader.IsEmptyElement)
                {
                    break;
                }
                else if (reader.XmlReader.LocalName == "ferris" && reader.XmlReader.NamespaceURI == Namespace.P14 && reader.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                reader.XmlReader.Read();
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

            if (direction != TransitionLeftRightDirection.None) { attributes = attributes + " dir=\"" + Independentsoft.Office.EnumConverter.FormatTransitionLeftRightDirection(direction) + "\""; }            

            return "<p14:ferris" + attributes + "/>";
        }

        public TransitionLeftRightDirection Direction
        {
            get { return direction; }
            set { direction = value; }
        }     
    }
}
