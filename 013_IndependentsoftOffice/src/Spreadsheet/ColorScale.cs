/*
 * Parses and rebuilds a color-scale element made of conditional-format value objects and colors.
 * Parse walks the child nodes in one loop until the colorScale element ends: it builds each cfvo
 * directly from its attributes and hands each color element to DataBarColor. The two lists have
 * only getters but stay mutable. ToString writes every value object before every color, whatever
 * order they were read in.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet
{
	public class ColorScale
	{
        private IList<ConditionalFormatValueObject> conditionalFormatValueObjects = new List<ConditionalFormatValueObject>();
        private IList<DataBarColor> colors = new List<DataBarColor>();

        public ColorScale()
        {
        }

        internal ColorScale(XmlStreamReader reader)
        {	
            Parse(reader);
        }

        /// <summary>
        /// Entered with the reader on the colorScale start tag. A self-closing colorScale stops on
        /// the first pass with both lists empty.
        /// </summary>
        private void Parse(XmlStreamReader reader)
        {
            while (true)
            {
                // IsStartElement first moves to content, skipping whitespace, so the name checks
                // below see a real element.
                if(reader.XmlTextReader.IsStartElement())
                {
                    if(reader.XmlTextReader.LocalName == "cfvo" && reader.XmlTextReader.NamespaceURI == Namespace.Main)
                    {
                        string isGreaterThanOrEqualAttributeValue = reader.XmlTextReader.GetAttribute("gte");
                        string valveAttributeValue = reader.XmlTextReader.GetAttribute("val");
                        string typeAttributeValue = reader.XmlTextReader.GetAttribute("type");

                        ConditionalFormatValueObject conditionalFormatValueObject = new ConditionalFormatValueObject();

                        // A missing or empty gte or type leaves the new object's default in place.
                        // val is checked only for null, so an empty value is kept.
                        if (isGreaterThanOrEqualAttributeValue != null && isGreaterThanOrEqualAttributeValue.Length > 0)
                        {
                            conditionalFormatValueObject.IsGreaterThanOrEqual = Utils.ParseBoolean(isGreaterThanOrEqualAttributeValue);
                        }
                        if (typeAttributeValue != null && typeAttributeValue.Length > 0)
                        {
                            conditionalFormatValueObject.Type = Utils.ParseConditionalFormatValueObjectType(typeAttributeValue);
                        }
                        if (valveAttributeValue != null)
                        {
                            conditionalFormatValueObject.Value = valveAttributeValue;
                        }

                        conditionalFormatValueObjects.Add(conditionalFormatValueObject);
                    }
                }

                // Tested again because the cfvo branch does not move the reader. DataBarColor
                // receives the reader itself, and wherever it leaves the reader is then checked
                // against colorScale below.
                if (reader.XmlTextReader.IsStartElement())
                {
                    if(reader.XmlTextReader.LocalName == "color" && reader.XmlTextReader.NamespaceURI == Namespace.Main)
                    {
                        DataBarColor dataBarColor = new DataBarColor(reader);
                        colors.Add(dataBarColor);
                    }
                }

                if (reader.XmlTextReader.LocalName == "colorScale" && reader.XmlTextReader.NamespaceURI == Namespace.Main)
                {
                    if (reader.XmlTextReader.NodeType == System.Xml.XmlNodeType.EndElement)
                    {
                        break;
                    }

                    if (reader.XmlTextReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlTextReader.Read();
            }
        }

        /// <summary>
        /// Each value object and color in the copy comes from that item's own Clone call rather
        /// than being the same object as in this instance.
        /// </summary>
        public ColorScale Clone()
        {
            ColorScale colorScale = new ColorScale();

            foreach (ConditionalFormatValueObject conditionalFormatValueObject in conditionalFormatValueObjects)
            {
                colorScale.conditionalFormatValueObjects.Add(conditionalFormatValueObject.Clone());
            }

            foreach (DataBarColor dataBarColor in colors)
            {
                colorScale.colors.Add(dataBarColor.Clone());
            }

            return colorScale;
        }

        /// <summary>
        /// Two value objects and two colors give &lt;colorScale&gt;, both cfvo strings, both color
        /// strings, then &lt;/colorScale&gt;. With empty lists the result is just the open and
        /// close tags.
        /// </summary>
        public override string ToString()
        {
            string content = "<colorScale>";

            for (int i = 0; i < conditionalFormatValueObjects.Count; i++)
            {
                content += conditionalFormatValueObjects[i].ToString();
            }

            for (int i = 0; i < colors.Count; i++)
            {
                content += colors[i].ToString();
            }

            content += "</colorScale>";

            return content;
        }

        public IList<ConditionalFormatValueObject> ConditionalFormatValueObjects
        {
            get
            {
                return conditionalFormatValueObjects;
            }
        }

        public IList<DataBarColor> Colors
        {
            get
            {
                return colors;
            }
        }
    }
}
