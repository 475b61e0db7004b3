/*
 * Reads and writes the p14:conveyor transition, whose only setting is a left or right direction
 * taken from the dir attribute. Parse reads dir from the start tag, then advances to the conveyor
 * end tag, or stays put when the tag is self-closing. ToString always emits a self-closing
 * element.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Transition that always writes a p14:conveyor element, with an optional left or right direction.
    /// </summary>
    public class ConveyorTransition : Transition
    {
        public ConveyorTransition()
            : base()
        {
        }

        internal ConveyorTransition(InternalXmlReader parser)
            : base()
        {
            Parse(parser);
        }

        private void Parse(InternalXmlReader parser)
        {
            string elementName = "conveyor";

            string value = parser.XmlReader.GetAttribute("dir");

            if (value != null && value.Length > 0)
            {
                this.direction = Independentsoft.Office.EnumConverter.ParseTransitionLeftRightDirection(value);
            }

            // Only the P14 namespace is matched here; a self-closing tag satisfies the test at
            // once, so the reader stays on it.
            while (!(parser.XmlReader.LocalName == elementName && parser.XmlReader.NamespaceURI == Namespace.P14 && (parser.XmlReader.NodeType == XmlNodeType.EndElement || parser.XmlReader.IsEmptyElement)))
            {
                parser.XmlReader.Read();
            }
        }

        public new ConveyorTransition Clone()
        {
            ConveyorTransition conveyorTransition = new ConveyorTransition();

            conveyorTransition.direction = direction;

            return conveyorTransition;
        }

        /// <summary>
        /// Lets code holding a base Transition get a ConveyorTransition copy through the typed
        /// Clone.
        /// </summary>
        internal override Transition CloneTransition()
        {
            return Clone();
        }

        public override String ToString()
        {
            string xml = "";

            // None means the attribute is left out, so a default instance gives <p14:conveyor/>.
            if (direction != TransitionLeftRightDirection.None)
            {
                xml += " dir=\"" + Independentsoft.Office.EnumConverter.FormatTransitionLeftRightDirection(direction) + "\"";
            }

            return "<p14:conveyor" + xml + "/>";
        }

        public TransitionLeftRightDirection Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        private TransitionLeftRightDirection direction = TransitionLeftRightDirection.None;
    }
}
