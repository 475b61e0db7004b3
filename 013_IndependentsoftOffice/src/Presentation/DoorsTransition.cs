/*
 * Holds a doors slide transition with an optional direction, read from a p14:doors element and
 * written back as one. The internal constructor reads the dir attribute and then advances the
 * shared reader to the end of that element, so the caller resumes after it. Clone copies the
 * direction, and ToString rebuilds the element from it.
 */
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	public class DoorsTransition : Transition
	{
        /// <summary>
        /// None means no dir attribute was read or set, and ToString then leaves the attribute out.
        /// </summary>
        private Direction direction = Direction.None;

        public DoorsTransition()
		{

		}

        internal DoorsTransition(InternalXmlReader reader)
		{
            Parse(reader);
		}

        private void Parse(InternalXmlReader reader)
        {
            string val = reader.XmlReader.GetAttribute("dir");
            if (val != null && val.Length > 0) { direction = Independentsoft.Office.EnumConverter.ParseDirection(val); }

            while (!reader.XmlReader.EOF)
            {
                // A self-closing element has no end tag, so the loop must stop here or it would
                // read on into sibling nodes.
                if (reader.XmlReader.LocalName == "doors" && reader.XmlReader.NamespaceURI == Namespace.P14 && reader.XmlReader.NodeType != XmlNodeType.EndElement && reader.XmlReader.IsEmptyElement)
                {
                    break;
                }
                else if (reader.XmlReader.LocalName == "doors" && reader.XmlReader.NamespaceURI == Namespace.P14 && reader.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public DoorsTransition Clone()
        {	
			DoorsTransition entry = new DoorsTransition();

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

            if (direction != Direction.None) { attributes = attributes + " dir=\"" + Independentsoft.Office.EnumConverter.FormatDirection(direction) + "\""; }            

            return "<p14:doors" + attributes + "/>";
        }

        public Direction Direction
        {
            get { return direction; }
            set { direction = value; }
        }     
    }
}
