/*
 * Holds a list style for DrawingML text: one set of default paragraph properties, nine per-level
 * sets and an optional raw extension list. The internal constructor reads these from an
 * OfficeReader positioned at an lstStyle element and stops at its end. Clone copies them deeply,
 * and ToString writes back the non-empty sets in a fixed order, then the extension list and the
 * closing lstStyle tag. Every properties field starts as an empty TextParagraphProperties, so
 * levels missing from the input can still be edited through the read-only getters.
 */
namespace Independentsoft.Office.Drawing
{
	public class TextListStyle
	{
		/// <summary>
		/// Raw inner XML of the extLst element, kept unparsed and written back verbatim; while it
		/// is null, no extLst element is written.
		/// </summary>
		private string extensionListXml;

		/// <summary>
		/// Each slot starts as an empty object, so ToString and the getters never meet null when
		/// the source XML omits that level.
		/// </summary>
		private TextParagraphProperties defaultParagraphStyle = new TextParagraphProperties();
		private TextParagraphProperties listLevel1TextStyle   = new TextParagraphProperties();
		private TextParagraphProperties listLevel2TextStyle   = new TextParagraphProperties();
		private TextParagraphProperties listLevel3TextStyle   = new TextParagraphProperties();
		private TextParagraphProperties listLevel4TextStyle   = new TextParagraphProperties();
		private TextParagraphProperties listLevel5TextStyle   = new TextParagraphProperties();
		private TextParagraphProperties listLevel6TextStyle   = new TextParagraphProperties();
		private TextParagraphProperties listLevel7TextStyle   = new TextParagraphProperties();
		private TextParagraphProperties listLevel8TextStyle   = new TextParagraphProperties();
		private TextParagraphProperties listLevel9TextStyle   = new TextParagraphProperties();
	

		public TextListStyle()
		{

		}

		/// <summary>
		/// Leaves the reader on the closing lstStyle tag, or on the lstStyle element itself if that
		/// element is self-closing.
		/// </summary>
		internal TextListStyle(OfficeReader reader)
		{
			Parse(reader);
		}

