/*
 * Holds a simple variable declaration, a name plus a value type, which is read from or written as
 * a text:variable-decl element. Parse reads both attributes and then moves the reader to the
 * element's end. ToString emits a self-closing element, and Clone copies both fields.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
    public partial class SimpleVariableDeclaration
    {
        private string name;
        /// <summary>
        /// String is the default type. It is kept when value-type is missing or empty, and it is
        /// always written out.
        /// </summary>
        private VariableValueType type = VariableValueType.String;

        public SimpleVariableDeclaration()
        { 
        }

        internal SimpleVariableDeclaration( OdfReader reader) 
        {
            Parse(reader);
        }

        private void Parse( OdfReader reader) 
        {   
            string nodeName = "variable-decl";

            name = reader.XmlReader.GetAttribute("name", ns);

            // The value type comes from the value-type attribute in the officeNS namespace and is
            // converted by Tools.StringToVariableValueType.
            string tempVaueType = reader.XmlReader.GetAttribute("value-type",officeNS);

            if (tempVaueType != null && tempVaueType.Length > 0)
            {
                type = Tools.StringToVariableValueType(tempVaueType);
            }

            // Read is called until a variable-decl element in the same namespace is an end tag or
            // self-closing, so an empty element ends the loop at once.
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

        public SimpleVariableDeclaration Clone()
        {
            SimpleVariableDeclaration simpleVariableDeclaration = new SimpleVariableDeclaration();
            simpleVariableDeclaration.name = name;
            simpleVariableDeclaration.type = type;

            return simpleVariableDeclaration;

        }

        public override string ToString()
        {
            string attributesText = "";

            if (name != null)
            {
                attributesText += "text:name = \"" + System.Security.SecurityElement.Escape(name) + "\"";
            }

            // Unlike the name, the value-type attribute is written every time, because type always
            // holds a value.
            attributesText += " office:value-type=\"" + Tools.VariableValueTypeToString(type) + "\"";
            

            return "<text:variable-decl " + attributesText + "/>";
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public VariableValueType Type
        {
            get { return type; }
            set { type = value; }
        }
    }
}
