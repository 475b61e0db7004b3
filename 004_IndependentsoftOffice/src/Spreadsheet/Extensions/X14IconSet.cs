/*
 * Reads and writes an x14 iconSet conditional formatting rule: a set name, four optional flags, a
 * list of threshold value objects and a list of icon entries. Parse reads the attributes first. It
 * then passes each cfvo child to X14ConditionalFormattingValueObject and each cfIcon child to
 * X14Icon until it reaches the iconSet end tag. ToString writes all value objects before all
 * icons, whatever order they had in the input. Clone deep-copies both lists.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Extensions
{
    public class X14IconSet
    {
        /// <summary>
        /// Text of this element's iconSet attribute.
        /// </summary>
        private string iconSetType;
        /// <summary>
        /// Each flag stays null when its attribute is missing or empty, so ToString writes only the
        /// flags that were present or set.
        /// </summary>
        private bool? showValue;
        private bool? percent;
        private bool? reverse;
        private bool? custom;
        /// <summary>
        /// Thresholds from cfvo children, kept in document order.
        /// </summary>
        private IList<X14ConditionalFormattingValueObject> valueObjects = new List<X14ConditionalFormattingValueObject>();
        /// <summary>
        /// Icon entries from cfIcon children, kept in document order. Nothing here ties a position
        /// in this list to a position in valueObjects.
        /// </summary>
        private IList<X14Icon> icons = new List<X14Icon>();

        public X14IconSet()
        {

        }

		internal X14IconSet(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Precondition: the reader is on the iconSet start tag. GetAttribute reads without moving
        /// the reader, so IsEmptyElement below can be checked with no MoveToElement.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            iconSetType = reader.XmlReader.GetAttribute("iconSet");

            string strShowValue = reader.XmlReader.GetAttribute("showValue");
            string strPercent = reader.XmlReader.GetAttribute("percent");
            string strReverse = reader.XmlReader.GetAttribute("reverse");
            string strCustom = reader.XmlReader.GetAttribute("custom");

            if (strShowValue != null && strShowValue.Length > 0)
            {
                showValue = SpreadsheetEnumUtil.ParseBoolean(strShowValue);
            }

            if (strPercent != null && strPercent.Length > 0)
            {
                percent = SpreadsheetEnumUtil.ParseBoolean(strPercent);
            }

            if (strReverse != null && strReverse.Length > 0)
            {
                reverse = SpreadsheetEnumUtil.ParseBoolean(strReverse);
            }

            if (strCustom != null && strCustom.Length > 0)
            {
                custom = SpreadsheetEnumUtil.ParseBoolean(strCustom);
            }

            // A self-closing iconSet has no children and no end tag.
            if (reader.XmlReader.IsEmptyElement)
            {
                return;
            }

            while (true)
            {
                // Children must be in the 2009/9 main namespace; matching names in other
                // namespaces are skipped.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cfvo" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main")
                {
                    valueObjects.Add(new X14ConditionalFormattingValueObject(reader));
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cfIcon" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main")
                {
                    // X14Icon reads only attributes, so the reader stays on cfIcon and the Read
                    // below moves past it.
                    icons.Add(new X14Icon(reader));
                }

                // This check runs after the child branches. The end tags of cfvo children do not
                // match it because their local name differs.
                if (reader.XmlReader.LocalName == "iconSet" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main" && reader.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copies the flags and clones each list entry, so the copy's lists and entries are
        /// separate objects.
        /// </summary>
        public X14IconSet Clone()
        {
            X14IconSet clone = new X14IconSet();
            clone.iconSetType = iconSetType;
            clone.showValue = showValue;
            clone.percent = percent;
            clone.reverse = reverse;
            clone.custom = custom;

            foreach (X14ConditionalFormattingValueObject item in valueObjects)
            {
                clone.valueObjects.Add(item.Clone());
            }

            foreach (X14Icon item in icons)
            {
                clone.icons.Add(item.Clone());
            }

            return clone;
        }

        /// <summary>
        /// Omits null attributes, writes flags as "1" or "0" and escapes the set name. With
        /// iconSetType "A", reverse true and both lists empty, the output is &lt;x14:iconSet
        /// iconSet="A" reverse="1"&gt;&lt;/x14:iconSet&gt;.
        /// </summary>
        public override string ToString()
        {
            string attribute = "";
            
            if (iconSetType != null)
            {
                attribute += " iconSet=\"" + Util.EncodeEscapeCharacters(iconSetType) + "\"";
            }
            
            if (showValue != null)
            {
                attribute += " showValue=\"" + ((showValue.Value) ? "1" : "0") + "\"";
            }
            
            if (percent != null)
            {
                attribute += " percent=\"" + ((percent.Value) ? "1" : "0") + "\"";
            }

            if (reverse != null)
            {
                attribute += " reverse=\"" + ((reverse.Value) ? "1" : "0") + "\"";
            }

            if (custom != null)
            {
                attribute += " custom=\"" + ((custom.Value) ? "1" : "0") + "\"";
            }

            // The x14 prefix is written without a declaration in this element.
            string value = "<x14:iconSet" + attribute + ">";

            // Value objects are written first, then icons.
            foreach (X14ConditionalFormattingValueObject item in valueObjects)
            {
                value += item.ToString();
            }

            foreach (X14Icon item in icons)
            {
                value += item.ToString();
            }

            value += "</x14:iconSet>";

            return value;
        }

        /// <summary>
        /// Gets or sets the icon set category name. 
        /// </summary>
        public string IconSetType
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
        /// Gets or sets whether or not the values are shown. 
        /// </summary>
        public bool? ShowValue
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

        /// <summary>
        /// Gets or sets whether or not the threshold is in percents. 
        /// </summary>
        public bool? Percent
        {
            get
            {
                return percent;
            }
            set
            {
                percent = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not the icon order is reversed.
        /// </summary>
        public bool? Reverse
        {
            get
            {
                return reverse;
            }
            set
            {
                reverse = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not the icons are custom.
        /// </summary>
        public bool? Custom
        {
            get
            {
                return custom;
            }
            set
            {
                custom = value;
            }
        }

        /// <summary>
        /// Gets a list of conditional formatting value objects. 
        /// </summary>
        public IList<X14ConditionalFormattingValueObject> ValueObjects
        {
            get
            {
                // Returns the live list, so edits show up in the next ToString.
                return valueObjects;
            }
        }

        /// <summary>
        /// Gets a list of icon objects. 
        /// </summary>
        public IList<X14Icon> Icons
        {
            get
            {
                return icons;
            }
        }
    }
}
