using System.Xml;

namespace Independentsoft.Office.Spreadsheet.ExternalLinks
{
	/// <summary>  Represents a sheet name for external link.
	/// </summary>
	public class ExternalSheetName 
	{
		/// <summary>   Gets or sets the defined name.
		/// </summary>
		public string Name
		{
			get{return name;}
			set{name = value;}
		}

		private string name = null;

		/// <summary>  Default constructor.
		/// </summary>
		public ExternalSheetName()
		{
		}

		/// <summary>
		/// Reads only the val attribute; the loop just moves the reader to the end of the element.
		/// </summary>
		internal ExternalSheetName(InternalXmlReader reader)
		{
			Parse(reader);
		}

        private void Parse(InternalXmlReader reader)
		{
			string localName = "sheetName";

            name = reader.XmlReader.GetAttribute("val");
	
			while(true)
			{
				if(reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>  Creates a new external sheet name which is copy of the current external sheet name.
		/// </summary>
		/// <returns>  Returns a new ExternalSheetName.
		/// </returns>
		public ExternalSheetName Clone()
		{
			ExternalSheetName cloned = new ExternalSheetName();
			cloned.name = this.name;

			return cloned;
		}

		public override string ToString()
		{
			string start = "";

			// A null name writes a bare sheetName element with no val attribute, while an empty
			// string still writes val="".
			if(name != null)
			{
				start += " val=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			return "<sheetName" + start + "/>";
		}
	};
}
