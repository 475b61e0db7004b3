using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents all the separate components of a contact name.
	/// </summary>
	public class CompleteName
	{
		private string title;
		private string firstName;
		private string middleName;
		private string lastName;
		private string suffix;
		private string initials;
		private string fullName;
		private string nickname;
		private string yomiFirstName;
		private string yomiLastName;

		/// <summary>
		/// Gets or sets the salutation component of a contact's name.
		/// </summary>
		public string Title
		{
			get { return title;}
			set{title=value;}
		}

		/// <summary>
		/// Gets or sets the first name component of a contact's name.
		/// </summary>
		public string FirstName
		{
			get { return firstName;}
			set{firstName=value;}
		}

		/// <summary>
		/// Gets or sets the middle name component of the contact's name.
		/// </summary>
		public string MiddleName
		{
			get { return middleName;}
			set{middleName=value;}
		}

		/// <summary>
		/// Gets or sets the last name component of a contact's name.
		/// </summary>
		public string LastName
		{
			get { return lastName;}
			set{lastName=value;}
		}

		/// <summary>
		/// Gets or sets the suffix component of a contact's name.
		/// </summary>
		public string Suffix
		{
			get { return suffix;}
			set{suffix=value;}
		}

		/// <summary>
		/// Gets or sets the initials component of a contact's name.
		/// </summary>
		public string Initials
		{
			get { return initials;}
			set{initials=value;}
		}

		/// <summary>
		/// Gets or sets the full name component of a contact's name.
		/// </summary>
		public string FullName
		{
			get { return fullName;}
			set{fullName=value;}
		}

		/// <summary>
		/// Gets or sets the nickname component of a contact's name.
		/// </summary>
		public string Nickname
		{
			get { return nickname;}
			set{nickname=value;}
		}

		/// <summary>
		/// Gets or sets the first name of the Japanese phonetic representation of a contact's first name.
		/// </summary>
		public string YomiFirstName
		{
			get { return yomiFirstName;}
			set{yomiFirstName=value;}
		}

		/// <summary>
		/// Gets or sets the last name of the Japanese phonetic representation of a contact's last name.
		/// </summary>
		public string YomiLastName
		{
			get { return yomiLastName;}
			set{yomiLastName=value;}
		}

		/// <summary>
		/// Creates a new CompleteName instance.
		/// </summary>
		public CompleteName()
		{
		}

		internal CompleteName(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads child elements until the reader stands on the CompleteName end tag, or on
		/// CompleteName itself when it is empty, leaving the reader there. Children outside the
		/// types namespace, or with unknown names, are stepped over.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			while(true)
			{
				// ReadString consumes the text and leaves the reader on the child's end tag, so
				// the Read at the loop's end moves past it. A repeated child overwrites the
				// earlier value; an absent one leaves its field null.
				if(reader.IsStartElement() && reader.LocalName == "Title" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					title = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "FirstName" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					firstName = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "MiddleName" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					middleName = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "LastName" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					lastName = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "Suffix" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					suffix = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "Initials" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					initials = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "FullName" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					fullName = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "Nickname" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					nickname = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "YomiFirstName" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					yomiFirstName = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "YomiLastName" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					yomiLastName = reader.ReadString();
				}

				// This check runs on every pass, so an empty CompleteName element stops at once
				// without reading past it into the parent.
				if(reader.LocalName == "CompleteName" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					if(reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
					{
						break;
					}
				}
				
				// If the stream ends before the closing tag, the loop has no other exit; the loop
				// relies on well-formed input.
				reader.Read();
			}
		}

		/// <summary>
		/// Writes only fields that are not null, in a fixed order, with values escaped. An empty
		/// string still produces an empty element, so null and "" differ on the wire. With nothing
		/// set the output is an empty CompleteName pair.
		/// </summary>
		internal string ToXml()
		{
			// The t prefix is assumed to be declared by the enclosing request.
			string xml="<t:CompleteName>";

			if(title!=null)
			{
				xml+="<t:Title>"+Util.EscapeXml(title)+"</t:Title>";
			}

			if(firstName!=null)
			{
				xml+="<t:FirstName>"+Util.EscapeXml(firstName)+"</t:FirstName>";
			}

			if(middleName!=null)
			{
				xml+="<t:MiddleName>"+Util.EscapeXml(middleName)+"</t:MiddleName>";
			}

			if(lastName!=null)
			{
				xml+="<t:LastName>"+Util.EscapeXml(lastName)+"</t:LastName>";
			}

			if(suffix!=null)
			{
				xml+="<t:Suffix>"+Util.EscapeXml(suffix)+"</t:Suffix>";
			}

			if(initials!=null)
			{
				xml+="<t:Initials>"+Util.EscapeXml(initials)+"</t:Initials>";
			}

			if(fullName!=null)
			{
				xml+="<t:FullName>"+Util.EscapeXml(fullName)+"</t:FullName>";
			}

			if(nickname!=null)
			{
				xml+="<t:Nickname>"+Util.EscapeXml(nickname)+"</t:Nickname>";
			}

			if(yomiFirstName!=null)
			{
				xml+="<t:YomiFirstName>"+Util.EscapeXml(yomiFirstName)+"</t:YomiFirstName>";
			}

			if(yomiLastName!=null)
			{
				xml+="<t:YomiLastName>"+Util.EscapeXml(yomiLastName)+"</t:YomiLastName>";
			}

			xml+="</t:CompleteName>";

			return xml;
		}

		/// <summary>
		/// Returns a string that represents the current CompleteName.
		/// </summary>
		public override string ToString() 
		{
			// Only the first name is used for display; when it is null the type name is returned,
			// even if other parts are set.
			if(firstName!=null)
			{
				return firstName;
			}

			return base.ToString();
		}
	}
}
