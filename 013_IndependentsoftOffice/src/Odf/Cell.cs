/*
 * Models one table cell of an OpenDocument file. A cell can be built from a typed value, read from
 * an XML reader positioned on a table:table-cell element, or cloned, and ToString writes it back
 * as markup. Typed values live in separate string fields for numeric, date, time, boolean and
 * string values. The Value property and ToString both choose among those fields by the cell type,
 * so the type must be set before a value is stored. Child content such as paragraphs, tables and
 * shapes is kept in an ordered list: reading fills it, ToString writes it in order, and
 * GetContentElements flattens it while making this cell each child's parent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Independentsoft.Office.Odf.Drawing;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents one cell in a table (&lt;table:table-cell&gt; element).
    /// </summary>
    public class Cell : IContentElement
	{
		/// <summary>
		/// Holds table:number-columns-repeated. It stays 0 when the attribute is absent, and
		/// ToString writes it only when it is greater than 1, so both 0 and 1 produce no attribute.
		/// </summary>
		internal int repeatedCellsCount;
		internal string appearanceName;
		internal string contentValidationName;
		/// <summary>
		/// ToString writes this only when it is true, so a false value produces no table:protect
		/// attribute at all.
		/// </summary>
		internal bool protect;
		/// <summary>
		/// Numeric text for the Float, Percentage and Currency types. The Value property reads and
		/// writes this field only for those three types.
		/// </summary>
		internal string value;
		internal string dateValue;
		internal string timeValue;
		internal string booleanValue;
		internal string stringValue;
		internal string formula;
		internal int matrixColumnsSpannedCount;
		internal int matrixRowsSpannedCount;
		internal string currency;
        /// <summary>
        /// Initialised here so that every constructor, including the reading one, starts with an
        /// empty list that the other members can append to or iterate without a null check.
        /// </summary>
        internal IList<ICellContent> content = new List<ICellContent>();

        /// <summary>
        /// The default None makes the Value property fall through to stringValue and makes ToString
        /// leave out office:value-type.
        /// </summary>
        internal CellValueType type = CellValueType.None;
		/// <summary>
		/// Reading leaves this at 0 when the attribute is missing, and ToString writes it only when
		/// it is greater than 0.
		/// </summary>
		private int spannedColumnsCount = 0;
		private int spannedRowsCount = 0;
		/// <summary>
		/// Set only through IContentElement.SetParent, which GetContentElements calls on each
		/// child. Clone does not copy it.
		/// </summary>
		private IContentElement parent;

        ///<overloads>
        ///Initializes a new instance of the <see cref="Cell"/> class.
        ///</overloads>
        /// <summary>
        /// Initializes a new instance of the <see cref="Cell"/> class.
        /// </summary>
        public Cell()
		{
		}

        /// <summary>
        /// Initializes a new instance of the Cell class.
        /// </summary>
        /// <param name="value">The cell text value.</param>
        /// <param name="type">The type of value for the cell.</param>
		public Cell(string value, CellValueType type)
		{
            // The visible paragraph text and the typed attribute value come from the same string,
            // so the cell shows exactly what is stored, for example "3.5" for Cell(3.5).
            Paragraph paragraph = new Paragraph();
            paragraph.Add(value);
			content.Add(paragraph);
			// The type must be assigned before Value, because the Value setter picks its backing
			// field by type. In the reverse order every value would land in stringValue, since the
			// type would still be None.
			this.type = type;
			// For example, Cell(true) passes "true" with Boolean, so the value is stored in
			// booleanValue. Cell(DateTime) passes the invariant sortable "s" form
			// (yyyy-MM-ddTHH:mm:ss) with Date, so it lands in dateValue.
			Value = value;
		}

        /// <summary>
        /// Initializes a new instance of the Cell class.
        /// </summary>
        /// <param name="value">The cell text value.</param>
        public Cell(string value)
            :this(value, CellValueType.String)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Cell class.
        /// </summary>
        /// <param name="value">The cell double value.</param>
        public Cell(double value)
            : this(value.ToString(System.Globalization.CultureInfo.InvariantCulture), CellValueType.Float)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Cell class.
        /// </summary>
        /// <param name="value">The cell boolean value.</param>
        public Cell(bool value)
            : this(value.ToString().ToLower(), CellValueType.Boolean)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Cell class.
        /// </summary>
        /// <param name="value">The cell date value.</param>
        public Cell(DateTime value)
            : this(value.ToString("s", System.Globalization.CultureInfo.InvariantCulture), CellValueType.Date)
        {
        }

        /// <summary>
        /// The reader is expected to sit on the table:table-cell start element, because the
        /// attributes are read from the current node before the child loop moves the reader
        /// forward.
        /// </summary>
        internal Cell(XmlParser reader)
        {     
            ReadProperties(reader);
        }

        /// <summary>
        /// Reads every attribute first, then walks the child nodes until the cell ends, appending
        /// each recognised child to content in document order.
        /// </summary>
        private void ReadProperties(XmlParser reader)
        {
            // Attribute lookups use the full namespace URIs rather than prefixes, so a document
            // that binds other prefixes to these namespaces is still read correctly.
            appearanceName = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            contentValidationName = reader.XmlReader.GetAttribute("content-validity-name", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            value = reader.XmlReader.GetAttribute("value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            // Falls back to office:date when office:date-value is absent. The result is null only
            // when neither attribute is present.
            dateValue = reader.XmlReader.GetAttribute("date-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0") ?? reader.XmlReader.GetAttribute("date", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            timeValue = reader.XmlReader.GetAttribute("time-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            booleanValue = reader.XmlReader.GetAttribute("boolean-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            stringValue = reader.XmlReader.GetAttribute("string-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            formula = reader.XmlReader.GetAttribute("formula", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            currency = reader.XmlReader.GetAttribute("currency", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");

            // These are kept as strings first because they need parsing. Each one is converted
            // only if it is present and non-empty.
            string repeatedCells = reader.XmlReader.GetAttribute("number-columns-repeated", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            string protectString = reader.XmlReader.GetAttribute("protect", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            string spannedColumns = reader.XmlReader.GetAttribute("number-columns-spanned", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            string spannedRows = reader.XmlReader.GetAttribute("number-rows-spanned", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            string valueTypeString = reader.XmlReader.GetAttribute("value-type", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            string matrixColumnsSpanned = reader.XmlReader.GetAttribute("number-matrix-columns-spanned", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            string matrixRowsSpanned = reader.XmlReader.GetAttribute("number-matrix-rows-spanned", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");

            // When the attribute is missing or empty, the field keeps its default of 0, false or
            // None, and ToString later leaves it out.
            if (repeatedCells != null && repeatedCells.Length > 0)
            {
                repeatedCellsCount = OdfUtil.ParseInt(repeatedCells);
            }

            if (protectString != null && protectString.Length > 0)
            {
                protect = OdfUtil.ParseBoolean(protectString);
            }

            if (spannedColumns != null && spannedColumns.Length > 0)
            {
                spannedColumnsCount = OdfUtil.ParseInt(spannedColumns);
            }

            if (spannedRows != null && spannedRows.Length > 0)
            {
                spannedRowsCount = OdfUtil.ParseInt(spannedRows);
            }

            if (valueTypeString != null && valueTypeString.Length > 0)
            {
                type = OdfUtil.ParseCellValueType(valueTypeString);
            }

            if (matrixColumnsSpanned != null && matrixColumnsSpanned.Length > 0)
            {
                matrixColumnsSpannedCount = OdfUtil.ParseInt(matrixColumnsSpanned);
            }

            if (matrixRowsSpanned != null && matrixRowsSpanned.Length > 0)
            {
                matrixRowsSpannedCount = OdfUtil.ParseInt(matrixRowsSpanned);
            }

            // Each pass looks at the current node, lets at most one branch add a child, checks for
            // the end of the cell, and otherwise advances one node with Read. Each child
            // constructor receives the same reader, so the loop carries on from wherever that
            // constructor leaves it.
            while (true)
            {
                // XmlReader.IsStartElement calls MoveToContent first, which can move past
                // whitespace, comments and processing instructions before the start-tag test is
                // made.
                if (reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Paragraph(reader));
                }
                else if (reader.XmlReader.LocalName == "h" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Heading(reader));
                }
                else if (reader.XmlReader.LocalName == ("table") && reader.XmlReader.NamespaceURI == ("urn:oasis:names:tc:opendocument:xmlns:table:1.0") && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Table(reader));
                }
                else if (reader.XmlReader.LocalName == ("list") && reader.XmlReader.NamespaceURI == ("urn:oasis:names:tc:opendocument:xmlns:text:1.0") && reader.XmlReader.IsStartElement())
                {
                    content.Add(new List(reader));
                }
                else if (reader.XmlReader.LocalName == ("table-of-content") && reader.XmlReader.NamespaceURI == ("urn:oasis:names:tc:opendocument:xmlns:text:1.0") && reader.XmlReader.IsStartElement())
                {
                    content.Add(new TableOfContents(reader));
                }
                else if (reader.XmlReader.LocalName == ("illustration-index") && reader.XmlReader.NamespaceURI == ("urn:oasis:names:tc:opendocument:xmlns:text:1.0") && reader.XmlReader.IsStartElement())
                {
                    content.Add(new IndexOfIllustrations(reader));
                }
                else if (reader.XmlReader.LocalName == "section" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Section(reader));
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "soft-page-break" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    // A soft page break is added as a new object without passing the reader, so
                    // this branch consumes nothing itself.
                    content.Add(new SoftPageBreak());
                }
                else if (reader.XmlReader.LocalName == ("frame") && reader.XmlReader.NamespaceURI == ("urn:oasis:names:tc:opendocument:xmlns:drawing:1.0") && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Independentsoft.Office.Odf.Drawing.Frame(reader));
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == ("a") && reader.XmlReader.NamespaceURI == ("urn:oasis:names:tc:opendocument:xmlns:drawing:1.0"))
                {
                    content.Add(new Independentsoft.Office.Odf.Drawing.HyperlinkFrame(reader));
                }
                else if (reader.XmlReader.LocalName == ("rect") && reader.XmlReader.NamespaceURI == ("urn:oasis:names:tc:opendocument:xmlns:drawing:1.0") && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Independentsoft.Office.Odf.Drawing.Rectangle(reader));
                }
                else if (reader.XmlReader.LocalName == ("line") && reader.XmlReader.NamespaceURI == ("urn:oasis:names:tc:opendocument:xmlns:drawing:1.0") && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Independentsoft.Office.Odf.Drawing.Line(reader));
                }
                else if (reader.XmlReader.LocalName == ("polyline") && reader.XmlReader.NamespaceURI == ("urn:oasis:names:tc:opendocument:xmlns:drawing:1.0") && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Independentsoft.Office.Odf.Drawing.Polyline(reader));
                }
                else if (reader.XmlReader.LocalName == ("polygon") && reader.XmlReader.NamespaceURI == ("urn:oasis:names:tc:opendocument:xmlns:drawing:1.0") && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Independentsoft.Office.Odf.Drawing.Polygon(reader));
                }
                else if (reader.XmlReader.LocalName == ("regular-polygon") && reader.XmlReader.NamespaceURI == ("urn:oasis:names:tc:opendocument:xmlns:drawing:1.0") && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Independentsoft.Office.Odf.Drawing.RegularPolygon(reader));
                }
                else if (reader.XmlReader.LocalName == ("path") && reader.XmlReader.NamespaceURI == ("urn:oasis:names:tc:opendocument:xmlns:drawing:1.0") && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Independentsoft.Office.Odf.Drawing.Path(reader));
                }
                else if (reader.XmlReader.LocalName == ("circle") && reader.XmlReader.NamespaceURI == ("urn:oasis:names:tc:opendocument:xmlns:drawing:1.0") && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Independentsoft.Office.Odf.Drawing.Circle(reader));
                }
                else if (reader.XmlReader.LocalName == ("ellipse") && reader.XmlReader.NamespaceURI == ("urn:oasis:names:tc:opendocument:xmlns:drawing:1.0") && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Independentsoft.Office.Odf.Drawing.Ellipse(reader));
                }
                else if (reader.XmlReader.LocalName == ("connector") && reader.XmlReader.NamespaceURI == ("urn:oasis:names:tc:opendocument:xmlns:drawing:1.0") && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Independentsoft.Office.Odf.Drawing.Connector(reader));
                }
                else if (reader.XmlReader.LocalName == ("caption") && reader.XmlReader.NamespaceURI == ("urn:oasis:names:tc:opendocument:xmlns:drawing:1.0") && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Independentsoft.Office.Odf.Drawing.Caption(reader));
                }
                else if (reader.XmlReader.LocalName == ("measure") && reader.XmlReader.NamespaceURI == ("urn:oasis:names:tc:opendocument:xmlns:drawing:1.0") && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Independentsoft.Office.Odf.Drawing.Measure(reader));
                }
                else if (reader.XmlReader.LocalName == ("control") && reader.XmlReader.NamespaceURI == ("urn:oasis:names:tc:opendocument:xmlns:drawing:1.0") && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Independentsoft.Office.Odf.Drawing.Control(reader));
                }
                else if (reader.XmlReader.LocalName == ("page-thumbnail") && reader.XmlReader.NamespaceURI == ("urn:oasis:names:tc:opendocument:xmlns:drawing:1.0") && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Independentsoft.Office.Odf.Drawing.PageThumbnail(reader));
                }
                else if (reader.XmlReader.LocalName == ("g") && reader.XmlReader.NamespaceURI == ("urn:oasis:names:tc:opendocument:xmlns:drawing:1.0") && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Independentsoft.Office.Odf.Drawing.Group(reader));
                }
                else if (reader.XmlReader.LocalName == ("custom-shape") && reader.XmlReader.NamespaceURI == ("urn:oasis:names:tc:opendocument:xmlns:drawing:1.0") && reader.XmlReader.IsStartElement())
                {
                    // A custom shape is kept as VerbatimContent, the same class used below for
                    // unrecognised elements, rather than as a dedicated shape type.
                    content.Add(new VerbatimContent(reader));
                }
                else if (reader.XmlReader.LocalName == ("annotation") && reader.XmlReader.NamespaceURI == ("urn:oasis:names:tc:opendocument:xmlns:office:1.0") && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Annotation(reader));
                }
                else if (reader.XmlReader.IsStartElement() && !OdfUtil.IsKnownElement(reader.XmlReader.LocalName, reader.XmlReader.NamespaceURI))
                {
                    // Any other start element that OdfUtil.IsKnownElement rejects is kept as
                    // VerbatimContent. A known element with no branch above adds nothing and is
                    // passed over by the Read below.
                    VerbatimContent element = new VerbatimContent(reader);
                    content.Add(element);
                }

                // The loop stops on the cell's end tag. It also stops at once when the cell itself
                // is an empty element such as <table:table-cell/>, which has no end tag to wait
                // for. The break comes before Read, so the reader is left on the cell's closing
                // node for the caller.
                if (reader.XmlReader.LocalName == "table-cell" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>  
        /// Returns child elements that can contain content elements.
        /// </summary>
        /// <returns>Child elements that can contain content elements</returns>
        public IList<IContentElement> GetContentElements()
        {
            // Builds a flat, depth-first list: each direct child is followed by everything its own
            // GetContentElements returns.
            IList<IContentElement> elements = new List<IContentElement>();

            foreach (ICellContent cellContent in content)
            {
                // The parent is set on every call. Children added through the Content list, or
                // copied by Clone, get their parent only once this method runs.
                cellContent.SetParent(this);
                elements.Add(cellContent);

                // For example, a cell holding paragraph P and table T yields [P, the elements of
                // P..., T, the elements of T...].
                foreach (IContentElement element in cellContent.GetContentElements())
                {
                    elements.Add(element);
                }
            }

            return elements;
        }

        /// <summary>  
        /// Returns parent element.
        /// </summary> 
        /// <returns>Parent element</returns>
        public IContentElement GetParent()
        {
            // This is null until SetParent has been called through the IContentElement interface.
            return parent;
        }

        /// <summary>  
        /// Sets parent element.
        /// </summary>
        /// <param name="parent">Parent element</param>
        void IContentElement.SetParent(IContentElement parent)
        {
            // This is an explicit interface implementation, so it can be called only through an
            // IContentElement reference, not on a Cell variable.
            this.parent = parent;
        }

        /// <summary>
        /// Returns a copy of the Cell with all properties copied to the new instance of the Cell.
        /// </summary>
		public virtual Cell Clone()
		{
			// The parameterless constructor gives an empty content list and type None; the loop
			// and assignments below then fill them in.
			Cell cell = new Cell();

            foreach(ICellContent cellContent in content)
            {
                // The clone gets its own new list, filled with the results of each child's Clone,
                // so adding or removing items in one cell's list does not change the other's.
                cell.content.Add(cellContent.Clone());
            }

			// The fields are assigned directly, bypassing the Value setter, so the order of these
			// assignments does not matter. The parent is not copied, so the clone's GetParent
			// returns null.
			cell.booleanValue = booleanValue;
			cell.appearanceName = appearanceName;
			cell.contentValidationName = contentValidationName;
			cell.currency = currency;
			cell.dateValue = dateValue;
			cell.formula = formula;
			cell.protect = protect;
			cell.matrixColumnsSpannedCount = matrixColumnsSpannedCount;
			cell.matrixRowsSpannedCount = matrixRowsSpannedCount;
			cell.repeatedCellsCount = repeatedCellsCount;
			cell.spannedColumnsCount = spannedColumnsCount;
			cell.spannedRowsCount = spannedRowsCount;
			cell.stringValue = stringValue;
			cell.timeValue = timeValue;
			cell.value = value;
			cell.type = type;

            return cell;
		}

        /// <summary>
        /// Converts the value of the object to its equivalent string representation.
        /// </summary>
        /// <returns>String representation of the object.</returns>
        public override string ToString()
		{
			// Collects the attribute text. This local variable named value hides the field, which
			// is therefore reached as this.value below.
			string value = "";

			// A count of 1 means a single cell, so only repeats greater than 1 are written.
			if (repeatedCellsCount > 1)
			{
				value += (" table:number-columns-repeated=\"" + repeatedCellsCount.ToString() + "\"");
			}
			if (appearanceName != null)
			{
				value += (" table:style-name=\"" + OdfUtil.EscapeString(appearanceName) + "\"");
			}
			if (contentValidationName != null)
			{
				value += (" table:content-validity-name=\"" + OdfUtil.EscapeString(contentValidationName) + "\"");
			}
			if (protect)
			{
				value += (" table:protect=\"" + protect.ToString().ToLower() + "\"");
			}
			if (spannedColumnsCount > 0)
			{
				value += (" table:number-columns-spanned=\"" + spannedColumnsCount.ToString() + "\"");
			}
			if (spannedRowsCount > 0)
			{
				value += (" table:number-rows-spanned=\"" + spannedRowsCount.ToString() + "\"");
			}
			if (formula != null)
			{
				value += (" table:formula=\"" + OdfUtil.EscapeString(formula) + "\"");
			}
			if (matrixColumnsSpannedCount > 0)
			{
				value += (" table:number-matrix-columns-spanned=\"" + matrixColumnsSpannedCount.ToString() + "\"");
			}
			if (matrixRowsSpannedCount > 0)
			{
				value += (" table:number-matrix-rows-spanned=\"" + matrixRowsSpannedCount.ToString() + "\"");
			}
			// office:value-type is written before the value attribute chosen below.
			if (type != CellValueType.None)
			{
				value += (" office:value-type=\"" + OdfUtil.EnumToString(type) + "\"");
			}
			// Only one value attribute is written, from the first case that matches. The numeric
			// types also need this.value to be non-null, otherwise control falls through to the
			// later cases.
			if (this.value != null && type == CellValueType.Float)
			{
				value += (" office:value=\"" + OdfUtil.EscapeString(this.value) + "\"");
			}
			else if (this.value != null && type == CellValueType.Percentage)
			{
				value += (" office:value=\"" + OdfUtil.EscapeString(this.value) + "\"");
			}
			else if (this.value != null && type == CellValueType.Currency)
			{
				// office:currency is written before office:value, and only for Currency cells that
				// also have a numeric value.
				if (currency != null)
				{
					value += (" office:currency=\"" + OdfUtil.EscapeString(currency) + "\"");
				}
				value += (" office:value=\"" + OdfUtil.EscapeString(this.value) + "\"");
			}
			else if (type == CellValueType.Date && dateValue != null)
			{
				value += (" office:date-value=\"" + OdfUtil.EscapeString(dateValue) + "\"");
			}
			else if (type == CellValueType.Time && timeValue != null)
			{
				value += (" office:time-value=\"" + OdfUtil.EscapeString(timeValue) + "\"");
			}
			else if (type == CellValueType.Boolean && booleanValue != null)
			{
				value += (" office:boolean-value=\"" + OdfUtil.EscapeString(booleanValue) + "\"");
			}
			else if (stringValue != null)
			{
				// This last case catches every remaining type, including None and String, and also
				// typed cells whose typed field is null. For example, a Date cell with a null
				// dateValue but a set stringValue writes office:string-value.
				value += (" office:string-value=\"" + OdfUtil.EscapeString(stringValue) + "\"");
			}

			// The table: and office: prefixes are not declared here, so this fragment needs those
			// declarations from the markup that surrounds it.
			string xml = "<table:table-cell" + value + ">";

			for (int j = 0; j < content.Count; j++)
			{
				// Null entries in the content list are skipped rather than written.
				if (content[j] != null)
				{
					xml += (content[j].ToString());
				}
			}
			xml += ("</table:table-cell>");

			return xml;
		}

        /// <summary>
        /// Content of a cell such as paragraph, heading, table, list, etc. (SubParagraph).
        /// </summary>
        public IList<ICellContent> Content
        {
            get
            {
                // Returns the live list. Adding or removing items changes the cell directly, and
                // the change shows in ToString, Clone and GetContentElements.
                return content;
            }
        }


		/// <summary>
		/// Number of cells containing the same content (table:number-columns-repeated attribute).
		/// </summary>
		public int NumberOfRepeatedCells
		{
			get
			{
				return repeatedCellsCount;
			}
			set
			{
				// There is no range check. Any value is stored, but ToString writes the attribute
				// only when the value is greater than 1.
				repeatedCellsCount = value;
			}
		}


		/// <summary>
		/// Number of columns spanned (table:number-columns-spanned attribute).
		/// </summary>
		public int SpannedColumnsCount
		{
			get
			{
				return spannedColumnsCount;
			}
			set
			{
				// Stored without checks. ToString writes table:number-columns-spanned only when
				// the value is greater than 0; the same rule applies to the row and matrix spans
				// below.
				spannedColumnsCount = value;
			}
		}


		/// <summary>
		/// Number of rows spanned (table:number-rows-spanned attribute).
		/// </summary>
		public int SpannedRowsCount
		{
			get
			{
				return spannedRowsCount;
			}
			set
			{
				spannedRowsCount = value;
			}
		}


		/// <summary>
		/// Number of matrix columns spanned (table:number-matrix-columns-spanned attribute).
		/// </summary>
		public int MatrixColumnsSpannedCount
		{
			get
			{
				return matrixColumnsSpannedCount;
			}
			set
			{
				matrixColumnsSpannedCount = value;
			}
		}


		/// <summary>
		/// Number of matrix rows spanned (table:number-matrix-rows-spanned attribute).
		/// </summary>
		public int MatrixRowsSpannedCount
		{
			get
			{
				return matrixRowsSpannedCount;
			}
			set
			{
				matrixRowsSpannedCount = value;
			}
		}


		/// <summary>
		/// Formula (table:formula attribute).
		/// </summary>
		public string Formula
		{
			get
			{
				return formula;
			}
			set
			{
				formula = value;
			}
		}


		/// <summary>
		/// Currency representation (office:currency).
		/// </summary>
		public string Currency
		{
			get
			{
				return currency;
			}
			set
			{
				currency = value;
			}
		}


		/// <summary>
		/// Style name of cell (table:style-name attribute).
		/// </summary>
		public string Style
		{
			get
			{
				return appearanceName;
			}
			set
			{
				// Writes the table:style-name attribute; null removes it from the output of
				// ToString.
				appearanceName = value;
			}
		}


		/// <summary>
		/// Content validation name (table:content-validition-name attribute).
		/// </summary>
		public string ContentValidation
		{
			get
			{
				return contentValidationName;
			}
			set
			{
				contentValidationName = value;
			}
		}


		/// <summary>
		/// Cell value type (office:value-type attribute).
		/// </summary>
		public CellValueType Type
		{
			get
			{
				return type;
			}
			set
			{
				// Changing Type does not move a stored value. For example, with type None, setting
				// Value to "5" stores it in stringValue. If Type then becomes Float, Value returns
				// the numeric field, which is null.
				type = value;
			}
		}


		/// <summary>
		/// Cell value(string representation of office:value, office:date, office:time-value, office:boolean-value or office:string-value attribute).
		/// </summary>
		public string Value
		{
			get
			{
				// Currency, Float and Percentage read the numeric field, Date, Time and Boolean
				// read their own fields, and every other type, including None and String, reads
				// stringValue.
				if (type == CellValueType.Currency || type == CellValueType.Float || type == CellValueType.Percentage)
				{
					return value;
				}
				else if (type == CellValueType.Date)
				{
					return dateValue;
				}
				else if (type == CellValueType.Time)
				{
					return timeValue;
				}
				else if (type == CellValueType.Boolean)
				{
					return booleanValue;
				}

				return stringValue;
			}
			set
			{
				// The setter uses the same mapping as the getter, so a value reads back unchanged
				// as long as Type is not changed between the set and the get.
				if (type == CellValueType.Currency || type == CellValueType.Float || type == CellValueType.Percentage)
				{
					this.value = value;
				}
				else if (type == CellValueType.Date)
				{
					dateValue = value;
				}
				else if (type == CellValueType.Time)
				{
					timeValue = value;
				}
				else if (type == CellValueType.Boolean)
				{
					booleanValue = value;
				}
				else
				{
					stringValue = value;
				}
			}
		}
	}
}
