/*
 * Holds the slide sorter view settings: a CommonViewProperties block and a showFormatting flag.
 * Parse reads the flag attribute first, then walks the sorterViewPr element and hands any cViewPr
 * child to the CommonViewProperties constructor. ToString writes the element back. The static
 * IsValid lets a caller tell whether that output carries anything beyond the bare tags.
 */
using System.Xml;
using System.Xml.Serialization;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Represents the properties of a slide sorter view.
    /// </summary>	
    public class SlideSorterViewProperties
    {
        /// <summary>
        /// Starts as an empty instance and is only ever replaced by a new object. It is never set
        /// to null, so Clone and ToString use it without a check.
        /// </summary>
        private CommonViewProperties commonViewProperties = new CommonViewProperties();
        private bool showFormatting = false;

        /// <summary>
        /// The SlideSorterViewProperties constructor.
        /// </summary>
        public SlideSorterViewProperties()
        {
        }

        internal SlideSorterViewProperties(InternalXmlReader xmlReader)
        {
            Parse(xmlReader);
        }
        
        private void Parse(InternalXmlReader xmlReader)
        {
            string elementName = "sorterViewPr";
            // Read before the loop, because GetAttribute applies to the element the reader is
            // currently on.
            string attributeShowFormatting = xmlReader.XmlReader.GetAttribute("showFormatting");

            while (true)
            {
                if (xmlReader.XmlReader.LocalName == "cViewPr" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/presentationml/2006/main" && xmlReader.XmlReader.IsStartElement())
                {
                    // A repeated cViewPr replaces the earlier one.
                    commonViewProperties = new CommonViewProperties(xmlReader);
                }

                if (xmlReader.XmlReader.LocalName == elementName && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/presentationml/2006/main" && (xmlReader.XmlReader.NodeType == XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                xmlReader.XmlReader.Read();
            }

            if (attributeShowFormatting != null && attributeShowFormatting.Length > 0)
            {
                // Util.GetBool converts the attribute text into the flag. An absent or empty
                // attribute keeps the default false.
                showFormatting = Util.GetBool(attributeShowFormatting);
            }
        }


        /// <summary>
        /// Creates a new SlideSorterViewProperties with the same property values as the current instance.
        /// </summary>
        public SlideSorterViewProperties Clone()
        {
            return new SlideSorterViewProperties() { commonViewProperties = commonViewProperties.Clone(), showFormatting = showFormatting };
        }

        /// <summary>
        /// Returns a string that represents the current SlideSorterViewProperties object.
        /// </summary>
        public override string ToString()
        {
            string value = "";

            string attributes = "";

            if (showFormatting)
            {
                // Only true is written, as 1; false is expressed by leaving the attribute out.
                attributes = attributes + " showFormatting=\"1\"";
            }

            string commonViewPropertiesToString = commonViewProperties.ToString();

            // An empty cViewPr is dropped. With showFormatting false and nothing in the common
            // block, the result is just <p:sorterViewPr></p:sorterViewPr>.
            if (!CommonViewProperties.IsEmpty(commonViewPropertiesToString))
            {
                value = value + commonViewPropertiesToString;
            }
            
            return "<p:sorterViewPr" + attributes + ">" + value + "</p:sorterViewPr>";
        }

        internal static bool IsValid(string value)
        {
            // Returns false only for exactly that empty pair of tags, which ToString produces when
            // there is nothing to write. Any other text counts as valid, including a self-closing
            // or differently spaced empty element.
            if (value != "<p:sorterViewPr></p:sorterViewPr>")
            {
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// Common viewing properties of a presentation.
        /// </summary>	
        public CommonViewProperties CommonViewProperties
        {
            get
            {
                return commonViewProperties;
            }
        }

        /// <summary>
        /// Indicates whether the presentation is formatting.
        /// </summary>	
        public bool ShowFormatting
        {
            get
            {
                return showFormatting;
            }
            set
            {
                this.showFormatting = value;
            }
        }
    }
}
