using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Cut transition with an optional through-black flag, written as an unprefixed cut element.
    /// </summary>
    public class CutSlideTransition : Transition
    {
        public CutSlideTransition()
            : base()
        {
        }

        internal CutSlideTransition(XmlParser parser)
            : base()
        {
            Parse(parser);
        }

        private void Parse(XmlParser parser)
        {
            string elementName = "cut";

            // A missing or empty thruBlk leaves the flag false.
            string value = parser.Reader.GetAttribute("thruBlk");

            if (value != null && value.Length > 0)
            {
                this.transitionThroughBlack = Utils.ParseBool(value);
            }

            while (!(parser.Reader.LocalName == elementName && parser.Reader.NamespaceURI == Namespace.P && (parser.Reader.NodeType == XmlNodeType.EndElement || parser.Reader.IsEmptyElement)))
            {
                parser.Reader.Read();
            }
        }

        /// <summary>
        /// Only the flag is copied; settings held by the Transition base are not carried over.
        /// </summary>
        public new CutSlideTransition Clone()
        {
            CutSlideTransition cutSlideTransition = new CutSlideTransition();

            cutSlideTransition.transitionThroughBlack = transitionThroughBlack;

            return cutSlideTransition;
        }

        internal override Transition InternalClone()
        {
            return Clone();
        }

        public override String ToString()
        {
            string xml = "";

            // False is written by leaving the attribute out, so thruBlk="0" and no attribute give
            // the same output.
            if (transitionThroughBlack)
            {
                xml += " thruBlk=\"1\"";
            }

            return "<cut" + xml + "/>";
        }

        public bool TransitionThroughBlack
        {
            get { return transitionThroughBlack; }
            set { transitionThroughBlack = value; }
        }

        private bool transitionThroughBlack;
    }
}
