/*
 * Carries a presentation's slide dimensions and an optional size type, and converts them to and
 * from the sldSz element. Width and height are Unit values; the long constructors wrap raw numbers
 * as English Metric Units, and ToString always writes both back in that unit through
 * ToEnglishMetricUnit. Parse reads the cx, cy and type attributes and then moves the reader to the
 * element's end. Clone copies each Unit through its own Clone.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Represents the size of a presentation and presentation display options.
    /// </summary>	
    public class SlideSize
    {
        /// <summary>
        /// Null until a constructor, Parse or a setter assigns it. A null width or height is simply
        /// left out of the cx or cy attribute in ToString.
        /// </summary>
        private Unit width;
        private Unit height;
        /// <summary>
        /// None marks an unset type. ToString writes no type attribute for it, and Parse keeps it
        /// when the attribute is absent or empty.
        /// </summary>
        private SlideSizeType type = SlideSizeType.None;

        /// <summary>
        /// The SlideSize constructor.
        /// </summary>
        public SlideSize()
        {
        }

        /// <summary>
        /// The SlideSize constructor.
        /// </summary>
        public SlideSize(Unit width, Unit height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// The SlideSize constructor.
        /// </summary>
        public SlideSize(Unit width, Unit height, SlideSizeType type)
        {
            this.width = width;
            this.height = height;
            this.type = type;
        }

        /// <summary>
        /// The SlideSize constructor.
        /// </summary>
        public SlideSize(long width, long height)
        {
            // Raw longs are taken as EMUs, so new SlideSize(9144000, 6858000) stores those two
            // numbers with UnitType.EnglishMetricUnit.
            this.width = new Unit(width, UnitType.EnglishMetricUnit);
            this.height = new Unit(height, UnitType.EnglishMetricUnit);
        }

        /// <summary>
        /// The SlideSize constructor.
        /// </summary>
        public SlideSize(long width, long height, SlideSizeType type)
        {
            this.width = new Unit(width, UnitType.EnglishMetricUnit);
            this.height = new Unit(height, UnitType.EnglishMetricUnit);
            this.type = type;
        }
        
        internal SlideSize(InternalXmlReader xmlReader)
        {
            Parse(xmlReader);
        }
        
        private void Parse(InternalXmlReader xmlReader)
        {
            string elementName = "sldSz";
            // Attributes are read before the loop because GetAttribute applies to the reader's
            // current element, and the loop moves the reader off the start tag.
            string attributeCx = xmlReader.XmlReader.GetAttribute("cx");
            string attributeCy = xmlReader.XmlReader.GetAttribute("cy");
            string attributeType = xmlReader.XmlReader.GetAttribute("type");

            // Skips any content up to the sldSz end tag. For a self-closing sldSz the condition
            // already holds, so no Read happens.
            while (!(xmlReader.XmlReader.LocalName == elementName && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/presentationml/2006/main" && (xmlReader.XmlReader.NodeType == XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement)))
            {
                xmlReader.XmlReader.Read();
            }

            if (attributeCx != null && attributeCx.Length > 0)
            {
                // Unit's string constructor interprets the attribute text. An absent or empty cx
                // leaves width as it was, which is null for a parsed instance.
                width = new Unit(attributeCx);
            }

            if (attributeCy != null && attributeCy.Length > 0)
            {
                height = new Unit(attributeCy);
            }

            if (attributeType != null && attributeType.Length > 0)
            {
                // The type is mapped through SlideEnumConverter. An absent or empty attribute
                // leaves the type at None.
                type = Independentsoft.Office.Presentation.SlideEnumConverter.ParseSlideSizeType(attributeType);
            }
        }
        
        /// <summary>
        /// Creates a new SlideSize with the same property values as the current instance.
        /// </summary>
        public SlideSize Clone()
        {
            SlideSize instance = new SlideSize();
            
            // A null dimension stays null in the copy. The type is an enum value and is assigned
            // directly.
            if (height != null)
            {
                instance.height = height.Clone();
            }
            
            if (width != null)
            {
                instance.width = width.Clone();
            }
            
            instance.type = type;
            
            return instance;
        }

        /// <summary>
        /// Returns a string that represents the current SlideSize object.
        /// </summary>
        public override string ToString()
        {
            string value = "";

            if (width != null)
            {
                // The value is always written in EMUs, whatever unit the Unit was created with.
                value = value + " cx=\"" + width.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (height != null)
            {
                value = value + " cy=\"" + height.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (type != SlideSizeType.None)
            {
                value = value + " type=\"" + Independentsoft.Office.Presentation.SlideEnumConverter.SlideSizeTypeToString(type) + "\"";
            }

            return "<p:sldSz" + value + " />";
        }
    
        /// <summary>
        /// The width.
        /// </summary>	
        public Unit Width
        {
            get
            {
                return width;
            }
            set
            {
                // The setter accepts null, which drops cx from the ToString output.
                width = value;
            }
        }

        /// <summary>
        /// The height.
        /// </summary>	
        public Unit Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }

        /// <summary>
        /// The type.
        /// </summary>	
        public SlideSizeType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }
    }
}
