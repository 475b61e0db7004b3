/*
 * Holds the formatting of an ODF header or footer style: height, minimum height, dynamic spacing,
 * margins, borders, border line widths, padding, background color, shadow and background image.
 * The internal constructor fills the fields from the attributes of the element the StyleReader's
 * trackableReader is on. It then walks the reader forward to the end of that element, parsing a
 * nested background-image along the way. ToString writes the fields back as a
 * style:header-footer-properties element, skipping null fields. Clone produces an independent copy
 * for later editing. A null field means "not specified"; dynamic spacing, being a bool, tracks
 * that with a separate flag.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
	public class HeaderFooterProperties
	{
		/// <summary>
		/// Size, Border and BorderLineWidth fields stay null until read or assigned, and ToString
		/// omits each null one.
		/// </summary>
		private Size height;
		private Size minHeight;
		/// <summary>
		/// A bool cannot be null, so dynamicSpacingDefined records whether the value was read or
		/// set. While it is false, dynamicSpacing's false means "absent", not "false", and nothing
		/// is written.
		/// </summary>
		private bool dynamicSpacing = false;
		private bool dynamicSpacingDefined = false;
		/// <summary>
		/// The general margin and the per-side margins are kept independently; ToString writes
		/// every one that is set, with no precedence between them.
		/// </summary>
		private Size margin;
		private Size leftMargin;
		private Size rightMargin;
		private Size topMargin;
		private Size bottomMargin;
		/// <summary>
		/// When this general border is set, ToString writes it alone and drops all four per-side
		/// borders.
		/// </summary>
		private Border border;
		private Border leftBorder;
		private Border rightBorder;
		private Border topBorder;
		private Border bottomBorder;
		/// <summary>
		/// Unlike borders, these line widths are written independently of each other, and Clone
		/// shares rather than clones them.
		/// </summary>
		private BorderLineWidth borderLineWidth;
		private BorderLineWidth leftBorderLineWidth;
		private BorderLineWidth rightBorderLineWidth;
		private BorderLineWidth topBorderLineWidth;
		private BorderLineWidth bottomBorderLineWidth;
		private Size padding;
		private Size leftPadding;
		private Size rightPadding;
		private Size topPadding;
		private Size bottomPadding;
		/// <summary>
		/// Raw attribute strings; ToString passes them through StyleWriter.Encode before writing.
		/// </summary>
		private string backgroundColor;
		private string shadow;
		private BackgroundImage backgroundImage;

		/// <summary>
		/// Leaves every property unspecified; Clone starts from this and fills fields in.
		/// </summary>
		public HeaderFooterProperties()
		{
			
		}

		/// <summary>
		/// The reader must sit on the header-footer-properties start element, because all
		/// attributes are read from the current node before any Read call. On return it sits on
		/// that element's end tag, or on the element itself if it was empty.
		/// </summary>
		internal HeaderFooterProperties(StyleReader reader)
		{
			// These URIs back the fo, style and svg prefixes that ToString writes, so reading and
			// writing use the same attribute names.
			string fobNamespaceURI = "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0";
			string styleNamespaceURI = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";
			string svgNamespaceURI = "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0";

			// Stored without the empty check the other attributes get, so whatever GetAttribute
			// returns is kept as is, an empty string included.
			shadow = reader.trackableReader.GetAttribute("shadow", styleNamespaceURI);

			// Each attribute is fetched twice, once to test and once to use. A missing or empty
			// value leaves the field null, so ToString will not write it.
			if (!string.IsNullOrEmpty(reader.trackableReader.GetAttribute("background-color", fobNamespaceURI)))
			{
				backgroundColor = reader.trackableReader.GetAttribute("background-color", fobNamespaceURI);
			}
			if (!string.IsNullOrEmpty(reader.trackableReader.GetAttribute("height", svgNamespaceURI)))
			{
				height = new Size(reader.trackableReader.GetAttribute("height", svgNamespaceURI));
			}
			if (!string.IsNullOrEmpty(reader.trackableReader.GetAttribute("min-height", fobNamespaceURI)))
			{
				minHeight = new Size(reader.trackableReader.GetAttribute("min-height", fobNamespaceURI));
			}
			if (!string.IsNullOrEmpty(reader.trackableReader.GetAttribute("dynamic-spacing", styleNamespaceURI)))
			{
				// GetBool converts the attribute text; setting the flag makes ToString write the
				// value back even when it parsed to false.
				dynamicSpacing = StyleReader.GetBool(reader.trackableReader.GetAttribute("dynamic-spacing", styleNamespaceURI));
				dynamicSpacingDefined = true;
			}
			if (!string.IsNullOrEmpty(reader.trackableReader.GetAttribute("margin", fobNamespaceURI)))
			{
				margin = new Size(reader.trackableReader.GetAttribute("margin", fobNamespaceURI));
			}
			if (!string.IsNullOrEmpty(reader.trackableReader.GetAttribute("margin-left", fobNamespaceURI)))
			{
				leftMargin = new Size(reader.trackableReader.GetAttribute("margin-left", fobNamespaceURI));
			}
			if (!string.IsNullOrEmpty(reader.trackableReader.GetAttribute("margin-right", fobNamespaceURI)))
			{
				rightMargin = new Size(reader.trackableReader.GetAttribute("margin-right", fobNamespaceURI));
			}
			if (!string.IsNullOrEmpty(reader.trackableReader.GetAttribute("margin-top", fobNamespaceURI)))
			{
				topMargin = new Size(reader.trackableReader.GetAttribute("margin-top", fobNamespaceURI));
			}
			if (!string.IsNullOrEmpty(reader.trackableReader.GetAttribute("margin-bottom", fobNamespaceURI)))
			{
				bottomMargin = new Size(reader.trackableReader.GetAttribute("margin-bottom", fobNamespaceURI));
			}
			if (!string.IsNullOrEmpty(reader.trackableReader.GetAttribute("border", fobNamespaceURI)))
			{
				border = new Border(reader.trackableReader.GetAttribute("border", fobNamespaceURI));
			}
			if (!string.IsNullOrEmpty(reader.trackableReader.GetAttribute("border-left", fobNamespaceURI)))
			{
				leftBorder = new Border(reader.trackableReader.GetAttribute("border-left", fobNamespaceURI));
			}
			if (!string.IsNullOrEmpty(reader.trackableReader.GetAttribute("border-right", fobNamespaceURI)))
			{
				rightBorder = new Border(reader.trackableReader.GetAttribute("border-right", fobNamespaceURI));
			}
			if (!string.IsNullOrEmpty(reader.trackableReader.GetAttribute("border-top", fobNamespaceURI)))
			{
				topBorder = new Border(reader.trackableReader.GetAttribute("border-top", fobNamespaceURI));
			}
			if (!string.IsNullOrEmpty(reader.trackableReader.GetAttribute("border-bottom", fobNamespaceURI)))
			{
				bottomBorder = new Border(reader.trackableReader.GetAttribute("border-bottom", fobNamespaceURI));
			}
			if (!string.IsNullOrEmpty(reader.trackableReader.GetAttribute("border-line-width", styleNamespaceURI)))
			{
				borderLineWidth = new BorderLineWidth(reader.trackableReader.GetAttribute("border-line-width", styleNamespaceURI));
			}
			if (!string.IsNullOrEmpty(reader.trackableReader.GetAttribute("border-line-width-left", styleNamespaceURI)))
			{
				leftBorderLineWidth = new BorderLineWidth(reader.trackableReader.GetAttribute("border-line-width-left", styleNamespaceURI));
			}
			if (!string.IsNullOrEmpty(reader.trackableReader.GetAttribute("border-line-width-right", styleNamespaceURI)))
			{
				rightBorderLineWidth = new BorderLineWidth(reader.trackableReader.GetAttribute("border-line-width-right", styleNamespaceURI));
			}
			if (!string.IsNullOrEmpty(reader.trackableReader.GetAttribute("border-line-width-top", styleNamespaceURI)))
			{
				topBorderLineWidth = new BorderLineWidth(reader.trackableReader.GetAttribute("border-line-width-top", styleNamespaceURI));
			}
			if (!string.IsNullOrEmpty(reader.trackableReader.GetAttribute("border-line-width-bottom", styleNamespaceURI)))
			{
				bottomBorderLineWidth = new BorderLineWidth(reader.trackableReader.GetAttribute("border-line-width-bottom", styleNamespaceURI));
			}
			if (!string.IsNullOrEmpty(reader.trackableReader.GetAttribute("padding", fobNamespaceURI)))
			{
				padding = new Size(reader.trackableReader.GetAttribute("padding", fobNamespaceURI));
			}
			if (!string.IsNullOrEmpty(reader.trackableReader.GetAttribute("padding-left", fobNamespaceURI)))
			{
				leftPadding = new Size(reader.trackableReader.GetAttribute("padding-left", fobNamespaceURI));
			}
			if (!string.IsNullOrEmpty(reader.trackableReader.GetAttribute("padding-right", fobNamespaceURI)))
			{
				rightPadding = new Size(reader.trackableReader.GetAttribute("padding-right", fobNamespaceURI));
			}
			if (!string.IsNullOrEmpty(reader.trackableReader.GetAttribute("padding-top", fobNamespaceURI)))
			{
				topPadding = new Size(reader.trackableReader.GetAttribute("padding-top", fobNamespaceURI));
			}
			if (!string.IsNullOrEmpty(reader.trackableReader.GetAttribute("padding-bottom", fobNamespaceURI)))
			{
				bottomPadding = new Size(reader.trackableReader.GetAttribute("padding-bottom", fobNamespaceURI));
			}

			// Scans forward until the end of this element, so the caller resumes after it. The
			// first pass checks the start element itself.
			while (true)
			{
				// BackgroundImage reads its own content from the same reader; the loop then
				// continues from wherever that constructor leaves it.
				if (reader.trackableReader.IsStartElement() && reader.trackableReader.LocalName == "background-image" && reader.trackableReader.NamespaceURI == styleNamespaceURI)
				{
					backgroundImage = new BackgroundImage(reader);
				}

				// The name test alone matches both the start and the end tag. The inner test stops
				// only at the end tag, or at the start tag when it is self-closing, where no end
				// tag will follow.
				if (reader.trackableReader.LocalName == "header-footer-properties" && reader.trackableReader.NamespaceURI == styleNamespaceURI)
				{
					if (reader.trackableReader.NodeType == XmlNodeType.EndElement || reader.trackableReader.IsEmptyElement)
					{
						break;
					}
				}

				reader.trackableReader.Read();
			}
		}

		/// <summary>
		/// Size, Border and BackgroundImage values are cloned, so editing them on the copy leaves
		/// this instance untouched. The copy refers to the same BorderLineWidth objects as this
		/// instance. Strings are immutable, so sharing them is harmless. The null checks leave the
		/// copy's matching fields at their default null.
		/// </summary>
		public HeaderFooterProperties Clone()
		{
			HeaderFooterProperties copy = new HeaderFooterProperties();

			copy.backgroundColor = backgroundColor;
			if (borderLineWidth != null)
			{
				copy.borderLineWidth = borderLineWidth;
			}
			if (bottomBorder != null)
			{
				copy.bottomBorder = bottomBorder.Clone();
			}
			if (bottomBorderLineWidth != null)
			{
				copy.bottomBorderLineWidth = bottomBorderLineWidth;
			}
			if (bottomMargin != null)
			{
				copy.bottomMargin = bottomMargin.Clone();
			}
			if (bottomPadding != null)
			{
				copy.bottomPadding = bottomPadding.Clone();
			}
			// Both are copied so that the copy writes dynamic-spacing in exactly the same cases as
			// the original.
			copy.dynamicSpacing = dynamicSpacing;
			copy.dynamicSpacingDefined = dynamicSpacingDefined;
			if (height != null)
			{
				copy.height = height.Clone();
			}
			if (leftBorder != null)
			{
				copy.leftBorder = leftBorder.Clone();
			}
			if (leftBorderLineWidth != null)
			{
				copy.leftBorderLineWidth = leftBorderLineWidth;
			}
			if (leftMargin != null)
			{
				copy.leftMargin = leftMargin.Clone();
			}
			if (leftPadding != null)
			{
				copy.leftPadding = leftPadding.Clone();
			}
			if (margin != null)
			{
				copy.margin = margin.Clone();
			}
			if (minHeight != null)
			{
				copy.minHeight = minHeight.Clone();
			}
			if (padding != null)
			{
				copy.padding = padding.Clone();
			}
			if (rightBorder != null)
			{
				copy.rightBorder = rightBorder.Clone();
			}
			if (rightBorderLineWidth != null)
			{
				copy.rightBorderLineWidth = rightBorderLineWidth;
			}
			if (rightMargin != null)
			{
				copy.rightMargin = rightMargin.Clone();
			}
			if (rightPadding != null)
			{
				copy.rightPadding = rightPadding.Clone();
			}
			if (shadow != null)
			{
				copy.shadow = shadow;
			}
			if (topBorder != null)
			{
				copy.topBorder = topBorder.Clone();
			}
			if (topBorderLineWidth != null)
			{
				copy.topBorderLineWidth = topBorderLineWidth;
			}
			if (topMargin != null)
			{
				copy.topMargin = topMargin.Clone();
			}
			if (topPadding != null)
			{
				copy.topPadding = topPadding.Clone();
			}
			if (border != null)
			{
				copy.border = border.Clone();
			}
			if (backgroundImage != null)
			{
				copy.backgroundImage = backgroundImage.Clone();
			}
			return copy;
		}

		/// <summary>
		/// Attributes are emitted in a fixed order, each with a leading space. For example, with
		/// only height set to a Size whose ToString gives 2cm, the result is `
		/// &lt;style:header-footer-properties  svg:height="2cm"&gt;
		/// &lt;/style:header-footer-properties&gt;`. An explicit closing tag is written even with
		/// no child.
		/// </summary>
		public override string ToString()
		{
			string xml = "";

			if (height != null)
			{
				xml = xml + " svg:height=\"" + height.ToString() + "\"";
			}

			if (minHeight != null)
			{
				xml = xml + " fo:min-height=\"" + minHeight.ToString() + "\"";
			}

			// Written only when read from input or assigned through DynamicSpacing.
			if (dynamicSpacingDefined)
			{
				xml = xml + " style:dynamic-spacing=\"" + (dynamicSpacing == true ? "true" : "false") + "\"";
			}
			if (margin != null)
			{
				xml = xml + " fo:margin=\"" + margin.ToString() + "\"";
			}
			if (leftMargin != null)
			{
				xml = xml + " fo:margin-left=\"" + leftMargin.ToString() + "\"";
			}
			if (rightMargin != null)
			{
				xml = xml + " fo:margin-right=\"" + rightMargin.ToString() + "\"";
			}
			if (topMargin != null)
			{
				xml = xml + " fo:margin-top=\"" + topMargin.ToString() + "\"";
			}
			if (bottomMargin != null)
			{
				xml = xml + " fo:margin-bottom=\"" + bottomMargin.ToString() + "\"";
			}
			// If the general border is set, the side borders are ignored. Otherwise, if any side
			// is set, all four side attributes are written, with none for the missing sides. For
			// example, only leftBorder set gives border-left with its value and border-right,
			// border-top and border-bottom as none. With no borders at all, nothing is written.
			if (border != null)
			{
				xml = xml + " fo:border=\"" + border.ToString() + "\"";
			}
			else if (leftBorder != null || rightBorder != null || topBorder != null || bottomBorder != null)
			{
				if (leftBorder != null)
				{
					xml = xml + " fo:border-left=\"" + leftBorder.ToString() + "\"";
				}
				else
				{
					xml = xml + " fo:border-left=\"none\"";
				}

				if (rightBorder != null)
				{
					xml = xml + " fo:border-right=\"" + rightBorder.ToString() + "\"";
				}
				else
				{
					xml = xml + " fo:border-right=\"none\"";
				}

				if (topBorder != null)
				{
					xml = xml + " fo:border-top=\"" + topBorder.ToString() + "\"";
				}
				else
				{
					xml = xml + " fo:border-top=\"none\"";
				}

				if (bottomBorder != null)
				{
					xml = xml + " fo:border-bottom=\"" + bottomBorder.ToString() + "\"";
				}
				else
				{
					xml = xml + " fo:border-bottom=\"none\"";
				}
			}

			// Each line width is written when set, whether or not the general one is also set.
			if (borderLineWidth != null)
			{
				xml = xml + " style:border-line-width=\"" + borderLineWidth.ToString() + "\"";
			}
			if (leftBorderLineWidth != null)
			{
				xml = xml + " style:border-line-width-left=\"" + leftBorderLineWidth.ToString() + "\"";
			}
			if (rightBorderLineWidth != null)
			{
				xml = xml + " style:border-line-width-right=\"" + rightBorderLineWidth.ToString() + "\"";
			}
			if (topBorderLineWidth != null)
			{
				xml = xml + " style:border-line-width-top=\"" + topBorderLineWidth.ToString() + "\"";
			}
			if (bottomBorderLineWidth != null)
			{
				xml = xml + " style:border-line-width-bottom=\"" + bottomBorderLineWidth.ToString() + "\"";
			}
			if (padding != null)
			{
				xml = xml + " fo:padding=\"" + padding.ToString() + "\"";
			}
			if (leftPadding != null)
			{
				xml = xml + " fo:padding-left=\"" + leftPadding.ToString() + "\"";
			}
			if (rightPadding != null)
			{
				xml = xml + " fo:padding-right=\"" + rightPadding.ToString() + "\"";
			}
			if (topPadding != null)
			{
				xml = xml + " fo:padding-top=\"" + topPadding.ToString() + "\"";
			}
			if (bottomPadding != null)
			{
				xml = xml + " fo:padding-bottom=\"" + bottomPadding.ToString() + "\"";
			}
			// Only the two string properties are encoded; Size and Border text from ToString is
			// inserted as returned.
			if (backgroundColor != null)
			{
				xml = xml + " fo:background-color=\"" + StyleWriter.Encode(backgroundColor) + "\"";
			}
			if (shadow != null)
			{
				xml = xml + " style:shadow=\"" + StyleWriter.Encode(shadow) + "\"";
			}

			// The attribute string, which already starts with a space, is placed after the element
			// name and its own trailing space.
			xml = " <style:header-footer-properties " + xml + ">";

			// The background image is the element's only child content.
			if (backgroundImage != null)
			{
				xml += backgroundImage.ToString();
			}
			xml += " </style:header-footer-properties>";

			return xml;
		}

		/// <summary>
		/// Compares the full prefixed name, so only style:header-left and style:footer-left return
		/// true. For example, style:header, or header-left under another prefix, returns false.
		/// </summary>
		internal static bool IsLeftHeaderFooterPropertiesElementName(string elementName)
		{
			if (elementName == "style:header-left" || elementName == "style:footer-left")
			{
				return true;
			}
			return false;
		}

		public Size Height
		{
			get { return height; }
			set { this.height = value; }
		}

		public Size MinHeight
		{
			get { return minHeight; }
			set { this.minHeight = value; }
		}

		/// <summary>
		/// Setting any value, false included, marks dynamic spacing as defined, so it is written
		/// from then on. The property offers no way to return it to unspecified.
		/// </summary>
		public bool DynamicSpacing
		{
			get { return dynamicSpacing; }
			set 
			{ 
				this.dynamicSpacing = value;
				dynamicSpacingDefined = true;
			}
		}

		public Size Margin
		{
			get { return margin; }
			set { this.margin = value; }
		}

		public Size LeftMargin
		{
			get { return leftMargin; }
			set { this.leftMargin = value; }
		}

		public Size RightMargin
		{
			get { return rightMargin; }
			set { this.rightMargin = value; }
		}

		public Size TopMargin
		{
			get { return topMargin; }
			set { this.topMargin = value; }
		}

		public Size BottomMargin
		{
			get { return bottomMargin; }
			set { this.bottomMargin = value; }
		}

		/// <summary>
		/// A non-null value here makes ToString drop the per-side borders, and null lets them be
		/// written again.
		/// </summary>
		public Border Border
		{
			get { return border; }
			set { this.border = value; }
		}

		/// <summary>
		/// Ignored by ToString while Border is set. Otherwise, setting just this side makes the
		/// other three sides get written as none.
		/// </summary>
		public Border LeftBorder
		{
			get { return leftBorder; }
			set { this.leftBorder = value; }
		}

		public Border RightBorder
		{
			get { return rightBorder; }
			set { this.rightBorder = value; }
		}

		public Border TopBorder
		{
			get { return topBorder; }
			set { this.topBorder = value; }
		}

		public Border BottomBorder
		{
			get { return bottomBorder; }
			set { this.bottomBorder = value; }
		}

		/// <summary>
		/// Assigned objects are shared by Clone instead of copied.
		/// </summary>
		public BorderLineWidth BorderLineWidth
		{
			get { return borderLineWidth; }
			set { this.borderLineWidth = value; }
		}

		public BorderLineWidth LeftBorderLineWidth
		{
			get { return leftBorderLineWidth; }
			set { this.leftBorderLineWidth = value; }
		}

		public BorderLineWidth RightBorderLineWidth
		{
			get { return rightBorderLineWidth; }
			set { this.rightBorderLineWidth = value; }
		}

		public BorderLineWidth TopBorderLineWidth
		{
			get { return topBorderLineWidth; }
			set { this.topBorderLineWidth = value; }
		}

		public BorderLineWidth BottomBorderLineWidth
		{
			get { return bottomBorderLineWidth; }
			set { this.bottomBorderLineWidth = value; }
		}

		public Size Padding
		{
			get { return padding; }
			set { this.padding = value; }
		}

		public Size LeftPadding
		{
			get { return leftPadding; }
			set { this.leftPadding = value; }
		}

		public Size RightPadding
		{
			get { return rightPadding; }
			set { this.rightPadding = value; }
		}

		public Size TopPadding
		{
			get { return topPadding; }
			set { this.topPadding = value; }
		}

		public Size BottomPadding
		{
			get { return bottomPadding; }
			set { this.bottomPadding = value; }
		}

		/// <summary>
		/// Kept raw and encoded only when written.
		/// </summary>
		public string BackgroundColor
		{
			get { return backgroundColor; }
			set { this.backgroundColor = value; }
		}

		/// <summary>
		/// Written whenever non-null, even if empty.
		/// </summary>
		public string Shadow
		{
			get { return shadow; }
			set { this.shadow = value; }
		}
      
		/// <summary>
		/// Written as the element's child and deep-copied by Clone.
		/// </summary>
		public BackgroundImage BackgroundImage
		{
			get { return backgroundImage; }
			set { this.backgroundImage = value; }
		}
	}
}
