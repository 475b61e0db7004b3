using System.Xml;
using System.Xml.Serialization;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Represents a list of slides specified by a range.
    /// </summary>	
    public class SlideRange : SlideList
    {
        /// <summary>
        /// Zero means the bound is not set. ToString omits a bound that is zero.
        /// </summary>
        private int start = 0;
        private int end = 0;

        /// <summary>
        /// The SlideRange constructor.
        /// </summary>
        public SlideRange()
        {
        }

        /// <summary>
        /// The SlideRange constructor.
        /// </summary>
        public SlideRange(int start, int end)
        {
            // An invalid pair is ignored as a whole and leaves both bounds at 0. For example, (5,
            // 3) or (0, 4) produce an instance that serializes as a bare p:sldRg.
            if (start > 0)
            {
                if (end >= start)
                {
                    this.start = start;
                    this.end = end;
                }
            }
        }

        internal SlideRange(InternalXmlReader xmlReader)
        {
            Parse(xmlReader);
        }
        
        private void Parse(InternalXmlReader xmlReader)
        {
            string elementName = "sldRg";

            // Attributes are read before the loop because Read moves the reader off the start
            // element, after which GetAttribute would no longer see st or end.
            string attributeStart = xmlReader.XmlReader.GetAttribute("st");

            string attributeEnd = xmlReader.XmlReader.GetAttribute("end");
            
            // Skips any child content up to the end tag, or stops at once on a self-closing
            // p:sldRg.
            while (!(xmlReader.XmlReader.LocalName == elementName && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/presentationml/2006/main" && (xmlReader.XmlReader.NodeType == XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement)))
            {
                xmlReader.XmlReader.Read();
            }
            
            if (attributeStart != null && attributeStart.Length > 0)
            {
                // int.Parse throws on a non-numeric or out-of-range value. Parsed values are
                // stored without the positive and ordering checks used by the constructor and
                // setters.
                this.start = int.Parse(attributeStart);
            }
            
            if (attributeEnd != null && attributeEnd.Length > 0)
            {
                this.end = int.Parse(attributeEnd);
            }
        }
        
        /// <summary>
        /// Creates a new SlideRange with the same property values as the current instance.
        /// </summary>
        public SlideRange Clone()
        {
            SlideRange instance = new SlideRange();

            instance.start = start;
            instance.end = end;
            
            return instance;
        }

        internal override SlideList Copy()
        {
            return Clone();
        }
        
        /// <summary>
        /// Returns a string that represents the current SlideRange object.
        /// </summary>
        public override string ToString()
        {
            string value = "";

            if (start > 0)
            {
                value = value + " st=\"" + start.ToString() + "\"";
            }

            // The end bound is written only if it is positive and not below start. For example,
            // start 4 with end 2 gives <p:sldRg st="4" />.
            if (end > 0)
            {
                if (end >= start)
                {
                    value = value + " end=\"" + end.ToString() + "\"";
                }
            }

            return "<p:sldRg" + value + " />";
        }

        /// <summary>
        /// Slide number of the first slide in the range. Must be greater than 0.
        /// </summary>	
        public int Start
        {
            get
            {
                return start;
            }
            set
            {
                if (value > 0)
                {
                    this.start = value;
                }
            }
        }

        /// <summary>
        /// Slide number of the last slide in the range. Must be greater than 0 and greater than or equal to SlideRange.Start.
        /// </summary>	
        public int End
        {
            get
            {
                return end;
            }
            // Non-positive values are ignored. End is not compared with Start here, so an inverted
            // pair can be stored and is only dropped when serialized.
            set
            {
                if (value > 0)
                {
                    this.end = value;
                }
            }
        }
    }
}
