/*
 * Reads and writes the externalBook element of an external link. Parse takes the link target from
 * the reader's relationships, then walks the XML and fills three lists (defined names, cached
 * sheet data and sheet names), with each child type parsing its own element. ToString writes them
 * back in a fixed order and builds an r:id from the link. Clone copies the link and calls Clone on
 * every child in the three lists.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.ExternalLinks
{
	/// <summary>  Represents a workbook for external link.
	/// </summary>
	public class ExternalWorkbook
	{
		/// <summary>  Represents a collection of defined names.
		/// </summary>
		public IList<ExternalDefinedName> DefinedNames
		{
			get{return definedNames;}			
		}


		/// <summary>  Represents a collection of sheet data.
		/// </summary>
		public IList<ExternalSheetData> SheetDataSet
		{
			get{return sheetDataSet;}			
		}


		/// <summary>  Represents a collection of sheet names.
		/// </summary>
		public IList<ExternalSheetName> SheetNames
		{
			get{return sheetNames;}			
		}

		/// <summary>  Gets or sets link.		
		/// </summary>
		public string Link
		{
			get{return link;}
			set{link = value;}
		}

		/// <summary>
		/// Target of the resolved relationship. It stays null when the reader has no relationships
		/// or none matches, and ToString then writes no r:id attribute.
		/// </summary>
		private string link = null;

		private IList<ExternalDefinedName> definedNames = new List<ExternalDefinedName>();

		private IList<ExternalSheetData> sheetDataSet = new List<ExternalSheetData>();

		private IList<ExternalSheetName> sheetNames = new List<ExternalSheetName>();

		/// <summary>  Default constructor.
		/// </summary>
		public ExternalWorkbook()
		{
		}

		/// <summary>
		/// The reader must be on the externalBook start tag. On return it sits on that element's
		/// end tag, or still on the start tag if the element is empty.
		/// </summary>
		internal ExternalWorkbook(InternalXmlReader reader)
		{
			Parse(reader);
		}

        private void Parse(InternalXmlReader reader)
		{
			string localName = "externalBook";

            // The relationship id is read from the relationships namespace, not from the
            // spreadsheet namespace used for the child elements.
            string id = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

			if(reader.Relationship != null)
			{
				RelationshipItem relationshipItem = null;

				if(id != null && id.Length > 0)
				{
					relationshipItem = reader.Relationship.Items[id];
				}
			
				// Fallback for when the id attribute is missing or empty, or the lookup by id
				// yields null: an item of the externalLinkPath type is taken instead.
				if(relationshipItem == null)
				{
					relationshipItem = reader.Relationship.Items.GetByType("http://schemas.openxmlformats.org/officeDocument/2006/relationships/externalLinkPath");
				}

				if(relationshipItem != null)
				{
					link = relationshipItem.Target;
				}
			}
			
			// Sections may come in any order. Each branch consumes its section up to the section's
			// closing tag, and the Read at the bottom of this loop then steps past it.
			while(true)
			{
				if(reader.XmlReader.IsStartElement("definedNames", Util.S))
				{
					// Ends on the definedNames end tag. For an empty definedNames element it ends
					// at once, because IsEmptyElement already holds on the start tag.
					while(true)
					{
						if(reader.XmlReader.IsStartElement("definedName", Util.S))
						{
							// ExternalDefinedName is given the raw XmlReader, while sheet data and
							// sheet names are given the wrapper reader, which also exposes the
							// relationships.
							ExternalDefinedName item = new ExternalDefinedName(reader.XmlReader);
							definedNames.Add(item);
						}

						if(reader.XmlReader.LocalName == "definedNames" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
						{
							break;
						}

					    reader.XmlReader.Read();
					}
				}
				else if(reader.XmlReader.IsStartElement("sheetDataSet", Util.S))
				{
					while(true)
					{
						if(reader.XmlReader.IsStartElement("sheetData", Util.S))
						{
							// ExternalSheetData.Parse leaves the reader on the sheetData end tag,
							// so the Read below moves on to the next node.
							ExternalSheetData item = new ExternalSheetData(reader);
							sheetDataSet.Add(item);
						}

						if(reader.XmlReader.LocalName == "sheetDataSet" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
						{
							break;
						}

						reader.XmlReader.Read();
					}
				}
				else if(reader.XmlReader.IsStartElement("sheetNames", Util.S))
				{
					while(true)
					{
						if(reader.XmlReader.IsStartElement("sheetName", Util.S))
						{
							ExternalSheetName item = new ExternalSheetName(reader);
							sheetNames.Add(item);
						}

						if(reader.XmlReader.LocalName == "sheetNames" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
						{
							break;
						}

						reader.XmlReader.Read();
					}
				}

				// Stops on the externalBook end tag, or on the start tag itself when the element
				// is empty, so an empty externalBook yields empty lists.
				if(reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>  Creates a new external workbook which is copy of the current external workbook.
		/// </summary>
		/// <returns>  Returns a new ExternalWorkbook.
		/// </returns>
		public ExternalWorkbook Clone()
		{
			ExternalWorkbook cloned = new ExternalWorkbook();
			cloned.link = this.link;

			foreach(ExternalDefinedName globalDefinedName in definedNames)
			{
				cloned.definedNames.Add(globalDefinedName.Clone());
			}
		
			foreach(ExternalSheetData sheetData in sheetDataSet)
			{
				cloned.sheetDataSet.Add(sheetData.Clone());
			}

			foreach(ExternalSheetName sheetName in sheetNames)
			{
				cloned.sheetNames.Add(sheetName.Clone());
			}

			return cloned;
		}

		public override string ToString()
		{
			string start = "";

			// The r:id is made from Util.MD5 of the link with an rId prefix. The id read in Parse
			// is not stored.
			if(link != null)
			{
				start += " r:id=\"rId" + Util.MD5(link) + "\"";
			}

			string xml = "<externalBook xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"" + start + ">";

			// Output order is always sheetNames, then definedNames, then sheetDataSet, whatever
			// order they were read in. A list with no entries writes no wrapper element.
			if(sheetNames.Count > 0)
			{
				xml += "<sheetNames>";

				for(int i = 0; i < sheetNames.Count; i++)
				{
					xml += sheetNames[i].ToString();
				}

				xml+="</sheetNames>";
			}

			if(definedNames.Count > 0)
			{
				xml += "<definedNames>";

				for(int i = 0; i < definedNames.Count; i++)
				{
					xml += definedNames[i].ToString();
				}

				xml+="</definedNames>";
			}

			if(sheetDataSet.Count > 0)
			{
				xml += "<sheetDataSet>";

				for(int i = 0; i < sheetDataSet.Count; i++)
				{
					xml += sheetDataSet[i].ToString();
				}

				xml+="</sheetDataSet>";
			}

			xml += "</externalBook>";

			return xml;
		}
	}
}
