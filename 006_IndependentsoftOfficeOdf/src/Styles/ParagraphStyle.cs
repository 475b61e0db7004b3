/*
 * Reads a paragraph style element from an ODF stream, holds it as a ParagraphStyle, and writes it
 * back as markup. Parse takes the style's attributes. It then walks the children:
 * paragraph-properties, text-properties and map elements become objects, and any other child
 * element is kept as its raw XML string so it survives a round trip. ToString rebuilds the child
 * markup in a fixed order and passes it to the inherited ToString(string) overload. Clone builds
 * an independent copy, which the CloneStyle and CloneBaseStyle overrides return to callers that
 * hold base-class references.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
	public class ParagraphStyle : BaseStyle
	{
		private ParagraphProperties paragraphProperties = new ParagraphProperties();
		private TextProperties textProperties = new TextProperties();
		private IList<string> verbatimChildren = new List<string>();
		
		public ParagraphStyle()
		{
			this.family = StyleFamily.Paragraph;
		}

		public ParagraphStyle(string name)
		{
			this.Name = name;
			this.family = StyleFamily.Paragraph;
		}

		/// <summary>
		/// Chains to the parameterless constructor so the family is already Paragraph before
		/// parsing. The reader must be positioned on the style:style start element.
		/// </summary>
		internal ParagraphStyle(InternalXmlReader reader) : this()
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string localName = "style";
			string localNamespaceURI = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

			Name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			DisplayName = reader.XmlReader.GetAttribute("display-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			ParentStyle = reader.XmlReader.GetAttribute("parent-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			NextStyle = reader.XmlReader.GetAttribute("next-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			this.linkedStyleName = reader.XmlReader.GetAttribute("linked-style-name", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
			ListStyle = reader.XmlReader.GetAttribute("list-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			MasterPageName = reader.XmlReader.GetAttribute("master-page-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			DataStyle = reader.XmlReader.GetAttribute("data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			Class = reader.XmlReader.GetAttribute("class", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			
			// Both are read as strings first because a missing attribute and an empty one are
			// handled differently below.
			string autoUpdate = reader.XmlReader.GetAttribute("auto-update", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			string defaultOutlineLevel = reader.XmlReader.GetAttribute("default-outline-level", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            
			if (autoUpdate != null && autoUpdate.Length > 0)
			{
				EnableAutoUpdate = Util.ParseBoolean(autoUpdate);
			}
            
			if (defaultOutlineLevel != null && defaultOutlineLevel.Length > 0)
			{
				OutlineNumberingLevel = Util.ParseInteger(defaultOutlineLevel);
			}
			else if(defaultOutlineLevel != null)
			{
				this.outlineLevelEmpty = true;
			}

			// Each pass inspects the current node and then advances one node. A recognised child
			// is handed to its own constructor, which reads from the same reader.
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
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "map" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
				{
					StyleMapping styleMapping = new StyleMapping(reader);
					styleMappings.Add(styleMapping);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NodeType != XmlNodeType.EndElement)
				{
					if (!(reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == localNamespaceURI))
					{
						verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
					}
				}

				// Stops at the closing style tag. It also stops on the first pass when the element
				// is self-closing and has no children.
				if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == localNamespaceURI && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public ParagraphStyle Clone()
		{
			ParagraphStyle paragraphStyle = new ParagraphStyle();

			paragraphStyle.className = this.className;
			paragraphStyle.dataStyle = this.dataStyle;
			paragraphStyle.displayName = this.displayName;
			paragraphStyle.enableAutoUpdate = this.enableAutoUpdate;
			paragraphStyle.family = this.family;
			paragraphStyle.listStyle = this.listStyle;
			paragraphStyle.masterPageName = this.masterPageName;
			paragraphStyle.name = this.name;
			paragraphStyle.nextStyle = this.nextStyle;
			paragraphStyle.outlineNumberingLevel = this.outlineNumberingLevel;
			paragraphStyle.outlineLevelEmpty = this.outlineLevelEmpty;
			paragraphStyle.paragraphProperties = this.paragraphProperties.Clone();
			paragraphStyle.parentStyle = this.parentStyle;
			paragraphStyle.linkedStyleName = this.linkedStyleName;

			foreach (StyleMapping styleMapping in this.styleMappings)
			{
				paragraphStyle.styleMappings.Add(styleMapping.Clone());
			}

			paragraphStyle.textProperties = this.textProperties.Clone();

			// Strings are immutable, so copying the references gives the clone its own list
			// without shared mutable state.
			foreach (string verbatim in this.verbatimChildren)
			{
				paragraphStyle.verbatimChildren.Add(verbatim);
			}
			
			return paragraphStyle;
		}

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
			// Verbatim children are written first, before paragraph-properties and
			// text-properties, wherever they appeared in the source.
			string value = "";

			for (int i = 0; i < this.verbatimChildren.Count; i++)
			{
				value += this.verbatimChildren[i];
			}

			string paragraphPropertiesString = paragraphProperties.ToString();
			
			// A properties element is written if it was read from the source (present) or if it
			// now serializes to something other than an empty element. An untouched default is
			// left out.
			if(paragraphProperties.present || !ParagraphProperties.IsEmpty(paragraphPropertiesString))
			{
				value += paragraphPropertiesString;
			}

			string textPropertiesString = textProperties.ToString();

			if (textProperties.present || !TextProperties.IsEmpty(textPropertiesString))
			{
				value += textPropertiesString;
			}

			return ToString(value);
		}

		public TextProperties TextProperties
		{
			get { return textProperties; }
		}

		public ParagraphProperties ParagraphProperties
		{
			get { return paragraphProperties; }
		}
	}
}
