using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a folder identifier.
	/// </summary>
	public class StandardFolderId : FolderId
	{
		/// <summary>
		/// A parameterless instance names the Inbox.
		/// </summary>
		private StandardFolder id = StandardFolder.Inbox;
		private Mailbox mailbox;

		/// <summary>
		/// Initializes a new instance of the StandardFolderId class
		/// </summary>
		public StandardFolderId()
		{
		}

		/// <summary>
		/// Initializes a new instance of the StandardFolderId class.
		/// </summary>
		/// <param name="id">The type of standard folder.</param>
		public StandardFolderId(StandardFolder id)
		{
			this.id         = id;
		}

		/// <summary>
		/// Initializes a new instance of the StandardFolderId class.
		/// </summary>
		/// <param name="id">The type of standard folder.</param>
		/// <param name="changeKey">The change key, if any, of the standard folder.</param>
		public StandardFolderId(StandardFolder id, string changeKey)
		{
			this.id         = id;
			this.changeKey  = changeKey;
		}

		/// <summary>
		/// Initializes a new instance of the StandardFolderId class
		/// </summary>
		/// <param name="id">The type of standard folder.</param>
		/// <param name="mailbox">The mailbox where the standard folder exists.</param>
		public StandardFolderId(StandardFolder id, Mailbox mailbox)
		{
			this.id         = id;
			this.mailbox    = mailbox;
		}

		/// <summary>
		/// Initializes a new instance of the StandardFolderId class.
		/// </summary>
		/// <param name="id">The type of standard folder.</param>
		/// <param name="changeKey">The change key, if any, of the standard folder.</param>
		/// <param name="mailbox">The mailbox where the standard folder exists.</param>
		public StandardFolderId(StandardFolder id, string changeKey, Mailbox mailbox)
		{
			this.id         = id;
			this.changeKey  = changeKey;
			this.mailbox    = mailbox;
		}

		internal StandardFolderId(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// The reader must be positioned on DistinguishedFolderId so that Id and ChangeKey are read
		/// from its attributes.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			changeKey = reader.GetAttribute("ChangeKey");
			string idAsString = reader.GetAttribute("Id");

			// A missing or empty Id keeps the Inbox default.
			if(idAsString != null && idAsString.Length > 0)
			{
				id = ExchangeEnumStrings.ParseStandardFolder(idAsString);
			}

			while(true)
			{
				// The nested Mailbox is parsed in place; the loop then continues until the end of
				// DistinguishedFolderId.
				if(reader.IsStartElement() && reader.LocalName == "Mailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					mailbox = new Mailbox(reader);
				}

				// A self-closing DistinguishedFolderId ends the loop at once, before any further
				// reads.
				if((reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement) && (reader.LocalName == "DistinguishedFolderId") && (reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types"))
				{
					break;
				}

				reader.Read();
			}
		}

		/// <summary>
		/// Writes ChangeKey only when it is non-null and Mailbox only when it is set. For example,
		/// Inbox with no key or mailbox gives an open and a close DistinguishedFolderId tag with
		/// only the Id attribute.
		/// </summary>
		internal override string ToXml()
		{
			string xml = "<t:DistinguishedFolderId Id=\"" + ExchangeEnumStrings.StandardFolderToString(id) + "\"";

			if(changeKey != null)
			{
				xml = xml + " ChangeKey=\"" + changeKey + "\"";
			}
			
			xml = xml + ">";

			if(mailbox != null)
			{
				xml = xml + mailbox.ToXml("t");
			}

			xml += @"</t:DistinguishedFolderId>";

			return xml;
		}

		/// <summary>
		/// Returns the name of the standard folder represented.
		/// </summary>
		public override string ToString() 
		{
			return ExchangeEnumStrings.StandardFolderToString(id);
		}
		
		/// <summary>
		/// Gets or sets the type of standard folder.
		/// </summary>
		public StandardFolder Id
		{
			get {return id;}
			set {id = value;}
		}
		
		/// <summary>
		/// Gets or sets the mailbox where the standard folder exists.
		/// </summary>
		public Mailbox Mailbox
		{
			get {return mailbox;}
			set {mailbox = value;}
		}
	}
}
