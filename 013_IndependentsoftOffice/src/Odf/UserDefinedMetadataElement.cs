using System;
using System.Xml;

namespace Independentsoft.Office.Odf
{	
	/// <summary>Represents a user defined metadata element.</summary>
	public class UserDefinedMetadataElement
    {	
		private string name;		
		private string value;
		private UserDefinedMetadataElementType valueType = UserDefinedMetadataElementType.None;
		
		/// <summary>Initializes a new instance of the UserDefinedMetadataElement class.</summary>
        public UserDefinedMetadataElement()
		{
		}
		
		internal UserDefinedMetadataElement(InternalXmlReader reader)
		{		
			Parse(reader);
		}
		
		/// <summary>
		/// Reads the name, an optional type and the text content, then moves the reader to the end
		/// of the metadata user-defined element. The type stays None when its attribute is missing
		/// or empty.
		/// </summary>
		private void Parse(InternalXmlReader reader)
        {
			name = reader.Reader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
			
			string typeValue = reader.Reader.GetAttribute("value-type", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
			
			if(typeValue != null && typeValue.Length > 0)
			{
				valueType = EnumUtil.ParseUserDefinedMetadataElementType(typeValue);
			}
			
			value = reader.ReadString();

			while(true)
			{
				if (reader.Reader.LocalName == "user-defined" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:meta:1.0" && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}

				reader.Reader.Read();
			}
        }

		/// <summary>Creates a new object that is a copy of the current instance.</summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public UserDefinedMetadataElement Clone()
		{                        
			// Name, type and value are all strings or an enum, so copying them field by field
			// gives a fully separate element.
			UserDefinedMetadataElement clone = new UserDefinedMetadataElement();
            clone.name = name;
			clone.valueType = valueType;
			clone.value = value;
           	return clone;   
		}

		/// <summary>Returns a System.String that represents the current object.</summary>
		/// <returns>A System.String that represents the current object.</returns>
		public override string ToString()
        {
			string attributes = "";

			if(name != null)
			{
				attributes += " " + "meta:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			// The type is printed only when it has been set to something other than None.
			if(valueType != UserDefinedMetadataElementType.None)
			{
				attributes += " " + "meta:value-type=\"" + EnumUtil.ParseUserDefinedMetadataElementType(valueType) + "\"";
			}

			string xml = "<meta:user-defined" + attributes + ">";

			if(value != null)
			{
				xml += Util.EncodeEscapeCharacters(value);
			}
			
			xml += "</meta:user-defined>";

			return xml;
		}

		/// <summary>The name of the user-defined property.</summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

		/// <summary>A simple value that the type-attribute specifies.</summary>
        public UserDefinedMetadataElementType Type
        {
            get
            {
                return valueType;
            }
            set
            {
                valueType = value;
            }
        }

		/// <summary>The content of the user-defined property.</summary>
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
