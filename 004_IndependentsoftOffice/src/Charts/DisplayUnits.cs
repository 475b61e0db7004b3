/*
 * Models the c:dispUnits element, which holds a built-in unit, a custom unit number, an optional
 * label and an extension list. The reader constructor runs Parse, Clone copies the fields, and
 * ToString writes them back. Unset state is kept as BuiltInUnit.None, Double.MinValue or null, and
 * ToString leaves out any element still holding that value.
 */
using System;
using System.Globalization;

namespace Independentsoft.Office.Charts
{
    public class DisplayUnits
    {
        private BuiltInUnit unit = BuiltInUnit.None;
        /// <summary>
        /// Double.MinValue means no custom unit. ToString writes c:custUnit only for larger values;
        /// for example 1000 becomes val="1000".
        /// </summary>
        private double customUnit = Double.MinValue;
        private Independentsoft.Office.Drawing.ExtensionList extensionList;
        private DisplayUnitsLabel label;

        public DisplayUnits()
        {
        }

        internal DisplayUnits(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The same loop as DateAxis.Parse: it dispatches chart-namespace start elements by local
        /// name and hands the label and extLst to their own constructors. It stops on the dispUnits
        /// end tag, or at once when the dispUnits element is empty.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName;
            elementName = "dispUnits";
            while (true)
            {
                if ((reader.XmlReader.LocalName == "builtInUnit") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.XmlReader.IsStartElement()))
                {
                    string attributeValue;
                    attributeValue = reader.XmlReader.GetAttribute("val");
                    if ((attributeValue != (null)) && (attributeValue.Length > (0)))
                    {
                        // A missing or empty val keeps BuiltInUnit.None, so no builtInUnit element
                        // is written back.
                        unit = Independentsoft.Office.Charts.ChartsEnumUtil.ParseBuiltInUnit(attributeValue);
                    }

                }
                else if ((reader.XmlReader.LocalName == "custUnit") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.XmlReader.IsStartElement()))
                {
                    string attributeValue;
                    attributeValue = reader.XmlReader.GetAttribute("val");
                    if ((attributeValue != (null)) && (attributeValue.Length > (0)))
                    {
                        // Invariant culture, so "0.5" parses the same in every locale and matches
                        // ToString's formatting.
                        customUnit = double.Parse(attributeValue, System.Globalization.CultureInfo.InvariantCulture);
                    }

                }
                else if ((reader.XmlReader.LocalName == "dispUnitsLbl") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.XmlReader.IsStartElement()))
                {
                    label = new DisplayUnitsLabel(reader);
                }
                else if ((reader.XmlReader.LocalName == "extLst") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.XmlReader.IsStartElement()))
                {
                    extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
                }

                if ((reader.XmlReader.LocalName == elementName) && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && ((reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement) || (reader.XmlReader.IsEmptyElement)))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// The unit and number are copied directly; the label and extension list are copied through
        /// their own Clone only when present.
        /// </summary>
        public DisplayUnits Clone()
        {
            DisplayUnits clone = new DisplayUnits();
            clone.unit = unit;
            clone.customUnit = customUnit;
            if (label != null)
            {
                clone.label = label.Clone();
            }

            if (extensionList != null)
            {
                clone.extensionList = extensionList.Clone();
            }

            return clone;
        }

        /// <summary>
        /// custUnit is written before builtInUnit, and both appear when both are set; nothing in
        /// this class makes them exclusive.
        /// </summary>
        public override string ToString()
        {
            string value;
            value = "<c:dispUnits>";
            if (customUnit > Double.MinValue)
            {
                value = value + "<c:custUnit val=\"" + customUnit.ToString(CultureInfo.InvariantCulture) + "\" />";
            }

            if (unit != BuiltInUnit.None)
            {
                value = value + "<c:builtInUnit val=\"" + ChartsEnumUtil.ParseBuiltInUnit(unit) + "\" />";
            }

            if (label != null)
            {
                value += label.ToString();
            }

            if (extensionList != null)
            {
                value += extensionList.ToXml("c:extLst");
            }

            value += "</c:dispUnits>";
            return value;
        }

        public Independentsoft.Office.Drawing.ExtensionList ExtensionList
        {
            get
            {
                return extensionList;
            }

            set
            {
                extensionList = value;
            }
        }

        /// <summary>
        /// None leaves c:builtInUnit out of the output.
        /// </summary>
        public BuiltInUnit Unit
        {
            get
            {
                return unit;
            }

            set
            {
                unit = value;
            }
        }

        /// <summary>
        /// Returns Double.MinValue while unset; assigning Double.MinValue again drops c:custUnit.
        /// </summary>
        public double CustomUnit
        {
            get
            {
                return customUnit;
            }

            set
            {
                customUnit = value;
            }
        }

        /// <summary>
        /// Null by default, and then no c:dispUnitsLbl is written.
        /// </summary>
        public DisplayUnitsLabel Label
        {
            get
            {
                return label;
            }

            set
            {
                label = value;
            }
        }
    }
}
