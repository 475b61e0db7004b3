using System;
using System.Xml;
using System.Xml.Serialization;
using Independentsoft.Webdav;

namespace Independentsoft.Exchange
{
    /// <summary>
	/// Represents the mailbox for which the discovery search applies.
	/// </summary>
	public class UserMailbox
	{
		private string id;
		private bool isArchive;
	
		/// <summary>
		/// Initializes a new instance of the UserMailbox class.
		/// </summary>
		public UserMailbox()
		{
		}

		/// <summary>
		/// Initializes a new instance of the UserMailbox class with a specific id.
		/// </summary>
		/// <param name="id">The SMTP address of the mailbox.</param>
		public UserMailbox(string id)
		{
			this.id = id;
		}

		/// <summary>
		/// Initializes a new instance of the UserMailbox class with a specific id and is archive value.
		/// </summary>
		/// <param name="id">The SMTP address of the mailbox.</param>
		/// <param name="isArchive">A Boolean value that indicates whether the target mailbox is an archive mailbox.</param>
		public UserMailbox(string id, bool isArchive)
		{
			this.id = id;
			this.isArchive = isArchive;
		}

		internal UserMailbox(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			// A reply carries Id and IsArchive as attributes of the start element; they are read
			// before the loop moves off it.
			id = reader.GetAttribute("Id");
			string isArchiveAttribute = reader.GetAttribute("IsArchive");

			if (isArchiveAttribute != null && isArchiveAttribute.Length > 0)
			{
				isArchive = XmlConvert.ToBoolean(isArchiveAttribute);
			}

			while (true)
			{
				// The Id element sets the mailbox address; an empty element yields an empty
				// string.
				if (reader.IsStartElement() && reader.LocalName == "Id" && reader.NamespaceURI == NamespaceName.TYPES)
				{
					id = reader.ReadString();
				}
				else if (reader.IsStartElement() && (reader.LocalName == "IsArchive" && reader.NamespaceURI == NamespaceName.TYPES))
				{
					string tmp = reader.ReadString();

					// An empty IsArchive element leaves the flag false. Boolean.Parse accepts true
					// and false in any case and throws on any other text.
					if (tmp != null && tmp.Length > 0)
					{
						isArchive = Boolean.Parse(tmp);
					}
				}

				// Reads until the closing UserMailbox tag; a self-closing UserMailbox returns at
				// once.
				if (reader.LocalName == "UserMailbox" && reader.NamespaceURI == NamespaceName.TYPES)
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

				reader.Read();
			}
		}

		internal string ToXml()
		{
			// IsArchive is always written, as lowercase false or true, so the request states it
			// explicitly even when it is false.
			string isArchive = "<t:IsArchive>false</t:IsArchive>";

			if(this.isArchive)
			{
				isArchive = "<t:IsArchive>true</t:IsArchive>";
			}

			string xml = "<t:UserMailbox>" +
				         "<t:Id>" + Util.EscapeXml(id) + "</t:Id>" + 
				         isArchive + 
				         "</t:UserMailbox>";

			return xml;
		}

		/// <summary>
		/// Gets or sets the SMTP address of the mailbox.
		/// </summary>
		public string Id
		{
			get { return id; }
			set {  id = value; }
		}

		/// <summary>
		/// Gets or sets a Boolean value that indicates whether the target mailbox is an archive mailbox.
		/// </summary>
		public bool IsArchive
		{
			get { return isArchive; }
			set {  isArchive = value; }
		}
	}
}
