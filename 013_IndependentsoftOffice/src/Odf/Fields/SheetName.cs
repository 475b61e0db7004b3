/*
 * Represents a text:sheet-name field whose only state is its text. The reader constructor stores
 * the text from the reader and then moves to the element's end. ToString writes the escaped text
 * between an open and a close tag, and Clone copies the text into a new instance.
 */
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Net.Mime;
using Independentsoft.Office.Odf.Animations;

namespace Independentsoft.Office.Odf.Fields
{
    public class SheetName : Field
    {
        private string value;

        public SheetName() : base()
        {
        }

        public SheetName(string name) 
        {
            this.value = name;
        }

        internal SheetName( OdfReader reader) : base()
        {
            Parse(reader);
        }

        private void Parse( OdfReader reader) 
        {
            string nodeName = "sheet-name";

            // The text is read first. The loop that follows calls Read until it reaches a
            // sheet-name element in the same namespace that is an end tag or self-closing.
            value = reader.ReadElementString();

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
        /// Returns a new empty list on each call, since the field has no child elements.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        public SheetName Clone()
        {
            SheetName sheetName = new SheetName();
            sheetName.value = value;

            return sheetName;

        }

        internal override Field Clone_()
        {
            return Clone();
        }

        public override string ToString()
        {
            string returnValue = "<text:sheet-name>";

            // A null value still produces <text:sheet-name></text:sheet-name>.
            if (value != null)
            {
                returnValue += System.Security.SecurityElement.Escape(value);
            }

            returnValue += "</text:sheet-name>";
            return returnValue;
        }

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }
}
