using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
	/// <summary> Represents a user defined field. </summary>
    public class UserDefinedField : IParagraphContent, IContentElement
    {	
		private string name;
		private string value;
		private IContentElement parent;

		/// <summary>Initializes a new instance of the UserDefinedField class.</summary>
        public UserDefinedField()
		{
		}
		
		internal UserDefinedField(InternalXmlReader reader)
		{		
			Parse(reader);
		}
		
		/// <summary>
		/// The name comes from the attribute and the value from the reader's text. The loop then
		/// skips to the end of the user-defined element, including a self-closing one.
		/// </summary>
		private void Parse(InternalXmlReader reader)
        {
			name = reader.Reader.GetAttribute("text:name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			value = reader.ReadString();

			while(true)
			{
				if (reader.Reader.LocalName == "user-defined" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}

				reader.Reader.Read();
			}
        }

		/// <summary>
		/// A field has no child elements, so this always returns a new empty list.
		/// </summary>
		public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

		public IContentElement GetParent()
        {
			return parent;
        }

		void IContentElement.SetParent(IContentElement parent)
        {
			this.parent = parent;
        }

		/// <summary>Creates a new object that is a copy of the current instance.</summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public UserDefinedField Clone()
		{                        
			UserDefinedField clone = new UserDefinedField();
            clone.name = name;
			clone.value = value;
           	return clone;  
		}
		
		IParagraphContent IParagraphContent.Clone()
        {
			return Clone();
        }

		/// <summary>Returns a System.String that represents the current object.</summary>
		/// <returns>A System.String that represents the current object.</returns>
		public override string ToString()
        {
			// Either part may be null. A null name drops the attribute, and a null value leaves
			// the element with no content.
			string xml = "<UserDefinedField";

			if(name != null)
			{
				xml += " " + "text:name = \"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			xml += ">";

			if(value != null)
			{
				xml += Util.EncodeEscapeCharacters(value);
			}
			
			xml += "</UserDefinedField>";	

			return xml;
		}

		/// <summary>The name of the user-defined field.</summary>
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

		/// <summary>The content of the user-defined field.</summary>
        public string Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }
	}
}
