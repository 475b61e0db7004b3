/*
 * Describes a span of characters by a start and an end position, where -1 on either side means
 * that side is unset. It can be built from two numbers or from the st and end attributes of a
 * charRg element, and ToString writes a self-closing charRg that holds only the positions that are
 * set. Clone returns a separate range with the same two values.
 */
using System.Xml;

namespace Independentsoft.Office.Presentation
{
    public class CharacterRange
    {
        /// <summary>
        /// Both bounds default to -1, which ToString treats as absent, so a default-constructed
        /// range prints as &lt;charRg /&gt;.
        /// </summary>
        private long start        = -1;
        private long end          = -1;

        public CharacterRange()
        {
        }

        /// <summary>
        /// No check is made that start is at most end, or that either is non-negative; negative
        /// values simply drop out of the output.
        /// </summary>
        public CharacterRange(long start, long end)
        {
            this.start = start;
            this.end   = end;
        }

        internal CharacterRange(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "charRg";

            string startString = reader.XmlReader.GetAttribute("st");
            string endString   = reader.XmlReader.GetAttribute("end");

            // A missing or empty attribute keeps -1, while non-numeric text makes long.Parse
            // throw.
            if(startString != null && startString.Length > 0)
            {
                start = long.Parse(startString);
            }

            if(endString != null && endString.Length > 0)
            {
                end = long.Parse(endString);
            }

            // Moves to the charRg end tag, or stays on the start tag when the element is
            // self-closing, so the caller resumes after this element.
            while(!((reader.XmlReader.LocalName == localName) && (reader.XmlReader.NamespaceURI == Namespace.P) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Clones the characher range.
        /// </summary>
        /// <returns>A copy of the current character range.</returns>
        public CharacterRange Clone()
        {
            return(new CharacterRange()
            {
                start = this.start,
                end = this.end
            });
        }

        /// <summary>
        /// Returns the entire content of any object of this class in well-formed XML format.
        /// </summary>
        /// <returns>Any text in well-formed XML format</returns>
        public override string ToString()
        {
            string returnValue = "";
            
            // Example: new CharacterRange(0, 5) gives <charRg st="0" end="5" />, while new
            // CharacterRange(-1, 5) gives <charRg end="5" />.
            if(start > -1)
            {
                returnValue += "st=\"" + start.ToString() + "\" ";
            }

            if(end > -1)
            {
                returnValue += "end=\"" + end.ToString() + "\" ";
            }

            return "<charRg " + returnValue + "/>";
        }

        public long Start
        {
            get
            {
                return  start;
            }
            set
            {
                start = value;
            }
        }

        public long End
        {
            get
            {
                return end;
            } 
            set
            {
                end = value;
            }
        }
    }
}
