/*
 * Models the ODF chart title, subtitle and wall elements, together with the enumerations and small
 * interfaces used across the document object model. Title and Subtitle read their attributes and a
 * text:p child from an InternalXmlReader positioned on their start element. Wall reads its
 * attributes and skips ahead to its own end tag. Each object then lives in memory until ToString
 * writes it back as chart-namespace XML. Clone gives a copy whose Size and Paragraph members are
 * themselves cloned and whose parent link is left unset. Every public enumeration begins with
 * NotSet, so a default-initialised field reads as NotSet, and SearchScope alone is a bit-flag set.
 */
namespace Independentsoft.Office.Odf.Charts
{
    /// <summary>
    /// Holds a chart subtitle: a position in X and Y, a style name, a table cell range and at most
    /// one paragraph of text. It repeats Title member for member and shares no code with it, so the
    /// parsing and writing logic exists in both.
    /// </summary>
    public class Subtitle : IContentElement
    {
        /// <summary>
        /// Raw chart:style-name value. It is null when the attribute is absent, while an empty
        /// attribute stays an empty string that ToString still writes out.
        /// </summary>
        private string style = null;
        /// <summary>
        /// X and Y stay null unless Parse saw a non-empty svg:x or svg:y, and ToString leaves out
        /// each one while it is null.
        /// </summary>
        private Size x = null;
        private Size y = null;
        /// <summary>
        /// Read from the table namespace rather than the chart namespace, and written back with the
        /// table: prefix.
        /// </summary>
        private string cellRange = null;

        /// <summary>
        /// Parse assigns this field on every text:p it meets, so only the last one survives.
        /// </summary>
        private Paragraph paragraph = null;

        /// <summary>
        /// Set only through IContentElement.SetParent. Clone does not carry it over.
        /// </summary>
        private IContentElement parent = null;

        /// <summary>
        /// Leaves every field null, so ToString on a fresh instance yields just an empty element
        /// pair.
        /// </summary>
        public Subtitle()
        {

        }

