using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Styles
{
	/// <summary>
	/// Represents a master page containing the definition of the background that is common to all pages that are derived from the master page.
	/// </summary>
	public class MasterPage
	{
		private string name;
		private string displayName;
		private string pageLayout;
		private string pageStyle;
		private string nextStyle;
		private Header header;
		private Header leftPageHeader;
		private Header firstPageHeader;
		private Footer footer;
		private Footer leftPageFooter;
		private Footer firstPageFooter;
		private IList<BaseStyle> styles = new List<BaseStyle>();
		private IList<Independentsoft.Office.Odf.Drawing.Shape> shapes = new List<Independentsoft.Office.Odf.Drawing.Shape>();

		/// <summary>
		/// Initializes a new instance of the MasterPage class.
		/// </summary>
		public MasterPage()
		{
		}

		internal MasterPage( ReadXmlHelper reader)
		{
			Parse(reader);
		}
		
		/// <summary>
		/// Expects the reader on the master-page start element. The page attributes are read before
		/// the loop moves the reader.
		/// </summary>
		private void Parse( ReadXmlHelper reader)
		{
			this.name = reader.XmlReader.GetAttribute("name", Namespace.STYLE);
			this.displayName = reader.XmlReader.GetAttribute("display-name", Namespace.STYLE);
			this.pageLayout = reader.XmlReader.GetAttribute("page-layout-name", Namespace.STYLE);
			this.pageStyle = reader.XmlReader.GetAttribute("style-name", Namespace.DRAW);
			this.nextStyle = reader.XmlReader.GetAttribute("next-style-name", Namespace.STYLE);

			// A header or footer element that appears more than once replaces the earlier one, so
			// only the last of each kind is kept.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "header" && reader.XmlReader.NamespaceURI == Namespace.STYLE)
				{
					this.header = new Header(reader, "header");
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "header-left" && reader.XmlReader.NamespaceURI == Namespace.STYLE)
				{
					this.leftPageHeader = new Header(reader, "header-left");
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "header-first" && reader.XmlReader.NamespaceURI == Namespace.STYLE)
				{
					this.firstPageHeader = new Header(reader, "header-first");
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "footer" && reader.XmlReader.NamespaceURI == Namespace.STYLE)
				{
					this.footer = new Footer(reader, "footer");
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "footer-left" && reader.XmlReader.NamespaceURI == Namespace.STYLE)
				{
					this.leftPageFooter = new Footer(reader, "footer-left");
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "footer-first" && reader.XmlReader.NamespaceURI == Namespace.STYLE)
				{
					this.firstPageFooter = new Footer(reader, "footer-first");
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "style" && reader.XmlReader.NamespaceURI == Namespace.STYLE)
				{
					// A style with a missing or empty family, or with a family not listed below,
					// is passed over and not kept.
					string name = reader.XmlReader.GetAttribute("family", Namespace.STYLE);
					if (name != null && name.Length > 0)
					{
						StyleFamily styleFamily = Util.ToStyleFamily(name);
						if (styleFamily == StyleFamily.Text)
						{
							TextStyle textStyle = new TextStyle(reader);
							this.styles.Add( textStyle);
						}
						else if (styleFamily == StyleFamily.Paragraph)
						{
							ParagraphStyle paragraphStyle = new ParagraphStyle(reader);
							this.styles.Add( paragraphStyle);
						}
						else if (styleFamily == StyleFamily.Table)
						{
							TableStyle tableStyle = new TableStyle(reader);
							this.styles.Add( tableStyle);
						}
						else if (styleFamily == StyleFamily.Cell)
						{
							CellStyle cellStyle = new CellStyle(reader);
							this.styles.Add( cellStyle);
						}
						else if (styleFamily == StyleFamily.Column)
						{
							ColumnStyle columnStyle = new ColumnStyle(reader);
							this.styles.Add( columnStyle);
						}
						else if (styleFamily == StyleFamily.Row)
						{
							RowStyle rowStyle = new RowStyle(reader);
							this.styles.Add( rowStyle);
						}
						else if (styleFamily == StyleFamily.Section)
						{
							SectionStyle sectionStyle = new SectionStyle(reader);
							this.styles.Add( sectionStyle);
						}
						else if (styleFamily == StyleFamily.Ruby)
						{
							RubyStyle rubyStyle = new RubyStyle(reader);
							this.styles.Add( rubyStyle);
						}
						else if (styleFamily == StyleFamily.Graphic)
						{
							GraphicStyle graphicStyle = new GraphicStyle(reader);
							this.styles.Add( graphicStyle);
						}
						else if (styleFamily == StyleFamily.Chart)
						{
							ChartStyle chartStyle = new ChartStyle(reader);
							this.styles.Add( chartStyle);
						}
						else if (styleFamily == StyleFamily.DrawingPage)
						{
							DrawingPageStyle drawingPageStyle = new DrawingPageStyle(reader);
							this.styles.Add( drawingPageStyle);
						}
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "frame" && reader.XmlReader.NamespaceURI == Namespace.DRAW)
				{
					Independentsoft.Office.Odf.Drawing.Frame frame = new Independentsoft.Office.Odf.Drawing.Frame(reader);
					this.shapes.Add( frame);
				}

				// The end check runs after the child dispatch, so a self-closing master-page ends
				// the loop on its first pass.
				if (reader.XmlReader.LocalName == "master-page" && reader.XmlReader.NamespaceURI == Namespace.STYLE && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Names are compared only among styles of exactly the same runtime type as the given
		/// style, so two styles of different families may share a name.
		/// </summary>
		private bool BaseStyleNameExists(Style style, string name)
		{
            for ( int i = 0; i < styles.Count; i++)
			{
				if(styles[i].GetType() == style.GetType())
				{
					if(styles[i].Name == name)
					{
						return true;
					}
				}
			}

            return false;
		}

		/// <summary>
		/// Throws ArgumentException when a style of the same type already uses the new name.
		/// Otherwise it renames only the first non-null style of the same type whose current name matches, and does
		/// nothing when none matches.
		/// </summary>
		internal void SetStyleName(Style style, string name)
		{
			if (BaseStyleNameExists(style, name))
			{
                throw new ArgumentException("Reference does not exist.");
			}

            for ( int i = 0; i < styles.Count; i++)
            {
				if (styles[i] != null)
				{
					if (styles[i].Name == style.Name && styles[i].GetType() == style.GetType())
					{
						styles[i].Name = name;
                        return;
					}
				}
            }
		}

		/// <summary>
		/// Initializes a new instance of the MasterPage class that duplicates the value of a specified master page object.
		/// </summary>
		/// <returns>Master page based on the specified master page.</returns>
		public MasterPage Clone()
		{
			// Styles, headers, footers and shapes are cloned, not shared, so the copy can be
			// edited on its own.
			MasterPage masterPage = new MasterPage();

			foreach (BaseStyle style in styles)
			{
				masterPage.styles.Add(style.Copy());
			}
			masterPage.displayName = this.displayName;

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

			foreach (Independentsoft.Office.Odf.Drawing.Shape shape in shapes)
			{
				masterPage.shapes.Add(shape.Clone());
			}

			return masterPage;
		}
		
		/// <summary>
		/// Returns a string that represents the current master page.
		/// </summary>
		/// <returns>A string that represents the current master page.</returns>
		public override string ToString()
		{
			string xml = "";

			if (name != null)
			{
				xml += " style:name=\"" + Util.ConvertToXmlAttribute(name) + "\"";
			}
			if (displayName != null)
			{
				xml += " style:display-name=\"" + Util.ConvertToXmlAttribute(displayName) + "\"";
			}
			if (pageLayout != null)
			{
				xml += " style:page-layout-name=\"" + Util.ConvertToXmlAttribute(pageLayout) + "\"";
			}
			if (nextStyle != null)
			{
				xml += " style:next-style-name=\"" + Util.ConvertToXmlAttribute(nextStyle) + "\"";
			}
			if (pageStyle != null)
			{
				xml += " draw:style-name=\"" + Util.ConvertToXmlAttribute(pageStyle) + "\"";
			}

			string value = "<style:master-page " + xml + ">";

			// Headers are written before footers, and the plain, left and first variants in that
			// order, followed by styles and then shapes.
			if (header!=null)
			{
				value += header;
			}
			if (leftPageHeader!=null)
			{
				// The element name is set to match the slot before writing. An object placed
				// through the LeftPageHeader setter is then written as header-left, whatever name
				// it was built with. This also changes the stored object.
				leftPageHeader.tagName = "header-left";
				value += leftPageHeader;
			}
			if (firstPageHeader!=null)
			{
				firstPageHeader.tagName = "header-first";
				value += firstPageHeader;
			}

			// The plain header and footer keep their own element name, so they are written with
			// whatever tag they carry.
			if (footer!=null)
			{
				value += footer;
			}
			if (leftPageFooter!=null)
			{
				leftPageFooter.tagName = "footer-left";
				value += leftPageFooter;
			}
			if (firstPageFooter!=null)
			{
				firstPageFooter.tagName = "footer-first";
				value += firstPageFooter;
			}

			foreach (BaseStyle style in styles)
			{
				value += style;
			}

			foreach (Independentsoft.Office.Odf.Drawing.Shape shape in shapes)
			{
				value += shape;
			}

			value += "</style:master-page>";

			return value;
		}
		
		/// <summary>
		/// Gets or sets the name of the master page.
		/// </summary>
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

		/// <summary>
		/// Gets or sets an alternative name that is suitable for end-user display of the name attribute. 
		/// </summary>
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

		/// <summary>
		/// Gets or sets a reference to the page layout.
		/// </summary>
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

		/// <summary>
		/// Gets or sets an optional style for drawing objects on a background page.
		/// </summary>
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

		/// <summary>
		/// Gets or sets a reference to the next style.
		/// </summary>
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

		/// <summary>
		/// Gets or sets a header.
		/// </summary>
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

		/// <summary>
		/// Gets or sets a left pge header.
		/// </summary>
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
		
		/// <summary>
		/// Gets or sets firs page header.
		/// </summary>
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

		/// <summary>
		/// Gets or sets a footer.
		/// </summary>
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

		/// <summary>
		/// Gets or sets a left page footer.
		/// </summary>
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

		/// <summary>
		/// Gets or sets first page footer.
		/// </summary>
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
		/// Gets a list of base styles. 
		/// </summary>
		public IList<BaseStyle> BaseStyles
		{ 
			get
			{
				return styles;
			}
		}

		/// <summary>
		/// Gets a list of shapes. 
		/// </summary>
		public IList<Independentsoft.Office.Odf.Drawing.Shape> Shapes
		{ 
			get
			{
				return shapes;
			}
		}
	}
}
