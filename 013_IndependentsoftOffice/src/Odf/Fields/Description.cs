/*
 * Models a text:description field as a fixed flag and a text value. The reader constructor reads
 * the fixed attribute and the element text, then moves the reader to the element's end. ToString
 * writes the element back, and Clone copies both fields into a new instance that has no parent.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
    public class Description : Field
    {
        private bool isFixed;
        private string value;

        public Description()
        { 
        
        }

        internal Description(XmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlReader reader)
        {
            string elementName = "description";

            // An empty or missing fixed attribute leaves isFixed false.
            string text = reader.GetAttribute("fixed", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            if (text != null && text.Length > 0)
            {
                this.isFixed = Converter.ToBool(text);
            }
            this.value = reader.ReadString();

            // Stops on this element's end tag, or on the element itself when it is self-closing,
            // so the caller continues after the field.
            while (true)
            {
                if (reader.LocalName == elementName && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }

        }

        /// <summary>
        /// Each call returns a new empty list, so adding to it never changes the field.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        public Description Clone()
        {
            Description description = new Description();

            description.isFixed = isFixed;
            description.value = value;

            return description;
        }

        internal override Field CloneField()
        {
            return Clone();
        }

        /// <summary>
        /// With isFixed false and value null the output is
        /// &lt;text:description&gt;&lt;/text:description&gt;; a false flag writes no attribute.
        /// </summary>
        public override string ToString()
        {
            string text = "";
           

            string tag = "<text:description";

            if (isFixed)
            {
                tag = tag + " text:fixed=\"true\"";
            }

            text = tag + ">";

            if (value != null)
            {
                text += Converter.ToXmlStringValue(value);     
            }
           

            text += "</text:description>";
            return text;
        }

        public bool IsFixed
        {
            get
            {
                return isFixed;
            }
            set
            {
                isFixed = value;
            }
        }

        public string Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }
    }
}