        /// <summary>
        /// Expects the reader on the chart:subtitle start element, because Parse reads attributes
        /// from the current node before it moves the reader.
        /// </summary>
        internal Subtitle(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Takes the attributes first, while the reader still sits on the start tag, and then walks
        /// forward through the element's content.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string endTagName = "subtitle";
            string endNamespace = "urn:oasis:names:tc:opendocument:xmlns:chart:1.0";

            // GetAttribute returns null for a missing attribute, which keeps the field null and
            // the attribute out of ToString.
            style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            cellRange = reader.XmlReader.GetAttribute("cell-range", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");

            string xValue = reader.XmlReader.GetAttribute("x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string yValue = reader.XmlReader.GetAttribute("y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");

            // Missing and empty values are both skipped, so a Size is never built from an empty
            // string.
            if (xValue != null && xValue.Length > 0)
            {
                x = new Size(xValue);
            }

            if (yValue != null && yValue.Length > 0)
            {
                y = new Size(yValue);
            }

            // Advances node by node until the matching end tag. For a self-closing chart:subtitle
            // the first pass stops at once, because IsEmptyElement is true on the start node, so
            // no Read moves past it.
            while (true)
            {
                // IsStartElement first moves the reader past whitespace, comments and similar
                // nodes to the next content node, then tests it. The Paragraph constructor is
                // handed the reader at the text:p start.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    paragraph = new Paragraph(reader);
                }

                // Both local name and namespace must match, so an element called subtitle from
                // another namespace does not end the loop.
                if (reader.XmlReader.LocalName == endTagName && reader.XmlReader.NamespaceURI == endNamespace && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a new empty list on each call, so the paragraph is not reachable through this
        /// method and changes to the returned list affect nothing.
        /// </summary>
        public System.Collections.Generic.IList<IContentElement> GetContentElements()
        {
            return new System.Collections.Generic.List<IContentElement>();
        }

        public IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// Explicit implementation, so it can be called only through an IContentElement reference
        /// and not on a Subtitle variable.
        /// </summary>
        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Strings are assigned directly, while Size and Paragraph are copied through their own
        /// Clone, so edits to the copy's X, Y or Paragraph objects do not reach this instance. The
        /// copy starts with no parent.
        /// </summary>
        public Subtitle Clone()
        {
            Subtitle copy = new Subtitle();

            copy.style = style;

            if (x != null)
            {
                copy.x = x.Clone();
            }

            if (y != null)
            {
                copy.y = y.Clone();
            }

            copy.cellRange = cellRange;

            if (paragraph != null)
            {
                copy.paragraph = paragraph.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Writes attributes in the order x, y, style name, cell range, each only when non-null,
        /// then the paragraph and an explicit closing tag. Style and cell range pass through
        /// Util.EncodeEscapeCharacters, while X and Y use Size.ToString unchanged. With every field
        /// null the result is &lt;chart:subtitle&gt;&lt;/chart:subtitle&gt;.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (x != null)
            {
                attributes += " svg:x=\"" + x.ToString() + "\"";
            }

            if (y != null)
            {
                attributes += " svg:y=\"" + y.ToString() + "\"";
            }

            if (style != null)
            {
                attributes += " chart:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
            }

            if (cellRange != null)
            {
                attributes += " table:cell-range=\"" + Util.EncodeEscapeCharacters(cellRange) + "\"";
            }

            string xml = "<chart:subtitle" + attributes + ">";

            if (paragraph != null)
            {
                xml += paragraph.ToString();
            }

            xml += "</chart:subtitle>";

            return xml;
        }

        /// <summary>
        /// Assigning null to Style, X, Y or CellRange drops that attribute from ToString output.
        /// </summary>
        public string Style
        {
            get { return style; }
            set { style = value; }
        }

        public Size X
        {
            get { return x; }
            set { x = value; }
        }

        public Size Y
        {
            get { return y; }
            set { y = value; }
        }

        public string CellRange
        {
            get { return cellRange; }
            set { cellRange = value; }
        }

        /// <summary>
        /// The assigned Paragraph is stored by reference, not cloned, and no parent link is set on
        /// it here.
        /// </summary>
        public Paragraph Paragraph
        {
            get { return paragraph; }
            set { paragraph = value; }
        }
    }
}

namespace Independentsoft.Office.Odf.Charts
{
    /// <summary>
    /// Same fields, parsing, cloning and output as Subtitle, but for the chart:title element.
    /// </summary>
    public class Title : IContentElement
    {
        private string style = null;
        private Size x = null;
        private Size y = null;
        private string cellRange = null;

        private Paragraph paragraph = null;

        private IContentElement parent = null;

        public Title()
        {

        }

        /// <summary>
        /// Expects the reader on the chart:title start element.
        /// </summary>
        internal Title(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Stops on the chart:title end tag, or at once if the start tag is self-closing. Only the
        /// local name title in the chart namespace counts.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string endTagName = "title";
            string endNamespace = "urn:oasis:names:tc:opendocument:xmlns:chart:1.0";

            style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            cellRange = reader.XmlReader.GetAttribute("cell-range", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");

            string xValue = reader.XmlReader.GetAttribute("x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string yValue = reader.XmlReader.GetAttribute("y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");

            if (xValue != null && xValue.Length > 0)
            {
                x = new Size(xValue);
            }

            if (yValue != null && yValue.Length > 0)
            {
                y = new Size(yValue);
            }

            while (true)
            {
                // A later text:p replaces an earlier one, so one paragraph at most is kept.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    paragraph = new Paragraph(reader);
                }

                if (reader.XmlReader.LocalName == endTagName && reader.XmlReader.NamespaceURI == endNamespace && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        public System.Collections.Generic.IList<IContentElement> GetContentElements()
        {
            return new System.Collections.Generic.List<IContentElement>();
        }

        public IContentElement GetParent()
        {
            return parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Deep-copies X, Y and Paragraph through their Clone methods and shares the two strings.
        /// The parent link is left unset.
        /// </summary>
        public Title Clone()
        {
            Title copy = new Title();

            copy.style = style;

            if (x != null)
            {
                copy.x = x.Clone();
            }

            if (y != null)
            {
                copy.y = y.Clone();
            }

            copy.cellRange = cellRange;

            if (paragraph != null)
            {
                copy.paragraph = paragraph.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Output order is x, y, style name, cell range. A title with no paragraph still gets an
        /// explicit closing tag rather than a self-closing one.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (x != null)
            {
                attributes += " svg:x=\"" + x.ToString() + "\"";
            }

            if (y != null)
            {
                attributes += " svg:y=\"" + y.ToString() + "\"";
            }

            if (style != null)
            {
                attributes += " chart:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
            }

            if (cellRange != null)
            {
                attributes += " table:cell-range=\"" + Util.EncodeEscapeCharacters(cellRange) + "\"";
            }

            string xml = "<chart:title" + attributes + ">";

            if (paragraph != null)
            {
                xml += paragraph.ToString();
            }

            xml += "</chart:title>";

            return xml;
        }

        public string Style
        {
            get { return style; }
            set { style = value; }
        }

        public Size X
        {
            get { return x; }
            set { x = value; }
        }

        public Size Y
        {
            get { return y; }
            set { y = value; }
        }

        public string CellRange
        {
            get { return cellRange; }
            set { cellRange = value; }
        }

        public Paragraph Paragraph
        {
            get { return paragraph; }
            set { paragraph = value; }
        }
    }
}

namespace Independentsoft.Office.Odf.Charts
{
	/// <summary>
	/// Holds a chart wall, which carries only a style name and an svg:width and keeps no child
	/// content.
	/// </summary>
	public class Wall : IContentElement
	{
		private Size width = null;
		private string style = null;

		private IContentElement parent = null;

		public Wall()
		{

		}

		/// <summary>
		/// Expects the reader on the chart:wall start element.
		/// </summary>
		internal Wall(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads the two attributes, then advances to the wall end tag. Any child nodes met on the
		/// way are passed over and not stored.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string endTagName = "wall";
			string endNamespace = "urn:oasis:names:tc:opendocument:xmlns:chart:1.0";

			style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");

			string widthValue = reader.XmlReader.GetAttribute("width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");

			if (widthValue != null && widthValue.Length > 0)
			{
				width = new Size(widthValue);
			}

			// For a self-closing chart:wall the first check succeeds at once and no Read is made.
			while (true)
			{
				if (reader.XmlReader.LocalName == endTagName && reader.XmlReader.NamespaceURI == endNamespace && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				reader.XmlReader.Read();
			}
		}
        #region IContentElement Members
        #region contentelement

        /// <summary>
        /// Always an empty list, matching the fact that Wall stores no children.
        /// </summary>
        public System.Collections.Generic.IList<IContentElement> GetContentElements()
		{
			return new System.Collections.Generic.List<IContentElement>();
		}

		public IContentElement GetParent()
		{
			return parent;
		}

		void IContentElement.SetParent(IContentElement parent)
		{
			this.parent = parent;
		}
		#endregion
		#endregion

		/// <summary>
		/// Width is deep-copied, the style string is shared, and the parent is left unset.
		/// </summary>
		public Wall Clone()
		{
			Wall copy = new Wall();

			if (width != null)
			{
				copy.width = width.Clone();
			}

			copy.style = style;
			return copy;
		}

		/// <summary>
		/// Writes the style name, then the width, each only when set, inside a self-closing tag.
		/// Child content skipped by Parse is therefore not written back. With both fields null the
		/// result is &lt;chart:wall/&gt;.
		/// </summary>
		public override string ToString()
		{
			string attributes = "";

			if (style != null)
			{
				attributes += " chart:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
			}

			if (width != null)
			{
				attributes += " svg:width=\"" + width.ToString() + "\"";
			}

			return "<chart:wall" + attributes + "/>";
		}

		public Size Width
		{
			get { return width; }
			set { width = value; }
		}

		public string Style
		{
			get { return style; }
			set { style = value; }
		}
	}
}

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Members run in the same order as Key, so a value cast through int maps across between the
	/// two. Only the casing of Booktitle and Howpublished differs.
	/// </summary>
	public enum BibliographyDataField
	{
		/// <summary>
		/// NotSet is 0, so an uninitialised field reads as NotSet and not as None. The same holds
		/// for every public enumeration below.
		/// </summary>
		NotSet,
		Address,
		Annote,
		Author,
		BibliographyType,
		Booktitle,
		Chapter,
		Custom1,
		Custom2,
		Custom3,
		Custom4,
		Custom5,
		Edition,
		Editor,
		Howpublished,
		Identifier,
		Institution,
		Isbn,
		Issn,
		Journal,
		Month,
		Note,
		Number,
		Organizations,
		Pages,
		Publisher,
		ReportType,
		School,
		Series,
		Title,
		Url,
		Volume,
		Year,
		None
	}
}

namespace Independentsoft.Office.Odf
{
	public enum BibliographyType
	{
		NotSet,
		Article,
		Book,
		Booklet,
		Conference,
		Custom1,
		Custom2,
		Custom3,
		Custom4,
		Custom5,
		Email,
		InBook,
		InCollection,
		InProceedings,
		Journal,
		Manual,
		MastersThesis,
		Misc,
		PhdThesis,
		Proceedings,
		TechReport,
		Unpublished,
		Www,
		None
	}
}

namespace Independentsoft.Office.Odf
{
	public enum CaptionSequenceFormat
	{
		NotSet,
		Text,
		CategoryAndValue,
		Caption,
		None
	}
}

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Its first eight members have the same values as in FormPropertyValueType and
	/// VariableValueType. Date, for example, is 4 in all three but 2 in
	/// UserDefinedMetadataElementType, so casts to or from that type do not line up.
	/// </summary>
	public enum CellValueType
	{
		NotSet,
		Float,
		Percentage,
		Currency,
		Date,
		Time,
		Boolean,
		String,
		None
	}
}

namespace Independentsoft.Office.Odf.Charts
{
	/// <summary>
	/// Has no None member.
	/// </summary>
	public enum ChartType
	{
		NotSet,
		Line,
		Area,
		Circle,
		Ring,
		Scatter,
		Radar,
		Bar,
		Stock,
		Surface,
		Gantt
	}
}

namespace Independentsoft.Office.Odf.Fields
{
	public enum ChapterDisplayType
	{
		NotSet,
		Name,
		Number,
		NumberAndName,
		PlainNumberAndName,
		PlainNumber,
		None
	}
}

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Name 1, Number 2 and NumberAndName 3 match Fields.ChapterDisplayType. None is 4 here but 6
	/// there, so None does not carry across a cast.
	/// </summary>
	public enum ChapterDisplayFormat
	{
		NotSet,
		Name,
		Number,
		NumberAndName,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum AnchorType
	{
		NotSet,
		Page,
		Frame,
		Paragraph,
		Char,
		AsChar,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum AnimationDirection
	{
		NotSet,
		Left,
		Up,
		Right,
		Down,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum Adjustment
	{
		NotSet,
		Left,
		Center,
		Right,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum AnimationType
	{
		NotSet,
		Scroll,
		Alternate,
		Slide,
		None
	}
}

namespace Independentsoft.Office.Odf.Charts
{
	/// <summary>
	/// Has no None member. X, Y and Z are 1, 2 and 3.
	/// </summary>
	public enum Dimension
	{
		NotSet,
		X,
		Y,
		Z
	}
}

namespace Independentsoft.Office.Odf.Drawing
{
	/// <summary>
	/// BottomRight comes before Bottom here, while FillImageReferencePosition puts Bottom first.
	/// Casting one type to the other by value therefore swaps those two positions.
	/// </summary>
	public enum Alignment
	{
		NotSet,
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		BottomRight,
		Bottom,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum AxisLabelPosition
	{
		NotSet,
		NearAxis,
		NearAxisOtherSide,
		OutsideStart,
		OutsideEnd,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum BorderModel
	{
		NotSet,
		Collapsing,
		Separating,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	/// <summary>
	/// None here is a real style with value 1. NotDefined, the last member, fills the place the
	/// other enumerations give to None.
	/// </summary>
	public enum BorderStyle
	{
		NotSet,
		None,
		Hidden,
		Dotted,
		Dashed,
		Solid,
		Double,
		Groove,
		Ridge,
		Inset,
		Outset,
		NotDefined
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum Break
	{
		NotSet,
		Auto,
		Column,
		Page,
		None
	}
}

namespace Independentsoft.Office.Odf.Charts
{
	/// <summary>
	/// Has no None member.
	/// </summary>
	public enum GridType
	{
		NotSet,
		Major,
		Minor
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum Calendar
	{
		NotSet,
		Gregorian,
		Gengou,
		Roc,
		HanjaYoil,
		Hanja,
		Hijri,
		Jewish,
		Buddhist,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum CaptionAngleType
	{
		NotSet,
		Fixed,
		Free,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum CaptionEscapeDirection
	{
		NotSet,
		Horizontal,
		Vertical,
		Auto,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum CaptionType
	{
		NotSet,
		StraightLine,
		AngledLine,
		AngledConnectorLine,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum CellProtectType
	{
		NotSet,
		HiddenAndProtected,
		Protected,
		FormulaHidden,
		FormulaHiddenAndProtected,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum CellVerticalAlignment
	{
		NotSet,
		Bottom,
		Top,
		Middle,
		Automatic,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum ColorMode
	{
		NotSet,
		Greyscale,
		Mono,
		Watermark,
		Standard,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum ColumnSeparatorLineStyle
	{
		NotSet,
		Solid,
		Dotted,
		Dashed,
		DotDashed,
		None
	}
}

namespace Independentsoft.Office.Odf.Fields
{
	public enum DisplayType
	{
		NotSet,
		Value,
		Formula,
		None
	}
}

namespace Independentsoft.Office.Odf.Drawing
{
	public enum ConnectorType
	{
		NotSet,
		Standard,
		Lines,
		Line,
		Curve,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum DashStyle
	{
		NotSet,
		Rectangular,
		Round,
		None
	}
}

namespace Independentsoft.Office.Odf.Charts
{
	/// <summary>
	/// Has no None member, unlike LegendAlign and LegendExpansion.
	/// </summary>
	public enum LegendPosition
	{
		NotSet,
		Start,
		End,
		Top,
		Bottom,
		TopStart,
		BottomStart,
		TopEnd,
		BottomEnd
	}
}

namespace Independentsoft.Office.Odf.Charts
{
	public enum LegendAlign
	{
		NotSet,
		Start,
		Center,
		End,
		None
	}
}

namespace Independentsoft.Office.Odf.Charts
{
	public enum LegendExpansion
	{
		NotSet,
		Wide,
		High,
		Balanced,
		Custom,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum DataLabelNumber
	{
		NotSet,
		Percentage,
		Value,
		ValueAndPercentage,
		None
	}
}

namespace Independentsoft.Office.Odf.Drawing
{
	public enum EscapeDirection
	{
		NotSet,
		Auto,
		Left,
		Right,
		Up,
		Down,
		Horizontal,
		Vertical,
		None
	}
}

namespace Independentsoft.Office.Odf.Fields
{
	public enum FileNameDisplayType
	{
		NotSet,
		Full,
		Path,
		Name,
		NameAndExtension,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum Direction
	{
		NotSet,
		LeftToRight,
		TopToBottom,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum DisplayFormat
	{
		NotSet,
		Short,
		Long,
		None
	}
}

namespace Independentsoft.Office.Odf
{
	public enum DisplayListType
	{
		NotSet,
		Unsorted,
		SortAscending,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	/// <summary>
	/// Internal and without NotSet, so its default value is Text (0).
	/// </summary>
	internal enum DataStylePart
	{
		Text,
		Number,
		Symbol,
		Content,
		FillCharacter,
		LoextText,
		LoextFillCharacter
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum FillImageReferencePosition
	{
		NotSet,
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum FillImageRenderingStyle
	{
		NotSet,
		Repeat,
		NoRepeat,
		Stretch,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum FillRule
	{
		NotSet,
		NonZero,
		EvenOdd,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum FillStyle
	{
		NotSet,
		Solid,
		Bitmap,
		Gradient,
		Hatch,
		None
	}
}

namespace Independentsoft.Office.Odf.Forms
{
	public enum ButtonType
	{
		NotSet,
		Submit,
		Reset,
		Push,
		Url,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum FontPitch
	{
		NotSet,
		Fixed,
		Variable,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum FontRelief
	{
		NotSet,
		Embossed,
		Engraved,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum FontStretch
	{
		NotSet,
		Normal,
		UltraCondensed,
		ExtraCondensed,
		Condensed,
		SemiCondensed,
		SemiExpanded,
		Expanded,
		ExtraExpanded,
		UltraExpanded,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum FontStyleType
	{
		NotSet,
		Normal,
		Italic,
		Oblique,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum FontVariant
	{
		NotSet,
		Normal,
		SmallCaps,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	/// <summary>
	/// The numbered members are ordinals, not weights: Weight100 is 3 and Weight700 is 9. A numeric
	/// font weight therefore needs a mapping rather than a cast.
	/// </summary>
	public enum FontWeight
	{
		NotSet,
		Normal,
		Bold,
		Weight100,
		Weight200,
		Weight300,
		Weight400,
		Weight500,
		Weight600,
		Weight700,
		Weight800,
		Weight900,
		None
	}
}

namespace Independentsoft.Office.Odf.Forms
{
	/// <summary>
	/// Same values as CellValueType, plus Void at 8, which pushes None to 9.
	/// </summary>
	public enum FormPropertyValueType
	{
		NotSet,
		Float,
		Percentage,
		Currency,
		Date,
		Time,
		Boolean,
		String,
		Void,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum FormatSource
	{
		NotSet,
		Fixed,
		Language,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum GenericFontFamily
	{
		NotSet,
		Roman,
		Swiss,
		Modern,
		Decorative,
		Script,
		System,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum GradientStyle
	{
		NotSet,
		Linear,
		Axial,
		Radial,
		Ellipsoid,
		Square,
		Rectangular,
		None
	}
}

namespace Independentsoft.Office.Odf.Drawing
{
	/// <summary>
	/// None is a real value here, 1, directly after NotSet.
	/// </summary>
	public enum GluePointType
	{
		NotSet,
		None,
		Segments,
		Rectangle
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum HatchStyle
	{
		NotSet,
		Single,
		Double,
		Triple,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum HorizontalPosition
	{
		NotSet,
		Left,
		Center,
		Right,
		FromLeft,
		Inside,
		Outside,
		FromInside,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum HorizontalRelation
	{
		NotSet,
		Page,
		PageContent,
		PageStartMargin,
		PageEndMargin,
		Frame,
		FrameContent,
		FrameStartMargin,
		FrameEndMargin,
		Paragraph,
		ParagraphContent,
		ParagraphStartMargin,
		ParagraphEndMargin,
		Char,
		None
	}
}

namespace Independentsoft.Office.Odf.Forms
{
	public enum ImageAlignment
	{
		NotSet,
		Start,
		Center,
		End,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum KeepTogether
	{
		NotSet,
		Auto,
		Always,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum LabelArrangement
	{
		NotSet,
		SideBySide,
		StaggerEven,
		StaggerOdd,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	/// <summary>
	/// Ends with Nothing instead of None.
	/// </summary>
	public enum LabelFollowedBy
	{
		NotSet,
		ListTab,
		Space,
		Nothing
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum LabelPosition
	{
		NotSet,
		AvoidOverlap,
		Bottom,
		BottomLeft,
		BottomRight,
		Center,
		Inside,
		Left,
		NearOrigin,
		Outside,
		Right,
		Top,
		TopLeft,
		TopRight,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum LayoutGridMode
	{
		NotSet,
		Line,
		Both,
		None
	}
}

namespace Independentsoft.Office.Odf
{
	public enum LabelRangeOrientation
	{
		NotSet,
		Column,
		Row,
		None
	}
}

namespace Independentsoft.Office.Odf.Forms
{
	public enum ListSourceType
	{
		NotSet,
		Table,
		Query,
		Sql,
		SqlPassThrough,
		ValueList,
		TableFields,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum LineBreakType
	{
		NotSet,
		Normal,
		Strict,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum LineMode
	{
		NotSet,
		Continuous,
		SkipWhitespace,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum LineStyle
	{
		NotSet,
		Solid,
		Dotted,
		Dash,
		LongDash,
		DotDash,
		DotDotDash,
		Wave,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum LineType
	{
		NotSet,
		Single,
		Double,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum ListLevelPositionAndSpaceMode
	{
		NotSet,
		LabelAlignment,
		LabelWidthAndPosition,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum MeasureHorizontalAlignment
	{
		NotSet,
		Automatic,
		LeftOutside,
		Inside,
		RightOutside,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum MeasureUnit
	{
		NotSet,
		Automatic,
		Millimeter,
		Centimeter,
		Meter,
		Kilometer,
		Point,
		Percentage,
		Inch,
		Foot,
		Mile,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum MeasureVerticalAlignment
	{
		NotSet,
		Automatic,
		Above,
		Below,
		Center,
		None
	}
}

namespace Independentsoft.Office.Odf
{
	public enum MessageType
	{
		NotSet,
		Stop,
		Warning,
		Information,
		None
	}
}

namespace Independentsoft.Office.Odf
{
	public enum NumberPosition
	{
		NotSet,
		Left,
		Right,
		Inner,
		Outer,
		None
	}
}

namespace Independentsoft.Office.Odf
{
	public enum NoteClass
	{
		NotSet,
		Footnote,
		Endnote,
		None
	}
}

namespace Independentsoft.Office.Odf
{
	public enum NumberingScheme
	{
		NotSet,
		Document,
		Chapter,
		Page,
		None
	}
}

namespace Independentsoft.Office.Odf
{
	public enum ReferenceFormat
	{
		NotSet,
		Page,
		Chapter,
		Direction,
		Text,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public enum PageUsage
	{
		NotSet,
		All,
		Left,
		Right,
		Mirrored,
		None
	}
}

namespace Independentsoft.Office.Odf.Fields
{
	public enum PlaceholderType
	{
		NotSet,
		Text,
		Table,
		TextBox,
		Image,
		Object,
		None
	}
}

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Has no None member. Its order from Body to Shape matches the bit order in SearchScope.
	/// </summary>
	public enum ContentStory
	{
		NotSet,
		Body,
		Header,
		Footer,
		Note,
		Annotation,
		TextBox,
		Shape
	}
}

namespace Independentsoft.Office.Odf.Drawing
{
	public enum Kind
	{
		NotSet,
		Full,
		Section,
		Cut,
		Arc,
		None
	}
}

namespace Independentsoft.Office.Odf.Drawing
{
	public enum Projection
	{
		NotSet,
		Parallel,
		Perspective,
		None
	}
}

namespace Independentsoft.Office.Odf.Fields
{
	public enum SelectPage
	{
		NotSet,
		Previous,
		Current,
		Next,
		None
	}
}

namespace Independentsoft.Office.Odf
{
	public enum SequenceReferenceFormat
	{
		NotSet,
		Page,
		Chapter,
		Direction,
		Text,
		CategoryValue,
		Caption,
		Value,
		None
	}
}

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Each story owns one bit, so scopes combine with |: Body | Notes is 1 + 8 = 9.
	/// HeadersAndFooters is 2 | 4 = 6, and All sets all seven bits, 1+2+4+8+16+32+64 = 127. The
	/// ContentStory member with value n matches bit 1 &lt;&lt; (n - 1) here. NotSet is 0, and
	/// Enum.HasFlag(NotSet) is true for any value.
	/// </summary>
	[System.Flags]
	public enum SearchScope
	{
		NotSet = 0,
		Body = 1,
		Headers = 2,
		Footers = 4,
		Notes = 8,
		Annotations = 16,
		TextBoxes = 32,
		Shapes = 64,
		HeadersAndFooters = 6,
		All = 127
	}
}

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// True and False are member names, not booleans: True is 1 and False is 2.
	/// </summary>
	public enum SectionDisplayType
	{
		NotSet,
		True,
		False,
		Condition
	}
}

namespace Independentsoft.Office.Odf.Drawing
{
	public enum ShadeMode
	{
		NotSet,
		Flat,
		Phong,
		Gouraud,
		Draft,
		None
	}
}

namespace Independentsoft.Office.Odf
{
	public enum IndexScope
	{
		NotSet,
		Document,
		Chapter,
		None
	}
}

namespace Independentsoft.Office.Odf
{
	public enum TabStopIndexEntryType
	{
		NotSet,
		Left,
		Right,
		None
	}
}

namespace Independentsoft.Office.Odf.Forms
{
	public enum TabCycle
	{
		NotSet,
		Records,
		Current,
		Page,
		None
	}
}

namespace Independentsoft.Office.Odf.Fields
{
	public enum TableType
	{
		NotSet,
		Table,
		Query,
		Command,
		None
	}
}

namespace Independentsoft.Office.Odf
{
	public enum FootnotesPosition
	{
		NotSet,
		Text,
		Page,
		Section,
		Document,
		None
	}
}

namespace Independentsoft.Office.Odf.Fields
{
	public enum TemplateNameDisplayType
	{
		NotSet,
		Full,
		Path,
		Name,
		NameAndExtension,
		Area,
		Title,
		None
	}
}

namespace Independentsoft.Office.Odf.Drawing
{
	public enum TextPathMode
	{
		NotSet,
		Normal,
		Path,
		Shape,
		None
	}
}

namespace Independentsoft.Office.Odf.Drawing
{
	public enum TextPathScale
	{
		NotSet,
		Path,
		Shape,
		None
	}
}

namespace Independentsoft.Office.Odf
{
	public enum UserDefinedMetadataElementType
	{
		NotSet,
		Float,
		Date,
		Time,
		Boolean,
		String,
		None
	}
}

namespace Independentsoft.Office.Odf
{
	public enum Visibility
	{
		NotSet,
		Visible,
		Collapse,
		Filter,
		None
	}
}

namespace Independentsoft.Office.Odf.Fields
{
	/// <summary>
	/// Same values as CellValueType but with no None member.
	/// </summary>
	public enum VariableValueType
	{
		NotSet,
		Float,
		Percentage,
		Currency,
		Date,
		Time,
		Boolean,
		String
	}
}

namespace Independentsoft.Office.Odf.Forms
{
	public enum NavigationMode
	{
		NotSet,
		Current,
		Parent,
		None
	}
}

namespace Independentsoft.Office.Odf.Forms
{
	public enum CommandType
	{
		NotSet,
		Table,
		Query,
		Command,
		None
	}
}

namespace Independentsoft.Office.Odf.Forms
{
	/// <summary>
	/// Center comes after None, so it has the highest value, 6.
	/// </summary>
	public enum ImagePosition
	{
		NotSet,
		Start,
		End,
		Top,
		Bottom,
		None,
		Center
	}
}

namespace Independentsoft.Office.Odf.Forms
{
	public enum Orientation
	{
		NotSet,
		Horizontal,
		Vertical,
		None
	}
}

namespace Independentsoft.Office.Odf.Forms
{
	public enum VisualEffect
	{
		NotSet,
		Flat,
		ThreeD,
		None
	}
}

namespace Independentsoft.Office.Odf.Forms
{
	public enum CheckBoxState
	{
		NotSet,
		Unchecked,
		Checked,
		Unknown,
		None
	}
}

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Centimeter is 1 here but 3 in Styles.MeasureUnit, so the two unit enumerations do not
	/// convert by value.
	/// </summary>
	public enum Unit
	{
		NotSet,
		Centimeter,
		Millimeter,
		Pixel,
		Inch,
		Point,
		Percentage,
		Pica
	}
}

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Takes a FindResult and returns a bool. Being internal, it can appear only in signatures
	/// visible inside this assembly.
	/// </summary>
	internal delegate bool FindReplacement(FindResult result);
}

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// This interface and the ones after it each add a Clone that returns their own interface type,
	/// so a caller holding that interface gets a copy without casting.
	/// </summary>
	public interface ICellContent : IContentElement
	{
		ICellContent Clone();
	}
}

namespace Independentsoft.Office.Odf
{
	public interface IChangedRegionContent : IContentElement
	{
		IChangedRegionContent Clone();
	}
}

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Unlike most interfaces here it does not extend IContentElement, so this contract gives its
	/// implementers no parent link or child list. The same is true of IEventListener,
	/// IIllustrationIndexEntryTemplateContent, IListStyleContent and
	/// ITableOfContentsEntryTemplateContent.
	/// </summary>
	public interface IConfigurationItem
	{
		IConfigurationItem Clone();
	}
}

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Contract for nodes of the content tree: GetContentElements returns the children, and
	/// GetParent and SetParent hold the link upward. In the chart classes above, SetParent is
	/// implemented explicitly and GetContentElements returns an empty list.
	/// </summary>
	public interface IContentElement
	{
		System.Collections.Generic.IList<IContentElement> GetContentElements();

		void SetParent(IContentElement parent);

		IContentElement GetParent();
	}
}

namespace Independentsoft.Office.Odf
{
	public interface IEventListener
	{            
		IEventListener Clone();
	}
}
namespace Independentsoft.Office.Odf.Forms
{
	public interface IFormContent : IContentElement
	{
		IFormContent Clone();
	}
}
namespace Independentsoft.Office.Odf.Drawing
{
	public interface IDrawText : IContentElement
	{
		IDrawText Clone();
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public interface IHeaderFooterContent : IContentElement
	{
		IHeaderFooterContent Clone();
	}
}

namespace Independentsoft.Office.Odf
{
	public interface IIllustrationIndexEntryTemplateContent
	{
		IIllustrationIndexEntryTemplateContent Clone();
	}
}

namespace Independentsoft.Office.Odf
{
	public interface IIndexContent : IContentElement
	{
		IIndexContent Clone();
	}
}

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Same members in the same order as BibliographyDataField, with BookTitle and HowPublished
	/// cased differently. Both run from NotSet at 0 to None at 33.
	/// </summary>
	public enum Key
	{
		NotSet,
		Address,
		Annote,
		Author,
		BibliographyType,
		BookTitle,
		Chapter,
		Custom1,
		Custom2,
		Custom3,
		Custom4,
		Custom5,
		Edition,
		Editor,
		HowPublished,
		Identifier,
		Institution,
		Isbn,
		Issn,
		Journal,
		Month,
		Note,
		Number,
		Organizations,
		Pages,
		Publisher,
		ReportType,
		School,
		Series,
		Title,
		Url,
		Volume,
		Year,
		None
	}
}

namespace Independentsoft.Office.Odf.Styles
{
	public interface IListStyleContent
	{
		IListStyleContent Clone();
	}
}

namespace Independentsoft.Office.Odf
{
	public interface IParagraphContent : IContentElement
	{
		IParagraphContent Clone();
	}
}
namespace Independentsoft.Office.Odf.Forms
{
	public interface IOfficeFormsContent : IContentElement
	{
		IOfficeFormsContent Clone();
	}
}

namespace Independentsoft.Office.Odf
{
	public interface ITableOfContentsEntryTemplateContent
	{
		ITableOfContentsEntryTemplateContent Clone();
	}
}

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Inherits a Clone from both IIndexContent and ICellContent, each with a different return
	/// type, and declares a third. An implementing class can expose only one of these as a public
	/// Clone() and must implement the others explicitly. Listing IContentElement again adds
	/// nothing, since both parents already extend it.
	/// </summary>
	public interface ITextContent : IIndexContent, IContentElement, ICellContent
	{
		ITextContent Clone();
	}
}

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Has no None member. Base64Binary, the last member, is 8.
	/// </summary>
	public enum ConfigurationType
	{
		NotSet,
		Boolean,
		Short,
		Int,
		Long,
		Double,
		String,
		DateTime,
		Base64Binary
	}
}
