/*
 * Reads and writes the p:cut transition, whose only setting is the thruBlk flag. Parse takes the
 * flag from the start tag and advances to the cut end tag, or stays put when the tag is
 * self-closing. Clone copies the flag, and ToString writes a self-closing element.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Cut transition with an optional through-black flag, written as a p:cut element.
    /// </summary>
    public class CutSlideTransition : Transition
    {
        public CutSlideTransition()
            : base()
        {
        }

        internal CutSlideTransition(InternalXmlReader parser)
            : base()
        {
            Parse(parser);
        }

        private void Parse(InternalXmlReader parser)
        {
            string elementName = "cut";

            string value = parser.XmlReader.GetAttribute("thruBlk");

            if (value != null && value.Length > 0)
            {
                // Util.ParseBoolean turns the attribute text into the flag; a missing or empty
                // thruBlk leaves it false.
                this.transitionThroughBlack = Independentsoft.Office.Util.ParseBoolean(value);
            }

            while (!(parser.XmlReader.LocalName == elementName && parser.XmlReader.NamespaceURI == Namespace.P && (parser.XmlReader.NodeType == XmlNodeType.EndElement || parser.XmlReader.IsEmptyElement)))
            {
                parser.XmlReader.Read();
            }
        }

        public new CutSlideTransition Clone()
        {
            CutSlideTransition cutSlideTransition = new CutSlideTransition();

            cutSlideTransition.transitionThroughBlack = transitionThroughBlack;

            return cutSlideTransition;
        }

        /// <summary>
        /// Lets callers working with the base Transition type copy this one through the typed
        /// Clone.
        /// </summary>
        internal override Transition CloneTransition()
        {
            return Clone();
        }

        public override String ToString()
        {
            string xml = "";

            // Only true is written, as thruBlk="1"; false gives a plain <p:cut/>, the same as the
            // parser's default.
            if (transitionThroughBlack)
            {
                xml += " thruBlk=\"1\"";
            }

            return "<p:cut" + xml + "/>";
        }

        public bool TransitionThroughBlack
        {
            get { return transitionThroughBlack; }
            set { transitionThroughBlack = value; }
        }

        private bool transitionThroughBlack;
    }
}