		private void Parse(OfficeReader reader)
		{
			// Walks the nodes one at a time and hands each recognised child to a
			// TextParagraphProperties constructor along with its own tag name; the Read at the
			// bottom passes over anything else. If a child appears twice, the later one replaces
			// the earlier.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "defPPr" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain)
				{
					defaultParagraphStyle = new TextParagraphProperties(reader, "defPPr");
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lvl1pPr" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain)
				{
					listLevel1TextStyle = new TextParagraphProperties(reader, "lvl1pPr");
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lvl2pPr" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain)
				{
					listLevel2TextStyle = new TextParagraphProperties(reader, "lvl2pPr");
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lvl3pPr" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain)
				{
					listLevel3TextStyle = new TextParagraphProperties(reader, "lvl3pPr");
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lvl4pPr" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain)
				{
					listLevel4TextStyle = new TextParagraphProperties(reader, "lvl4pPr");
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lvl5pPr" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain)
				{
					listLevel5TextStyle = new TextParagraphProperties(reader, "lvl5pPr");
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lvl6pPr" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain)
				{
					listLevel6TextStyle = new TextParagraphProperties(reader, "lvl6pPr");
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lvl7pPr" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain)
				{
					listLevel7TextStyle = new TextParagraphProperties(reader, "lvl7pPr");
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lvl8pPr" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain)
				{
					listLevel8TextStyle = new TextParagraphProperties(reader, "lvl8pPr");
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lvl9pPr" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain)
				{
					listLevel9TextStyle = new TextParagraphProperties(reader, "lvl9pPr");
				}
				else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain)
				{
					if (reader.XmlReader.IsStartElement())
					{
						// Skip and ReadInnerXml both move the reader past the whole extLst
						// element, so an empty element leaves extensionListXml unchanged and a
						// non-empty one stores its children as text.
						if (reader.XmlReader.IsEmptyElement)
						{
							reader.XmlReader.Skip();
						}
						else
						{
							extensionListXml = reader.XmlReader.ReadInnerXml();
						}

						// The reader already stands on the node after extLst, so going on to the
						// Read below would skip that node, which could be the next level or the
						// closing lstStyle tag.
						continue;
					}
				}

				// Stops at the closing lstStyle tag, or at once for a self-closing element such as
				// <a:lstStyle/>, which has no end tag to wait for.
				if (reader.XmlReader.LocalName == "lstStyle" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Builds a deep copy: each properties object is cloned, so edits to the copy's levels do
		/// not reach this instance.
		/// </summary>
		public TextListStyle Clone()
		{
			TextListStyle textListStyle = new TextListStyle();

			if (defaultParagraphStyle != null)
			{
				textListStyle.defaultParagraphStyle = defaultParagraphStyle.Clone();
			}

			if (listLevel1TextStyle != null)
			{
				textListStyle.listLevel1TextStyle = listLevel1TextStyle.Clone();
			}

			if (listLevel2TextStyle != null)
			{
				textListStyle.listLevel2TextStyle = listLevel2TextStyle.Clone();
			}

			if (listLevel3TextStyle != null)
			{
				textListStyle.listLevel3TextStyle = listLevel3TextStyle.Clone();
			}

			if (listLevel4TextStyle != null)
			{
				textListStyle.listLevel4TextStyle = listLevel4TextStyle.Clone();
			}

			if (listLevel5TextStyle != null)
			{
				textListStyle.listLevel5TextStyle = listLevel5TextStyle.Clone();
			}

			if (listLevel6TextStyle != null)
			{
				textListStyle.listLevel6TextStyle = listLevel6TextStyle.Clone();
			}

			if (listLevel7TextStyle != null)
			{
				textListStyle.listLevel7TextStyle = listLevel7TextStyle.Clone();
			}

			if (listLevel8TextStyle != null)
			{
				textListStyle.listLevel8TextStyle = listLevel8TextStyle.Clone();
			}

			if (listLevel9TextStyle != null)
			{
				textListStyle.listLevel9TextStyle = listLevel9TextStyle.Clone();
			}

			// Strings are immutable, so sharing the reference is enough.
			textListStyle.extensionListXml = extensionListXml;

			return textListStyle;
		}

		/// <summary>
		/// Serializes each slot with its own tag name and keeps it only when
		/// TextParagraphProperties.IsEmpty does not flag it, so an untouched level adds nothing.
		/// The output order is fixed (defPPr, lvl1pPr to lvl9pPr, extLst) whatever order the input
		/// had. The string starts with the first child and ends with the closing lstStyle tag, with
		/// no opening lstStyle tag.
		/// </summary>
		public override string ToString()
		{
			string xml = "";

			string defPPrXml = defaultParagraphStyle.ToString("defPPr");
			if (!TextParagraphProperties.IsEmpty(defPPrXml, "defPPr"))
			{
				xml += defPPrXml;
			}

			string lvl1pPrXml = listLevel1TextStyle.ToString("lvl1pPr");
			if (!TextParagraphProperties.IsEmpty(lvl1pPrXml, "lvl1pPr"))
			{
				xml += lvl1pPrXml;
			}

			string lvl2pPrXml = listLevel2TextStyle.ToString("lvl2pPr");
			if (!TextParagraphProperties.IsEmpty(lvl2pPrXml, "lvl2pPr"))
			{
				xml += lvl2pPrXml;
			}

			string lvl3pPrXml = listLevel3TextStyle.ToString("lvl3pPr");
			if (!TextParagraphProperties.IsEmpty(lvl3pPrXml, "lvl3pPr"))
			{
				xml += lvl3pPrXml;
			}

			string lvl4pPrXml = listLevel4TextStyle.ToString("lvl4pPr");
			if (!TextParagraphProperties.IsEmpty(lvl4pPrXml, "lvl4pPr"))
			{
				xml += lvl4pPrXml;
			}

			string lvl5pPrXml = listLevel5TextStyle.ToString("lvl5pPr");
			if (!TextParagraphProperties.IsEmpty(lvl5pPrXml, "lvl5pPr"))
			{
				xml += lvl5pPrXml;
			}

			string lvl6pPrXml = listLevel6TextStyle.ToString("lvl6pPr");
			if (!TextParagraphProperties.IsEmpty(lvl6pPrXml, "lvl6pPr"))
			{
				xml += lvl6pPrXml;
			}

			string lvl7pPrXml = listLevel7TextStyle.ToString("lvl7pPr");
			if (!TextParagraphProperties.IsEmpty(lvl7pPrXml, "lvl7pPr"))
			{
				xml += lvl7pPrXml;
			}

			string lvl8pPrXml = listLevel8TextStyle.ToString("lvl8pPr");
			if (!TextParagraphProperties.IsEmpty(lvl8pPrXml, "lvl8pPr"))
			{
				xml += lvl8pPrXml;
			}

			string lvl9pPrXml = listLevel9TextStyle.ToString("lvl9pPr");
			if (!TextParagraphProperties.IsEmpty(lvl9pPrXml, "lvl9pPr"))
			{
				xml += lvl9pPrXml;
			}
		
			if (extensionListXml != null)
			{
				// The stored inner XML is inserted unchanged between a:extLst tags.
				xml = xml + "<a:extLst>" + extensionListXml + "</a:extLst>";
			}

			xml += "</a:lstStyle>";

			return xml;
		}

		/// <summary>
		/// Raw XML set here is written as-is by ToString, and setting null removes the extLst
		/// element from the output.
		/// </summary>
		public string ExtensionListXml
		{
			get{return extensionListXml;}
			set{extensionListXml = value;}
		}

		/// <summary>
		/// The level properties have getters only, so callers change a level by editing the
		/// returned object, which is the same object ToString serializes.
		/// </summary>
		public TextParagraphProperties DefaultParagraphStyle
		{
			get{return defaultParagraphStyle;}
		}

		public TextParagraphProperties ListLevel1TextStyle
		{
			get{return listLevel1TextStyle;}
		}

		public TextParagraphProperties ListLevel2TextStyle
		{
			get{return listLevel2TextStyle;}
		}

		public TextParagraphProperties ListLevel3TextStyle
		{
			get{return listLevel3TextStyle;}
		}

		public TextParagraphProperties ListLevel4TextStyle
		{
			get{return listLevel4TextStyle;}
		}

		public TextParagraphProperties ListLevel5TextStyle
		{
			get{return listLevel5TextStyle;}
		}

		public TextParagraphProperties ListLevel6TextStyle
		{
			get{return listLevel6TextStyle;}
		}

		public TextParagraphProperties ListLevel7TextStyle
		{
			get{return listLevel7TextStyle;}
		}

		public TextParagraphProperties ListLevel8TextStyle
		{
			get{return listLevel8TextStyle;}
		}

		public TextParagraphProperties ListLevel9TextStyle
		{
			get{return listLevel9TextStyle;}
		}
	}
}
