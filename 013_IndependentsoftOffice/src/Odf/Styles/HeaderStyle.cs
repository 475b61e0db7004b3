/*
 * Represents an ODF style:header-style element as a thin wrapper around a single
 * HeaderFooterProperties instance, to which every property here forwards its get and set. The
 * reader constructor walks the element and parses its style:header-footer-properties child,
 * recording in exists whether one was found. ToString then uses that flag to decide whether the
 * properties element is written inside style:header-style.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
	public class HeaderStyle
	{
		/// <summary>
		/// Never null: it starts as an empty instance so the forwarding properties work on a newly
		/// created style, and it is replaced when parsing finds a child element.
		/// </summary>
		private HeaderFooterProperties headerFooterProperties = new HeaderFooterProperties();
		/// <summary>
		/// True only after the reader constructor met a header-footer-properties child; setting
		/// properties through this class does not change it.
		/// </summary>
		private bool exists = false;

		public HeaderStyle()
		{

		}

		/// <summary>
		/// Expects the reader on the style:header-style start element and stops on its end tag.
		/// When the element is empty it stops at once, so exists stays false and the default empty
		/// properties are kept.
		/// </summary>
		internal HeaderStyle(StyleReader reader)
		{
			string styleNamespaceURI = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

			while (true)
			{
				if (reader.trackableReader.IsStartElement() && reader.trackableReader.LocalName == "header-footer-properties" && reader.trackableReader.NamespaceURI == styleNamespaceURI)
				{
					// HeaderFooterProperties leaves the reader on its own end node, so the Read at
					// the bottom of the loop moves past it.
					headerFooterProperties = new HeaderFooterProperties(reader);
					exists = true;
				}

				if (reader.trackableReader.LocalName == "header-style" && reader.trackableReader.NamespaceURI == styleNamespaceURI)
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
		/// Deep-copies the properties through HeaderFooterProperties.Clone and carries over exists,
		/// so the copy serialises the same way as the source.
		/// </summary>
		public HeaderStyle Clone()
		{
			return new HeaderStyle() { headerFooterProperties = headerFooterProperties.Clone(), exists = this.exists };
		}

		public override string ToString()
		{
			// The header-style element itself is always written, even when empty.
			string xml = " <style:header-style>";

			string properties = headerFooterProperties.ToString();

			// The properties fragment is included when exists is set or when
			// IsLeftHeaderFooterPropertiesElementName returns true for the rendered properties
			// text. Otherwise only the empty header-style element is produced.
			if (exists || HeaderFooterProperties.IsLeftHeaderFooterPropertiesElementName(properties))
			{
				// Concatenating the object calls its ToString again, producing the same text as
				// properties.
				xml = xml + headerFooterProperties;
			}

			xml = xml + " </style:header-style>";

			return xml;            
		}


		public Size Height
		{
			get { return headerFooterProperties.Height; }
			set { this.headerFooterProperties.Height = value; }
		}

		public Size MinHeight
		{
			get { return headerFooterProperties.MinHeight; }
			set { this.headerFooterProperties.MinHeight = value; }
		}

		/// <summary>
		/// Assigning through here marks dynamic spacing as defined on the wrapped properties.
		/// </summary>
		public bool DynamicSpacing
		{
			get { return headerFooterProperties.DynamicSpacing; }
			set { this.headerFooterProperties.DynamicSpacing = value; }
		}

		public Size Margin
		{
			get { return headerFooterProperties.Margin; }
			set { this.headerFooterProperties.Margin = value; }
		}

		public Size LeftMargin
		{
			get { return headerFooterProperties.LeftMargin; }
			set { this.headerFooterProperties.LeftMargin = value; }
		}

		public Size RightMargin
		{
			get { return headerFooterProperties.RightMargin; }
			set { this.headerFooterProperties.RightMargin = value; }
		}

		public Size TopMargin
		{
			get { return headerFooterProperties.TopMargin; }
			set { this.headerFooterProperties.TopMargin = value; }
		}

		public Size BottomMargin
		{
			get { return headerFooterProperties.BottomMargin; }
			set { this.headerFooterProperties.BottomMargin = value; }
		}

		public Border Border
		{
			get { return headerFooterProperties.Border; }
			set { this.headerFooterProperties.Border = value; }
		}

		public Border LeftBorder
		{
			get { return headerFooterProperties.LeftBorder; }
			set { this.headerFooterProperties.LeftBorder = value; }
		}

		public Border RightBorder
		{
			get { return headerFooterProperties.RightBorder; }
			set { this.headerFooterProperties.RightBorder = value; }
		}

		public Border TopBorder
		{
			get { return headerFooterProperties.TopBorder; }
			set { this.headerFooterProperties.TopBorder = value; }
		}

		public Border BottomBorder
		{
			get { return headerFooterProperties.BottomBorder; }
			set { this.headerFooterProperties.BottomBorder = value; }
		}

		public BorderLineWidth BorderLineWidth
		{
			get { return headerFooterProperties.BorderLineWidth; }
			set { this.headerFooterProperties.BorderLineWidth = value; }
		}

		public BorderLineWidth LeftBorderLineWidth
		{
			get { return headerFooterProperties.LeftBorderLineWidth; }
			set { this.headerFooterProperties.LeftBorderLineWidth = value; }
		}

		public BorderLineWidth RightBorderLineWidth
		{
			get { return headerFooterProperties.RightBorderLineWidth; }
			set { this.headerFooterProperties.RightBorderLineWidth = value; }
		}

		public BorderLineWidth TopBorderLineWidth
		{
			get { return headerFooterProperties.TopBorderLineWidth; }
			set { this.headerFooterProperties.TopBorderLineWidth = value; }
		}

		public BorderLineWidth BottomBorderLineWidth
		{
			get { return headerFooterProperties.BottomBorderLineWidth; }
			set { this.headerFooterProperties.BottomBorderLineWidth = value; }
		}

		public Size Padding
		{
			get { return headerFooterProperties.Padding; }
			set { this.headerFooterProperties.Padding = value; }
		}

		public Size LeftPadding
		{
			get { return headerFooterProperties.LeftPadding; }
			set { this.headerFooterProperties.LeftPadding = value; }
		}

		public Size RightPadding
		{
			get { return headerFooterProperties.RightPadding; }
			set { this.headerFooterProperties.RightPadding = value; }
		}

		public Size TopPadding
		{
			get { return headerFooterProperties.TopPadding; }
			set { this.headerFooterProperties.TopPadding = value; }
		}

		public Size BottomPadding
		{
			get { return headerFooterProperties.BottomPadding; }
			set { this.headerFooterProperties.BottomPadding = value; }
		}

		public string BackgroundColor
		{
			get { return headerFooterProperties.BackgroundColor; }
			set { this.headerFooterProperties.BackgroundColor = value; }
		}

		public string Shadow
		{
			get { return headerFooterProperties.Shadow; }
			set { this.headerFooterProperties.Shadow = value; }
		}   
	}
}
