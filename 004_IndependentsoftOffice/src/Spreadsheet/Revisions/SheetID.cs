/*
 * Wraps the integer val attribute of a sheetId element, reading it from the reader's current
 * element and writing it back as a self-closing sheetId element.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
	public class SheetID
	{
		private int id = -1;
		
		public SheetID()
		{
		}

		internal SheetID(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string endElementName = "sheetId";
		
			string idString = reader.XmlReader.GetAttribute("val");
			
			if(idString != null && idString.Length > 0)
			{
				id = int.Parse(idString);
			}
			
			while(true)
			{
				if(reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))break;
			
				reader.XmlReader.Read();
			}
		}

		public SheetID Clone()
		{
			return new SheetID {id = id};
		}

		public override string ToString()
		{
			string attributes = "";

			// -1 means unset, so an ID of -1, or any negative value, gives <sheetId/> with no val;
			// an ID of 0 gives val="0".
			if(id > -1)
			{
				attributes += " val=\"" + id.ToString() + "\"";
			}

			return "<sheetId" + attributes + "/>";
		}

		public int ID
		{
			get{ return id;}
			set{ this.id=value;}
		}
	}
}
