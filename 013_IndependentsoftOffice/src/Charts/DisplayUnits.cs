/*
 * Holds a display-units setting from chart XML in the c namespace. It has an optional built-in
 * unit, an optional custom numeric unit and an optional label. An instance is either created empty
 * or filled by the internal constructor, which reads the children of a dispUnits element. ToString
 * writes the values back as a c:dispUnits fragment, and Clone makes a copy whose label is cloned
 * rather than shared.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Charts
{	
	public class DisplayUnits
	{		
		/// <summary>
		/// BuiltInUnit.None means unset; ToString then leaves out the builtInUnit element.
		/// </summary>
		private BuiltInUnit unit = BuiltInUnit.None;
		/// <summary>
		/// Double.MinValue means unset, because ToString writes custUnit only for values above it.
		/// Assigning Double.MinValue to CustomUnit therefore removes the element from the output.
		/// </summary>
		private double customUnit = Double.MinValue;		
		/// <summary>
		/// Stays null unless a dispUnitsLbl child is parsed or Label is assigned; a null label is
		/// not written.
		/// </summary>
		private DisplayUnitsLabel label;
		
		public DisplayUnits()
		{
		}

        /// <summary>
        /// The reader must be positioned on the dispUnits element. Parsing stops on its closing
        /// tag, or at once if the element is self-closing.
        /// </summary>
        internal DisplayUnits(XmlCustomReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlCustomReader reader)
        {
            string elementName = "dispUnits";

            // Each pass handles the current node and then advances one node. The loop ends when
            // the reader reaches the end tag of dispUnits in the c namespace, or an empty
            // dispUnits element. Nested elements with other names, or in another namespace, do not
            // stop it.
            while (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.C && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                if (reader.XmlReader.LocalName == "builtInUnit" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    // A missing or empty val attribute leaves the previous value, which is the
                    // unset default.
                    if (val != null && val.Length > 0)
                    {
                        unit = ChartEnumConverter.ParseBuiltInUnit(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "custUnit" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        // InvariantCulture makes "1000.5" parse as one thousand and a half
                        // whatever the thread culture is. Text that is not a number throws a
                        // FormatException here.
                        customUnit = double.Parse(val, System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
                else if (reader.XmlReader.LocalName == "dispUnitsLbl" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    // The label constructor reads on to the closing dispUnitsLbl tag. The Read
                    // below then moves past it, so label children are not seen again by this loop.
                    label = new DisplayUnitsLabel(reader);
                }

                reader.XmlReader.Read();
            }
        }

		public DisplayUnits Clone()
		{			
			DisplayUnits displayUnits = new DisplayUnits();
			displayUnits.unit = unit;
			displayUnits.customUnit = customUnit;

			if (label != null)
			{
				displayUnits.label = label.Clone();
			}

			return displayUnits;
		}	

        public override string ToString()
        {
            string element = "<c:dispUnits>";

            // Only values greater than the Double.MinValue marker are written, so a custom unit of
            // 1000 gives custUnit val="1000".
            if (customUnit > Double.MinValue)
            {
                // Invariant formatting keeps a dot as the decimal separator, matching how Parse
                // reads the value.
                element += "<c:custUnit val=\"" + customUnit.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"/>";
            }

            if (unit != BuiltInUnit.None)
            {
                element += "<c:builtInUnit val=\"" + ChartEnumConverter.ToString(unit) + "\"/>";
            }

            if (label != null)
            {
                element += label.ToString();
            }

            element += "</c:dispUnits>";

            return element;
        }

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
