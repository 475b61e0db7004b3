/*
 * Represents a DDE link by its service and topic plus an ordered list of DdeItem entries. Parsing
 * reads the two attributes, then looks for a ddeItems wrapper and creates one DdeItem for each
 * ddeItem child, in document order. Clone deep-copies each item, and ToString writes the link back
 * with its items wrapped again.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.ExternalLinks
{
	public  class DdeLink
	{
		/// <summary>
		/// Items has no setter, so callers add or remove entries on this same list.
		/// </summary>
		private IList	<DdeItem>		items				= new List<DdeItem>();
		private string					service			    = null;
		private string					topic				= null;

		public DdeLink()
		{
		}

		internal DdeLink(XmlReader reader)
		{
			ParseDdeLink(reader);
		}

		public IList<DdeItem> Items
		{
			get{ return items;}
		}

		public string Service
		{
			get{return service;}
			set{service=value;}
		}

		public string Topic
		{
			get{return topic;}
			set{topic=value;}
		}

		private void ParseDdeLink(XmlReader reader)
		{
			service = reader.GetAttribute("ddeService");
			topic	= reader.GetAttribute("ddeTopic");
			
			// The outer loop only stops on a ddeLink node that is closing or empty. The
			// reader must therefore be inside such an element, or the loop runs to the end of
			// input.
			while (true)
			{
				if(reader.IsStartElement() && reader.LocalName == "ddeItems" && reader.NamespaceURI == Namespace.SpreadsheetMain)
				{
					// The inner loop consumes the ddeItems wrapper up to its end tag, or stops at
					// once when the wrapper is empty. Control then returns to the outer check for
					// the end of ddeLink.
					while (true)
					{
						if(reader.IsStartElement() && reader.LocalName == "ddeItem" && reader.NamespaceURI == Namespace.SpreadsheetMain)
						{
							DdeItem ddeItem = new DdeItem(reader);
							items.Add(ddeItem);
						}

						if (reader.LocalName == "ddeItems" && reader.NamespaceURI == Namespace.SpreadsheetMain)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
							{
								break;
							}
						}

						reader.Read();	
					}
					
				}

				if (reader.LocalName == "ddeLink" && reader.NamespaceURI == Namespace.SpreadsheetMain)
				{
					if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();	
			}			
		}

		public DdeLink Clone()
		{
			DdeLink cloneDdeLink = new DdeLink();

			foreach(DdeItem item in items)
			{
				cloneDdeLink.items.Add(item.Clone());
			}
			
			cloneDdeLink.service	 = service;
			cloneDdeLink.topic		 = topic;
		
			return cloneDdeLink;
		}
		
		public override string ToString()
		{
			string attributes = "";

			if(service != null)
			{
				attributes += " ddeService=\"" + Util.EncodeXml(service) + "\"";
			}
			
			if(topic != null)
			{
				attributes += " ddeTopic=\"" + Util.EncodeXml(topic) + "\"";
			}	

			string xml = "<a:ddeLink" + attributes + ">";

			// With no items the ddeItems wrapper is left out, so an empty list gives only the open
			// and close ddeLink tags.
			if(items.Count > 0)
			{
				xml += "<a:ddeItems>";
				
				for(int i = 0; i < items.Count; i++)
				{
					xml += items[i].ToString();				
				}

				xml += "</a:ddeItems>";
			}

			xml += "</a:ddeLink>";

			return xml;
		}		
	}
}
