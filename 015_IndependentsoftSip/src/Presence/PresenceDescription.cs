using System;
using System.IO;
using System.Text;
using System.Xml;

namespace Independentsoft.Sip.Presence
{
	/// <summary>
	/// A presence document (PIDF, RFC 3863) for one presentity with one tuple: its basic status,
	/// an optional contact address and an optional note. ToString gives the XML body that
	/// PublishEventState and ModifyEventState send.
	/// </summary>
	public class PresenceDescription
	{
		private const string PidfNamespace = "urn:ietf:params:xml:ns:pidf";

		private string entity;
		private string tupleID = "t" + SipText.NextRandom();
		private BasicStatus status = BasicStatus.None;
		private string contact;
		private string note;

		public PresenceDescription()
		{
		}

		public PresenceDescription(string entity, BasicStatus status)
		{
			this.entity = entity;
			this.status = status;
		}

		/// <summary>
		/// Reads the presentity and the first tuple of a PIDF document.
		/// </summary>
		public static PresenceDescription Parse(string presence)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(presence);

			XmlNamespaceManager names = new XmlNamespaceManager(document.NameTable);
			names.AddNamespace("p", PidfNamespace);

			PresenceDescription value = new PresenceDescription();
			value.entity = document.DocumentElement.GetAttribute("entity");

			XmlElement tuple = (XmlElement)document.SelectSingleNode("/p:presence/p:tuple", names);

			if (tuple != null)
			{
				value.tupleID = tuple.GetAttribute("id");

				XmlNode basic = tuple.SelectSingleNode("p:status/p:basic", names);
				value.status = SipEnumConverter.ParseBasicStatus(basic != null ? basic.InnerText.Trim() : null);

				XmlNode contactNode = tuple.SelectSingleNode("p:contact", names);
				value.contact = contactNode != null ? contactNode.InnerText.Trim() : null;
			}

			XmlNode noteNode = document.SelectSingleNode("/p:presence/p:note", names);
			value.note = noteNode != null ? noteNode.InnerText : null;

			return value;
		}

		public override string ToString()
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Encoding = new UTF8Encoding(false);
			settings.Indent = true;

			using (MemoryStream stream = new MemoryStream())
			{
				using (XmlWriter writer = XmlWriter.Create(stream, settings))
				{
					writer.WriteStartDocument();
					writer.WriteStartElement("presence", PidfNamespace);
					writer.WriteAttributeString("entity", entity);
					writer.WriteStartElement("tuple", PidfNamespace);
					writer.WriteAttributeString("id", tupleID);
					writer.WriteStartElement("status", PidfNamespace);

					if (status != BasicStatus.None)
					{
						writer.WriteElementString("basic", PidfNamespace, SipEnumConverter.FormatBasicStatus(status));
					}

					writer.WriteEndElement();

					if (contact != null)
					{
						writer.WriteElementString("contact", PidfNamespace, contact);
					}

					writer.WriteEndElement();

					if (note != null)
					{
						writer.WriteElementString("note", PidfNamespace, note);
					}

					writer.WriteEndElement();
					writer.WriteEndDocument();
				}

				return Encoding.UTF8.GetString(stream.ToArray());
			}
		}

		/// <summary>
		/// Gets or sets the presentity URI, e.g. "sip:alice@example.com".
		/// </summary>
		public string Entity
		{
			get { return entity; }
			set { entity = value; }
		}

		public string TupleID
		{
			get { return tupleID; }
			set { tupleID = value; }
		}

		public BasicStatus Status
		{
			get { return status; }
			set { status = value; }
		}

		public string Contact
		{
			get { return contact; }
			set { contact = value; }
		}

		public string Note
		{
			get { return note; }
			set { note = value; }
		}
	}
}
