using System.Xml;

namespace Independentsoft.Office.Spreadsheet.ExternalLinks
{
	/// <summary>  Represents a OLE item for external ole link.
	/// </summary>
	public class OleItem
	{
		/// <summary>  Gets or sets the values.
		/// </summary>
		public DdeValues Values
		{
			get{return values;}
			set{values = value;}
		}

		/// <summary>   Gets or sets the name.
		/// </summary>
		public string Name
		{
			get{return name;}
			set{name = value;}
		}

		public bool Advise
		{
			get{return advise;}
			set{advise = value;}
		}

		public bool Ole
		{
			get{return ole;}
			set{ole = value;}
		}

		/// <summary>  If true then cached picture will be displayed for this oleItem.
		/// </summary>
		public bool IsImage
		{
			get{return isImage;}
			set{isImage = value;}
		}

		private bool advise = false;
		
		private string name = null;
		private bool ole = false;

		private bool isImage = false;

		private DdeValues values = null;

		/// <summary>  Default constructor.
		/// </summary>
		public OleItem()
		{
		}

		/// <summary>
		/// Expects the reader on the oleItem start element; the values child, when present, is
		/// parsed by DdeValues.
		/// </summary>
		internal OleItem(InternalXmlReader reader)
		{
			Parse(reader);
		}

        private void Parse(InternalXmlReader reader)
		{
			string localName = "oleItem";

            name = reader.XmlReader.GetAttribute("name");

            string adviseValue = reader.XmlReader.GetAttribute("advise");
            string oleValue = reader.XmlReader.GetAttribute("ole");

			string preferPicValue = reader.XmlReader.GetAttribute("preferPic");

			if(adviseValue != null && adviseValue.Length > 0)
			{
				advise = SpreadsheetEnumUtil.ParseBoolean(adviseValue);
			}

			if(oleValue != null && oleValue.Length > 0)
			{
				ole = SpreadsheetEnumUtil.ParseBoolean(oleValue);
			}

			if(preferPicValue != null && preferPicValue.Length > 0)
			{
				// The XML attribute preferPic is exposed as IsImage.
				isImage = SpreadsheetEnumUtil.ParseBoolean(preferPicValue);
			}
			
			while(true)
			{
				if(reader.XmlReader.IsStartElement("values", Util.S))
				{
					values = new DdeValues(reader.XmlReader);
				}

				if(reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>  Creates a new OLE item which is copy of the current OLE item.
		/// </summary>
		/// <returns>  Returns a new OleItem.
		/// </returns>
		public OleItem Clone()
		{
            // Values is cloned too, so the clone writes the same values element.
            OleItem cloned = new OleItem();
			cloned.values = values != null ? values.Clone() : null;
			cloned.advise = this.advise;
			cloned.name = this.name;
			cloned.ole = this.ole;

			cloned.isImage = this.isImage;

			return cloned;
		}

		public override string ToString()
		{
			string start = "";

			if(name != null)
			{
				start += " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			if(ole)
			{
				start += " ole=\"1\"";
			}

			if(advise)
			{
				start += " advise=\"1\"";
			}

			if(isImage)
			{
				start += " preferPic=\"1\"";
			}

			// The element is always written with an end tag, even when it has no values.
			string xml = "<oleItem" + start + ">";

			if(values != null)
			{
				xml += values.ToString();
			}

			xml += "</oleItem>";

			return xml;
		}
	}
}
