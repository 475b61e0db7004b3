/*
 * Reads and writes an oleLink element. Parse takes the progId attribute and gets the link target
 * from the reader's relationships, first by id and then by the externalLinkPath type. It then
 * collects each oleItem inside oleItems into Items. ToString rebuilds the element with an r:id
 * derived from the link by Util.MD5, and Clone copies both strings and clones every item.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.ExternalLinks
{
	/// <summary>  Represents a link to an OLE server.
	/// </summary>
	public class OleLink
	{
		/// <summary>  Represents a collection of items.
		/// </summary>
		public IList<OleItem> Items
		{
			get{return items;}			
		}

		/// <summary>  Gets or sets the programmatic identifier.
		/// </summary>
		public string ProgID
		{
			get{return progID;}
			set{progID = value;}
		}

		/// <summary>  Gets or sets link.		
		/// </summary>
		public string Link
		{
			get{return link;}
			set{link = value;}
		}

		/// <summary>
		/// Written back through Util.EncodeEscapeCharacters. When null, the progId attribute is
		/// omitted.
		/// </summary>
		private string progID = null;
		private string link = null;
		private IList<OleItem> items = new List<OleItem>();

		/// <summary>  Default constructor.
		/// </summary>
		public OleLink()
		{
		}

        /// <summary>
        /// Expects the reader on the oleLink start tag and leaves it on the matching end tag, or on
        /// the start tag if the element is empty.
        /// </summary>
        internal OleLink(InternalXmlReader reader)
		{
			Parse(reader);
		}

        private void Parse(InternalXmlReader reader)
		{
			string localName = "oleLink";

            progID = reader.XmlReader.GetAttribute("progId");

            string id = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

			if(reader.Relationship != null)
			{
				RelationshipItem relationshipItem = null;

				if(id != null && id.Length > 0)
				{	
					relationshipItem = reader.Relationship.Items[id];
				}
			
				// Used when the id is absent or the lookup returns null. The link stays null if
				// neither lookup gives an item.
				if(relationshipItem == null)
				{
					relationshipItem = reader.Relationship.Items.GetByType("http://schemas.openxmlformats.org/officeDocument/2006/relationships/externalLinkPath");
				}

				if(relationshipItem != null)
				{
					link = relationshipItem.Target;
				}
			}

			while(true)
			{
				// Only oleItems children are read. Any other child is passed over node by node by
				// the Read at the bottom of the loop.
				if(reader.XmlReader.IsStartElement("oleItems", Util.S))
				{
					while(true)
					{
						if(reader.XmlReader.IsStartElement("oleItem", Util.S))
						{
							// OleItem.Parse stops on its own end tag, or on its start tag if the
							// element is empty, so the Read below advances to the following node.
							OleItem item = new OleItem(reader);
							items.Add(item);
						}

						if(reader.XmlReader.LocalName == "oleItems" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
						{
							break;
						}

					    reader.XmlReader.Read();
					}
				}

				if(reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>  Creates a new OLE link which is copy of the current OLE link.
		/// </summary>
		/// <returns>  Returns a new OleLink.
		/// </returns>
		public OleLink Clone()
		{
			OleLink cloned = new OleLink();
			cloned.progID = this.progID;
			cloned.link = this.link;

			foreach(OleItem item in items)
			{
				cloned.items.Add(item.Clone());
			}

			return cloned;
		}

		public override string ToString()
		{
			string start = "";

			// As in ExternalWorkbook, the relationship id is rebuilt from the link rather than
			// taken from the id read in Parse.
			if(link != null)
			{
				start += " r:id=\"rId" + Util.MD5(link) + "\"";
			}

			if(progID != null)
			{
				start += " progId=\"" + Util.EncodeEscapeCharacters(progID) + "\"";
			}

			string xml = "<oleLink xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"" + start + ">";
			
			// An OleLink with no items writes no oleItems wrapper, so reading the output back
			// gives an empty Items list.
			if(items.Count > 0)
			{
				xml += "<oleItems>";

				for(int i = 0; i < items.Count; i++)
				{
					xml += items[i].ToString();
				}

				xml+="</oleItems>";
			}

			xml += "</oleLink>";

			return xml;
		}
	}
}
