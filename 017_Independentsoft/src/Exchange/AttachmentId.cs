/*
 * Holds an attachment's id plus the optional id and change key of the item that contains it. The
 * values are set by the constructors or read from the attributes of an AttachmentId XML element.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
	public class AttachmentId
	{
		private string id;
		private string rootItemId;
		private string rootItemChangeKey;

		public AttachmentId()
		{
		}

		public AttachmentId(string id)
		{
			this.id = id;
		}

		public AttachmentId(string id, string rootItemId)
		{
			this.id = id;
			this.rootItemId = rootItemId;
		}

		public AttachmentId(string id, string rootItemId, string rootItemChangeKey)
		{
			this.id = id;
			this.rootItemId = rootItemId;
			this.rootItemChangeKey = rootItemChangeKey;
		}

		internal AttachmentId(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Expects the reader to sit on the AttachmentId start element, and a missing attribute
		/// leaves its field null. It then reads forward until the matching end element in the types
		/// namespace. It stops at once when the element is self-closing, because an empty element
		/// produces no end node.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			id = reader.GetAttribute("Id");
			rootItemId = reader.GetAttribute("RootItemId");
			rootItemChangeKey = reader.GetAttribute("RootItemChangeKey");

			while (!(reader.LocalName == "AttachmentId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.NodeType == XmlNodeType.EndElement))
			{
				if (reader.LocalName == "AttachmentId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.IsEmptyElement)
				{
					break;
				}

				reader.Read();
			}
		}

		/// <summary>
		/// When no id is set, falls back to object's default, the type's full name.
		/// </summary>
		public override string ToString()
		{
			if (id != null)
			{
				return id;
			}

			return base.ToString();
		}

		public string Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		public string RootItemId
		{
			get
			{
				return rootItemId;
			}
			set
			{
				rootItemId = value;
			}
		}

		public string RootItemChangeKey
		{
			get
			{
				return rootItemChangeKey;
			}
			set
			{
				rootItemChangeKey = value;
			}
		}
	}
}
