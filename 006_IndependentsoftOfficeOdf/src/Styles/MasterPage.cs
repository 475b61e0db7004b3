/*
 * Represents an ODF style:master-page element. Parse reads its attributes, then walks the shared
 * reader over the child elements. Headers and footers go into six slots, style elements go into a
 * typed style list by family, draw:frame elements go into a shape list, and every other child
 * element is kept as a raw XML string. ToString writes the element back from these fields, and
 * Clone builds a copy with fresh lists. RenameStyle renames an embedded style but refuses a name
 * already held by a style of the same type. The style and shape lists are exposed live, so callers
 * edit them in place.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Office.Odf.Drawing;

namespace Independentsoft.Office.Odf.Styles
{
    public class MasterPage
    {
        /// <summary>
        /// Written as style:name. When this is null or empty, ToString emits nothing at all for the
        /// master page.
        /// </summary>
        private string name;
        private string displayName;
        /// <summary>
        /// Read from style:page-layout-name. ToString writes "Standard" in its place when it is
        /// null.
        /// </summary>
        private string pageLayout;
        /// <summary>
        /// Unlike the other attributes, this one is read from and written to the drawing namespace,
        /// as draw:style-name.
        /// </summary>
        private string pageStyle;
        private string nextStyle;
        /// <summary>
        /// Each of the six header and footer slots stays null unless its element is parsed or a
        /// value is assigned. ToString leaves null slots out of the output.
        /// </summary>
        private Header header = null;
        private Header leftPageHeader = null;
        private Header firstPageHeader = null;
        private Footer footer = null;
        private Footer leftPageFooter = null;
        private Footer firstPageFooter = null;
        /// <summary>
        /// Raw XML of child elements that have no parsed type here. They are written back
        /// unchanged, ahead of the headers and footers.
        /// </summary>
        private IList<string> verbatimChildren = new List<string>();
        /// <summary>
        /// Holds one instance for each parsed style element whose family has a dedicated class.
        /// </summary>
        private IList<BaseStyle> baseStyles = new List<BaseStyle>();
        /// <summary>
        /// Drawing frames found among the children. ToString writes them after all embedded styles.
        /// </summary>
        private IList<Shape> shapes = new List<Shape>();

        public MasterPage()
        {
        }

        /// <summary>
        /// Expects the reader on the style:master-page start tag. The loop stops at that element's
        /// end tag, or on the start tag itself when the element is empty.
        /// </summary>
        internal MasterPage(InternalXmlReader reader) 
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader) 
        {
            // These identify the element's own tags. The loop ends on them, and the catch-all
            // branch skips them so the element is not stored as one of its own children.
            string elementName = "master-page";
            string elementNamespaceUri = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            displayName = reader.XmlReader.GetAttribute("display-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            pageLayout = reader.XmlReader.GetAttribute("page-layout-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            pageStyle = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            nextStyle = reader.XmlReader.GetAttribute("next-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            // Each pass handles the node under the cursor, then tests for the closing tag, then
            // advances one node. Child constructors receive the shared reader and read from it, so
            // where they leave the cursor decides what the final Read moves past. For
            // <style:master-page style:name="A"/>, no branch stores anything and the empty-element
            // test ends the loop on the first pass.
            while (true)
            {
                // A repeated header element replaces the earlier one in its slot, and the same
                // holds for the other five slots.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "header" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    header = new Styles.Header(reader, "header");
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "header-left" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    leftPageHeader = new Styles.Header(reader, "header-left");
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "header-first" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    firstPageHeader = new Styles.Header(reader, "header-first");
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "footer" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    footer = new Styles.Footer(reader, "footer");
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "footer-left" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    leftPageFooter = new Styles.Footer(reader, "footer-left");
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "footer-first" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    firstPageFooter = new Styles.Footer(reader, "footer-first");
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "style" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    string familyValue = reader.XmlReader.GetAttribute("family", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

                    // A style element with no family attribute is kept among the verbatim children.
                    if (familyValue != null && familyValue.Length > 0)
                    {
                        // The parsed family picks the class. A style with family Text, for
                        // example, becomes a TextStyle in baseStyles and is later written through
                        // that class, not as raw text.
                        StyleFamily styleFamily = EnumUtil.ParseStyleFamily(familyValue);

                        // Families with no branch here are kept as verbatim XML.
                        if (styleFamily == StyleFamily.Text)
                        {
                            TextStyle style = new TextStyle(reader);
                            baseStyles.Add(style);
                        }
                        else if (styleFamily == StyleFamily.Paragraph)
                        {
                            ParagraphStyle style = new ParagraphStyle(reader);
                            baseStyles.Add(style);
                        }
                        else if (styleFamily == StyleFamily.Table)
                        {
                            TableStyle style = new TableStyle(reader);
                            baseStyles.Add(style);
                        }
                        else if (styleFamily == StyleFamily.Cell)
                        {
                            CellStyle style = new CellStyle(reader);
                            baseStyles.Add(style);
                        }
                        else if (styleFamily == StyleFamily.Column)
                        {
                            ColumnStyle style = new ColumnStyle(reader);
                            baseStyles.Add(style);
                        }
                        else if (styleFamily == StyleFamily.Row)
                        {
                            RowStyle style = new RowStyle(reader);
                            baseStyles.Add(style);
                        }
                        else if (styleFamily == StyleFamily.Section)
                        {
                            SectionStyle style = new SectionStyle(reader);
                            baseStyles.Add(style);
                        }
                        else if (styleFamily == StyleFamily.Ruby)
                        {
                            RubyStyle style = new RubyStyle(reader);
                            baseStyles.Add(style);
                        }
                        else if (styleFamily == StyleFamily.Graphic)
                        {
                            GraphicStyle style = new GraphicStyle(reader);
                            baseStyles.Add(style);
                        }
                        else if (styleFamily == StyleFamily.Chart)
                        {
                            ChartStyle style = new ChartStyle(reader);
                            baseStyles.Add(style);
                        } 
                        else if (styleFamily == StyleFamily.DrawingPage)
                        {
                            DrawingPageStyle style = new DrawingPageStyle(reader);
                            baseStyles.Add(style);
                        }
                        else
                        {
                            verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                        }
                    }
                    else
                    {
                        verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                    }
                } 
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "frame" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    // Only draw:frame is parsed as a shape. Other drawing elements fall to the
                    // catch-all and are kept as raw XML.
                    Drawing.Frame shape = new Drawing.Frame(reader);
                    shapes.Add(shape);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement)
                {
                    // Excludes the master page's own start tag, which is under the cursor during
                    // the first pass.
                    if (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespaceUri))
                    {
                        verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                    }
                }
                // The test runs after the branches. On the first pass an empty master page stops
                // here; otherwise the loop ends at the matching end tag.
                if ((reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespaceUri && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns false when an embedded style has exactly the same runtime type as the given
        /// style and already carries the name. Styles of other types may share the name, and since
        /// GetType is compared, a subclass counts as a different type.
        /// </summary>
        private bool IsValid(Styles.Style style, string name)
        {
            for (int i = 0; i < baseStyles.Count; i++)
            {
                if (baseStyles[i].GetType() == style.GetType() && baseStyles[i].Name == name)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Throws ArgumentException when the new name would clash; otherwise renames only the first
        /// embedded style of the same type whose name matches, and leaves the rest.
        /// </summary>
        internal void RenameStyle(Styles.Style style, string newName)
        {
            // The check includes the style being renamed, so renaming a style to its current name
            // throws.
            if (!IsValid(style, newName))
            {
                throw new ArgumentException("Style with the same name already exists!");
            }

            for (int i = 0; i < baseStyles.Count; i++)
            {
                if (baseStyles[i] != null)
                {
                    BaseStyle baseStyle = baseStyles[i];

                    // The match uses style.Name, so the style passed in must still carry the old
                    // name when this runs.
                    if (baseStyle.GetType() == style.GetType() && baseStyle.Name == style.Name)
                    {
                        baseStyle.Name = newName;
                        return;
                    }
                }                
            }
        }

        /// <summary>
        /// Copies the scalar attributes and fills fresh lists, so adding or removing entries on
        /// either master page leaves the other's lists unchanged. Each style, header, footer and
        /// shape is taken from its own clone method rather than shared by reference. Verbatim
        /// strings are shared, which suffices because .NET strings are immutable.
        /// </summary>
        public MasterPage Clone() 
        {
            MasterPage masterPage = new MasterPage();

            foreach (BaseStyle baseStyle in baseStyles)
            {
                masterPage.baseStyles.Add(baseStyle.CloneBaseStyle());
            }

            masterPage.displayName = displayName;

            if (footer != null)
            {
                masterPage.footer = footer.Clone();
            }

            if (header != null)
            {
                masterPage.header = header.Clone();
            }

            if (leftPageFooter != null)
            {
                masterPage.leftPageFooter = leftPageFooter.Clone();
            }

            if (firstPageFooter != null)
            {
                masterPage.firstPageFooter = firstPageFooter.Clone();
            }

            if (leftPageHeader != null)
            {
                masterPage.leftPageHeader = leftPageHeader.Clone();
            }

            if (firstPageHeader != null)
            {
                masterPage.firstPageHeader = firstPageHeader.Clone();
            }

            masterPage.name = name;
            masterPage.nextStyle = nextStyle;
            masterPage.pageLayout = pageLayout;
            masterPage.pageStyle = pageStyle;

            foreach (Shape shape in shapes)
            {
                masterPage.shapes.Add(shape.CloneShape());
            }

            foreach (string item in verbatimChildren)
            {
                masterPage.verbatimChildren.Add(item);
            }

            return masterPage;
        }       

        /// <summary>
        /// Returns an empty string for a master page without a name, so such a page drops out of
        /// any output it is concatenated into. Otherwise, attribute values pass through
        /// Util.EncodeEscapeCharacters. Children follow a fixed order: raw XML children, headers,
        /// footers, embedded styles, then shapes. This may differ from their order in the source.
        /// </summary>
        public override string ToString()
        {
			if (name == null || name.Length == 0)
			{
                return "";
			}

			string attributes = "";

			if (name != null)
			{
				attributes += " style:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			if (displayName != null)
			{
				attributes += " style:display-name=\"" + Util.EncodeEscapeCharacters(displayName) + "\"";
			}

			// Always written because of the fallback. For example, a page whose pageLayout is null
			// gets page-layout-name="Standard".
			attributes += " style:page-layout-name=\"" + (pageLayout != null ? Util.EncodeEscapeCharacters(pageLayout) : "Standard") + "\"";

			if (nextStyle != null)
			{
				attributes += " style:next-style-name=\"" + Util.EncodeEscapeCharacters(nextStyle) + "\"";
			}

            if (pageStyle != null)
            {
                attributes+= " draw:style-name=\"" + Util.EncodeEscapeCharacters(pageStyle) + "\"";
            }

			string str = "<style:master-page" + attributes + ">";

            // Raw children come first, wherever they stood among the parsed children.
            for (int i = 0; i < verbatimChildren.Count; i++)
            {
                str += verbatimChildren[i];
			}

			if (header != null)
			{
				str += header.ToString();
			}

			if (leftPageHeader != null)
			{
				// The slot, not the tag the object was built with, sets startTag here, so a Header
				// assigned through LeftPageHeader is marked with the left-page tag before it is
				// written. The plain header slot gets no such assignment and keeps whatever its
				// object already carries.
				leftPageHeader.startTag = "header-left";
				str += leftPageHeader.ToString();
			}

			if (firstPageHeader != null)
			{
				firstPageHeader.startTag = "header-first";
				str += firstPageHeader.ToString();
			}

			if (footer != null)
			{
				str += footer.ToString();
			}

			if (leftPageFooter != null)
			{
				// As with the headers, the left and first footer slots stamp their tag before
				// writing. This changes the stored object itself, so the change remains after
				// ToString returns.
				leftPageFooter.startTag = "footer-left";
				str += leftPageFooter.ToString();
			}

			if (firstPageFooter != null)
			{
				firstPageFooter.startTag = "footer-first";
				str += firstPageFooter.ToString();
			}

            for (int i = 0; i < baseStyles.Count; i++)
            {
				str += baseStyles[i].ToString();
			}


			for (int i = 0; i < shapes.Count; i++)
			{
				str += shapes[i].ToString();
			}

			str += "</style:master-page>";
			return str;
        }

        public string Name
        {
            get 
			{ 
				return name; 
			}
            set 
			{
				name = value;
			}
        }

        public string DisplayName
        {
            get 
			{ 
				return displayName; 
			}
            set 
			{ 
				displayName = value;
			}
        }

        public string PageLayout
        {
            get 
			{ 
				return pageLayout; 
			}
            set 
			{ 
				pageLayout = value;
			}
        }

        public string PageStyle
        {
            get 
			{ 
				return pageStyle; 
			}
            set 
			{ 
				pageStyle = value;
			}
        }

        public string NextStyle
        {
            get 
			{ 
				return nextStyle; 
			}
            set 
			{ 
				nextStyle = value;
			}
        }

        public Header Header
        {
            get 
			{ 
				return header; 
			}
            set 
			{ 
				header = value;
			}
        }

        public Header LeftPageHeader
        {
            get 
			{ 
				return leftPageHeader; 
			}
            set 
			{ 
				leftPageHeader = value;
			}
        }

        public Header FirstPageHeader
        {
            get 
			{ 
				return firstPageHeader; 
			}
            set 
			{ 
				firstPageHeader = value;
			}
        }

        public Footer Footer
        {
            get 
			{ 
				return footer; 
			}
            set 
			{ 
				footer = value;
			}
        }

        public Footer LeftPageFooter
        {
            get 
			{
				return leftPageFooter; 
			}
            set 
			{ 
				leftPageFooter = value;
			}
        }

        public Footer FirstPageFooter
        {
            get 
			{ 
				return firstPageFooter; 
			}
            set 
			{ 
				firstPageFooter = value;
			}
		}

		/// <summary>
		/// Returns the live list and has no setter. Callers add or remove styles directly, and
		/// RenameStyle, Clone and ToString see those edits.
		/// </summary>
		public IList<BaseStyle> BaseStyles
		{
			get
			{
				return baseStyles;
			}
		}

		/// <summary>
		/// The live shape list. Frames added here are written after all embedded styles.
		/// </summary>
		public IList<Shape> Shapes
        {
            get 
			{ 
				return shapes; 
			}
        }

    }
}
