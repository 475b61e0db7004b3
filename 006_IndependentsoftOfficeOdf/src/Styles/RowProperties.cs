/*
 * Models a style:table-row-properties element: row height, minimum height, the optimal-height
 * flag, background colour, breaks before and after, keep-together and an optional background
 * image. Parse fills the fields from the attributes and the one background-image child. ToString
 * writes them back and always emits an element, which the static IsEmpty helper recognises when
 * nothing was set. The internal present flag records that the element came from a parsed document,
 * and Clone carries it over.
 */
namespace Independentsoft.Office.Odf.Styles
{
	public class RowProperties
	{
		private Size height;
		private Size minHeight;
		private bool useOptimalHeight;
		/// <summary>
		/// Records whether use-optimal-row-height was specified. Without it, a false value could
		/// not be told apart from a missing attribute.
		/// </summary>
		private bool useOptimalHeightSet;
		private string backgroundColor;
		private string textChangesOnly;
		private Break breakBefore;
		private Break breakAfter;
		private KeepTogether keepTogether;
		private BackgroundImage backgroundImage;
		/// <summary>
		/// Set only by the reader constructor, so objects created with new RowProperties() start
		/// with it false.
		/// </summary>
		internal bool present;

		public RowProperties()
		{
		}

		/// <summary>
		/// The reader must be positioned on the style:table-row-properties start element.
		/// </summary>
		internal RowProperties(InternalXmlReader reader) 
		{
			present = true;
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string localName = "table-row-properties";
			string localNamespaceURI = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";
	        
			string backgroundColorValue = reader.XmlReader.GetAttribute("background-color", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0"); 
			// Stored as read, with no length check, so an empty attribute is kept and written back
			// as an empty value. Background-color is different: an empty string is ignored.
			this.textChangesOnly = reader.XmlReader.GetAttribute("text-changes-only", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
			string heightValue = reader.XmlReader.GetAttribute("row-height", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			string minHeightValue = reader.XmlReader.GetAttribute("min-row-height", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			string useOptimalHeightValue = reader.XmlReader.GetAttribute("use-optimal-row-height", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			string breakBeforeValue = reader.XmlReader.GetAttribute("break-before", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
			string breakAfterValue = reader.XmlReader.GetAttribute("break-after", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
			string keepTogetherValue = reader.XmlReader.GetAttribute("keep-together", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");

			if (backgroundColorValue != null && backgroundColorValue.Length > 0)
			{
				backgroundColor = backgroundColorValue;
			}

			if (heightValue != null && heightValue.Length > 0)
			{
				height = new Size(heightValue);
			}

			if (minHeightValue != null && minHeightValue.Length > 0)
			{
				minHeight = new Size(minHeightValue);
			}

			// Setting both fields means use-optimal-row-height="false" is written back as "false"
			// rather than dropped.
			if (useOptimalHeightValue != null && useOptimalHeightValue.Length > 0)
			{
				useOptimalHeight = Util.ParseBoolean(useOptimalHeightValue);
				useOptimalHeightSet = true;
			}

			if (breakBeforeValue != null && breakBeforeValue.Length > 0)
			{
				breakBefore = EnumUtil.ParseBreak(breakBeforeValue);
			}

			if (breakAfterValue != null && breakAfterValue.Length > 0)
			{
				breakAfter = EnumUtil.ParseBreak(breakAfterValue);
			}

			if (keepTogetherValue != null && keepTogetherValue.Length > 0)
			{
				keepTogether = EnumUtil.ParseKeepTogether(keepTogetherValue);
			}

			// Only background-image is picked up as a child; any other child node is passed over.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "background-image" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
				{
					backgroundImage = new BackgroundImage(reader);
				}
	            
				// Ends at the closing tag. It also ends on the first pass when the start tag is
				// self-closing.
				if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == localNamespaceURI && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public RowProperties Clone()
		{
			RowProperties rowProperties = new RowProperties();

			rowProperties.present = this.present;
			rowProperties.backgroundColor = this.backgroundColor;
			rowProperties.textChangesOnly = this.textChangesOnly;
			rowProperties.breakAfter = this.breakAfter;
			rowProperties.breakBefore = this.breakBefore;
			
			if (this.height != null)
			{
				rowProperties.height = this.height.Clone();
			}

			rowProperties.keepTogether = this.keepTogether;
			
			if (this.minHeight != null)
			{
				rowProperties.minHeight = this.minHeight.Clone();
			}

			rowProperties.useOptimalHeight = this.useOptimalHeight;
			rowProperties.useOptimalHeightSet = this.useOptimalHeightSet;

			if (this.backgroundImage != null)
			{
				rowProperties.backgroundImage = this.backgroundImage.Clone();
			}

			return rowProperties;
		}

		public override string ToString()
		{
			// Attributes are written in a fixed order, and break and keep-together values of None
			// are left out.
			string value = "";

			if (height != null)
			{
				value += " style:row-height=\"" + height.ToString() + "\"";
			}

            if (textChangesOnly != null)
            {
                value += " loext:text-changes-only=\"" + Util.EncodeEscapeCharacters(textChangesOnly) + "\"";
            }

			if (minHeight != null)
			{
				value += " style:min-row-height=\"" + minHeight.ToString() + "\"";
			}

			if (useOptimalHeightSet)
			{
				value += " style:use-optimal-row-height=\"" + (useOptimalHeight ? "true" : "false") + "\"";
			}

			if (backgroundColor != null)
			{
				value += " fo:background-color=\"" + Util.EncodeEscapeCharacters(backgroundColor) + "\"";
			}

			if (breakBefore != Break.None)
			{
				value += " fo:break-before=\"" + EnumUtil.ParseBreak(breakBefore) + "\"";
			}

			if (breakAfter != Break.None)
			{
				value += " fo:break-after=\"" + EnumUtil.ParseBreak(breakAfter) + "\"";
			}

			if (keepTogether != KeepTogether.None)
			{
				value += " fo:keep-together=\"" + EnumUtil.ParseKeepTogether(keepTogether) + "\"";
			}
	        
			// The element is written with a separate closing tag even when no attribute or image
			// is set, giving "<style:table-row-properties></style:table-row-properties>".
			string returnValue = "<style:table-row-properties" + value + ">";

			if (backgroundImage != null)
			{
				returnValue += backgroundImage.ToString();
			}

			returnValue += "</style:table-row-properties>";

			return returnValue;
		}
        
		/// <summary>
		/// Matches only two exact empty forms: the self-closing tag, or an open and close tag with
		/// nothing between them. Any attribute, child or whitespace makes it return false.
		/// </summary>
		internal static bool IsEmpty(string value)
		{
            if (value == "<style:table-row-properties/>" || value == "<style:table-row-properties></style:table-row-properties>")
            {
                return true;
            }

			return false;
		}

		public Size Height
		{
			get { return height; }
			set { height = value; }
		}

		public Size MinHeight
		{
			get { return minHeight; }
			set { minHeight = value; }
		}

		public bool UseOptimalHeight
		{
			get { return useOptimalHeight; }
			// Assigning a value also marks it as specified, so even assigning false causes the
			// attribute to be written.
			set { useOptimalHeight = value; useOptimalHeightSet = true;}
		}

		public bool UseOptimalHeightSpecified
		{
			get { return useOptimalHeightSet; }
			// Setting this to false suppresses the attribute without changing the stored value.
			set { useOptimalHeightSet = value; }
		}

		public string BackgroundColor
		{
			get { return backgroundColor; }
			set { backgroundColor = value; }
		}

		public Break BreakBefore
		{
			get { return breakBefore; }
			set { breakBefore = value; }
		}

		public Break BreakAfter
		{
			get { return breakAfter; }
			set { breakAfter = value; }
		}

		public KeepTogether KeepTogether
		{
			get { return keepTogether; }
			set { keepTogether = value; }
		}

		public BackgroundImage BackgroundImage
		{
			get { return backgroundImage; }
			set { backgroundImage = value; }
		}
	}
}
