/*
 * Represents style:list-level-properties, the layout of one list level. That covers label
 * alignment, position-and-space mode, start indent, minimum label width and distance, font name,
 * image size and an optional label-alignment child. Parse reads the attributes from the current
 * element, then walks the children and hands list-level-label-alignment to ListLevelLabelAlignment
 * with the same StyleParser. ToString writes only the set attributes plus the child if present,
 * and Clone makes a copy that includes a cloned child. IsEmpty lets a containing style such as
 * ImageLevelStyle test the serialized text before including it.
 */
using System.IO;
using System.Text;
using System.Xml;
using System;

namespace Independentsoft.Office.Odf.Styles
{
	public class ListLevelProperties 
	{
		/// <summary>
		/// None marks the alignment as unset, so fo:text-align is not written.
		/// </summary>
		private TextAlignment labelAlignment = Styles.TextAlignment.None;
		/// <summary>
		/// Same rule: None leaves out text:list-level-position-and-space-mode.
		/// </summary>
		private ListLevelPositionAndSpaceMode positionAndSpaceMode = Styles.ListLevelPositionAndSpaceMode.None;
		/// <summary>
		/// Read from and written to text:space-before.
		/// </summary>
		private Size startIndent;
		private Size minimumLabelWidth;
		private Size minimumLabelDistance;
		private string fontName;
		/// <summary>
		/// imageWidth and imageHeight map to fo:width and fo:height on this element.
		/// </summary>
		private Size imageWidth;
		private Size imageHeight;
		/// <summary>
		/// Stays null unless the parsed element has that child or a caller sets it, and ToString
		/// writes the child only when present.
		/// </summary>
		private ListLevelLabelAlignment listLevelLabelAlignment;
 				
		public ListLevelProperties()
		{
		}
		
		internal ListLevelProperties(Independentsoft.Office.Odf.StyleParser parser)
		{
			Parse(parser);
		}
		
