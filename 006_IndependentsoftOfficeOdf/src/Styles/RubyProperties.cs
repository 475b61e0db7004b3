/*
 * Holds the ruby position and alignment of a style:ruby-properties element. They are read from
 * attributes and written back as a self-closing element carrying only the values that are set. The
 * present flag marks an instance built from a document, so an owning style keeps writing it even
 * when it is empty.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class RubyProperties
    {
        private RubyPosition position;
        private RubyAlignment alignment;
        /// <summary>
        /// Set only by the reader constructor; Clone carries it over.
        /// </summary>
        internal bool present;

        public RubyProperties()
        {
        }

        internal RubyProperties(InternalXmlReader reader)
        {
            present = true;
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "ruby-properties";
            string elementNamespace = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

            string positionValue = reader.XmlReader.GetAttribute("ruby-position", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string alignmentValue = reader.XmlReader.GetAttribute("ruby-align", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            if (positionValue != null && positionValue.Length > 0)
            {
                position = EnumUtil.ParseRubyPosition(positionValue);
            }

            if (alignmentValue != null && alignmentValue.Length > 0)
            {
                alignment = EnumUtil.ParseRubyAlignment(alignmentValue);
            }

            // No children are modelled. The loop only advances to the end tag, and stops at once
            // when the element is self-closing.
            while (true)
            {
                if ((reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespace) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public RubyProperties Clone()
        {
            return new RubyProperties() { alignment = alignment, position = position, present=present };
        }

        public override string ToString()
        {
            string childrenValue = "";

            // Values equal to NotSet are left out. With neither one set, the output is exactly the
            // string IsEmpty tests for.
            if (position != RubyPosition.NotSet)
            {
                childrenValue += " style:ruby-position=\"" + EnumUtil.ParseRubyPosition(position) + "\"";
            }

            if (alignment != RubyAlignment.NotSet)
            {
                childrenValue += " style:ruby-align=\"" + EnumUtil.ParseRubyAlignment(alignment) + "\"";
            }

            return "<style:ruby-properties" + childrenValue + "/>";
        }

        /// <summary>
        /// Matches only the exact text ToString gives when nothing is set. Any other serialisation
        /// counts as non-empty.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value== "<style:ruby-properties/>")
            {
                return true;
            }

            return false;
        }

        public RubyPosition Position
        {
            get { return position; }
            set { position = value; }
        }

        public RubyAlignment Alignment
        {
            get { return alignment; }
            set { alignment= value; }
        }
    }
}
