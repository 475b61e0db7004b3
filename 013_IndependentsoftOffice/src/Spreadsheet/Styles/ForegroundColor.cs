/*
 * Models an fgColor element: a color given by an auto flag, a palette index, an rgb string, a
 * theme number and a tint, each optional. Parsing reads all five attributes first, then advances
 * the reader to the element's end. ToString writes back only the fields that differ from their
 * unset markers, so parsing and then calling ToString reproduces the attributes that were present.
 */
using System;
using System.Globalization;

namespace Independentsoft.Office.Spreadsheet.Styles
{
    public class ForegroundColor
    {
        private bool auto;
        /// <summary>
        /// -1 marks no index; any value from 0 up is written out.
        /// </summary>
        private int indexedColor = -1;
        private string color;
        private int theme = -1;
        /// <summary>
        /// -2 marks no tint; since only values above -2 are written, a tint of -1 or 0 still
        /// appears in the output.
        /// </summary>
        private double tint = -2;

        public ForegroundColor(){}

        public ForegroundColor(string color)
        {
            this.color= color;
        }

        internal ForegroundColor(OoxmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(OoxmlReader reader)
        {
            string endElementName = "fgColor";

            // Attributes are read before the reader moves, because GetAttribute reads the current
            // node and the loop below leaves the start tag.
            string autoAttribute = reader.XmlReader.GetAttribute("auto");
            string indexedAttribute = reader.XmlReader.GetAttribute("indexed");
            string rgbAttribute = reader.XmlReader.GetAttribute("rgb");
            string themeAttribute = reader.XmlReader.GetAttribute("theme");
            string tintAttribute = reader.XmlReader.GetAttribute("tint");

            if (autoAttribute != null && autoAttribute.Length > 0)
            {
                auto = Util.ParseBoolean(autoAttribute);
            }

            if (indexedAttribute != null && indexedAttribute.Length > 0)
            {
                indexedColor = Int32.Parse(indexedAttribute);
            }

            if (rgbAttribute != null && rgbAttribute.Length > 0)
            {
                color = rgbAttribute;
            }

            if (themeAttribute != null && themeAttribute.Length > 0)
            {
                theme = int.Parse(themeAttribute);
            }

            if (tintAttribute != null && tintAttribute.Length > 0)
            {
                // Invariant culture keeps the decimal point fixed, so "-0.25" parses to -0.25 on
                // any machine locale; non-numeric text makes the parse throw.
                tint = double.Parse(tintAttribute, System.Globalization.CultureInfo.InvariantCulture);
            }

            // For an empty tag such as <fgColor theme="1"/> the condition is already true, so the
            // reader is not moved and stays on the tag for the caller to advance.
            while(!((reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement && reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == OoxmlNamespace.spreadsheetml) || (reader.XmlReader.IsEmptyElement && reader.XmlReader.LocalName == endElementName  && reader.XmlReader.NamespaceURI == OoxmlNamespace.spreadsheetml)))
            {
                reader.XmlReader.Read();                  
            }          
        }

        public ForegroundColor Clone()
        {
            // Every field is a value type or an immutable string, so copying them gives a copy
            // independent of this instance.
            return new ForegroundColor() { auto = this.auto, indexedColor = this.indexedColor, color = this.color, theme = this.theme, tint = this.tint }; 
        }

        public override string ToString()
        {
            string attributeS = "";

            if (auto)
            {
                attributeS += " auto=\"1\"";
            }

            if (indexedColor > -1)
            {
                attributeS += " indexed=\"" + indexedColor.ToString() + "\"";
            }

            if (color != null)
            {
                attributeS += " rgb=\"" + Util.EncodeToXmlValue(color) + "\"";
            }

            if (theme > -1)
            {
                attributeS += " theme=\"" + theme.ToString() + "\"";
            }

            if (tint > -2)
            {
                attributeS += " tint=\"" + tint.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }
            
            return "<fgColor" + attributeS + " />";
        }

        public bool Auto
        {
            get { return auto; }
            set { auto = value; }
        }

        public int IndexedColor
        {
            get { return indexedColor; }
            set { indexedColor = value; }
        }

        public string Color
        {
            get { return color; }
            set { color = value; }
        }

        public int Theme
        {
            get { return theme; }
            set { theme = value; }
        }

        public double Tint
        {
            get { return tint; }
            set { tint = value; }
        }
    }
}
