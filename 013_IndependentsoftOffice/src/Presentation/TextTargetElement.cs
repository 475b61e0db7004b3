/*
 * Models a text target with an optional character range and an optional paragraph range. The
 * internal constructor fills both from a p:txTgtEl element, and ToString writes them back inside
 * p:txTgtEl, so whichever ranges were present survive a parse followed by ToString. Clone, and
 * CloneShapeTargetElement through it, return a new instance holding cloned copies of the ranges
 * rather than the same objects.
 */
using System;

namespace Independentsoft.Office.Presentation
{
    public class TextTargetElement : ShapeTargetElement
    {
        /// <summary>
        /// Null when absent: ToString skips a null range, and Clone leaves it null in the copy.
        /// </summary>
        private CharacterRange characterRange;
        private ParagraphTextRange paragraphTextRange;

        public TextTargetElement()
        {

        }

        internal TextTargetElement(InternalXmlReader b)
        {
            Parse(b);
        }

        private void Parse(InternalXmlReader b)
        {
            // Runs until the reader reaches the closing txTgtEl tag. If the start tag is
            // self-closing, the loop stops at once and reads no child. Each range constructor gets
            // the same reader, and the Read at the bottom moves on one node per pass.
            while (!((b.XmlReader.LocalName == "txTgtEl") && (b.XmlReader.NamespaceURI == Namespace.P) && (b.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || b.XmlReader.IsEmptyElement == true)))
            {
                if (b.XmlReader.LocalName == "charRg" && b.XmlReader.NamespaceURI == Namespace.P && b.XmlReader.IsStartElement() == true)
                {
                    characterRange = new CharacterRange(b);
                }
                else if (b.XmlReader.LocalName == "pRg" && b.XmlReader.NamespaceURI == Namespace.P && b.XmlReader.IsStartElement() == true)
                {
                    paragraphTextRange = new ParagraphTextRange(b);
                }

                b.XmlReader.Read();
            }
        }

        internal TextTargetElement Clone()
        {
            TextTargetElement textTargetElement = new TextTargetElement();

            if (characterRange != null)
            {
                textTargetElement.characterRange = characterRange.Clone();
            }

            if (paragraphTextRange != null)
            {
                textTargetElement.paragraphTextRange = paragraphTextRange.Clone();
            }

            return textTargetElement;
        }

        internal override ShapeTargetElement CloneShapeTargetElement()
        {
            return Clone();
        }

        public override String ToString()
        {
            String option = "";

            if (characterRange != null)
            {
                option += characterRange.ToString();
            }

            if (paragraphTextRange != null)
            {
                option += paragraphTextRange.ToString();
            }

            // The character range is always written before the paragraph range, whatever order
            // they had in the source.
            return "<p:txTgtEl>" + option + "</p:txTgtEl>";
        }

        public CharacterRange CharacterRange
        {
            get { return characterRange; }
            set { characterRange = value; }
        }

        public ParagraphTextRange ParagraphTextRange
        {
            get { return paragraphTextRange; }
            set { paragraphTextRange = value; }
        }
    }
}
