using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Tables
{
	/// <summary>
	/// Represents specific mapping information about an XML element for a table column. 
	/// </summary>
	public class XmlColumnProperties
	{
		/// <summary>
		/// Sentinel values mark "not set": -1 for mapID and None for type keep those attributes out
		/// of ToString, so a parsed element round-trips without gaining attributes.
		/// </summary>
		private bool denormalized;
		private int mapID							= -1;		
		private XmlDataType type					= XmlDataType.None;
		private string xPath;
		
		/// <summary>
		/// Initializes a new instance of the XmlColumnProperties class.
		/// </summary>
		public XmlColumnProperties()
		{
		}

		internal XmlColumnProperties(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads attributes while the reader is on the start tag, then advances until the matching
		/// end tag or the empty element itself, leaving the reader on the last node of xmlColumnPr.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string endName										= "xmlColumnPr";

			xPath												= reader.XmlReader.GetAttribute("xpath");

			string denormalizedValue							= reader.XmlReader.GetAttribute("denormalized");
			string mapIDValue									= reader.XmlReader.GetAttribute("mapId");
			string typeValue									= reader.XmlReader.GetAttribute("xmlDataType");

			if(denormalizedValue != null && denormalizedValue.Length > 0)
			{
				denormalized									= SpreadsheetEnumUtil.ParseBoolean(denormalizedValue); 
			}

			// Int32.Parse throws on a non-numeric or out-of-range mapId; an absent or empty
			// attribute leaves mapID at -1.
			if(mapIDValue != null && mapIDValue.Length > 0)
			{
				mapID											= Int32.Parse(mapIDValue); 
			}

			if(typeValue != null && typeValue.Length > 0)
			{
				type											= SpreadsheetEnumUtil.ParseXmlDataType(typeValue); 
			}

			// The test uses LocalName plus namespace, so a same-named element in another namespace
			// does not end the loop. If the end tag is never reached, the loop keeps calling Read
			// past end of input.
			while(true)
			{
				if(reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == Util.S &&
				   (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		public XmlColumnProperties Clone()
		{
			return new XmlColumnProperties{denormalized = denormalized, mapID = mapID, type = type, xPath = xPath};
		}

		/// <summary>
		/// Converts the value of this instance to its equivalent string representation.
		/// </summary>
		public override string ToString()
		{
			string info = "";

			// A MapID of -1 or below is never written, so a negative map identifier cannot be
			// stored this way.
			if(mapID > -1)
			{
				info += " mapId=\"" + mapID +"\"";
			}

			if(xPath != null)
			{
				// The xpath is escaped because it is placed inside a double-quoted attribute.
				info += " xpath=\"" + Util.EncodeEscapeCharacters(xPath) +"\"";
			}

			if(denormalized)
			{
				info += " denormalized=\"1\"";
			}

			if(type != XmlDataType.None)
			{
				info += " xmlDataType=\"" + SpreadsheetEnumUtil.ParseXmlDataType(type) +"\"";
			}

			return "<xmlColumnPr" + info + "/>";
		}

		/// <summary>
		/// Exact comparison against ToString output with no attributes set, which lets callers skip
		/// writing an empty element.
		/// </summary>
		internal static bool IsEmpty(string value)
		{
			if(value == "<xmlColumnPr/>")
			{
				return true;
			}

            return false;
		}

		/// <summary>
		/// Gets or sets a Boolean value that determines whether data in this mapped cell is denormalized.
		/// </summary>
		public bool Denormalized
		{
			get
			{
				return denormalized;
			}
			set
			{
				this.denormalized = value;
			}
		}

		/// <summary>
		/// Gets or sets the related XML Map's identifier.
		/// </summary>
		public int MapID
		{
			get
			{
				return mapID;
			}
			set
			{
				this.mapID = value;
			}
		}

		/// <summary>
		/// Gets or sets a XmlDataType type.
		/// </summary>
		public XmlDataType Type
		{
			get
			{
				return type;
			}
			set
			{
				this.type = value;
			}
		}

		/// <summary>
		/// Gets or sets a XPath property.
		/// </summary>
		public String XPath
		{
			get
			{
				return xPath;
			}
			set
			{
				this.xPath = value;
			}
		}
	}
}
