using System.Xml;
using System.Xml.Serialization;
using Independentsoft.Webdav;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents an entity that uniquely identifies a user.
	/// </summary>
	public class UserId
	{
		private string sid;
		private string primarySmtpAddress;
		private string displayName;
		/// <summary>
		/// None means no standard user was given; ToXml leaves out the StandardUser element for
		/// this value.
		/// </summary>
		private StandardUser standardUser = StandardUser.None;

		/// <summary>
		/// Initializes a new instance of the UserId class.
		/// </summary>
		public UserId()
		{
		}

		/// <summary>
		/// Initializes a new instance of the UserId class with a specific primary SMTP address.
		/// </summary>
		/// <param name="primarySmtpAddress">A specific primary SMTP address.</param>
		public UserId(string primarySmtpAddress)
		{
			this.primarySmtpAddress = primarySmtpAddress;
		}

		/// <summary>
		/// Initializes a new instance of the UserId class with a specific primary SMTP address and display name.
		/// </summary>
		/// <param name="primarySmtpAddress">A specific primary SMTP address.</param>
		/// <param name="displayName">A specific display name.</param>
		public UserId(string primarySmtpAddress, string displayName)
		{
			this.primarySmtpAddress = primarySmtpAddress;
			this.displayName = displayName;
		}

		/// <summary>
		/// Initializes a new instance of the UserId class with a standard user.
		/// </summary>
		/// <param name="standardUser">A specific standard user.</param>
		public UserId(StandardUser standardUser)
		{
			this.standardUser = standardUser;
		}

		internal UserId(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads SID, PrimarySmtpAddress, DisplayName and StandardUser from the reader's current
		/// position until the closing UserId tag; elements that are absent keep their existing
		/// values.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "SID" && reader.NamespaceURI == NamespaceName.TYPES)
				{
					sid = reader.ReadString();
				}
				else if (reader.IsStartElement() && (reader.LocalName == "PrimarySmtpAddress" && reader.NamespaceURI == NamespaceName.TYPES))
				{
					primarySmtpAddress = reader.ReadString();
				}
				else if (reader.IsStartElement() && (reader.LocalName == "DisplayName" && reader.NamespaceURI == NamespaceName.TYPES))
				{
					displayName = reader.ReadString();
				}
				else if (reader.IsStartElement() && (reader.LocalName == "StandardUser" && reader.NamespaceURI == NamespaceName.TYPES))
				{
					string tmp = reader.ReadString();

					// An empty StandardUser element leaves the value at None instead of being
					// passed to the enum parser.
					if (tmp != null && tmp.Length > 0)
					{
						standardUser = EnumUtil.ParseStandardUser(tmp);
					}
				}

				if (reader.LocalName == "UserId" && reader.NamespaceURI == NamespaceName.TYPES)
				{
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					else if (reader.IsEmptyElement)
					{
						return;
					}
				}

				// Advances only after both checks, so the end tag test also sees the node that
				// ReadString stopped on.
				reader.Read();
			}
		}

		/// <summary>
		/// Each child element is written only when it is set, in the fixed order SID,
		/// PrimarySmtpAddress, DisplayName, StandardUser.
		/// </summary>
		internal string ToXml()
		{
			string xml = "<t:UserId>";

			if (sid != null)
			{
				xml += "<t:SID>" + Util.EscapeXml(sid) + "</t:SID>";
			}
			
			if (primarySmtpAddress != null)
			{
				xml += "<t:PrimarySmtpAddress>" + Util.EscapeXml(primarySmtpAddress) + "</t:PrimarySmtpAddress>";
			}
			
			if (displayName != null)
			{
				xml += "<t:DisplayName>" + Util.EscapeXml(displayName) + "</t:DisplayName>";
			}
			
			if (standardUser != StandardUser.None)
			{
				xml += "<t:StandardUser>" + EnumUtil.ParseStandardUser(standardUser) + "</t:StandardUser>";
			}
			
			xml += "</t:UserId>";

			return xml;
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			// Falls back to the type name when there is no display name, even if an address is
			// set.
			if (displayName != null)
			{
				return displayName;
			}

			return base.ToString();
		}

		/// <summary>
		/// Gets or sets a security identifier (SID) for the persona. 
		/// </summary>
		public string Sid
		{
			get { return sid; }
			set {  sid = value; }
		}

		/// <summary>
		/// Gets or sets the primary SMTP address of the persona for which you got availability data.
		/// </summary>
		public string PrimarySmtpAddress
		{
			get { return primarySmtpAddress; }
			set {  primarySmtpAddress = value; }
		}

		/// <summary>
		/// Gets or sets the display name. 
		/// </summary>
		public string DisplayName
		{
			get { return displayName; }
			set {  displayName = value; }
		}

		/// <summary>
		/// Gets or sets a standard user. 
		/// </summary>
		public StandardUser StandardUser
		{
			get { return standardUser; }
			set {  standardUser = value; }
		}
	}
}
