using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word.CustomMarkup
{
    /// <summary>
    /// Represents content custom XML properties object model information.
	/// </summary>
    public class CustomXmlProperties
    {
        /// <summary>
        /// True when the markup is what an instance with no settings writes, so callers can leave it out.
        /// </summary>
        internal static bool IsEmpty(string xml)
        {
            return xml == null || xml.Length == 0 || xml == new CustomXmlProperties().ToString();
        }

		private string placeholder;
		private IList<CustomXmlProperty> properties = new List<CustomXmlProperty>();
		
		/// <summary>
		/// Initializes a new instance of the CustomXmlProperties class.
		/// </summary>
		public CustomXmlProperties()
		{
		}

		internal CustomXmlProperties(InternalXmlReader reader)
		{
			Parse(reader);
		}

        /// <summary>
        /// Consumes nodes until the closing or self-closing customXmlPr element, leaving the reader
        /// positioned on it so the caller can continue after it. If that element never comes, the
        /// loop keeps calling Read past the end of input.
        /// </summary>
        private void Parse(InternalXmlReader reader)
		{
			while(true)
			{                
                if(reader.XmlReader.LocalName == "placeholder" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
				{
					// A later placeholder element replaces an earlier one.
					placeholder = reader.XmlReader.GetAttribute("val", Namespace.W);
				}
                else if (reader.XmlReader.LocalName == "attr" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
				{
					CustomXmlProperty customXmlProperty = new CustomXmlProperty();
					// Attributes are looked up in the Word namespace, so an unprefixed name, uri
					// or val attribute reads as null and is left out when written back.
					customXmlProperty.Name = reader.XmlReader.GetAttribute("name", Namespace.W);
					customXmlProperty.Namespace = reader.XmlReader.GetAttribute("uri", Namespace.W);
					customXmlProperty.Value = reader.XmlReader.GetAttribute("val", Namespace.W);
					// Entries keep document order, and duplicates are kept.
					properties.Add(customXmlProperty);
				}

				// This test runs after the child checks, so a self-closing customXmlPr stops at
				// once with no placeholder and an empty list.
				if (reader.XmlReader.LocalName == "customXmlPr" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				
				reader.XmlReader.Read();
			}            
		}
		
		/// <summary>
		/// Creates deep copy of this CustomXmlProperties object.
		/// </summary>
		/// <returns>CustomXmlProperties copy</returns>
		public CustomXmlProperties Clone()
		{
			CustomXmlProperties copy = new CustomXmlProperties();
			copy.placeholder = placeholder;

            // Each entry is cloned, so changing the copy's entries leaves this object's entries
            // untouched.
            IEnumerator<CustomXmlProperty> enumerator = properties.GetEnumerator();

            try
            {
                while (enumerator.MoveNext())
                {
                    CustomXmlProperty property = enumerator.Current;
                    copy.properties.Add(property.Clone());
                }
            }
            finally
            {
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }

			return copy;
		}
		
        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
			// The w prefix is assumed to be bound to the Word namespace by the enclosing markup.
			string content = "<w:customXmlPr>";
			
			// A null placeholder writes no element, while an empty string still writes one with an
			// empty val.
			if(placeholder != null)
			{
				content = content + "<w:placeholder w:val=\"" + Util.EncodeEscapeCharacters(placeholder) + "\" />";
			}

            for (int i = 0; i < properties.Count; i++)
            {
                content += properties[i].ToString();
            }

            content += "</w:customXmlPr>";
            
			return content;
		}

        /// <summary>
        /// Matches the local name only, with no namespace check.
        /// </summary>
        internal static bool ContainsTag(string name)
		{
			if(name == "customXmlPr")
			{
				return true;
			}
			
			return false;
		}

		/// <summary>
		/// Gets or sets the placeholder custom XML property value.
		/// </summary>
		public string Placeholder
		{				
			get
			{
				return placeholder;
			}
			set
			{
				placeholder = value;
			}			
		}
		
		/// <summary>
		/// Gets the collection of the custom XML properties.
		/// </summary>
		public IList<CustomXmlProperty> Properties
		{				
			get
			{
				// The live list is returned, so callers add or remove entries directly.
				return properties;
			}
		}
	}

	/// <summary>
	/// Specifies the properties of a custom XML markup block.
	/// </summary>
	public class CustomXmlProperty
	{
		private string name;
		private string namespaceValue;
		private string value;		  
		
		/// <summary>
		/// Initializes a new instance of the CustomXmlProperty class.
		/// </summary>
		public CustomXmlProperty()
		{
		}

		/// <summary>
		/// Creates deep copy of this CustomXmlProperty object.
		/// </summary>
		/// <returns>CustomXmlProperty copy</returns>
		public CustomXmlProperty Clone()
		{
			return new CustomXmlProperty {name = name, namespaceValue = namespaceValue, value = value};
		}

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            string content = "";

            if (namespaceValue != null)
            {
                // Attributes are written in the order uri, name, val, and each null value is left
                // out entirely, so an entry with all three null becomes a bare attr element.
                content = content + " w:uri=\"" + Util.EncodeEscapeCharacters(namespaceValue) + "\"";
            }

            if (name != null)
            {
                content = content + " w:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (value != null)
            {
                content = content + " w:val=\"" + Util.EncodeEscapeCharacters(value) + "\"";
            }

            return "<w:attr" + content + " />";
        }
		/// <summary>
		/// Gets or sets the name of a custom XML property. 
		/// </summary>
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
		
		/// <summary>
		/// Gets or sets the namespace of a custom XML property. 
		/// </summary>
		public string Namespace
		{				
			get
			{
				return namespaceValue;
			}
			set
			{
				namespaceValue = value;
			}			
		}
		
		/// <summary>
		/// Gets or sets the value of a custom XML property. 
		/// </summary>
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
