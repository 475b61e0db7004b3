/*
 * Holds a DrawingML list style: a default paragraph style, paragraph styles for list levels one to
 * nine, and an optional extension list. Parse walks the lstStyle element and replaces a field
 * whenever it meets the matching child. ToString writes the non-empty entries back in a fixed
 * order, and Clone copies each field. The ten TextParagraphProperties fields start as empty
 * instances behind get-only properties, so callers edit those objects in place instead of swapping
 * them. The extension list stays null until it is parsed or set.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class TextListStyle
	{
		/// <summary>
		/// Null means there is no extLst; ToString and Clone then skip it.
		/// </summary>
		private ExtensionList extensionList;

        /// <summary>
        /// Every style starts as an empty object. This lets ToString call ToXml on each one without
        /// a null check, and means the getters return a usable object on a new style.
        /// </summary>
        private TextParagraphProperties defaultParagraphStyle = new TextParagraphProperties();
        private TextParagraphProperties listLevel1TextStyle = new TextParagraphProperties();
		private TextParagraphProperties listLevel2TextStyle = new TextParagraphProperties();
		private TextParagraphProperties listLevel3TextStyle = new TextParagraphProperties();
		private TextParagraphProperties listLevel4TextStyle = new TextParagraphProperties();
		private TextParagraphProperties listLevel5TextStyle = new TextParagraphProperties();
		private TextParagraphProperties listLevel6TextStyle = new TextParagraphProperties();
		private TextParagraphProperties listLevel7TextStyle = new TextParagraphProperties();
		private TextParagraphProperties listLevel8TextStyle = new TextParagraphProperties();
		private TextParagraphProperties listLevel9TextStyle = new TextParagraphProperties();

		public TextListStyle()
		{
		}

		/// <summary>
		/// Expects the reader on the lstStyle start element. It returns with the reader on the
		/// lstStyle end tag or on the empty lstStyle element.
		/// </summary>
		internal TextListStyle(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string listStyleRootElementName = "lstStyle";

			while (true)
			{
				// The same TextParagraphProperties constructor handles all ten child kinds, each
				// given its own element name. Only start elements match here, so end tags of these
				// children fall through to the Read. If a level element appears twice, the later
				// one replaces the earlier.
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "defPPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{
                    defaultParagraphStyle = new TextParagraphProperties(reader, "defPPr");
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lvl1pPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{
                    listLevel1TextStyle = new TextParagraphProperties(reader, "lvl1pPr");
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lvl2pPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{
                    listLevel2TextStyle = new TextParagraphProperties(reader, "lvl2pPr");
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lvl3pPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{
                    listLevel3TextStyle = new TextParagraphProperties(reader, "lvl3pPr");
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lvl4pPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{                    
                    listLevel4TextStyle = new TextParagraphProperties(reader, "lvl4pPr");
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lvl5pPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{
                    listLevel5TextStyle = new TextParagraphProperties(reader, "lvl5pPr");
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lvl6pPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{
                    listLevel6TextStyle = new TextParagraphProperties(reader, "lvl6pPr");
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lvl7pPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{
                    listLevel7TextStyle = new TextParagraphProperties(reader, "lvl7pPr");
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lvl8pPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{
                    listLevel8TextStyle = new TextParagraphProperties(reader, "lvl8pPr");
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lvl9pPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{
                    listLevel9TextStyle = new TextParagraphProperties(reader, "lvl9pPr");
				}
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    // An extLst end tag also enters this branch, but only a start element creates
                    // the ExtensionList.
                    if (reader.XmlReader.IsStartElement())
                    {
                        extensionList = new ExtensionList(reader);
                    }
                }

				// The loop ends only on the lstStyle end tag or an empty lstStyle element in the
				// DrawingML namespace. Every other node, including children not handled above, is
				// stepped over by the Read below and left out of the model.
				if (reader.XmlReader.LocalName == listStyleRootElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{
					if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
					{
						break;
					}
				}

                reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Builds a fresh TextListStyle, whose fields already hold empty defaults, and overwrites
		/// each with a clone of this object's value. A null level would leave the copy's empty
		/// default in place, and a null extension list leaves the copy's field null.
		/// </summary>
		public TextListStyle Clone()
		{
			TextListStyle copy = new TextListStyle();

            if (defaultParagraphStyle != null)
            {
                copy.defaultParagraphStyle = defaultParagraphStyle.Clone();
            }

            if (listLevel1TextStyle != null)
            {
                copy.listLevel1TextStyle = listLevel1TextStyle.Clone();
            }

            if (listLevel2TextStyle != null)
            {
                copy.listLevel2TextStyle = listLevel2TextStyle.Clone();
            }

            if (listLevel3TextStyle != null)
            {
                copy.listLevel3TextStyle = listLevel3TextStyle.Clone();
            }

            if (listLevel4TextStyle != null)
            {
                copy.listLevel4TextStyle = listLevel4TextStyle.Clone();
            }

            if (listLevel5TextStyle != null)
            {
                copy.listLevel5TextStyle = listLevel5TextStyle.Clone();
            }

            if (listLevel6TextStyle != null)
            {
                copy.listLevel6TextStyle = listLevel6TextStyle.Clone();
            }

            if (listLevel7TextStyle != null)
            {
                copy.listLevel7TextStyle = listLevel7TextStyle.Clone();
            }

            if (listLevel8TextStyle != null)
            {
                copy.listLevel8TextStyle = listLevel8TextStyle.Clone();
            }

            if (listLevel9TextStyle != null)
            {
                copy.listLevel9TextStyle = listLevel9TextStyle.Clone();
            }

            if (extensionList != null)
            {
                copy.extensionList = extensionList.Clone();
            }

			return copy;
		}

		/// <summary>
		/// Output order is defPPr, lvl1pPr through lvl9pPr, then extLst, which follows the sequence
		/// the DrawingML schema gives for lstStyle. Each level is serialized under its own element
		/// name and dropped when IsEmpty reports nothing in it. A style left entirely at defaults
		/// therefore serializes to just the opening and closing a:lstStyle tags.
		/// </summary>
		public override string ToString()
		{
			string xml = "<a:lstStyle>";

            // The local variables reuse the field names, hence this. on the right-hand side.
            string defaultParagraphStyle = this.defaultParagraphStyle.ToXml("defPPr");

            if (!TextParagraphProperties.IsEmpty(defaultParagraphStyle, "defPPr"))
            {
                xml += defaultParagraphStyle;
            }

			string listLevel1TextStyle = this.listLevel1TextStyle.ToXml("lvl1pPr");

            if (!TextParagraphProperties.IsEmpty(listLevel1TextStyle, "lvl1pPr"))
            {
                xml += listLevel1TextStyle;
            }

			string listLevel2TextStyle = this.listLevel2TextStyle.ToXml("lvl2pPr");

            if (!TextParagraphProperties.IsEmpty(listLevel2TextStyle, "lvl2pPr"))
            {
                xml += listLevel2TextStyle;
            }

			string listLevel3TextStyle = this.listLevel3TextStyle.ToXml("lvl3pPr");

            if (!TextParagraphProperties.IsEmpty(listLevel3TextStyle, "lvl3pPr"))
            {
                xml += listLevel3TextStyle;
            }

			string listLevel4TextStyle = this.listLevel4TextStyle.ToXml("lvl4pPr");

            if (!TextParagraphProperties.IsEmpty(listLevel4TextStyle, "lvl4pPr"))
            {
                xml += listLevel4TextStyle;
            }

			string listLevel5TextStyle = this.listLevel5TextStyle.ToXml("lvl5pPr");

            if (!TextParagraphProperties.IsEmpty(listLevel5TextStyle, "lvl5pPr"))
            {
                xml += listLevel5TextStyle;
            }

			string listLevel6TextStyle = this.listLevel6TextStyle.ToXml("lvl6pPr");

            if (!TextParagraphProperties.IsEmpty(listLevel6TextStyle, "lvl6pPr"))
            {
                xml += listLevel6TextStyle;
            }

			string listLevel7TextStyle = this.listLevel7TextStyle.ToXml("lvl7pPr");

            if (!TextParagraphProperties.IsEmpty(listLevel7TextStyle, "lvl7pPr"))
            {
                xml += listLevel7TextStyle;
            }

			string listLevel8TextStyle = this.listLevel8TextStyle.ToXml("lvl8pPr");

            if (!TextParagraphProperties.IsEmpty(listLevel8TextStyle, "lvl8pPr"))
            {
                xml += listLevel8TextStyle;
            }

			string listLevel9TextStyle = this.listLevel9TextStyle.ToXml("lvl9pPr");

            if (!TextParagraphProperties.IsEmpty(listLevel9TextStyle, "lvl9pPr"))
            {
                xml += listLevel9TextStyle;
            }

            // Unlike the paragraph levels, extLst is written whenever the object exists, with no
            // emptiness test.
            if (extensionList != null)
            {
                xml += extensionList.ToXml("a:extLst");
            }

			xml += "</a:lstStyle>";

			return xml;
		}

        /// <summary>
        /// This is the only settable member. Assigning null removes extLst from both the output and
        /// from clones.
        /// </summary>
        public ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { extensionList = value; }
        }

		/// <summary>
		/// Get-only: the returned instance is the same one ToString and Clone read, so changes made
		/// through it are serialized. Parse replaces the instance only while the object is being
		/// built from a reader.
		/// </summary>
		public TextParagraphProperties DefaultParagraphStyle
		{
			get { return defaultParagraphStyle; }            
		}        
        
		public TextParagraphProperties ListLevel1TextStyle
		{
			get { return listLevel1TextStyle; }
		}

		public TextParagraphProperties ListLevel2TextStyle
		{
			get { return listLevel2TextStyle; }
		}

		public TextParagraphProperties ListLevel3TextStyle
		{
			get { return listLevel3TextStyle; }
		}

		public TextParagraphProperties ListLevel4TextStyle
		{
			get { return listLevel4TextStyle; }
		}

		public TextParagraphProperties ListLevel5TextStyle
		{
			get { return listLevel5TextStyle; }
		}

		public TextParagraphProperties ListLevel6TextStyle
		{
			get { return listLevel6TextStyle; }
		}

		public TextParagraphProperties ListLevel7TextStyle
		{
			get { return listLevel7TextStyle; }
		}

		public TextParagraphProperties ListLevel8TextStyle
		{
			get { return listLevel8TextStyle; }
		}

		public TextParagraphProperties ListLevel9TextStyle
		{
			get { return listLevel9TextStyle; }
		}
	}
}
