/*
 * Holds a flip slide transition with an optional left or right direction, mapped to the dir
 * attribute of a p14:flip element. Parsing reads that attribute and then moves the shared reader
 * up to the element's end tag, or stops at once if the element is self-closing. Clone copies the
 * direction, and ToString writes the element back as self-closing.
 */
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	public class FlipTransition : Transition
	{
        private TransitionLeftRightDirection direction = TransitionLeftRightDirection.None;

        public FlipTransition()
		{

		}

        internal FlipTransition(InternalXmlReader reader)
		{
            Parse(reader);
		}

        private void Parse(InternalXmlReader reader)
        {
            // A missing or empty dir leaves the None default, and ToString then writes plain
            // <p14:flip/> with no attribute.
            string val = reader.XmlReader.GetAttribute("dir");
            if (val != null && val.Length > 0) { direction = Independentsoft.Office.EnumConverter.ParseTransitionLeftRightDirection(val); }

            while (!reader.XmlReader.EOF)
            {
                if (reader.XmlReader.LocalName == "flip" && reader.XmlReader.NamespaceURI == Namespace.P14 && reader.XmlReader.NodeType != XmlNodeType.EndElement && reader.XmlReader.IsEmptyElement)
                {
                    break;
                }
                else if (reader.XmlReader.LocalName == "flip" && reader.XmlReader.NamespaceURI == Namespace.P14 && reader.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// A plain value copy is enough here because the direction enum is the only state.
        /// </summary>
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

            if (direction != TransitionLeftRightDirection.None) { attributes = attributes + " dir=\"" + Independentsoft.Office.EnumConverter.FormatTransitionLeftRightDirection(direction) + "\""; }            

            return "<p14:flip" + attributes + "/>";
        }

        public TransitionLeftRightDirection Direction
        {
            get { return direction; }
            set { direction = value; }
        }     
    }
}
