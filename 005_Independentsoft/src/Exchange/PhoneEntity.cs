using System;
using System.Xml;
using System.Security;
using System.Security.Cryptography.X509Certificates;

namespace Independentsoft.Exchange
{
	/// <summary>Represents a phone entity.</summary>
	public class PhoneEntity
	{
		private string originalPhone = null;
		private string phone = null;
		private string type = null;
		private Position position = Position.Other;

		/// <summary>Creates new instance of PhoneEntity.</summary>
		public PhoneEntity()
		{
			//do nothing
		}

		/// <summary>
		/// The reader is expected to be positioned inside or on an Entity element in the Types
		/// namespace. Parsing consumes nodes up to that element's end.
		/// </summary>
		internal PhoneEntity( XmlTextReader xmlReader )
		{
			ParseElement( xmlReader );
		}

		private void ParseElement( XmlTextReader xmlReader )
		{
			while ( true )
			{
				if ( xmlReader.IsStartElement() && xmlReader.LocalName == "Position" && xmlReader.NamespaceURI == Namespace.Types )
				{
					// An empty Position element is skipped, so position keeps its initial
					// Position.Other rather than being passed to d.apy.
					string value = xmlReader.ReadString();
					if ( value != null && value.Length > 0 )
					{
						position = d.apy(value);
					}
				}
				else if (xmlReader.IsStartElement() && (xmlReader.LocalName == "OriginalPhone" && xmlReader.NamespaceURI == Namespace.Types))
				{
					// OriginalPhone, Phone and Type are stored as read. An element that is present
					// but empty gives an empty string, while one that is absent leaves null. The
					// two cases differ in ToString.
					originalPhone = xmlReader.ReadString();
                }
				else if (xmlReader.IsStartElement() && (xmlReader.LocalName == "Phone" && xmlReader.NamespaceURI == Namespace.Types))
				{
					phone = xmlReader.ReadString();
                }
				else if (xmlReader.IsStartElement() && (xmlReader.LocalName == "Type" && xmlReader.NamespaceURI == Namespace.Types))
				{
					type = xmlReader.ReadString();
				}
				// The loop stops only at the Entity element that encloses these fields. It stops
				// either on its end tag or, if the reader starts on an empty <Entity/>, at once,
				// leaving every field at its initial value.
				if(xmlReader.LocalName == "Entity" && xmlReader.NamespaceURI == Namespace.Types)
				{
					if(xmlReader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					if(xmlReader.IsEmptyElement)
					{
						break;
					}
				}
				// ReadString leaves the reader on the element's end tag, so one Read is enough to
				// move past it. Each pass of the loop advances exactly one node.
				xmlReader.Read();
			}
		}

		/// <summary>Converts current object to string.</summary>
		public override string ToString()
		{
			// The order of preference is the clean phone, then the raw original, then the type
			// name. A phone that is empty but not null is still returned, as an empty string.
			if(phone != null)
			{
				return phone;
			}

			if(originalPhone != null)
			{
				return originalPhone;
			}

			return base.ToString();
		}

		/// <summary>Gets a phone entity position.</summary>
		public Position Position
		{
			get
			{
				return position;
			}
		}

		/// <summary>Gets an original raw version of the phone. Value may differ from the value set in the Value property.</summary>
		public string OriginalPhone
		{
			get
			{
				return originalPhone;
			}
		}

		/// <summary>Gets a phone entity.</summary>
		public string Phone
		{
			get
			{
				return phone;
			}
		}

		/// <summary>Gets a type of phone number extracted from the formatting of the phone number.</summary>
		public string Type
		{
			get
			{
				return type;
			}
		}
	}
}
