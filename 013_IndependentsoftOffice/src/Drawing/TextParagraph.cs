/*
 * Models one DrawingML text paragraph: its paragraph properties, an ordered list of runs, line
 * breaks and fields, and the properties of the paragraph end mark. The internal constructor fills
 * these from an OfficeReader positioned on a p element. ToString writes them back as pPr, then
 * contents, then endParaRPr, then the closing p tag, and Clone copies all three deeply. The typed
 * properties at the end forward straight to the held TextParagraphProperties, so reading or
 * setting them is the same as going through that object.
 */
using System;
using System.Collections.Generic;


namespace Independentsoft.Office.Drawing
{
	public class TextParagraph
	{
		/// <summary>
		/// Replaced, not merged, when the source paragraph has an endParaRPr element; otherwise it
		/// stays an empty instance.
		/// </summary>
		private EndParagraphTextRunProperties endParagraphTextRunProperties = new EndParagraphTextRunProperties();

		private TextParagraphProperties properties = new TextParagraphProperties();
		/// <summary>
		/// Keeps runs, breaks and fields in document order, which ToString reproduces; Content
		/// exposes this list directly, so callers can add, remove or reorder items.
		/// </summary>
		private IList<ITextParagraphContent> textParagraphContents = new List<ITextParagraphContent>();

		public TextParagraph()
		{

		}

		#region internal TextParagraph(OfficeReader reader)

		internal TextParagraph(OfficeReader reader)
		{
			Parse(reader);
		}


		/// <summary>
		/// Each recognised child is read by its own type's constructor, and only when the reader is
		/// on its start tag; end tags and unknown nodes fall through to the Read below. pPr and
		/// endParaRPr overwrite the current value, so a repeated one wins over the earlier.
		/// </summary>
		private void Parse(OfficeReader reader)
		{
			while (true)
			{
				if (reader.XmlReader.LocalName == "br" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain)
				{
					if (reader.XmlReader.IsStartElement())
					{
						TextLineBreak lineBreak = new TextLineBreak(reader);
						textParagraphContents.Add(lineBreak);
					}
				}
				else if (reader.XmlReader.LocalName == "endParaRPr" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain)
				{
					if (reader.XmlReader.IsStartElement())
					{
						endParagraphTextRunProperties = new EndParagraphTextRunProperties(reader);
					}
				}
				else if (reader.XmlReader.LocalName == "fld" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain)
				{
					if (reader.XmlReader.IsStartElement())
					{
						TextField textField = new TextField(reader);
						textParagraphContents.Add(textField);
					}
				}
				else if (reader.XmlReader.LocalName == "pPr" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain)
				{
					if (reader.XmlReader.IsStartElement())
					{
						properties = new TextParagraphProperties(reader, "pPr");
					}
				}
				else if (reader.XmlReader.LocalName == "r" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain)
				{
					if (reader.XmlReader.IsStartElement())
					{
						TextRun textRun = new TextRun(reader);
						textParagraphContents.Add(textRun);
					}
				}

				// Ends on the closing p tag, or immediately for a self-closing paragraph such as
				// <a:p/>, leaving the reader on that node for the caller.
				if (reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		#endregion

        /// <summary>
        /// Each content item is copied through ITextParagraphContent.Clone, so the new list holds
        /// new objects in the same order.
        /// </summary>
        public TextParagraph Clone()
        {
	        TextParagraph textParagraph = new TextParagraph();
	        textParagraph.endParagraphTextRunProperties = endParagraphTextRunProperties.Clone();
	        textParagraph.properties = properties.Clone();

	        foreach (ITextParagraphContent textParagraphContent in textParagraphContents)
	        {
		        textParagraph.textParagraphContents.Add(textParagraphContent.Clone());
	        }

	        return textParagraph;
        }
        
        #region public override string ToString()

		/// <summary>
		/// Paragraph properties are dropped when IsEmpty flags them, while endParaRPr is dropped
		/// only when its string is null or empty. As in TextListStyle.ToString, the result has the
		/// closing a:p tag but no opening one.
		/// </summary>
		public override string ToString()
		{
			string xml = "";

			string pPrXml = properties.ToString("pPr");
			if (!TextParagraphProperties.IsEmpty(pPrXml, "pPr"))
			{
				xml += pPrXml;
			}

			for (int i = 0; i < textParagraphContents.Count; i++)
			{
				xml = xml + textParagraphContents[i].ToString();
			}

			string endParaRPrXml = endParagraphTextRunProperties.ToString();
			if (!String.IsNullOrEmpty(endParaRPrXml))
			{
				xml = xml + endParaRPrXml;
			}

			xml = xml + "</a:p>";
			return xml;
		}
		#endregion

		public IList<ITextParagraphContent> Content
		{
			get{return textParagraphContents;}
		}

		public EndParagraphTextRunProperties EndParagraphTextRunProperties
		{
			get{return endParagraphTextRunProperties;}
		}

		#region TextParagraphProperties

		/// <summary>
		/// Each of these reads or writes the matching member of properties, so a change made here
		/// shows up in the pPr element written by ToString.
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
		/// TabStops and DefaultTextRunProperties have no setters, so callers change them through
		/// the returned objects.
		/// </summary>
		public IList<TabStop> TabStops
		{
			get { return properties.TabStops; }
		}

		public DefaultTextRunProperties DefaultTextRunProperties
		{
			get { return properties.DefaultTextRunProperties; }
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
		#endregion
	}
}
