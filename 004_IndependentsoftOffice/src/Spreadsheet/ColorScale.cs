/*
 * Reads and writes a colorScale element for conditional formatting. It keeps the cfvo threshold
 * entries and the color entries in two lists, in document order, and holds any extLst as raw XML.
 * Parse builds each cfvo entry directly from the attributes. It hands each color element to
 * DataBarColor and stops at the closing colorScale tag. Clone copies both lists item by item, and
 * ToString writes every cfvo, then every color, then the extension XML.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents a color scale
    /// </summary>
	public class ColorScale
    {
        /// <summary>
        /// Holds the raw extLst XML taken by ReadOuterXml; ToString appends it only when it is
        /// non-empty.
        /// </summary>
        private string extensionListXml;
        private IList<ConditionalFormatValueObject> conditionalFormatValueObjects = new List<ConditionalFormatValueObject>();
        private IList<DataBarColor> colors = new List<DataBarColor>();

        /// <summary>
        /// Creates a new color scale class
        /// </summary>
        public ColorScale()
        {

        }

        internal ColorScale(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string element = "colorScale";

            // The loop starts on the colorScale start element itself and looks at each node it
            // reaches until the end condition below is met.
            while (true)
            {

                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cfvo" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    // Reads gte, val and type from the cfvo element. An attribute that is missing
                    // or empty leaves the new object's default, and only val is kept when it is
                    // empty.
                    string tempGreaterThanEqual = reader.XmlReader.GetAttribute("gte");
                    string tempValue = reader.XmlReader.GetAttribute("val");
                    string tempType = reader.XmlReader.GetAttribute("type");

                    ConditionalFormatValueObject conditionalFormatValueObject = new ConditionalFormatValueObject();

                    if (tempGreaterThanEqual != null && tempGreaterThanEqual.Length > 0)
                    {
                        conditionalFormatValueObject.IsGreaterThanOrEqual = SpreadsheetEnumUtil.ParseBoolean(tempGreaterThanEqual);
                    }

                    if (tempType != null && tempType.Length > 0)
                    {
                        conditionalFormatValueObject.Type = SpreadsheetEnumUtil.ParseConditionalFormatValueObjectType(tempType);
                    }

                    if (tempValue != null)
                    {
                        conditionalFormatValueObject.Value = tempValue;
                    }

                    conditionalFormatValueObjects.Add(conditionalFormatValueObject);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "color" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    DataBarColor dataBarColor = new DataBarColor(reader);
                    colors.Add(dataBarColor);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    // ReadOuterXml already moves the reader to the node after extLst, so continue
                    // checks that node without an extra Read that would skip it.
                    extensionListXml = reader.XmlReader.ReadOuterXml();
                    continue;
                }

                // Ends on the closing colorScale tag, or at once when colorScale is self-closing,
                // so an empty element yields two empty lists.
                if (reader.XmlReader.LocalName == element && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Clones the color scale
        /// </summary>
        /// <returns>A copy of the current color scale</returns>
        public ColorScale Clone()
        {
            // The new object gets its own lists filled with clones of each item, and it shares
            // only the immutable extension string.
            ColorScale colorScale = new ColorScale();

            foreach (ConditionalFormatValueObject item in conditionalFormatValueObjects)
            {
                colorScale.conditionalFormatValueObjects.Add(item.Clone());
            }

            foreach (DataBarColor item in colors)
            {
                colorScale.colors.Add(item.Clone());
            }

            colorScale.extensionListXml = extensionListXml;

            return colorScale;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override String ToString()
        {
            // The element is always written, even when both lists are empty. All cfvo entries come
            // before any color entry, whatever order the input had.
            string xml = "<colorScale>";

            for (int i = 0; i < conditionalFormatValueObjects.Count; i++)
            {
                xml += conditionalFormatValueObjects[i].ToString();
            }

            for (int i = 0; i < colors.Count; i++)
            {
                xml += colors[i].ToString();
            }

            if (extensionListXml != null && extensionListXml.Length > 0)
            {
                xml += extensionListXml;
            }

            xml += "</colorScale>";

            return xml;
        }

        /// <summary>
        /// Returns the live list; threshold entries added here are written by ToString in list
        /// order.
        /// </summary>
        public IList<ConditionalFormatValueObject> ConditionalFormatValueObjects
        {
            get { return conditionalFormatValueObjects; }
        }

        /// <summary>
        /// Returns the live list of colors; they are written after all the threshold entries.
        /// </summary>
        public IList<DataBarColor> Colors
        {
            get { return colors; }
        }
    }
}
