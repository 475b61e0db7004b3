/*
 * Holds the settings of an OpenDocument style:page-layout-properties element and converts them
 * between XML and objects. The settings cover page size, numbering, margins, borders, padding,
 * printing, layout grid, columns, footnote separator and background image. The internal
 * constructor reads the attributes and child elements at the reader's current position and marks
 * the instance as present. Clone copies that state into a new instance, and ToString writes it
 * back as a complete element string with a fixed attribute order. Absent values are kept as null,
 * an enum None, or a numeric sentinel (-1 or 0), and ToString leaves those out; companion *Set
 * flags record that a boolean or the grid mode was given explicitly. IsEmpty recognizes the two
 * textual forms of an element with no attributes and no children.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
	/// <summary>
	/// Mutable settings bag whose property setters do no validation; every rule about what gets
	/// written lives in ToString, so a value set through a property is emitted exactly as stored.
	/// </summary>
	public class PageLayoutProperties
	{
		/// <summary>
		/// Page size as Size objects built from fo:page-width and fo:page-height; null means the
		/// attribute was absent or empty and nothing is written for it.
		/// </summary>
		private Size pageWidth;
		private Size pageHeight;
		/// <summary>
		/// Raw attribute strings taken straight from GetAttribute, so they are null when the
		/// attribute is missing. An attribute present with an empty value is kept as "" and written
		/// back as an empty attribute, unlike backgroundColor and layoutGridColor, which are stored
		/// only when non-empty.
		/// </summary>
		private string numberFormat;
		private string numberPrefix;
		private string numberSuffix;
		private string paperTray;
		/// <summary>
		/// Left at the enum's default when the attribute is missing; ToString writes it only when
		/// it differs from PrintOrientation.None.
		/// </summary>
		private PrintOrientation printOrientation;
		/// <summary>
		/// Shorthand margin, written independently of the four side margins, so a parsed element
		/// containing both keeps both on output.
		/// </summary>
		private Size margin;
		private Size leftMargin;
		private Size rightMargin;
		private Size topMargin;
		private Size bottomMargin;
		/// <summary>
		/// Shorthand border; when it is non-null ToString writes only fo:border and ignores all
		/// four side borders below.
		/// </summary>
		private Border border;
		private Border leftBorder;
		private Border rightBorder;
		private Border topBorder;
		private Border bottomBorder;
		/// <summary>
		/// Line widths for double borders, read from the style namespace and written independently
		/// of whether any border is set.
		/// </summary>
		private BorderLineWidth borderLineWidth;
		private BorderLineWidth leftBorderLineWidth;
		private BorderLineWidth rightBorderLineWidth;
		private BorderLineWidth topBorderLineWidth;
		private BorderLineWidth bottomBorderLineWidth;
		/// <summary>
		/// Shorthand padding and side paddings, handled like the margins: each is written on its
		/// own when non-null.
		/// </summary>
		private Size padding;
		private Size leftPadding;
		private Size rightPadding;
		private Size topPadding;
		private Size bottomPadding;
		/// <summary>
		/// Stored only when the parsed fo:background-color value is non-empty, so an empty
		/// attribute reads back as null and is dropped on output.
		/// </summary>
		private string backgroundColor;
		private string shadow;
		/// <summary>
		/// Separator child of the columns element; it is written inside style:columns before the
		/// column children.
		/// </summary>
		private ColumnSeparator separator;
		/// <summary>
		/// Taken from the columns element's fo:column-gap attribute, not from
		/// page-layout-properties itself.
		/// </summary>
		private Size columnGap;		
		/// <summary>
		/// Set when a columns element is parsed or through ColumnsSpecified; it makes ToString emit
		/// a columns element even when the column list is empty.
		/// </summary>
		private bool columnsPresent;
		private string registerTruth;
		private Print print;
		private PrintPageOrder printPageOrder;
		/// <summary>
		/// Kept as the raw attribute string; it is never parsed into a number.
		/// </summary>
		private string firstPageNumber;
		/// <summary>
		/// Zero means absent: ToString writes style:scale-to-pages only for values above 0.
		/// </summary>
		private int scaleToPages;
		private TableCentering tableCentering;
		private Size footnoteMaxHeight;
		private WritingMode writingMode;
		private FootnoteSeparator footnoteSeparator;
		private LayoutGridMode layoutGridMode;
		/// <summary>
		/// Set by Parse when layout-grid-mode is non-empty and by the LayoutGridMode setter;
		/// ToString decides on the mode value alone, comparing it with None.
		/// </summary>
		private bool layoutGridModeSet;
		private Size layoutGridBaseHeight;
		private Size layoutGridRubyHeight;
		/// <summary>
		/// Zero means absent; only positive counts are written as style:layout-grid-lines.
		/// </summary>
		private int layoutGridLineCount;
		private string layoutGridColor;
		/// <summary>
		/// Each grid boolean has a *Set partner. ToString writes the boolean when the partner is
		/// true or the value itself is true, so an explicit false survives a round trip while an
		/// unset false is omitted.
		/// </summary>
		private bool layoutGridRubyBelow;
		private bool layoutGridPrint;
		private bool layoutGridPrintSet;
		private bool layoutGridDisplay;
		private bool layoutGridDisplaySet;
		private bool layoutGridRubyBelowSet;
		/// <summary>
		/// Raw strings for the remaining grid attributes, copied and written back without
		/// interpretation apart from escaping.
		/// </summary>
		private string layoutGridBaseWidth;
		private string layoutGridStandardMode;
		private string layoutGridSnapTo;
		private string layoutGridSnapToCharacters;
		/// <summary>
		/// These three come from the loext namespace and are written back with the loext prefix.
		/// </summary>
		private string marginGutter;
		private string scaleToX;
		private string scaleToY;
		/// <summary>
		/// Created once and never replaced; Parse and Clone append to it, and the Columns property
		/// exposes this same list for callers to edit.
		/// </summary>
		private IList<SectionColumn> columns = new List<SectionColumn>();
		/// <summary>
		/// -1 means no fo:column-count was read; ToString then derives the count from the column
		/// list.
		/// </summary>
		private int columnCount = -1;
		/// <summary>
		/// -1 means absent; any value of 0 or more is written followed by a percent sign.
		/// </summary>
		private int scaleTo = -1;	
		private BackgroundImage backgroundImage;
		/// <summary>
		/// True only for instances built from XML; the public constructor leaves it false and Clone
		/// copies it.
		/// </summary>
		internal bool present = false;
		
		/// <summary>
		/// Creates an empty instance with every setting absent; nothing is written by ToString
		/// except the enclosing tags.
		/// </summary>
		public PageLayoutProperties()
		{
		}

		/// <summary>
		/// The reader must be positioned on the page-layout-properties start element, because Parse
		/// reads attributes from the current node before it walks the children.
		/// </summary>
		internal PageLayoutProperties(InternalXmlReader reader)
		{
			present = true;
			Parse(reader);
		}

		/// <summary>
		/// Reads every attribute first, while the reader still sits on the start element, then
		/// advances through the children until it reaches the matching end tag or finds the element
		/// self-closed. Unrecognized children are passed over one node at a time.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			// Used only by the termination check at the bottom of the child loop.
			string elementName = "page-layout-properties";
			string elementNamespace = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

			// These string attributes are assigned directly, so an empty value is stored as ""
			// rather than null.
			numberFormat = reader.XmlReader.GetAttribute("num-format", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			numberPrefix = reader.XmlReader.GetAttribute("num-prefix", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			numberSuffix = reader.XmlReader.GetAttribute("num-suffix", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			paperTray = reader.XmlReader.GetAttribute("paper-tray-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			
			// fo:background-color lives in the xsl-fo-compatible namespace, unlike most attributes
			// here, which use the style namespace.
			string backgroundColorValue = reader.XmlReader.GetAttribute("background-color", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");

			if (backgroundColorValue != null && backgroundColorValue.Length > 0)
			{
				backgroundColor = backgroundColorValue;
			}

			// Assigned without the non-empty check used for colors and sizes, so an empty shadow
			// or reference name is kept as "".
			shadow = reader.XmlReader.GetAttribute("shadow", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			registerTruth = reader.XmlReader.GetAttribute("register-truth-ref-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			firstPageNumber = reader.XmlReader.GetAttribute("first-page-number", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			string layoutGridColorValue = reader.XmlReader.GetAttribute("layout-grid-color", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			
			if (layoutGridColorValue != null && layoutGridColorValue.Length > 0)
			{
				layoutGridColor = layoutGridColorValue;
			}

			// Size attributes are turned into objects only when the string is non-empty, so an
			// empty attribute leaves the field null instead of handing "" to the Size constructor.
			string pageWidthValue = reader.XmlReader.GetAttribute("page-width", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");

			if (pageWidthValue != null && pageWidthValue.Length > 0)
			{
				pageWidth = new Size(pageWidthValue);
			}
			
			string pageHeightValue = reader.XmlReader.GetAttribute("page-height", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");

			if (pageHeightValue != null && pageHeightValue.Length > 0)
			{
				pageHeight = new Size(pageHeightValue);
			}

			// Enum attributes follow the same pattern: a missing or empty value leaves the field
			// at its default, which ToString treats as absent when it equals None.
			string printOrientationValue = reader.XmlReader.GetAttribute("print-orientation", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			if (printOrientationValue != null && printOrientationValue.Length > 0)
			{
				printOrientation = EnumUtil.ParsePrintOrientation(printOrientationValue);
			}
			
			string marginValue = reader.XmlReader.GetAttribute("margin", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");

			if (marginValue != null && marginValue.Length > 0)
			{
				margin = new Size(marginValue);
			}
			
			string leftMarginValue = reader.XmlReader.GetAttribute("margin-left", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");

			if (leftMarginValue != null && leftMarginValue.Length > 0)
			{
				leftMargin = new Size(leftMarginValue);
			}
			
			string rightMarginValue = reader.XmlReader.GetAttribute("margin-right", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");

			if (rightMarginValue != null && rightMarginValue.Length > 0)
			{
				rightMargin = new Size(rightMarginValue);
			}
			
			string topMarginValue = reader.XmlReader.GetAttribute("margin-top", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");

			if (topMarginValue != null && topMarginValue.Length > 0)
			{
				topMargin = new Size(topMarginValue);
			}
			
			string bottomMarginValue = reader.XmlReader.GetAttribute("margin-bottom", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");

			if (bottomMarginValue != null && bottomMarginValue.Length > 0)
			{
				bottomMargin = new Size(bottomMarginValue);
			}

			// Each border string is handed whole to the Border constructor; the shorthand and side
			// borders are read independently even though ToString writes only one group.
			string borderValue = reader.XmlReader.GetAttribute("border", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");

			if (borderValue != null && borderValue.Length > 0)
			{
				border = new Border(borderValue);
			}

			string leftBorderValue = reader.XmlReader.GetAttribute("border-left", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");

			if (leftBorderValue != null && leftBorderValue.Length > 0)
			{
				leftBorder = new Border(leftBorderValue);
			}

			string rightBorderValue = reader.XmlReader.GetAttribute("border-right", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");

			if (rightBorderValue != null && rightBorderValue.Length > 0)
			{
				rightBorder = new Border(rightBorderValue);
			}

			string topBorderValue = reader.XmlReader.GetAttribute("border-top", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");

			if (topBorderValue != null && topBorderValue.Length > 0)
			{
				topBorder = new Border(topBorderValue);
			}

			string bottomBorderValue = reader.XmlReader.GetAttribute("border-bottom", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");

			if(bottomBorderValue != null && bottomBorderValue.Length > 0)
			{
				bottomBorder = new Border(bottomBorderValue);
			}

			// Border line widths come from the style namespace, not the fo one used for borders
			// themselves.
			string borderLineWidthValue = reader.XmlReader.GetAttribute("border-line-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			if(borderLineWidthValue != null && borderLineWidthValue.Length > 0)
			{
				borderLineWidth = new BorderLineWidth(borderLineWidthValue);
			}
			
			string leftBorderLineWidthValue = reader.XmlReader.GetAttribute("border-line-width-left", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			if(leftBorderLineWidthValue != null && leftBorderLineWidthValue.Length > 0)
			{
				leftBorderLineWidth = new BorderLineWidth(leftBorderLineWidthValue);
			}
			
			string rightBorderLineWidthValue = reader.XmlReader.GetAttribute("border-line-width-right", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			if(rightBorderLineWidthValue != null && rightBorderLineWidthValue.Length > 0)
			{
				rightBorderLineWidth = new BorderLineWidth(rightBorderLineWidthValue);
			}
			
			string topBorderLineWidthValue = reader.XmlReader.GetAttribute("border-line-width-top", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			if(topBorderLineWidthValue != null && topBorderLineWidthValue.Length > 0)
			{
				topBorderLineWidth = new BorderLineWidth(topBorderLineWidthValue);
			}
			
			string bottomBorderLineWidthValue = reader.XmlReader.GetAttribute("border-line-width-bottom", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			if(bottomBorderLineWidthValue != null && bottomBorderLineWidthValue.Length > 0)
			{
				bottomBorderLineWidth = new BorderLineWidth(bottomBorderLineWidthValue);
			}

			string paddingValue = reader.XmlReader.GetAttribute("padding", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");

			if(paddingValue != null && paddingValue.Length > 0)
			{
				padding = new Size(paddingValue);
			}
			
			string leftPaddingValue = reader.XmlReader.GetAttribute("padding-left", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");

			if(leftPaddingValue != null && leftPaddingValue.Length > 0)
			{
				leftPadding = new Size(leftPaddingValue);
			}
			
			string rightPaddingValue = reader.XmlReader.GetAttribute("padding-right", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");

			if(rightPaddingValue != null && rightPaddingValue.Length > 0)
			{
				rightPadding = new Size(rightPaddingValue);
			}
			
			string topPaddingValue = reader.XmlReader.GetAttribute("padding-top", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");

			if(topPaddingValue != null && topPaddingValue.Length > 0)
			{
				topPadding = new Size(topPaddingValue);
			}
			
			string bottomPaddingValue = reader.XmlReader.GetAttribute("padding-bottom", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");

			if(bottomPaddingValue != null && bottomPaddingValue.Length > 0)
			{
				bottomPadding = new Size(bottomPaddingValue);
			}

			// style:print is wrapped in a Print object only when non-empty.
			string printValue = reader.XmlReader.GetAttribute("print", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			if(printValue != null && printValue.Length > 0)
			{
				print = new Print(printValue);
			}
			
			string printPageOrderValue = reader.XmlReader.GetAttribute("print-page-order", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			if (printPageOrderValue != null && printPageOrderValue.Length > 0)
			{
				printPageOrder = EnumUtil.ParsePrintPageOrder(printPageOrderValue);
			}

			// Only a non-empty scale-to value replaces the -1 sentinel, so an absent attribute
			// keeps scaleTo out of the output.
			string scaleToValue = reader.XmlReader.GetAttribute("scale-to", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			if (scaleToValue != null && scaleToValue.Length > 0)
			{
				scaleTo = Util.ParseIntegerPercent(scaleToValue);
			}
			
			// A missing value leaves scaleToPages at 0, which ToString also treats as absent.
			string scaleToPagesValue = reader.XmlReader.GetAttribute("scale-to-pages", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			if (scaleToPagesValue != null && scaleToPagesValue.Length > 0)
			{
				scaleToPages = Util.ParseInteger(scaleToPagesValue);
			}
			
			string tableCenteringValue = reader.XmlReader.GetAttribute("table-centering", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			if (tableCenteringValue != null && tableCenteringValue.Length > 0)
			{
				tableCentering = EnumUtil.ParseTableCentering(tableCenteringValue);
			}

			string footnoteMaxHeightValue = reader.XmlReader.GetAttribute("footnote-max-height", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			if(footnoteMaxHeightValue != null && footnoteMaxHeightValue.Length > 0)
			{
				footnoteMaxHeight = new Size(footnoteMaxHeightValue);
			}
			
			string writingModeValue = reader.XmlReader.GetAttribute("writing-mode", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			if (writingModeValue != null && writingModeValue.Length > 0)
			{
				writingMode = EnumUtil.ParseWritingMode(writingModeValue);
			}

			// The Set flag is raised here as well as the mode, matching what the LayoutGridMode
			// setter does.
			string layoutGridModeValue = reader.XmlReader.GetAttribute("layout-grid-mode", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			if (layoutGridModeValue != null && layoutGridModeValue.Length > 0)
			{
				layoutGridMode = EnumUtil.ParseLayoutGridMode(layoutGridModeValue);
				layoutGridModeSet = true;
			}

			string layoutGridBaseHeightValue = reader.XmlReader.GetAttribute("layout-grid-base-height", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			if(layoutGridBaseHeightValue != null && layoutGridBaseHeightValue.Length > 0)
			{
				layoutGridBaseHeight = new Size(layoutGridBaseHeightValue);
			}
			
			string layoutGridRubyHeightValue = reader.XmlReader.GetAttribute("layout-grid-ruby-height", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			if(layoutGridRubyHeightValue != null && layoutGridRubyHeightValue.Length > 0)
			{
				layoutGridRubyHeight = new Size(layoutGridRubyHeightValue);
			}

			// The attribute is named layout-grid-lines, though the field holds a count.
			string layoutGridLineCountValue = reader.XmlReader.GetAttribute("layout-grid-lines", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			if (layoutGridLineCountValue != null && layoutGridLineCountValue.Length > 0)
			{
				layoutGridLineCount = Util.ParseInteger(layoutGridLineCountValue);
			}

			// The Set flag goes up before parsing, so a present attribute is always marked as
			// specified whatever boolean it yields.
			string layoutGridRubyBelowValue = reader.XmlReader.GetAttribute("layout-grid-ruby-below", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			if (layoutGridRubyBelowValue != null && layoutGridRubyBelowValue.Length > 0)
			{
				layoutGridRubyBelowSet = true;
				layoutGridRubyBelow = Util.ParseBoolean(layoutGridRubyBelowValue);
			}

			string layoutGridPrintValue = reader.XmlReader.GetAttribute("layout-grid-print", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			if (layoutGridPrintValue != null && layoutGridPrintValue.Length > 0)
			{
				layoutGridPrintSet = true;
				layoutGridPrint = Util.ParseBoolean(layoutGridPrintValue);
			}

			string layoutGridDisplayValue = reader.XmlReader.GetAttribute("layout-grid-display", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			if (layoutGridDisplayValue != null && layoutGridDisplayValue.Length > 0)
			{
				layoutGridDisplaySet = true;
				layoutGridDisplay = Util.ParseBoolean(layoutGridDisplayValue);
			}

			// These grid and loext attributes are stored as raw strings with no emptiness check.
			layoutGridBaseWidth = reader.XmlReader.GetAttribute("layout-grid-base-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			layoutGridStandardMode = reader.XmlReader.GetAttribute("layout-grid-standard-mode", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			layoutGridSnapTo = reader.XmlReader.GetAttribute("layout-grid-snap-to", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			layoutGridSnapToCharacters = reader.XmlReader.GetAttribute("layout-grid-snap-to-characters", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			// marginGutter, scale-to-X and scale-to-Y are read from the loext namespace.
			marginGutter = reader.XmlReader.GetAttribute("margin-gutter", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
			scaleToX = reader.XmlReader.GetAttribute("scale-to-X", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
			scaleToY = reader.XmlReader.GetAttribute("scale-to-Y", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
			
			// Child loop: on the first pass the reader is still on page-layout-properties itself,
			// so none of the child checks match; a self-closed element then ends the loop at the
			// termination check without reading further.
			while(true)
			{
				// The FootnoteSeparator constructor is given the shared reader and works from the
				// current footnote-sep node.
				if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "footnote-sep" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
				{
					footnoteSeparator = new FootnoteSeparator(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "background-image" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
				{
					// A second background-image element would replace the first, since only one is
					// kept.
					backgroundImage = new BackgroundImage(reader);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "columns" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
				{
					// Marking the element as present lets ToString reproduce a columns element
					// that has no column children.
					columnsPresent = true;

					// Column gap and count are attributes of the columns element, read while the
					// reader is still on its start tag.
					string columnGapValue = reader.XmlReader.GetAttribute("column-gap", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
					string columnCountValue = reader.XmlReader.GetAttribute("column-count", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
					
					// Only a non-empty count overwrites the -1 sentinel.
					if(columnCountValue != null && columnCountValue.Length  > 0)
					{
						columnCount = Util.ParseInteger(columnCountValue);
					}

					if(columnGapValue != null && columnGapValue.Length  > 0)
					{
						columnGap = new Size(columnGapValue);
					}

					// Inner loop over the columns element's children; it stops on the columns end
					// tag, or immediately when columns itself is self-closed, because its own
					// start tag is the first node checked.
					while(true)
					{
						if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "column" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
						{
							// Columns are appended in document order, and ToString writes them
							// back in that same order.
							SectionColumn column = new SectionColumn(reader);
							columns.Add(column);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "column-sep" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
						{
							// A later column-sep replaces an earlier one.
							separator = new ColumnSeparator(reader);
						}

						// Either an end tag or a self-closed columns start tag finishes the inner
						// loop, leaving the reader on a node named columns for the outer loop to
						// step past.
						if(reader.XmlReader.LocalName == "columns" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement ) )
						{
							break;
						}

						// Advances one node; children that are neither column nor column-sep are
						// stepped through without being stored.
						reader.XmlReader.Read();
					}
				}

				// The loop stops on the closing page-layout-properties tag, or at once when the
				// element was written as self-closed, since its start node then reports
				// IsEmptyElement.
				if(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespace && ( reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement ))
				{					
					break;
				}

				// Without this Read the loop would keep inspecting the same node forever.
				reader.XmlReader.Read();
			}		
		}

		/// <summary>
		/// Builds a new instance and copies every field into it. Size, Border, Print,
		/// ColumnSeparator, SectionColumn and BackgroundImage members are cloned when non-null;
		/// strings, enums, numbers and flags are assigned; BorderLineWidth and FootnoteSeparator
		/// members are assigned directly rather than through a Clone call.
		/// </summary>
		public PageLayoutProperties Clone()
		{
			PageLayoutProperties pageLayoutProperties = new PageLayoutProperties();
            
			// Strings are immutable, so sharing the reference between original and copy is enough.
			pageLayoutProperties.backgroundColor = backgroundColor;
			
			if(border != null)
			{
				pageLayoutProperties.border = border.Clone();
			}
			
			// Border line widths are assigned without a Clone call, unlike the borders beside
			// them.
			pageLayoutProperties.borderLineWidth = borderLineWidth;
			
			if (bottomBorder != null)
			{
				pageLayoutProperties.bottomBorder = bottomBorder.Clone();
			}
			
			pageLayoutProperties.bottomBorderLineWidth = bottomBorderLineWidth;
			
			if (bottomMargin != null)
			{
				pageLayoutProperties.bottomMargin = bottomMargin.Clone();
			}
			
			if (bottomPadding != null)
			{
				pageLayoutProperties.bottomPadding = bottomPadding.Clone();
			}
			
			if (columnGap != null)
			{
				pageLayoutProperties.columnGap = columnGap.Clone();
			}
			
			pageLayoutProperties.columnsPresent = columnsPresent;
			// The -1 sentinel is copied unchanged, so a clone of an instance without an explicit
			// count also derives it from its columns.
			pageLayoutProperties.columnCount = columnCount;

			// The clone's list starts empty from the field initializer, so each column is cloned
			// and appended in the original order.
			foreach (SectionColumn column in columns)
			{
				pageLayoutProperties.columns.Add(column.Clone());
			}

			pageLayoutProperties.firstPageNumber = firstPageNumber;
			
			if (footnoteMaxHeight != null)
			{
				pageLayoutProperties.footnoteMaxHeight = footnoteMaxHeight.Clone();
			}
			
			// The footnote separator is assigned directly rather than cloned.
			pageLayoutProperties.footnoteSeparator = footnoteSeparator;
			
			if (layoutGridBaseHeight != null)
			{
				pageLayoutProperties.layoutGridBaseHeight = layoutGridBaseHeight.Clone();
			}
			
			pageLayoutProperties.layoutGridColor = layoutGridColor;
			// Values and their Set flags are copied together, so the clone writes exactly the same
			// grid attributes as the original.
			pageLayoutProperties.layoutGridDisplay = layoutGridDisplay;
			pageLayoutProperties.layoutGridLineCount = layoutGridLineCount;
			pageLayoutProperties.layoutGridMode = layoutGridMode;
			pageLayoutProperties.layoutGridModeSet = layoutGridModeSet;
			pageLayoutProperties.layoutGridPrint = layoutGridPrint;
			pageLayoutProperties.layoutGridPrintSet = layoutGridPrintSet;
			pageLayoutProperties.layoutGridDisplaySet = layoutGridDisplaySet;
			pageLayoutProperties.layoutGridRubyBelow = layoutGridRubyBelow;
			pageLayoutProperties.layoutGridRubyBelowSet = layoutGridRubyBelowSet;
			pageLayoutProperties.layoutGridBaseWidth = layoutGridBaseWidth;
			pageLayoutProperties.layoutGridStandardMode = layoutGridStandardMode;
			pageLayoutProperties.layoutGridSnapTo = layoutGridSnapTo;
			pageLayoutProperties.layoutGridSnapToCharacters = layoutGridSnapToCharacters;
			pageLayoutProperties.marginGutter = marginGutter;
			pageLayoutProperties.scaleToX = scaleToX;
			pageLayoutProperties.scaleToY = scaleToY;
			
			if (layoutGridRubyHeight != null)
			{
				pageLayoutProperties.layoutGridRubyHeight = layoutGridRubyHeight.Clone();
			}
			
			if (leftBorder != null)
			{
				pageLayoutProperties.leftBorder = leftBorder.Clone();
			}
			
			pageLayoutProperties.leftBorderLineWidth = leftBorderLineWidth;
			
			if (leftMargin != null)
			{
				pageLayoutProperties.leftMargin = leftMargin.Clone();
			}
			
			if (leftPadding != null)
			{
				pageLayoutProperties.leftPadding = leftPadding.Clone();
			}
			
			if (margin != null)
			{
				pageLayoutProperties.margin =margin.Clone();
			}
			
			pageLayoutProperties.numberFormat = numberFormat;
			pageLayoutProperties.numberPrefix = numberPrefix;
			pageLayoutProperties.numberSuffix = numberSuffix;
			
			if (padding != null)
			{
				pageLayoutProperties.padding = padding.Clone();
			}
			
			if (pageHeight != null)
			{
				pageLayoutProperties.pageHeight = pageHeight.Clone();
			}
			
			if (pageWidth != null)
			{
				pageLayoutProperties.pageWidth = pageWidth.Clone();
			}
			
			pageLayoutProperties.paperTray = paperTray;
			
			if (print != null)
			{
				pageLayoutProperties.print = print.Clone();
			}
			
			pageLayoutProperties.printOrientation = printOrientation;
			pageLayoutProperties.printPageOrder = printPageOrder;
			pageLayoutProperties.registerTruth = registerTruth;
			
			if (rightBorder != null)
			{
				pageLayoutProperties.rightBorder = rightBorder.Clone();
			}
			
			pageLayoutProperties.rightBorderLineWidth = rightBorderLineWidth;
			
			if (rightMargin != null)
			{
				pageLayoutProperties.rightMargin = rightMargin.Clone();
			}
			
			if (rightPadding != null)
			{
				pageLayoutProperties.rightPadding = rightPadding.Clone();
			}
			
			pageLayoutProperties.scaleTo = scaleTo;
			pageLayoutProperties.scaleToPages = scaleToPages;
			
			if (separator != null)
			{
				pageLayoutProperties.separator = separator.Clone();
			}
			
			pageLayoutProperties.shadow = shadow;
			pageLayoutProperties.tableCentering = tableCentering;
			
			if (topBorder != null)
			{
				pageLayoutProperties.topBorder = topBorder.Clone();
			}
			
			pageLayoutProperties.topBorderLineWidth = topBorderLineWidth;
			
			if (topMargin != null)
			{
				pageLayoutProperties.topMargin = topMargin.Clone();
			}
			
			if (topPadding != null)
			{
				pageLayoutProperties.topPadding = topPadding.Clone();
			}
			
			pageLayoutProperties.writingMode = writingMode;
			
			if (backgroundImage != null)
			{
				pageLayoutProperties.backgroundImage = backgroundImage.Clone();
			}

			// The present flag is carried over, so a clone of a parsed instance still reports that
			// it came from XML.
			pageLayoutProperties.present = present;

			return pageLayoutProperties;
		}
		
		/// <summary>
		/// Serializes to a full element string with opening and closing tags, never self-closed.
		/// Attributes appear in a fixed order regardless of input order, then the columns,
		/// footnote-sep and background-image children. Only string attributes and colors pass
		/// through Util.EncodeEscapeCharacters; Size, Border, Print and similar objects contribute
		/// their own ToString output unchanged.
		/// </summary>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();

			// Each attribute begins with a space, so the attributes concatenate directly after the
			// tag name at the end.
			if (pageWidth != null)
			{
				builder.Append(" fo:page-width=\"");
				builder.Append(pageWidth.ToString());
				builder.Append("\"");
			}
			
			if (pageHeight != null)
			{
				builder.Append(" fo:page-height=\"");
				builder.Append(pageHeight.ToString());
				builder.Append("\"");
			}
			
			// A stored empty string is still non-null, so it is written as an empty attribute.
			if (numberFormat != null)
			{
				builder.Append(" style:num-format=\"");
				builder.Append(Util.EncodeEscapeCharacters(numberFormat));
				builder.Append("\"");
			}
			
			if (numberPrefix != null)
			{
				builder.Append(" style:num-prefix=\"");
				builder.Append(Util.EncodeEscapeCharacters(numberPrefix));
				builder.Append("\"");
			}
			
			if (numberSuffix != null)
			{
				builder.Append(" style:num-suffix=\"");
				builder.Append(Util.EncodeEscapeCharacters(numberSuffix));
				builder.Append("\"");
			}
			
			if (paperTray != null)
			{
				builder.Append(" style:paper-tray-name=\"");
				builder.Append(Util.EncodeEscapeCharacters(paperTray));
				builder.Append("\"");
			}
			
			// Enum attributes are written only when they differ from None; the enum is turned back
			// into text by the overload taking the enum value.
			if (printOrientation != PrintOrientation.None)
			{
				builder.Append(" style:print-orientation=\"");
				builder.Append(EnumUtil.ParsePrintOrientation(printOrientation));
				builder.Append("\"");
			}
			
			// The margin shorthand and side margins are not exclusive: all non-null ones are
			// written.
			if (margin != null)
			{
				builder.Append(" fo:margin=\"");
				builder.Append(margin.ToString());
				builder.Append("\"");
			}

			if (leftMargin != null)
			{
				builder.Append(" fo:margin-left=\"");
				builder.Append(leftMargin.ToString());
				builder.Append("\"");
			}
			
			if (rightMargin != null)
			{
				builder.Append(" fo:margin-right=\"");
				builder.Append(rightMargin.ToString());
				builder.Append("\"");
			}
			
			if (topMargin != null)
			{
				builder.Append(" fo:margin-top=\"");
				builder.Append(topMargin.ToString());
				builder.Append("\"");
			}
			
			if (bottomMargin != null)
			{
				builder.Append(" fo:margin-bottom=\"");
				builder.Append(bottomMargin.ToString());
				builder.Append("\"");
			}

			// Either the shorthand or the four sides is written, never both. The shorthand takes
			// priority even if side borders are also set.
			if (border != null)
			{
				builder.Append(" fo:border=\"");
				builder.Append(border.ToString());
				builder.Append("\"");
			}
			else if (leftBorder != null || rightBorder!=null  || topBorder!=null || bottomBorder!=null)
			{
				// Reached only when there is no shorthand and at least one side is set; all four
				// sides are then written, with "none" for each missing one. Example: only
				// leftBorder set gives border-left with its value and border-right, border-top and
				// border-bottom all "none".
				if (leftBorder != null)
				{
					builder.Append(" fo:border-left=\"");
					builder.Append(leftBorder.ToString());
					builder.Append("\"");
				}
				else
				{
					builder.Append(" fo:border-left=\"none\"");
				}
				
				if (rightBorder != null)
				{
					builder.Append(" fo:border-right=\"");
					builder.Append(rightBorder.ToString());
					builder.Append("\"");
				}
				else
				{
					builder.Append(" fo:border-right=\"none\"");
				}

				if (topBorder != null)
				{
					builder.Append(" fo:border-top=\"");
					builder.Append(topBorder.ToString());
					builder.Append("\"");
				}
				else
				{
					builder.Append(" fo:border-top=\"none\"");
				}
				
				if (bottomBorder != null)
				{
					builder.Append(" fo:border-bottom=\"");
					builder.Append(bottomBorder.ToString());
					builder.Append("\"");
				}
				else
				{
					builder.Append(" fo:border-bottom=\"none\"");
				}
			}

			// Line widths are written independently of the border branch above, even when no
			// border is set.
			if (borderLineWidth != null)
			{
				builder.Append(" style:border-line-width=\"");
				builder.Append(borderLineWidth.ToString());
				builder.Append("\"");
			}
			
			if (leftBorderLineWidth != null)
			{
				builder.Append(" style:border-line-width-left=\"");
				builder.Append(leftBorderLineWidth.ToString());
				builder.Append("\"");
			}
			
			if (rightBorderLineWidth != null)
			{
				builder.Append(" style:border-line-width-right=\"");
				builder.Append(rightBorderLineWidth.ToString());
				builder.Append("\"");
			}

			if (topBorderLineWidth != null)
			{
				builder.Append(" style:border-line-width-top=\"");
				builder.Append(topBorderLineWidth.ToString());
				builder.Append("\"");
			}
			
			if (bottomBorderLineWidth != null)
			{
				builder.Append(" style:border-line-width-bottom=\"");
				builder.Append(bottomBorderLineWidth.ToString());
				builder.Append("\"");
			}

			// Padding follows the margin rule: shorthand and sides are each written when non-null.
			if (padding != null)
			{
				builder.Append(" fo:padding=\"");
				builder.Append(padding.ToString());
				builder.Append("\"");
			}
			
			if (leftPadding != null)
			{
				builder.Append(" fo:padding-left=\"");
				builder.Append(leftPadding.ToString());
				builder.Append("\"");
			}
			
			if (rightPadding != null)
			{
				builder.Append(" fo:padding-right=\"");
				builder.Append(rightPadding.ToString());
				builder.Append("\"");
			}
			
			if (topPadding != null)
			{
				builder.Append(" fo:padding-top=\"");
				builder.Append(topPadding.ToString());
				builder.Append("\"");
			}
			
			if (bottomPadding != null)
			{
				builder.Append(" fo:padding-bottom=\"");
				builder.Append(bottomPadding.ToString());
				builder.Append("\"");
			}
			
			// Colors and free-text attributes pass through escaping so quotes and ampersands stay
			// valid inside the attribute value.
			if (backgroundColor != null)
			{
				builder.Append(" fo:background-color=\"");
				builder.Append(Util.EncodeEscapeCharacters(backgroundColor));
				builder.Append("\"");
			}

			if (shadow != null)
			{
				builder.Append(" style:shadow=\"");
				builder.Append(Util.EncodeEscapeCharacters(shadow));
				builder.Append("\"");
			}

			if (registerTruth != null)
			{
				builder.Append(" style:register-truth-ref-style-name=\"");
				builder.Append(Util.EncodeEscapeCharacters(registerTruth));
				builder.Append("\"");
			}

			// Print writes its own text with no escaping step.
			if(print != null)
			{
				builder.Append(" style:print=\"");
				builder.Append(print.ToString());
				builder.Append("\"");
			}
			
			if (printPageOrder != PrintPageOrder.None)
			{
				builder.Append(" style:print-page-order=\"");
				builder.Append(EnumUtil.ParsePrintPageOrder(printPageOrder));
				builder.Append("\"");
			}

			// Zero counts as a value here. Example: scaleTo 75 gives style:scale-to="75%", scaleTo
			// 0 gives "0%", and the default -1 writes nothing.
			if(scaleTo > -1)
			{
				builder.Append(" style:scale-to=\"");
				builder.Append(scaleTo);
				builder.Append("%\"");
			}
			
			// Unlike scaleTo, a zero page count is treated as absent.
			if (scaleToPages > 0)
			{
				builder.Append(" style:scale-to-pages=\"");
				builder.Append(scaleToPages);
				builder.Append("\"");
			}

			if (tableCentering != TableCentering.None)
			{
				builder.Append(" style:table-centering=\"");
				builder.Append(EnumUtil.ParseTableCentering(tableCentering));
				builder.Append("\"");
			}
			
			if (footnoteMaxHeight != null)
			{
				builder.Append(" style:footnote-max-height=\"");
				builder.Append(footnoteMaxHeight.ToString());
				builder.Append("\"");
			}
			
			if(writingMode != WritingMode.None)
			{
				builder.Append(" style:writing-mode=\"");
				builder.Append(EnumUtil.ParseWritingMode(writingMode));
				builder.Append("\"");
			}

			if (firstPageNumber != null)
			{
				builder.Append(" style:first-page-number=\"");
				builder.Append(Util.EncodeEscapeCharacters(firstPageNumber));
				builder.Append("\"");
			}
			
			// Emission depends only on the mode value; layoutGridModeSet is not consulted.
			if (layoutGridMode != LayoutGridMode.None)
			{
				builder.Append(" style:layout-grid-mode=\"");
				builder.Append(EnumUtil.ParseLayoutGridMode(layoutGridMode));
				builder.Append("\"");
			}

			if(layoutGridBaseHeight != null)
			{
				builder.Append(" style:layout-grid-base-height=\"");
				builder.Append(layoutGridBaseHeight.ToString());
				builder.Append("\"");
			}
			
			if(layoutGridRubyHeight != null)
			{
				builder.Append(" style:layout-grid-ruby-height=\"");
				builder.Append(layoutGridRubyHeight.ToString());
				builder.Append("\"");
			}

			// Only a positive line count is written, so 0 and negatives are dropped.
			if (layoutGridLineCount > 0)
			{
				builder.Append(" style:layout-grid-lines=\"");
				builder.Append(layoutGridLineCount);
				builder.Append("\"");
			}
			
			if (layoutGridColor != null)
			{
				builder.Append(" style:layout-grid-color=\"");
				builder.Append(Util.EncodeEscapeCharacters(layoutGridColor));
				builder.Append("\"");
			}
			
			// Written when explicitly specified or when true. Example: after LayoutGridRubyBelow =
			// false the flag is set and "false" is written; if LayoutGridRubyBelowSpecified is
			// then set to false, nothing is written.
			if (layoutGridRubyBelowSet || layoutGridRubyBelow)
			{
				builder.Append(" style:layout-grid-ruby-below=\"");
				builder.Append(layoutGridRubyBelow ? "true" : "false");
				builder.Append("\"");
			}
			
			if (layoutGridPrintSet || layoutGridPrint)
			{
				builder.Append(" style:layout-grid-print=\"");
				builder.Append(layoutGridPrint ? "true" : "false");
				builder.Append("\"");
			}
			
			if (layoutGridDisplaySet || layoutGridDisplay)
			{
				builder.Append(" style:layout-grid-display=\"");
				builder.Append(layoutGridDisplay ? "true" : "false");
				builder.Append("\"");
			}

			if (layoutGridBaseWidth != null)
			{
				builder.Append(" style:layout-grid-base-width=\"");
				builder.Append(Util.EncodeEscapeCharacters(layoutGridBaseWidth));
				builder.Append("\"");
			}

			if (layoutGridStandardMode != null)
			{
				builder.Append(" style:layout-grid-standard-mode=\"");
				builder.Append(Util.EncodeEscapeCharacters(layoutGridStandardMode));
				builder.Append("\"");
			}

			if (layoutGridSnapTo != null)
			{
				builder.Append(" style:layout-grid-snap-to=\"");
				builder.Append(Util.EncodeEscapeCharacters(layoutGridSnapTo));
				builder.Append("\"");
			}

			if (layoutGridSnapToCharacters != null)
			{
				builder.Append(" style:layout-grid-snap-to-characters=\"");
				builder.Append(Util.EncodeEscapeCharacters(layoutGridSnapToCharacters));
				builder.Append("\"");
			}

			// The loext attributes are written last and carry the loext prefix, which has to be
			// declared in the surrounding document.
			if (marginGutter != null)
			{
				builder.Append(" loext:margin-gutter=\"");
				builder.Append(Util.EncodeEscapeCharacters(marginGutter));
				builder.Append("\"");
			}

			if (scaleToX != null)
			{
				builder.Append(" loext:scale-to-X=\"");
				builder.Append(Util.EncodeEscapeCharacters(scaleToX));
				builder.Append("\"");
			}

			if (scaleToY != null)
			{
				builder.Append(" loext:scale-to-Y=\"");
				builder.Append(Util.EncodeEscapeCharacters(scaleToY));
				builder.Append("\"");
			}
			// Built as an open start tag even with no attributes, so an instance with nothing set
			// produces the second form IsEmpty checks for.
			string textProperties = "<style:page-layout-properties" + builder.ToString() + ">";

			// A columns element is written if there are column children or columnsPresent is true.
			if (columns.Count > 0 || columnsPresent)
			{
				// An explicit positive count wins, then the number of column children, then 1.
				// Example: columnCount -1 with three columns gives 3; columnsPresent with no
				// columns and count -1 gives 1; columnCount 0 falls through to the list size.
				int columnNumber = columnCount > 0 ? columnCount : (columns.Count > 0 ? columns.Count : 1);
				
				// fo:column-count is always written here, even when it was derived rather than
				// parsed.
				string attributes = " fo:column-count=\"" + columnNumber + "\"";
				
				if (columnGap != null)
				{
					attributes += " fo:column-gap=\"" + columnGap.ToString() + "\"";
				}

				textProperties += "<style:columns " + attributes + ">";

				// The separator precedes the columns inside style:columns.
				if (separator != null)
				{
					textProperties += separator.ToString();
				}

				for (int i = 0; i < columns.Count; i++)
				{
					textProperties += columns[i].ToString();
				}

				textProperties += "</style:columns>";
			}

			// Footnote separator and background image come after any columns block, in that order.
			if (footnoteSeparator != null)
			{
				textProperties += footnoteSeparator.ToString();
			}

			if (backgroundImage != null)
			{
				textProperties += backgroundImage.ToString();
			}

			// The element is always closed explicitly rather than self-closed.
			textProperties += "</style:page-layout-properties>";

			return textProperties;
		}

		/// <summary>
		/// Exact string comparison against the self-closed form and the open-close pair ToString
		/// yields for an instance with nothing set; whitespace or attribute differences make it
		/// return false.
		/// </summary>
		internal static bool IsEmpty(string value)
		{
			if(value == "<style:page-layout-properties/>" || value ==  "<style:page-layout-properties></style:page-layout-properties>")
			{
				return true;	
			}
		
			return false;
		}

		/// <summary>
		/// Property setters simply store the value; assigning null removes the item from ToString
		/// output.
		/// </summary>
		public FootnoteSeparator FootnoteSeparator
		{
			get{return footnoteSeparator;}
			set{footnoteSeparator = value;}
		}

		public ColumnSeparator Separator
		{
			get{return separator;}
			set{separator = value;}
		}

		public Size ColumnGap
		{
			get{return columnGap;}
			set{columnGap = value;}
		}

		/// <summary>
		/// Read-only reference to the internal list; callers add or remove columns on it directly.
		/// </summary>
		public IList<SectionColumn> Columns
		{
			get{return columns;}
		}

		/// <summary>
		/// Setting this to true makes ToString write a columns element even with an empty column
		/// list; it does not change the list or the count.
		/// </summary>
		public bool ColumnsSpecified
		{
			get{return columnsPresent;}
			set{columnsPresent=value;}
		}

		public Size PageWidth
		{
			get{return pageWidth;}
			set{pageWidth = value;}
		}
		
		public Size PageHeight
		{
			get{return pageHeight;}
			set{pageHeight = value;}
		}

		public string NumberFormat
		{
			get{return numberFormat;}
			set{numberFormat=value;}
		}

		public string NumberPrefix
		{
			get{return numberPrefix;}
			set{numberPrefix = value;}
		}

		public string NumberSuffix
		{
			get{return numberSuffix;}
			set{numberSuffix = value;}
		}

		public string PaperTray
		{
			get{return paperTray;}
			set{paperTray = value;}
		}

		public PrintOrientation PrintOrientation
		{
			get{return printOrientation;}
			set{printOrientation = value;}
		}
		
		/// <summary>
		/// Margins, borders and padding set here follow the ToString rules above, including border
		/// shorthand overriding the sides.
		/// </summary>
		public Size Margin
		{
			get{return margin;}
			set{margin = value;}
		}
		
		public Size LeftMargin
		{
			get{return leftMargin;}
			set{leftMargin = value;}
		}
		
		public Size RightMargin
		{
			get{return rightMargin;}
			set{rightMargin = value;}
		}
		
		public Size TopMargin
		{
			get{return topMargin;}
			set{topMargin = value;}
		}
		
		public Size BottomMargin
		{
			get{return bottomMargin;}
			set{bottomMargin = value;}
		}

		public Border Border
		{
			get{return border;}
			set{border = value;}
		}
		
		public Border LeftBorder
		{
			get{return leftBorder;}
			set{leftBorder = value;}
		}
		
		public Border RightBorder
		{
			get{return rightBorder;}
			set{rightBorder = value;}
		}

		public Border TopBorder
		{
			get{return topBorder;}
			set{topBorder = value;}
		}
		
		public Border BottomBorder
		{
			get{return bottomBorder;}
			set{bottomBorder = value;}
		}

		public BorderLineWidth BorderLineWidth
		{
			get{return borderLineWidth;}
			set{borderLineWidth = value;}
		}
		
		public BorderLineWidth LeftBorderLineWidth
		{
			get{return leftBorderLineWidth;}
			set{leftBorderLineWidth = value;}
		}
		
		public BorderLineWidth RightBorderLineWidth
		{
			get{return rightBorderLineWidth;}
			set{rightBorderLineWidth = value;}
		}
		
		public BorderLineWidth TopBorderLineWidth
		{
			get{return topBorderLineWidth;}
			set{topBorderLineWidth = value;}
		}
		
		public BorderLineWidth BottomBorderLineWidth
		{
			get{return bottomBorderLineWidth;}
			set{bottomBorderLineWidth = value;}
		}

		public Size Padding
		{
			get{return padding;}
			set{padding = value;}
		}
		
		public Size LeftPadding
		{
			get{return leftPadding;}
			set{leftPadding = value;}
		}
		
		public Size RightPadding
		{
			get{return rightPadding;}
			set{rightPadding = value;}
		}
		
		public Size TopPadding
		{
			get{return topPadding;}
			set{topPadding = value;}
		}
		
		public Size BottomPadding
		{
			get{return bottomPadding;}
			set{bottomPadding = value;}
		}
		
		public string BackgroundColor
		{
			get{return backgroundColor;}
			set{backgroundColor=value;}
		}

		public string Shadow
		{
			get{return shadow;}
			set{shadow = value;}
		}

		public string RegisterTruth
		{
			get{return registerTruth;}
			set{registerTruth=value;}
		}

		public Print Print
		{
			get{return print;}
			set{print=value;}
		}
		
		public PrintPageOrder PrintPageOrder
		{
			get{return printPageOrder;}
			set{printPageOrder = value;}
		}

		/// <summary>
		/// Set -1 to omit style:scale-to; the stored integer is written with a percent sign
		/// appended.
		/// </summary>
		public int ScaleTo
		{
			get{return scaleTo;}
			set{scaleTo=value;}
		}
		
		/// <summary>
		/// Values of 0 or less are not written.
		/// </summary>
		public int ScaleToPages
		{
			get{return scaleToPages;}
			set{scaleToPages=value;}
		}

		public TableCentering TableCentering
		{
			get{return tableCentering;}
			set{tableCentering=value;}
		}
		
		public Size FootnoteMaxHeight
		{
			get{return footnoteMaxHeight;}
			set{footnoteMaxHeight=value;}
		}
		
		public WritingMode WritingMode
		{
			get{return writingMode;}
			set{writingMode=value;}
		}

		public string FirstPageNumber
		{
			get{return firstPageNumber;}
			set{firstPageNumber=value;}
		}
		
		/// <summary>
		/// Setting the mode also marks it as specified; ToString writes it only when it differs
		/// from None.
		/// </summary>
		public LayoutGridMode LayoutGridMode
		{
			get{return layoutGridMode;}
			set
			{
				layoutGridMode=value;
				layoutGridModeSet = true;
			}
		}
			
		/// <summary>
		/// Can be cleared without changing the mode; the flag is copied by Clone but does not
		/// affect output.
		/// </summary>
		public bool LayoutGridModeSpecified
		{
			get {return layoutGridModeSet;}
			set {layoutGridModeSet = value;}
		}

		public Size LayoutGridBaseHeight
		{
			get{return layoutGridBaseHeight;}
			set{layoutGridBaseHeight=value;}
		}

		public Size LayoutGridRubyHeight
		{
			get{return layoutGridRubyHeight;}
			set{layoutGridRubyHeight=value;}
		}

		/// <summary>
		/// Only positive counts are written.
		/// </summary>
		public int LayoutGridLineCount
		{
			get{return layoutGridLineCount;}
			set{layoutGridLineCount=value;}
		}

		public string LayoutGridColor
		{
			get{return layoutGridColor;}
			set{layoutGridColor=value;}
		}

		/// <summary>
		/// Assigning any value, including false, marks it specified so the explicit value is
		/// written.
		/// </summary>
		public bool LayoutGridRubyBelow
		{
			get{return layoutGridRubyBelow;}
			set
			{
				layoutGridRubyBelow=value;
				layoutGridRubyBelowSet = true;
			}
		}
			
		/// <summary>
		/// Clearing this drops an explicit false from output, but a true value is still written.
		/// </summary>
		public bool LayoutGridRubyBelowSpecified
		{
			get {return layoutGridRubyBelowSet;}	
			set {layoutGridRubyBelowSet = value;}
		}
		
		/// <summary>
		/// Same pattern as LayoutGridRubyBelow: assignment sets the specified flag so false is
		/// written too.
		/// </summary>
		public bool LayoutGridPrint
		{
			get{return layoutGridPrint;}
			set
			{
				layoutGridPrint=value;
				layoutGridPrintSet = true;
			}
		}
			
		public bool LayoutGridPrintSpecified
		{
			get {return layoutGridPrintSet;}
			set {layoutGridPrintSet = value;}
		}
		
		/// <summary>
		/// Assignment marks the value specified, so both true and false are then written.
		/// </summary>
		public bool LayoutGridDisplay
		{
			get{return layoutGridDisplay;}
			set
			{
				layoutGridDisplay=value;
				layoutGridDisplaySet = true;
			}
		}
			
		public bool LayoutGridDisplaySpecified
		{
			get {return layoutGridDisplaySet;}	
			set {layoutGridDisplaySet = value;}	
		}
			
		public string LayoutGridBaseWidth
		{
			get {return layoutGridBaseWidth;}
			set {layoutGridBaseWidth = value;}
		}

		public string LayoutGridStandardMode
		{
			get {return layoutGridStandardMode;}
			set {layoutGridStandardMode = value;}
		}

		public string LayoutGridSnapTo
		{
			get {return layoutGridSnapTo;}
			set {layoutGridSnapTo = value;}
		}

		public string LayoutGridSnapToCharacters
		{
			get {return layoutGridSnapToCharacters;}
			set {layoutGridSnapToCharacters = value;}
		}

		public BackgroundImage BackgroundImage
		{
			get{return backgroundImage;}
			set{backgroundImage=value;}
		}

		/// <summary>
		/// -1 or 0 lets ToString derive the count from Columns, or use 1 when the list is empty.
		/// </summary>
		public int ColumnCount
		{
			get {return columnCount;}
			set {columnCount = value;}
		}

		/// <summary>
		/// Stored and written back under the loext prefix without interpretation.
		/// </summary>
		public string MarginGutter
		{
			get {return marginGutter;}
			set {marginGutter = value;}
		}
	}
}
