using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents an enhanced location.
	/// </summary>
	public class EnhancedLocation
	{
		private string					displayName;
		private string					annotation;
		private PersonaPostalAddress	postalAddress;

		/// <summary>
		/// Initializes a new instance of the EnhancedLocation class.
		/// </summary>
		public EnhancedLocation()
		{			
		}
	
		/// <summary>
		/// Initializes a new instance of the EnhancedLocation class.
		/// </summary>
		/// <param name="displayName">the display name of the enhanced location.</param>		
		public EnhancedLocation(string displayName)
		{
			this.displayName = displayName;
		}

		/// <summary>
		/// Initializes a new instance of the EnhancedLocation class.
		/// </summary>
		/// <param name="displayName">the display name of the enhanced location.</param>		
		/// <param name="annotation">the location annotation.</param>
		public EnhancedLocation(string displayName, string annotation)
		{
			this.displayName = displayName;
			this.annotation = annotation;
		}

		/// <summary>
		/// Initializes a new instance of the EnhancedLocation class.
		/// </summary>
		/// <param name="displayName">the display name of the enhanced location.</param>		
		/// <param name="annotation">the location annotation.</param>
		/// <param name="postalAddress">the postal address information for the enhanced location.</param>
		public EnhancedLocation(string displayName, string annotation, PersonaPostalAddress postalAddress)
		{
			this.displayName = displayName;
			this.annotation = annotation;
			this.postalAddress = postalAddress;
		}

		/// <summary>
		/// Leaves the reader on the EnhancedLocation end tag, or on its start tag when it was
		/// self-closing.
		/// </summary>
		internal EnhancedLocation(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{		    
			while(true)
			{
				if(reader.IsStartElement() && reader.LocalName == "DisplayName" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// A repeated DisplayName or Annotation overwrites the earlier value, so the
					// last one read wins.
					displayName = reader.ReadString();	
				}				
				else if(reader.IsStartElement() && reader.LocalName == "Annotation" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					annotation = reader.ReadString();	
				}
				else if(reader.IsStartElement() && reader.LocalName == "PostalAddress" && reader.NamespaceURI == Constants.TypesNamespace)
				{					
					// The nested parser consumes the PostalAddress subtree; the element name is
					// passed so it knows which end tag closes it.
					postalAddress = new PersonaPostalAddress(reader, "PostalAddress");	
				}
				
				// Exit test relies on the wrapper name EnhancedLocation; a nested element with the
				// same name and namespace would end parsing early.
				if(reader.LocalName == "EnhancedLocation" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					if(reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
					{
						break;
					}											
				}

				reader.Read();
			}           
		}
		
		internal string ToXml()
		{		
			string xml = "<t:EnhancedLocation>";

			// A null field is omitted entirely, while an empty string still produces an empty
			// element, so clearing a value to null and to empty are not the same on the wire.
			if(displayName != null)
			{
				// Text values are XML-encoded before concatenation because the output is built as
				// a raw string, not through an XmlWriter.
				xml += "<t:DisplayName>" + Util.EscapeXml(displayName) + "</t:DisplayName>";
			}

			if(annotation != null)
			{
				xml = xml + "<t:Annotation>" + Util.EscapeXml(annotation) + "</t:Annotation>";
			}

			if(postalAddress != null)
			{
				xml += postalAddress.ToXml("PostalAddress");
			}		
			
			xml += "</t:EnhancedLocation>";
			
			return xml;
		}

		/// <summary>
		/// Gets or sets the enhanced location display name.
		/// </summary>		
		public string DisplayName
		{
			get{return displayName;}
			set{displayName = value;}
		}

		/// <summary>
		/// Gets or sets the enhanced location annotation.
		/// </summary>		
		public string Annotation
		{
			get{return annotation;}
			set{annotation = value;}
		}
		
		/// <summary>
		/// Gets or sets the postal address of the enhanced location.
		/// </summary>
		public PersonaPostalAddress PostalAddress
		{
			get{return postalAddress;}
			set{postalAddress = value;}
		}
	}
}
