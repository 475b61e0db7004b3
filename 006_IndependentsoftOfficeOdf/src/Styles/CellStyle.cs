/*
 * Represents a table-cell style that is read from and written back to OpenDocument XML. The reader
 * constructor reads the style's attributes, then walks its children: table-cell, paragraph and
 * text property elements become objects, each style:map becomes a StyleMapping, and any other
 * child element is kept as raw XML text. ToString rebuilds the element body from the raw children
 * first, then from each property block that was parsed or now has content, and passes the result
 * to the base class's ToString(string). Clone copies the base fields and clones the property
 * objects and mappings through their own Clone methods, so the copy holds its own objects.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Styles
{	
	public class CellStyle : BaseStyle
	{
		/// <summary>
		/// Raw XML of child elements that Parse did not recognise, kept so ToString can write them
		/// back; they are emitted before the property blocks, wherever they appeared in the source.
		/// </summary>
		private IList<string> verbatimChildren = new List<string>();
				
		/// <summary>
		/// Starting with default instances keeps the getters from returning null when a parsed
		/// style lacks such a child; Parse replaces an instance only when it finds the matching
		/// element.
		/// </summary>
		private CellProperties cellProperties = new CellProperties();
		private ParagraphProperties paragraphProperties = new ParagraphProperties();
		private TextProperties textProperties = new TextProperties();

		/// <summary>
		/// Every constructor path sets family to Cell, so each CellStyle reports the cell family.
		/// </summary>
		public CellStyle()
		{
			family = StyleFamily.Cell;
		}

		/// <summary>
		/// Same as the parameterless constructor, plus a name that is stored without any check
		/// here.
		/// </summary>
		public CellStyle(string name)
		{
			this.Name = name;
			family = StyleFamily.Cell;
		}

		/// <summary>
		/// Expects the reader on the style:style start element; chaining to this() sets family
		/// before Parse runs.
		/// </summary>
		internal CellStyle(InternalXmlReader reader) : this()
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string localName = "style";
			string namespaceURI = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

			Name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			DisplayName = reader.XmlReader.GetAttribute("display-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			ParentStyle = reader.XmlReader.GetAttribute("parent-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			NextStyle = reader.XmlReader.GetAttribute("next-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			ListStyle = reader.XmlReader.GetAttribute("list-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			MasterPageName = reader.XmlReader.GetAttribute("master-page-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			DataStyle = reader.XmlReader.GetAttribute("data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			Class = reader.XmlReader.GetAttribute("class", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			string enableAutoUpdateString = reader.XmlReader.GetAttribute("auto-update", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			string outlineNumberingLevelString = reader.XmlReader.GetAttribute("default-outline-level", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			// auto-update and default-outline-level are optional: a missing (null) or empty value
			// leaves EnableAutoUpdate and OutlineNumberingLevel as they were instead of being
			// parsed.
			if (enableAutoUpdateString != null && enableAutoUpdateString.Length > 0)
			{
				EnableAutoUpdate = Util.ParseBoolean(enableAutoUpdateString);
			}

			if (outlineNumberingLevelString != null && outlineNumberingLevelString.Length > 0)
			{
				OutlineNumberingLevel = Util.ParseInteger(outlineNumberingLevelString);
			}

			// Walks node by node from the style element itself to its end tag; each property
			// constructor reads its own element, and a later element of the same kind replaces the
			// object made from an earlier one.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text-properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
				{
					textProperties = new TextProperties(reader);
				}				
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "paragraph-properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
				{
					paragraphProperties = new ParagraphProperties(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-cell-properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
				{
					cellProperties = new CellProperties(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "map" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
				{
					// Map elements accumulate, one StyleMapping per element, in document order.
					StyleMapping styleMapping = new StyleMapping(reader);
					styleMappings.Add(styleMapping);
				}		
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement)
				{
					// The style element itself is a start element on the first pass, so it is
					// excluded here; otherwise the whole style would be captured as a verbatim
					// child.
					if (!(reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == namespaceURI))
					{
						verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
					}
				}

				// Ends at style:style's end tag, or at once when the style is self-closing,
				// because such an element has no end tag to wait for.
				if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == namespaceURI && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				// Moves on to the next node; without this the loop would examine the same node
				// forever.
				reader.XmlReader.Read();
			}
		}

        /// <summary>
        /// Property objects and mappings are cloned, not shared, so edits to the copy's
        /// TextProperties, ParagraphProperties, CellProperties or mappings go to the copy's own
        /// objects.
        /// </summary>
        public CellStyle Clone()
        {
            CellStyle clone = new CellStyle();

            clone.cellProperties = cellProperties.Clone();
            clone.className = className;
            clone.dataStyle = dataStyle;
            clone.displayName = displayName;
            clone.enableAutoUpdate = enableAutoUpdate;
            clone.family = family;
            clone.listStyle = listStyle;
            clone.masterPageName = masterPageName;
            clone.name = name;
            clone.nextStyle = nextStyle;
            clone.outlineNumberingLevel = outlineNumberingLevel;
            clone.paragraphProperties = paragraphProperties.Clone();
            clone.parentStyle = parentStyle;

            foreach (StyleMapping styleMapping in styleMappings)
            {
                clone.styleMappings.Add(styleMapping.Clone());
            }

            clone.textProperties = textProperties.Clone();

            // Strings are immutable, so copying the references gives the clone its own list
            // without any shared mutable state.
            foreach (string item in verbatimChildren)
            {
                clone.verbatimChildren.Add(item);
            }

            return clone;
        }

        /// <summary>
        /// Both base-class clone hooks return the same full CellStyle copy.
        /// </summary>
        internal override Style CloneStyle()
        {
            return Clone();
        }

        internal override BaseStyle CloneBaseStyle()
        {
            return Clone();
        }

		public override string ToString()
		{
			string style = "";
	
			for (int i = 0; i < verbatimChildren.Count; i++)
			{
				style += verbatimChildren[i];
			}

			string cellPropertiesString = cellProperties.ToString();
		
			// A block is written when it was read from the document (present) or when it now
			// serializes to more than an empty element, so a parsed empty element still
			// round-trips while untouched defaults are left out.
			if (cellProperties.present || !CellProperties.IsEmpty(cellPropertiesString))
			{
				style += cellPropertiesString;
			}


			string paragraphPropertiesString = paragraphProperties.ToString();
		
			if (paragraphProperties.present || !ParagraphProperties.IsEmpty(paragraphPropertiesString))
			{
				style += paragraphPropertiesString;
			}


			string textPropertiesString = textProperties.ToString();
		
			if (textProperties.present || !TextProperties.IsEmpty(textPropertiesString))
			{
				style += textPropertiesString;
			}

			// Hands the assembled child markup to the ToString(string) overload inherited from
			// BaseStyle.
			return ToString(style);
		}				
		
		/// <summary>
		/// Getter-only and returns the live object, so changes made through it alter this style's
		/// output; the same holds for the two properties below.
		/// </summary>
		public TextProperties TextProperties
		{
			get
			{
				return textProperties;
			}
		}
		
		public ParagraphProperties ParagraphProperties
		{
			get
			{
				return paragraphProperties;
			}
		}
		
		public CellProperties CellProperties
		{
			get
			{
				return cellProperties;
			}
		}
	}
}
