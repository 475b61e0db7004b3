#pragma warning disable                                                              // Disable all warnings

using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// Blinds transition; its one setting is an optional direction.
	/// </summary>
	public class BlindsSlideTransition : Transition
	{
        /// <summary>
        /// None marks the direction as absent; it is then neither parsed nor written.
        /// </summary>
        private Direction direction = Direction.None;

		public BlindsSlideTransition()
		{
		}

        internal BlindsSlideTransition(af reader)
        {
            Parse(reader);
        }

        private void Parse(af reader)
        {
            String elementName = jv.vtr(101763);

            String value = reader.wat.GetAttribute(jv.vtr(101986));

            if (value != null && value.Length > 0)
            {
                direction = gh.jwt(value);
            }

            // The end tag is looked up in a namespace given here directly, not al.akg as in the
            // other classes.
            while (!(reader.wat.LocalName == elementName && reader.wat.NamespaceURI == jv.vtr(32737) && (reader.wat.NodeType == XmlNodeType.EndElement || reader.wat.IsEmptyElement)))
            {
                reader.wat.Read();
            }
        }

        public BlindsSlideTransition Clone()
        {
            return new BlindsSlideTransition() { direction = direction };
        }

        internal override Transition jgr()
        {
            return Clone();
        }

        public override string ToString()
        {
            String attributes = "";

            // A direction that is None is left out, so the reader falls back to its own default
            // rather than a stored one.
            if (direction != Direction.None)
            {
                attributes = attributes + jv.vtr(102000) + gh.jwu(direction) + jv.vtr(24950);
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
