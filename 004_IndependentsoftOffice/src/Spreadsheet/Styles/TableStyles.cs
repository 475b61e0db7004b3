/*
 * Models the tableStyles section of a style sheet: the default table and pivot style names plus
 * the list of custom TableStyle objects. Parsing reads both names, then builds a TableStyle for
 * each tableStyle child, handing the style sheet down so the elements can resolve differential
 * formats. Clone and ToString walk the same list in order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;

///NameSpace Independentsoft.Office.Spreadsheet.Styles
#pragma warning disable 1591

namespace Independentsoft.Office.Spreadsheet.Styles
{
    /// <summary>
    /// Defines custom table style elements object model.(SML)
    /// </summary>
    public class TableStyles
    {
        /// <summary>
        /// Null when the attribute is absent, and ToString then leaves it out; an empty string is
        /// kept and written as an empty attribute.
        /// </summary>
        private string defaultPivotStyle;
        private string defaultTableStyle;
        private IList<TableStyle> styles = new List<TableStyle>();

        /// <summary>
        /// Constructor
        /// </summary>
        public TableStyles()
        {

        }

        /// <summary>
        /// Called during StyleSheet parsing with the reader on the tableStyles start element.
        /// </summary>
        internal TableStyles(InternalXmlReader reader, StyleSheet styleSheet)
        {
            Parse(reader, styleSheet);
        }

        private void Parse(InternalXmlReader reader, StyleSheet styleSheet)
        {
            string name = "tableStyles";
            
            string defaultPivotStyleString = reader.XmlReader.GetAttribute("defaultPivotStyle");
            string defaultTableStyleString = reader.XmlReader.GetAttribute("defaultTableStyle");

            if (defaultPivotStyleString != null)
            {
                defaultPivotStyle = defaultPivotStyleString;
            }

            if (defaultTableStyleString != null)
            {
                defaultTableStyle = defaultTableStyleString;
            }
            
            // Advances one node per pass and stops at the tableStyles end tag, or at once when the
            // element is empty. Nested tableStyle elements are consumed by their own constructors.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tableStyle" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    TableStyle style = new TableStyle(reader, styleSheet);
                    styles.Add(style);
                }

                if (reader.XmlReader.LocalName == name && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates clone of table styles object.
        /// </summary>
        /// <returns>A table styles object that is a clone of the current instance.</returns>
        public TableStyles Clone()
        {
            TableStyles tableStyle = new TableStyles();

            // Styles are cloned in order, and each style clone clones its elements in turn.
            foreach (TableStyle style in styles)
            {
                tableStyle.styles.Add(style.Clone());
            }
            
            tableStyle.defaultPivotStyle = defaultPivotStyle;
            tableStyle.defaultTableStyle = defaultTableStyle;
            return tableStyle;
        }

        /// <summary>
        /// Returns a XML string of the table styles object.
        /// </summary>
        /// <returns>XML string of the table styles object</returns>
        public override string ToString()
        {
            // count is the list size at write time. Example: one style and defaultTableStyle "T1"
            // give <tableStyles count="1" defaultTableStyle="T1">, then the style, then
            // </tableStyles>.
            string count = " count=\"" + styles.Count.ToString() + "\"";
            string defaultPivotStyle1 = "";
            string defaultTableStyle1 = "";
            
            if (defaultPivotStyle != null)
            {
                // Both names are free text placed in attribute values, so they pass through
                // Util.EncodeEscapeCharacters.
                defaultPivotStyle1 = " defaultPivotStyle=\"" + Util.EncodeEscapeCharacters(defaultPivotStyle) + "\"";
            }
            
            if (defaultTableStyle != null)
            {
                defaultTableStyle1 = " defaultTableStyle=\"" + Util.EncodeEscapeCharacters(defaultTableStyle) + "\"";
            }
            
            string value = "<tableStyles" + count + defaultPivotStyle1 + defaultTableStyle1 + ">";

            for (int i = 0; i < styles.Count; i++)
            {
                value += styles[i].ToString();
            }

            value += "</tableStyles>";
            return value;
        }

        /// <summary>
        /// Styles.
        /// </summary>
        public IList<TableStyle> Styles
        {
            // Returns the live list; StyleSheet.ToString walks it to gather each element's Format
            // into its dxfs list.
            get { return styles; }
        }

        /// <summary>
        /// Default PivotTable style.
        /// </summary>
        public string DefaultPivotStyle
        {
            get { return defaultPivotStyle; }
            set { defaultPivotStyle = value; }
        }
        
        /// <summary>
        /// Default table style. 
        /// </summary>
        public string DefaultTableStyle
        {
            get { return defaultTableStyle; }
            set { defaultTableStyle = value; }        
        }
    }
}
#pragma warning restore 1591
