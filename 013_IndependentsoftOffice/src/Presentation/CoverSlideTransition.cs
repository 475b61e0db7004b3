using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Cover transition written as a p:cover element, with an optional eight-way
    /// direction.
    /// </summary>
    public class CoverSlideTransition : Transition
    {
        public CoverSlideTransition()
            : base()
        {
        }

        internal CoverSlideTransition(InternalXmlReader parser)
            : base()
        {
            Parse(parser);
        }

        /// <summary>
        /// The dir attribute is read from the current node, so the reader must start on the cover
        /// start tag.
        /// </summary>
        private void Parse(InternalXmlReader parser)
        {
            string elementName = "cover";

            string value = parser.XmlReader.GetAttribute("dir");

            // A missing or empty dir leaves direction as None.
            if (value != null && value.Length > 0)
            {
                this.direction = global::PresentationEnumConverter.ParseTransitionEightDirection(value);
            }

            while (!(parser.XmlReader.LocalName == elementName && parser.XmlReader.NamespaceURI == Namespace.P && (parser.XmlReader.NodeType == XmlNodeType.EndElement || parser.XmlReader.IsEmptyElement)))
            {
                parser.XmlReader.Read();
            }
        }

        /// <summary>
        /// Only the direction is copied; settings held by the Transition base are not carried over.
        /// </summary>
        public new CoverSlideTransition Clone()
        {
            CoverSlideTransition coverSlideTransition = new CoverSlideTransition();

            coverSlideTransition.direction = direction;

            return coverSlideTransition;
        }

        internal override Transition CloneTransition()
        {
            return Clone();
        }

        public override String ToString()
        {
            string xml = "";

            // None leaves the attribute out, giving "<p:cover/>".
            if (direction != TransitionEightDirection.None)
            {
                xml += " dir=\"" + global::PresentationEnumConverter.FormatTransitionEightDirection(direction) + "\"";
            }

            return "<p:cover" + xml + "/>";
        }

        public TransitionEightDirection Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        private TransitionEightDirection direction = TransitionEightDirection.None;
    }
}
