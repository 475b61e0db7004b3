/*
 * Represents a DrawingML paragraph: its paragraph properties, an ordered list of content items,
 * and the run properties that close the paragraph. The content items are runs, line breaks, fields
 * and markup-compatibility AlternateContent blocks. Parse walks the p element, appending content
 * items in document order and replacing the property objects when their elements appear. ToString
 * writes pPr, then each item's own ToString, then endParaRPr, and Clone copies all three through
 * their Clone methods. Most public properties forward to the TextParagraphProperties field, so the
 * paragraph settings and the pPr output share one object.
 */
using System.Collections.Generic;
using System.Xml;
using System.Collections;

namespace Independentsoft.Office.Drawing
{
	public class TextParagraph
	{
		/// <summary>
		/// Kept non-null: it is initialised here, and the setter swaps null for a fresh empty
		/// instance. Clone and ToString rely on this because they call into the field without
		/// checking.
		/// </summary>
		private EndParagraphTextRunProperties endParagraphTextRunProperties = new EndParagraphTextRunProperties();
		private TextParagraphProperties properties = new TextParagraphProperties();
        /// <summary>
        /// The order of this list is the order in which items are written out, so inserting through
        /// Content changes the XML order.
        /// </summary>
        private IList<ITextParagraphContent> content = new List<ITextParagraphContent>(); 

		public TextParagraph()
		{

		}

		/// <summary>
		/// Expects the reader on the p start element. It returns with the reader on the p end tag
		/// or on the empty p element.
		/// </summary>
		internal TextParagraph(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string paragraphElementName = "p";

			while (true)
			{
                // Each child parser is entered only on a start element. TextLineBreak returns with
                // the reader on its own closing or empty br, which matches none of these branches
                // and is stepped past by the Read at the bottom.
                if (reader.XmlReader.LocalName == "br" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        TextLineBreak lineBreak = new TextLineBreak(reader);
                        content.Add(lineBreak);
                    }
                }
                else if (reader.XmlReader.LocalName == "endParaRPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        endParagraphTextRunProperties = new EndParagraphTextRunProperties(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "fld" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        TextField field = new TextField(reader);
                        content.Add(field);
                    }
                }
                else if (reader.XmlReader.LocalName == "pPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        properties = new TextParagraphProperties(reader, "pPr");
                    }
                }
                else if (reader.XmlReader.LocalName == "r" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        TextRun run = new TextRun(reader);
                        content.Add(run);
                    }
                }
                else if (reader.XmlReader.LocalName == "AlternateContent" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/markup-compatibility/2006")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        content.Add(new AlternateContent(reader));
                    }
                }

				// Elements not matched above are passed over by the Read, so they are dropped from
				// the model and absent from ToString.
				if (reader.XmlReader.LocalName == paragraphElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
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
		/// Each content item is copied through ITextParagraphContent.Clone, so every kind supplies
		/// its own copy. An empty content list gives an empty list in the copy.
		/// </summary>
		public TextParagraph Clone()
		{
			TextParagraph copy = new TextParagraph();
			copy.endParagraphTextRunProperties = endParagraphTextRunProperties.Clone();
			copy.properties = properties.Clone();

            foreach (ITextParagraphContent contentElement in content)
            {
                copy.content.Add(contentElement.Clone());
            }

			return copy;
		}

		/// <summary>
		/// pPr and endParaRPr are each written only when IsEmpty finds content in them, and the
		/// content items are concatenated in list order. A paragraph with one run and default
		/// properties yields the a:p opening tag, the run's XML, and the closing tag.
		/// </summary>
		public override string ToString()
		{
			string xml = "<a:p>";

            string properties = this.properties.ToXml("pPr");

            if (!TextParagraphProperties.IsEmpty(properties, "pPr"))
            {
                xml += properties;
            }

            for (int i = 0; i < content.Count; i++)
            {
                xml += content[i].ToString();
            }
 
            string endParagraphTextRunProperties = this.endParagraphTextRunProperties.ToString();

            if (!Drawing.EndParagraphTextRunProperties.IsEmpty(endParagraphTextRunProperties))
            {
                xml += endParagraphTextRunProperties;
            }

            xml += "</a:p>";

			return xml;
		}

        /// <summary>
        /// Returns the live list rather than a copy, so items added here are serialized and cloned
        /// with the paragraph.
        /// </summary>
        public IList<ITextParagraphContent> Content
        {
            get { return content; }
        }

		public EndParagraphTextRunProperties EndParagraphTextRunProperties
		{
			get { return endParagraphTextRunProperties; }
			set { endParagraphTextRunProperties = value != null ? value : new EndParagraphTextRunProperties(); }
		}

		/// <summary>
		/// From here down, each property forwards to the paragraph properties field. Values set
		/// here appear in the pPr that ToString writes whenever pPr is not empty.
		/// </summary>
		public TextSpacing LineSpacing
		{
			get { return properties.LineSpacing; }
			set { properties.LineSpacing = value; }
		}
        
		public TextSpacing SpaceBefore
		{
			get { return properties.SpaceBefore; }
			set { properties.SpaceBefore = value; }
		}
        
		public TextSpacing SpaceAfter
		{
			get { return properties.SpaceAfter; }
			set { properties.SpaceAfter = value; }
		}

		public TextBulletColor TextBulletColor
		{
			get { return properties.TextBulletColor; }
			set { properties.TextBulletColor = value; }
		}

		public TextBulletSize TextBulletSize
		{
			get { return properties.TextBulletSize; }
			set { properties.TextBulletSize = value; }
		}

		public TextBulletTypeface TextBulletTypeface
		{
			get { return properties.TextBulletTypeface; }
			set { properties.TextBulletTypeface = value; }
		}

		public TextBullet TextBullet
		{
			get { return properties.TextBullet; }
			set { properties.TextBullet = value; }
		}

		/// <summary>
		/// Get-only; the list that properties.TabStops returns is handed out directly.
		/// </summary>
		public IList<TabStop> TabStops
		{
			get { return properties.TabStops; }
		}

        public DefaultTextRunProperties DefaultTextRunProperties
        {
            get { return properties.DefaultTextRunProperties; }
            set { properties.DefaultTextRunProperties = value; }
        }

        public TextAlignmentType Alignment
        {
            get { return properties.Alignment; }
            set { properties.Alignment = value; }
        }

        public int DefaultTabSize
        {
            get { return properties.DefaultTabSize; }
            set { properties.DefaultTabSize = value; }
        }

        public bool EastAsianLineBreak
        {
            get { return properties.EastAsianLineBreak; }
            set { properties.EastAsianLineBreak = value; }
        }

        public TextFontAlignmentType FontAlignment
        {
            get { return properties.FontAlignment; }
            set { properties.FontAlignment = value; }
        }

        public bool HangingPunctuation
        {
            get { return properties.HangingPunctuation; }
            set { properties.HangingPunctuation = value; }
        }

        public int Indent
        {
            get { return properties.Indent; }
            set { properties.Indent = value; }
        }

        public bool LatinLineBreak
        {
            get { return properties.LatinLineBreak; }
            set { properties.LatinLineBreak = value; }
        }

        public TextIndentLevelType Level
        {
            get { return properties.Level; }
            set { properties.Level = value; }
        }

        public int LeftMargin
        {
            get { return properties.LeftMargin; }
            set { properties.LeftMargin = value; }
        }

        public int RightMargin
        {
            get { return properties.RightMargin; }
            set { properties.RightMargin = value; }
        }

        public bool RightToLeft
        {
            get { return properties.RightToLeft; }
            set { properties.RightToLeft = value; }
        }
	}
}
