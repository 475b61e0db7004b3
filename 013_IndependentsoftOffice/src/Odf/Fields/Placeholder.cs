/*
 * Models a text:placeholder field: a description, a placeholder type and the shown text. Read
 * fills the description and type from attributes, turns the type string into a PlaceholderType,
 * and stores the inner text. ToString writes the description when it is not null and the type when
 * it is not PlaceholderType.None, then the escaped text. Clone copies the three fields, and Clone_
 * exposes that copy to the base Field type.
 */
using System;
using System.Collections.Generic;
using System.Xml;



namespace Independentsoft.Office.Odf.Fields
{
    public class Placeholder : Field
    {       
        private string val;
        private string description;       
        /// <summary>
        /// PlaceholderType.None means "no type attribute". Both the reader and ToString use it as
        /// the empty state.
        /// </summary>
        private PlaceholderType type = PlaceholderType.None;

        public Placeholder()
        {
           
        }

        internal Placeholder(XmlReaderWrapper reader)
        {
            Read(reader);
        }

        private  void Read(XmlReaderWrapper reader)
        {
            const string textPropertiesLocalName = "text:placeholder";

            // This uses the single-argument GetAttribute, which matches the attribute by its
            // qualified name office:description rather than by namespace URI.
            Description = reader.Reader.GetAttribute("office:description");

            string typeString = reader.Reader.GetAttribute("text:placeholder-type", OdfName.TEXT_NAMESPACE);

            // An absent or empty type string leaves the type at None. Otherwise,
            // EnumUtil.ParsePlaceholderType converts it.
            if (typeString != null && typeString.Length > 0)
            {
                type = EnumUtil.ParsePlaceholderType(typeString);
            }

            Value = reader.ReadInnerXmlAsString();

            while (true)
            {
                if (reader.Reader.LocalName == textPropertiesLocalName && reader.Reader.NamespaceURI == OdfName.TEXT_NAMESPACE)
                {
                    if (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Reader.Read();
            }
        }


        /// <summary>
        /// Each call builds a new empty list, because the placeholder carries no child content.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {            
            return new List<IContentElement>();
        }

        /// <summary>
        /// Copies the description, type and text into a new Placeholder, so changes to the clone do
        /// not touch the source.
        /// </summary>
        public Placeholder Clone()
        {
            Placeholder clone = new Placeholder();          
            clone.val = val;
            clone.description = description;
            clone.type = type;          

            return clone;
        }

        internal override Field Clone_()
        {
            return Clone();
        }

        public override string ToString()
        {
            string output = "";

            if (description != null)
            {
                output += " office:description=\"" + Util.ToEscapeString(description) + "\"";
            }

            // With a type set, its text form from EnumUtil.ToString goes into
            // text:placeholder-type. With None, the attribute is dropped.
            if (type != PlaceholderType.None)
            {
                output += " text:placeholder-type=\"" + EnumUtil.ToString(type) + "\"";
            }

            string outputValue = "";

            if (val != null)
            {
                outputValue += Util.ToEscapeString(val);
            }

            // The end tag is written even when val is null, giving an empty element body.
            outputValue += "</text:placeholder>";

            return "<text:placeholder" + output + ">" + outputValue;
        }


        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }
 
        public PlaceholderType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        public string Value
        {
            get
            {
                return val;
            }
            set
            {
                val = value;
            }
        }
    }
}
