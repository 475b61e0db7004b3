/*
 * A slide transition whose only setting is a direction. Parse reads the direction attribute and
 * then moves the reader to its end tag. Clone copies the direction. ToString writes one tag with
 * no child content, adding the direction attribute only when it differs from Direction.None.
 */
#pragma warning disable                                                              // Disable all warnings

using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	public class BlindsSlideTransition : Transition
	{
        /// <summary>
        /// None marks "no direction given": it is the default when the attribute is missing or
        /// empty, and ToString leaves the attribute out for it.
        /// </summary>
        private Direction direction = Direction.None;

		public BlindsSlideTransition()
		{
		}

        internal BlindsSlideTransition(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            String elementName = jv.vtr(101763);

            String value = reader.XmlReader.GetAttribute(jv.vtr(101986));

            if (value != null && value.Length > 0)
            {
                // The text is converted by EnumConverter; a missing or empty attribute skips this
                // and keeps None.
                direction = Independentsoft.Office.EnumConverter.ParseDirection(value);
            }

            // The end tag is looked up in a namespace given here directly, not Namespace.P as in the
            // other classes.
            while (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == jv.vtr(32737) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                reader.XmlReader.Read();
            }
        }

        public BlindsSlideTransition Clone()
        {
            return new BlindsSlideTransition() { direction = direction };
        }

        /// <summary>
        /// Lets code holding a Transition copy this instance as its concrete type through the
        /// override.
        /// </summary>
        internal override Transition CloneTransition()
        {
            return Clone();
        }

        public override string ToString()
        {
            String attributes = "";

            if (direction != Direction.None)
            {
                attributes = attributes + jv.vtr(102000) + Independentsoft.Office.EnumConverter.FormatDirection(direction) + jv.vtr(24950);
            }

            return jv.vtr(101764) + attributes + jv.vtr(24870);
        }

        public Direction Direction
        {
            get
            {
                return direction;
            }
            set
            {
                direction = value;
            }
        }
	}
}
