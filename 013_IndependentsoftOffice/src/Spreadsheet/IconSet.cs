using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Specifies the icons to display when a range has been conditionally formatted by an icon set.
    /// </summary>
    public class IconSet
    {
        private bool isPercent;
        private bool isReverse;
        private bool showValue = true;
        private IList<ConditionalFormatValueObject> conditionalFormatValueObjects = new List<ConditionalFormatValueObject>();
        private IconSetType iconSetType = IconSetType.None;

        /// <summary>
        /// Constructor
        /// </summary>
        public IconSet()
        {
        }

        /// <summary>
        /// Reads an iconSet element and its cfvo children in document order.
        /// </summary>
        internal IconSet(Element node)
        {
            Parse(node);
        }

        private void Parse(Element node)
        {
            XmlReader reader = node.Reader;
            string elementName = "iconSet";

            string typeAttr = reader.GetAttribute("iconSet");
            string percentAttr = reader.GetAttribute("percent");
            string reverseAttr = reader.GetAttribute("reverse");
            string showValueAttr = reader.GetAttribute("showValue");

            // Missing or empty attributes keep the defaults: None for the type, true for showValue
            // and false for the other flags.
            if (typeAttr != null && typeAttr.Length > 0)
            {
                iconSetType = Conversion.ParseIconSetType(typeAttr);
            }

            if (percentAttr != null && percentAttr.Length > 0)
            {
                isPercent = Conversion.ToBool(percentAttr);
            }

            if (reverseAttr != null && reverseAttr.Length > 0)
            {
                isReverse = Conversion.ToBool(reverseAttr);
            }

            if (showValueAttr != null && showValueAttr.Length > 0)
            {
                showValue = Conversion.ToBool(showValueAttr);
            }

            while (true)
            {
                // Each cfvo becomes one value object appended in document order, which fixes the
                // order the thresholds are written back.
                if (reader.IsStartElement() && reader.LocalName == "cfvo" && reader.NamespaceURI == Namespace.NS)
                {
                    string gteAttr = reader.GetAttribute("gte");
                    string typeAttr1 = reader.GetAttribute("type");
                    string valAttr = reader.GetAttribute("val");

                    ConditionalFormatValueObject conditionalFormatValueObject = new ConditionalFormatValueObject();

                    if (gteAttr != null && gteAttr.Length > 0)
                    {
                        conditionalFormatValueObject.IsGreaterThanOrEqual = Conversion.ToBool(gteAttr);
                    }

                    if (typeAttr1 != null && typeAttr1.Length > 0)
                    {
                        conditionalFormatValueObject.Type = Conversion.ParseConditionalFormatValueObjectType(typeAttr1);
                    }

                    // An empty val string is kept, unlike the other attributes, which are skipped
                    // when empty.
                    if (valAttr != null)
                    {
                        conditionalFormatValueObject.Value = valAttr;
                    }

                    conditionalFormatValueObjects.Add(conditionalFormatValueObject);
                }

                // Accepts both the end tag and an empty iconSet element; cfvo elements are read in
                // place and the reader moves forward one node per pass.
                if (reader.LocalName == elementName && reader.NamespaceURI == Namespace.NS && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Creates a copy of the icon set.
        /// </summary>
        /// <returns>A new icon set object that is a copy of this icon set</returns>
        public IconSet Clone()
        {
            IconSet iconSet = new IconSet();

            // The value objects are cloned one by one so the copy's list can be changed without
            // affecting the source.
            foreach (ConditionalFormatValueObject conditionalFormatValueObject in conditionalFormatValueObjects)
            {
                iconSet.conditionalFormatValueObjects.Add(conditionalFormatValueObject.Clone());
            }

            iconSet.iconSetType = iconSetType;
            iconSet.isPercent = isPercent;
            iconSet.isReverse = isReverse;
            iconSet.showValue = showValue;
            
            return iconSet;
        }

        /// <summary>
        /// Returns the XML representation of the icon set.
        /// </summary>
        /// <returns>XML string</returns>
        public override string ToString()
        {
            string attributes = "";

            if (iconSetType != IconSetType.None)
            {
                attributes += " iconSet=\"" + Conversion.IconSetTypeToString(iconSetType) + "\"";
            }

            // Percent and reverse are written only when true, and showValue only when false; the
            // default value is expressed by leaving out the attribute.
            if (isPercent)
            {
                attributes += " percent=\"1\"";
            }

            if (isReverse)
            {
                attributes += " reverse=\"1\"";
            }

            if (!showValue)
            {
                attributes += " showValue=\"0\"";
            }

            string xml = "<iconSet" + attributes + ">";

            // Thresholds are written in list order between the iconSet tags.
            for (int i = 0; i < conditionalFormatValueObjects.Count; i++)
            {
                xml += conditionalFormatValueObjects[i].ToString();
            }

            xml += "</iconSet>";

            return xml;
        }

        /// <summary>
        /// Gets a collection of conditional format value objects.
        /// </summary>
        public IList<ConditionalFormatValueObject> ConditionalFormatValueObjects
        {
            get
            {
                // Returns the live list, so callers add or remove thresholds directly; there is no
                // setter.
                return conditionalFormatValueObjects;
            }
        }

        /// <summary>
        /// Gets or sets the icon set type.
        /// </summary>
        public IconSetType Type
        {
            get
            {
                return iconSetType;
            }
            set
            {
                iconSetType = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether the conditional format treats the threshold values as percentages.
        /// </summary>
        public bool IsPercent
        {
            get
            {
                return isPercent;
            }
            set
            {
                isPercent = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether the icon set used is reversed, so the last icon in the set takes the first icons place and vice versa.
        /// </summary>
        public bool IsReverse
        {
            get
            {
                return isReverse;
            }
            set
            {
                isReverse = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether the contents of the cells should be displayed.
        /// </summary>
        public bool ShowValue
        {
            get
            {
                return showValue;
            }
            set
            {
                showValue = value;
            }
        }
    }
}
