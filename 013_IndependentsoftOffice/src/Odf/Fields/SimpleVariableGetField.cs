/*
 * Represents a text:variable-get field that shows a named variable through its name, display mode,
 * style name and displayed text. The reader constructor reads the attributes, takes the element
 * text from the reader and then moves to the element's end. ToString writes the attributes that
 * are set plus the escaped text. Clone copies all four fields, and Clone_ returns that copy as a
 * Field.
 */
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Net.Mime;
using Independentsoft.Office.Odf.Animations;

namespace Independentsoft.Office.Odf.Fields
{
    public class SimpleVariableGetField : Field
    {
        private string name;
        /// <summary>
        /// Without a display attribute this keeps the enum's default value, which ToString still
        /// writes.
        /// </summary>
        private DisplayType display;
        private string style;
        private string textValue;

        public SimpleVariableGetField() : base()
        {
        }

        internal SimpleVariableGetField( OdfReader reader) : base()
        {
            Parse(reader);
        }

        private void Parse( OdfReader reader) 
        {
            string nodeName = "variable-get";

            name = reader.XmlReader.GetAttribute("name", ns);
            style = reader.XmlReader.GetAttribute("style-name", styleNS);

            string tempDisplay = reader.XmlReader.GetAttribute("display", ns);

            // Absent or empty display text leaves the default; any other text is converted by
            // Tools.StringToDisplayType.
            if (tempDisplay != null && tempDisplay.Length > 0)
            {
                display= Tools.StringToDisplayType(tempDisplay);
            }

            // The displayed text is taken before the scan, so the loop starts where
            // ReadElementString leaves the reader. It stops on a variable-get end tag or
            // self-closing element in the same namespace.
            textValue = reader.ReadElementString();

            while(true) 
            {
                if (reader.XmlReader.LocalName == nodeName && reader.XmlReader.NamespaceURI == ns)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    if (reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// A fresh empty list is returned each time; the field exposes no child content.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        public SimpleVariableGetField Clone()
        {
            SimpleVariableGetField simpleVariableGetField = new SimpleVariableGetField();
            simpleVariableGetField.display= display;
            simpleVariableGetField.name = name;
            simpleVariableGetField.style = style;
            simpleVariableGetField.textValue = textValue;

            return simpleVariableGetField;

        }

        internal override Field Clone_()
        {
            return Clone();
        }

        public override string ToString()
        {
            string attributesValue = "";

            if (name != null)
            {
                attributesValue += "text:name = \"" + System.Security.SecurityElement.Escape(name) + "\"";
            }

            // text:display is always emitted, between the optional name and style attributes.
            attributesValue += " text:display=\"" + Tools.DisplayTypeToString(display) + "\"";

            if (style != null)
            {
                attributesValue += " text:style-name = \"" + System.Security.SecurityElement.Escape(style) + "\"";
            }

            string returnValue = "<text:variable-get " + attributesValue + ">";

            // The text is escaped, so a value such as a<b is written as a&lt;b; a null value
            // leaves the element empty.
            if (textValue != null)
            {
                returnValue += System.Security.SecurityElement.Escape(textValue);
            }

            returnValue += "</text:variable-get>";
            return returnValue;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public DisplayType DisplayType
        {
            get { return display; }
            set { display= value; }
        }

        public string Style
        {
            get { return style; }
            set { style = value; }
        }

        public string Value
        {
            get { return textValue; }
            set { textValue = value; }
        }
    }
}
