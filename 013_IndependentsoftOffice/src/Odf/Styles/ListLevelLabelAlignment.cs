/*
 * Represents the style:list-level-label-alignment element, which carries the left margin, text
 * indent, tab stop position and what follows a list label. Parse reads those four attributes and
 * then moves the reader to the element's end, keeping nothing from any children. ToString writes a
 * self-closing tag, and Clone copies each Size it holds.
 */
using System.IO;
using System.Text;
using System.Xml;
using System;

namespace Independentsoft.Office.Odf.Styles
{
	public class ListLevelLabelAlignment
	{
		private Size leftMargin;
		private Size textIndent;
		/// <summary>
		/// Nothing is the default. Unlike the other fields, this value is always written, so even a
		/// fresh instance emits text:label-followed-by.
		/// </summary>
		private LabelFollowedBy labelFollowedBy = Styles.LabelFollowedBy.Nothing;
		private Size listTabStopPosition;

		public ListLevelLabelAlignment()
		{

		}

		internal ListLevelLabelAlignment(Independentsoft.Office.Odf.StyleParser parser)
		{
			Parse(parser);
		}

		private void Parse(Independentsoft.Office.Odf.StyleParser parser)
		{
			String leftMarginValue = parser.StreamReader.GetAttribute("margin-left", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
			String textIndentValue = parser.StreamReader.GetAttribute("text-indent", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
			String labelFollowedByValue = parser.StreamReader.GetAttribute("label-followed-by", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			String listTabStopPositionValue = parser.StreamReader.GetAttribute("list-tab-stop-position", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			if (leftMarginValue != null && leftMarginValue.Length > 0)
			{
				leftMargin = new Size(leftMarginValue);
			}
			if (textIndentValue != null && textIndentValue.Length > 0)
			{
				textIndent = new Size(textIndentValue);
			}
			if (labelFollowedByValue != null && labelFollowedByValue.Length > 0)
			{
				labelFollowedBy = EnumConverter.GetLabelFollowedBy(labelFollowedByValue);
			}
			if (listTabStopPositionValue != null && listTabStopPositionValue.Length > 0)
			{
				listTabStopPosition = new Size(listTabStopPositionValue);
			}
			// Child nodes are not stored. The loop only skips forward until this element's end
			// tag, or returns at once when the element was self-closing, leaving the reader on
			// that node.
			do
			{
				if ((parser.StreamReader.LocalName == "list-level-label-alignment") && (parser.StreamReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0") && (parser.StreamReader.NodeType == XmlNodeType.EndElement || parser.StreamReader.IsEmptyElement == true))
				{
					return;
				}
				parser.StreamReader.Read();
			}
			while (true);
		}

		public ListLevelLabelAlignment Clone()
		{
			ListLevelLabelAlignment r = new ListLevelLabelAlignment();
			// A null Size stays null in the copy, so that attribute stays omitted when the copy is
			// written.
			if (leftMargin != null)
			{
				r.leftMargin = leftMargin.Clone();
			}
			if (textIndent != null)
			{
				r.textIndent = textIndent.Clone();
			}
			r.labelFollowedBy = labelFollowedBy;
			if (listTabStopPosition != null)
			{
				r.listTabStopPosition = listTabStopPosition.Clone();
			}
			return r;
		}

		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("<style:list-level-label-alignment");
			// Written unconditionally, even while labelFollowedBy still holds the default Nothing.
			builder.Append(" text:label-followed-by=\"" + Styles.EnumConverter.ToString(labelFollowedBy) + "\"");
			if (listTabStopPosition != null)
			{
				builder.Append(" text:list-tab-stop-position=\"" + listTabStopPosition.ToString() + "\"");
			}
			if (textIndent != null)
			{
				builder.Append(" fo:text-indent=\"" + textIndent.ToString() + "\"");
			}
			if (leftMargin != null)
			{
				builder.Append(" fo:margin-left=\"" + leftMargin.ToString() + "\"");
			}
			// Always self-closing, so a fresh instance yields a tag holding only the
			// text:label-followed-by attribute.
			builder.Append("/>");
			return builder.ToString();
		}

		public Size LeftMargin
		{
			get
			{
				return leftMargin;
			}
			set
			{
				leftMargin = value;
			}
		}

		public Size TextIndent
		{
			get
			{
				return textIndent;
			}
			set
			{
				textIndent = value;
			}
		}

		public LabelFollowedBy LabelFollowedBy
		{
			get
			{
				return labelFollowedBy;
			}
			set
			{
				labelFollowedBy = value;
			}
		}

		public Size ListTabStopPosition
		{
			get
			{
				return listTabStopPosition;
			}
			set
			{
				listTabStopPosition = value;
			}
		}
	}
}
