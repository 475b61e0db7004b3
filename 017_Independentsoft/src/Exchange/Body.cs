using System;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents a body of an appointment, meeting request, task, or post.
    /// </summary>
    public class Body
    {
        private string text;
        private BodyType type = BodyType.Text;
        private bool isTruncated;

        /// <summary>
        /// Constructs a boody.
        /// </summary>
        public Body()
        {
        }

        /// <summary>
        /// Constructs a body.
        /// </summary>
        /// <param name="text">Text</param>
        public Body(string text)
        {
            this.text=text;
        }

        /// <summary>
        /// Constructs a body.
        /// </summary>
        /// <param name="type">Body type</param>
        public Body(BodyType type)
        {
            this.type=type;
        }

        /// <summary>
        /// Constructs a body.
        /// </summary>
        /// <param name="text">Text</param>
        /// <param name="type">Body type</param>
        public Body(string text, BodyType type)
        {
            this.text=text;
            this.type=type;
        }

        /// <summary>
        /// Constructs a body.
        /// </summary>
        /// <param name="text">Text</param>
        /// <param name="type">Body type</param>
        /// <param name="isTruncated">Specifies whether to truncate</param>
        public Body(string text, BodyType type, bool isTruncated)
        {
            this.text=text;
            this.type=type;
            this.isTruncated = isTruncated;
        }

        /// <summary>
        /// Reads a body stored under an element named Body. The other constructor takes the element
        /// name for fields that share this format under another name.
        /// </summary>
        internal Body(XmlTextReader reader)
        {
            Parse(reader, "Body");
        }

        internal Body(XmlTextReader reader, string fieldName)
        {
            Parse(reader, fieldName);
        }

        /// <summary>
        /// The attributes must be read before ReadString, because ReadString moves the reader off
        /// the start element.
        /// </summary>
        private void Parse(XmlTextReader reader, string fieldName)
        {
            string val = reader.GetAttribute("BodyType");

            if(val != null)
            {
                if(val.Length > 0)
                {
                    // A missing or empty BodyType attribute keeps the default, Text.
                    type = global::EnumStrings.GetBodyType(val);
                }
            }

            val = reader.GetAttribute("IsTruncated");

            if(val != null)
            {
                if(val.Length > 0)
                {
                    // Boolean.Parse accepts only "True" or "False" in any case, so other values
                    // throw FormatException.
                    isTruncated = Boolean.Parse(val);
                }
            }

            text = reader.ReadString();



            // ReadString stops at the first markup, so this skips any remaining nodes until the
            // end of the named element, leaving the reader on it.
            while(reader.LocalName != fieldName || reader.NamespaceURI != "http://schemas.microsoft.com/exchange/services/2006/types" || reader.NodeType != XmlNodeType.EndElement)
		    {
                // An empty element has no end tag, so the loop would otherwise read on into the
                // following content.
                if(reader.LocalName == fieldName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.IsEmptyElement)
                {
                    break;
                }
												
			    reader.Read();
		    }
        }

        /// <summary>
        /// Writes with the "t:" prefix, so the enclosing document must declare it.
        /// </summary>
        internal string ToXml()
        {
            return ToXml("Body");
        }

        internal string ToXml(string fieldName)
        {
            string xml ="";
            
            xml += "<t:" + fieldName + " BodyType=\"" + global::EnumStrings.GetBodyType(type) + "\"";
            
            if(isTruncated == true)
            {
                // The attribute name matches the "IsTruncated" attribute
                // name read by Parse.
                xml += " IsTruncated=\"1\"";
            }

            xml += ">";
            // The text is escaped so markup characters in it cannot break the XML.
            xml += Util.EscapeXml(text)+ "</t:" + fieldName + ">";
            
            return xml;
        }

        public override string ToString()
        {
            return ToXml();
        }

        /// <summary>
        /// Gets or sets text.
        /// </summary>
        public string Text
        {
            get{return text;}
            set{text=value;}
        }

        /// <summary>
        /// Gets or sets type of body.
        /// </summary>
        public BodyType Type
        {
            get{return this.type;}
            set{this.type=value;}
        }

        /// <summary>
        /// Gets or sets flag that indicates whether a message body is truncated.
        /// </summary>
        public bool IsTruncated
        {
            get{return  this.isTruncated;}
            set{this.isTruncated=value;}
        }
    }
}