		private void Parse(Independentsoft.Office.Odf.StyleParser parser)
		{
			fontName = parser.StreamReader.GetAttribute("font-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			String labelAlignmentValue = parser.StreamReader.GetAttribute("text-align", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
			String positionAndSpaceModeValue = parser.StreamReader.GetAttribute("list-level-position-and-space-mode", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			String startIndentValue = parser.StreamReader.GetAttribute("space-before", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			String minimumLabelWidthValue = parser.StreamReader.GetAttribute("min-label-width", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			String minimumLabelDistanceValue = parser.StreamReader.GetAttribute("min-label-distance", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			String imageWidthValue = parser.StreamReader.GetAttribute("width", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
			String imageHeightValue = parser.StreamReader.GetAttribute("height", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
			// A missing or empty attribute keeps its default: None for the two enum fields and
			// null for the Size fields.
			if (labelAlignmentValue != null && labelAlignmentValue.Length > 0)
			{
				labelAlignment = EnumConverter.GetTextAlignment(labelAlignmentValue);
			}
			if (positionAndSpaceModeValue != null && positionAndSpaceModeValue.Length > 0)
			{
				positionAndSpaceMode = EnumConverter.GetListLevelPositionAndSpaceMode(positionAndSpaceModeValue);
			}
			if (startIndentValue != null && startIndentValue.Length > 0)
			{
				startIndent = new Size(startIndentValue);
			}
			if (minimumLabelWidthValue != null && minimumLabelWidthValue.Length > 0)
			{
				minimumLabelWidth = new Size(minimumLabelWidthValue);
			}
			if (minimumLabelDistanceValue != null && minimumLabelDistanceValue.Length > 0)
			{
				minimumLabelDistance = new Size(minimumLabelDistanceValue);
			}
			if (imageWidthValue != null && imageWidthValue.Length > 0)
			{
				imageWidth = new Size(imageWidthValue);
			}
			if (imageHeightValue != null && imageHeightValue.Length > 0)
			{
				imageHeight = new Size(imageHeightValue);
			}
			do
			{
				// Only this one child kind is recognised, and any other node is skipped by the
				// Read at the bottom of the loop. If the child appears more than once, the last
				// one parsed is kept.
				if (parser.StreamReader.IsStartElement() && parser.StreamReader.LocalName == "list-level-label-alignment" && parser.StreamReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
				{
					listLevelLabelAlignment = new ListLevelLabelAlignment(parser);
				}
				// Stops on this element's end tag, or right away when it is self-closing. The
				// reader is left there for the caller, for example ImageLevelStyle's loop, which
				// then reads on.
				if ((parser.StreamReader.LocalName == "list-level-properties") && (parser.StreamReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0") && (parser.StreamReader.NodeType == XmlNodeType.EndElement || parser.StreamReader.IsEmptyElement == true))
				{
					return;
				}
				parser.StreamReader.Read();
			}
			while (true);
		}
		
		public ListLevelProperties Clone()
		{
			ListLevelProperties r = new ListLevelProperties();
			// Strings and enum values are copied directly. Each Size and the label-alignment child
			// are cloned only when non-null, so unset values stay unset in the copy.
			r.fontName = this.fontName;
			if (this.imageHeight != null)
			{
				r.imageHeight = this.imageHeight.Clone();
			}
			if (this.imageWidth != null)
			{
				r.imageWidth = this.imageWidth.Clone();
			}
			r.labelAlignment = this.labelAlignment;
			r.positionAndSpaceMode = this.positionAndSpaceMode;
			if (this.minimumLabelDistance != null)
			{
				r.minimumLabelDistance = this.minimumLabelDistance.Clone();
			}
			if (this.minimumLabelWidth != null)
			{
				r.minimumLabelWidth = this.minimumLabelWidth.Clone();
			}
			if (this.startIndent != null)
			{
				r.startIndent = this.startIndent.Clone();
			}
			if (this.listLevelLabelAlignment != null)
			{
				r.listLevelLabelAlignment = this.listLevelLabelAlignment.Clone();
			}
			return r;
		}
		
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("<style:list-level-properties");
			if (labelAlignment != TextAlignment.None)
			{
				builder.Append(" fo:text-align=\"" + Styles.EnumConverter.ToString(labelAlignment) + "\"");
			}
			if (positionAndSpaceMode != Styles.ListLevelPositionAndSpaceMode.None)
			{
				builder.Append(" text:list-level-position-and-space-mode=\"" + Styles.EnumConverter.ToString(positionAndSpaceMode) + "\"");
			}
			if (fontName != null)
			{
				builder.Append(" style:font-name=\"" + Independentsoft.Office.Odf.ParserHelper.XmlEncode(fontName) + "\"");
			}
			if (startIndent != null)
			{
				builder.Append(" text:space-before=\"" + startIndent.ToString() + "\"");
			}
			if (minimumLabelWidth != null)
			{
				builder.Append(" text:min-label-width=\"" + minimumLabelWidth.ToString() + "\"");
			}
			if (minimumLabelDistance != null)
			{
				builder.Append(" text:min-label-distance=\"" + minimumLabelDistance.ToString() + "\"");
			}
			// Height is written before width, the reverse of the parse order.
			if (imageHeight != null)
			{
				builder.Append(" fo:height=\"" + imageHeight.ToString() + "\"");
			}
			if (imageWidth != null)
			{
				builder.Append(" fo:width=\"" + imageWidth.ToString() + "\"");
			}
			// The opening tag always gets a separate end tag, even when no attribute or child is
			// set.
			builder.Append(">");
			if (listLevelLabelAlignment != null)
			{
				builder.Append(listLevelLabelAlignment.ToString());
			}
			builder.Append("</style:list-level-properties>");
			return builder.ToString();
		}			
		
		/// <summary>
		/// Returns true only when value is exactly the string
		/// "&lt;/style:list-level-properties&gt;", and false for anything else, null included.
		/// </summary>
		internal static Boolean IsEmpty(string value)
		{
			if (value == "</style:list-level-properties>") 
			{
				return true;
			}
			return false;
		}

		public TextAlignment LabelAlignment
		{
			get
			{
				return labelAlignment;
			}
			set
			{
				labelAlignment = value;
			}
		}
		
		public ListLevelPositionAndSpaceMode ListLevelPositionAndSpaceMode
		{
			get
			{
				return positionAndSpaceMode;
			}
			set
			{
				positionAndSpaceMode = value;
			}
		}
		
		public Size StartIndent
		{
			get
			{
				return startIndent;
			}
			set
			{
				startIndent = value;
			}
		}
		
		public Size MinimumLabelWidth
		{
			get
			{
				return minimumLabelWidth;
			}
			set
			{
				minimumLabelWidth = value;
			}
		}
		
		public Size MinimumLabelDistance
		{
			get
			{
				return minimumLabelDistance;
			}
			set
			{
				minimumLabelDistance = value;
			}
		}
		
		public string FontName
		{
			get
			{
				return fontName;
			}
			set
			{
				fontName = value;
			}
		}
		
		public Size ImageWidth
		{
			get
			{
				return imageWidth;
			}
			set
			{
				imageWidth = value;
			}
		}
		
		public Size ImageHeight
		{
			get
			{
				return imageHeight;
			}
			set
			{
				imageHeight = value;
			}
		}
		
		public ListLevelLabelAlignment ListLevelLabelAlignment
		{
			get
			{
				return listLevelLabelAlignment;
			}
			set
			{
				listLevelLabelAlignment = value;
			}
		}
	}
}
