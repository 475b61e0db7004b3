/*
 * Holds the ruby position and alignment of an ODF style and converts them to and from a
 * style:ruby-properties element. The reader constructor reads both attributes, then advances until
 * it reaches the element's end tag or finds that the element was self-closed; child elements are
 * not kept.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class RubyProperties
    {
        /// <summary>
        /// None means unset for both fields; Parse keeps it for a missing or empty attribute, and
        /// ToString leaves it out.
        /// </summary>
        private RubyPosition position = RubyPosition.None;
        private RubyAlignment alignment = RubyAlignment.None;

        public RubyProperties()
        {
        }

        internal RubyProperties(XmlReaderWrapper reader)
        {
            Parse(reader);
        }

        private void Parse(XmlReaderWrapper reader)
        {
            string positionValue = reader.Reader.GetAttribute("ruby-position", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string alignmentValue = reader.Reader.GetAttribute("ruby-align", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");


            if (positionValue != null && positionValue.Length > 0)
            {
                this.position = Enums.ParseRubyPosition(positionValue);
            }

            if (alignmentValue != null && alignmentValue.Length > 0)
            {
                this.alignment = Enums.ParseRubyAlignment(alignmentValue);
            }

            // Any child nodes are read past without being stored; the loop ends only on the
            // ruby-properties end tag or a self-closed ruby-properties element.
            while (true)
            {
                if (reader.Reader.LocalName == "ruby-properties" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    if (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement)
                    {
                        return;
                    }
                }

                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Both fields are enum values, so a plain field copy is enough to make the clone
        /// independent.
        /// </summary>
        public RubyProperties Clone()
        {
            RubyProperties rubyProperties = new RubyProperties();

            rubyProperties.alignment = alignment;
            rubyProperties.position = position;

            return rubyProperties;
        }

        public override string ToString()
        {
            string value = "";

            if (position != RubyPosition.None)
            {
                value = value + " style:ruby-position=\"" + Enums.ToString(position) + "\"";
            }

            if (alignment != RubyAlignment.None)
            {
                value = value + " style:ruby-align=\"" + Enums.ToString(alignment) + "\"";
            }

            // Always written as a self-closed element; with both values unset, the result is
            // <style:ruby-properties/>.
            return "<style:ruby-properties" + value + "/>";
        }

        /// <summary>
        /// True only for the exact prefixed tag name; any other text returns false.
        /// </summary>
        internal static bool IsRubyProperties(string tag)
        {
            if (tag == "style:ruby-properties")
            {
                return true;
            }

            return false;
        }

        public RubyPosition Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }

        public RubyAlignment Alignment
        {
            get
            {
                return alignment;
            }
            set
            {
                alignment = value;
            }
        }
    }
}
