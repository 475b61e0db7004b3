using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Word.Sections
{
    /// <summary>
    /// Represents paper source.
    /// </summary>
    public  class PaperSource
    {
        /// <summary>
        /// -1 means "not set" for both trays, and ToString omits the attribute.
        /// </summary>
        int first = -1;
        int other = -1;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public PaperSource()
        {

        }

        /// <summary>
        /// Constructor,
        /// </summary>
        /// <param name="first">Source of the first page in a section.</param>
        /// <param name="other">Source of all other pages in a section.</param>
        public PaperSource(int first, int other)
        {
            this.first = first;
            this.other = other;
        }

        /// <summary>
        /// Reads the first and other attributes of the current paperSrc element, then advances the
        /// reader to the end of it. Missing or empty attributes stay at -1, and non-integer text
        /// throws from Int32.Parse.
        /// </summary>
        internal PaperSource(InternalXmlReader reader)
        {
            string firstString = reader.XmlReader.GetAttribute("first", Namespace.W);
            string otherString     = reader.XmlReader.GetAttribute("other", Namespace.W);

            if(firstString != null && firstString.Length > 0)
            {
                first = Int32.Parse(firstString, CultureInfo.InvariantCulture);
            }

            if(otherString != null && otherString.Length > 0)
            {
                other = Int32.Parse(otherString, CultureInfo.InvariantCulture);
            }

            // Leaves the reader on the paperSrc end tag, or on the element itself when it is
            // self-closing.
            while(true)
            {
                if(reader.XmlReader.LocalName == "paperSrc" && reader.XmlReader.NamespaceURI == Namespace.W
                    && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates and returns a copy of this object.
        /// </summary>
        /// <returns>A clone of this object instance.</returns> 
        public PaperSource Clone()
        {
            // Both fields are ints, so the copy is independent.
            PaperSource paperSource = new PaperSource();

            paperSource.first = first;
            paperSource.other = other;

            return paperSource;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns> 
        public override string ToString()
        {
            // With neither tray set the result is "<w:paperSrc/>". A tray value of 0 is still
            // written.
            string attributes = "";

            if(first > -1)
            {
                attributes = attributes + " w:first=\"" + first.ToString() + "\"";
            }

            if(other > -1)
            {
                attributes = attributes + " w:other=\"" + other.ToString() + "\"";
            }

            return "<w:paperSrc" + attributes + "/>";
        }
        
        /// <summary>
        /// Gets or sets source of the first page in a section.
        /// </summary>
        public int First
        {
            get{return first;}
            // A negative value set here removes w:first from the output.
            set{first = value;}
        }
                
        /// <summary>
        /// Gets or sets source of all other pages in a section.
        /// </summary>
        public int Other
        {
            get{return other;}
            set{other = value;}
        }
    }
}
