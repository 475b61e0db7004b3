/*
 * Holds one colour element from the 2009 spreadsheet extension namespace: an auto flag, an indexed
 * colour, an rgb string, a theme index and a tint. It is read from an XML reader and written back
 * as a self-closing x14-prefixed element. The element name is supplied by the caller, so one class
 * serves several colour elements; the data bar uses it for borderColor, negativeFillColor,
 * negativeBorderColor and axisColor. Unset integers are held as -1 and an unset tint as null, so
 * ToString leaves them out.
 */
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Extensions
{
    public class X14Color
    {
        /// <summary>
        /// The reader must sit on the start tag of the element named elementName. The name is
        /// stored before Parse runs because Parse's loop uses it to recognise the element's end.
        /// </summary>
        internal X14Color(InternalXmlReader reader, string elementName)
        {
            this.elementName = elementName;
            Parse(reader);
        }

        public X14Color(string elementName)
        {
            this.elementName = elementName;
        }

        /// <summary>
        /// A missing or empty attribute leaves the field at its default. A non-numeric indexed,
        /// theme or tint value makes int.Parse or double.Parse throw, and the exception passes out
        /// of the constructor.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string autoAttribute = reader.XmlReader.GetAttribute("auto");
            string indexedAttribute = reader.XmlReader.GetAttribute("indexed");
            string colorAttribute = reader.XmlReader.GetAttribute("rgb");
            string themeAttribute = reader.XmlReader.GetAttribute("theme");
            string tintAttribute = reader.XmlReader.GetAttribute("tint");

            if (autoAttribute != null && autoAttribute.Length > 0)
            {
                auto = SpreadsheetEnumUtil.ParseBoolean(autoAttribute);
            }

            if (indexedAttribute != null && indexedAttribute.Length > 0)
            {
                indexedColor = int.Parse(indexedAttribute, CultureInfo.InvariantCulture);
            }

            if (colorAttribute != null && colorAttribute.Length > 0)
            {
                color = colorAttribute;
            }

            if (themeAttribute != null && themeAttribute.Length > 0)
            {
                theme = int.Parse(themeAttribute, CultureInfo.InvariantCulture);
            }

            if (tintAttribute != null && tintAttribute.Length > 0)
            {
                tint = double.Parse(tintAttribute, CultureInfo.InvariantCulture);
            }

            // A self-closing element satisfies the test at once, so the reader stays on it.
            // Otherwise the reader moves forward until it sits on the matching end tag, and the
            // caller's next Read continues after the element.
            while (true)
            {
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Every field is a value type, a nullable value or a string, so the copy shares no mutable
        /// state with the original.
        /// </summary>
        public X14Color Clone()
        {
            X14Color clone = new X14Color(elementName);
            clone.auto = auto;
            clone.indexedColor = indexedColor;
            clone.color = color;
            clone.theme = theme;
            clone.tint = tint;
            return clone;
        }

        /// <summary>
        /// Produces a self-closing element, for example auto true, theme 4 and tint -0.25 on
        /// axisColor give &lt;x14:axisColor auto="1" theme="4" tint="-0.25"/&gt;. A false auto is
        /// omitted rather than written as 0.
        /// </summary>
        public override string ToString()
        {
            string str = "";

            if (auto == true)
            {
                str += " auto=\"1\"";
            }
            // Zero is written; any negative value counts as unset, not only -1.
            if (indexedColor > -1)
            {
                str += " indexed=\"" + indexedColor.ToString() + "\"";
            }

            if(color != null)
            {
                // The rgb value is passed through Util.ArgbColor and not through the escaping
                // helper the other classes use.
                str += " rgb=\"" + Util.ArgbColor(color) + "\"";
            }

            if (theme > -1)
            {
                str += " theme=\"" + theme.ToString() + "\"";
            }

            if (tint != null)
            {
                // Invariant culture keeps the decimal point a period whatever the thread culture,
                // matching how Parse reads it.
                str += " tint=\"" + tint.Value.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            return "<x14:" + elementName + str + "/>";
        }

        public string ElementName
        {
            get { return elementName; }
        }

        public bool Auto
        {
            get{ return auto;}
            set{ auto = value;}
        }

        public int IndexedColor
        {
            get { return indexedColor; }
            set { indexedColor = value; }
        }
        
        public string Color
        {
            get{ return color;}
            set{ color = value;}
        }

        public int Theme
        {
            get { return theme; }
            set { theme = value; }
        }

        public double? Tint
        {
            get { return tint; }
            set { tint = value; }
        }

        private string elementName;
        private bool auto = false;
        /// <summary>
        /// -1 marks an absent indexed attribute; ToString writes the attribute only for values of 0
        /// or more.
        /// </summary>
        private int indexedColor = -1;
        private string color;
        /// <summary>
        /// -1 marks an absent theme attribute, on the same rule as indexedColor.
        /// </summary>
        private int theme = -1;
        /// <summary>
        /// Null means no tint attribute is read or written.
        /// </summary>
        private double? tint;
    }
}
