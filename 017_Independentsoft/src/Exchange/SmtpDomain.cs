using System;
using System.Xml;
using Independentsoft.Webdav;


namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents an SMTP email domain controlled by the organization.
	/// </summary>
	public class SmtpDomain
	{
		private string name;
		private bool includeSubdomains;

		private SmtpDomain()
		{
		}

		internal SmtpDomain(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// The reader must be positioned on the Domain element so that its attributes can be read
		/// first.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			name = reader.GetAttribute("Name");
			string includeSubdomainsAsString = reader.GetAttribute("IncludeSubdomains");

			// A missing or empty attribute leaves IncludeSubdomains false.
			if(includeSubdomainsAsString != null && includeSubdomainsAsString.Length > 0)
			{
				includeSubdomains = Boolean.Parse(includeSubdomainsAsString);
			}

			// Advances until the end of Domain, or stops at once if Domain is self-closing.
			while(true)
			{
				if((reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement) && (reader.LocalName == "Domain") && (reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types"))
				{
					break;
				}

				reader.Read();
			}
		}

		/// <summary>
		/// Gets the name of the SMTP domain.
		/// </summary>
		public string Name
		{
			get {return name;}
		}

		/// <summary>
		/// Gets whether to include subdomains of the SMTP domain.
		/// </summary>
		public bool IncludeSubdomains
		{
			get {return includeSubdomains;}
		}
	}
}
