/*
 * Represents one table:table-cell: its typed value, formula, span and repeat counts, style, and an
 * ordered list of nested content elements. The internal constructor reads the cell's attributes
 * from the shared reader. It then hands the same reader to a child type's constructor for every
 * recognised start element it meets, until the cell's closing tag. The value type decides which of
 * five separate string fields Value reads and writes, and which office attribute ToString emits.
 * GetContentElements flattens the content tree and links each direct child back to this cell
 * through SetParent. Clone copies the fields and clones every content item.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.IO;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// A Cell represents a single cell of a table which contains the cell content. 
    /// </summary>
    public class Cell : IContentElement
    {
        /// <summary>
        /// The order of this list is the document order, except that ToString moves annotations
        /// ahead of all other content.
        /// </summary>
        internal IList<ICellContent> content = new List<ICellContent>();
        /// <summary>
        /// Zero means the attribute was absent. ToString writes it only for values above 1, so both
        /// 0 and 1 stand for a single cell.
        /// </summary>
        internal Int32 numberOfRepeatedCells = 0;
        internal String style = null;
        internal String contentValidation = null;
        internal Boolean isProtected = false;
        internal String numericValue = null;
        internal String dateValue = null;
        internal String timeValue = null;
        internal String booleanValue = null;
        internal String stringValue = null;
        /// <summary>
        /// NotSet means no office:value-type was read or assigned; in that state ToString omits the
        /// attribute and Value falls back to stringValue.
        /// </summary>
        internal CellValueType type = CellValueType.NotSet;
        internal String formula = null;        
        internal Int32 matrixColumnsSpannedCount = 0;
        internal Int32 matrixRowsSpannedCount = 0;
        internal String currency = null;
        /// <summary>
        /// This is kept as text from the calcext value-type attribute, after passing through
        /// Util.CanonicalValueTypeText, and is written back escaped when non-null.
        /// </summary>
        internal String calcExtValueType = null;

        /// <summary>
        /// Zero means "not spanned"; ToString writes a count only when it is positive.
        /// </summary>
        private Int32 spannedColumnsCount = 0;
        private Int32 spannedRowsCount = 0;

        /// <summary>
        /// This is set from outside through IContentElement.SetParent and is not copied by Clone,
        /// so a clone starts with no parent.
        /// </summary>
        private IContentElement parent = null;

        /// <summary>
        /// Creates a new cell.
        /// </summary>
        public Cell()
        {            
        }

        /// <summary>
        /// Creates a new cell with the specified value and CellValueType.
        /// </summary>
        /// <param name="value">String value.</param>
        /// <param name="type">CellValueType type.</param>
        public Cell(String value, CellValueType type)
        {
            // The visible text goes into a new paragraph, and the same string becomes the typed
            // value. For example, new Cell(3.5) stores "3.5" in both places as Float, new
            // Cell(true) stores "true", and a DateTime is formatted as date, a literal T and time
            // to the second with the invariant culture.
            Paragraph paragraph = new Paragraph();
            paragraph.Add(value);

            content.Add(paragraph);
            // The type must be assigned before Value, because the Value setter picks its target
            // field from the current type.
            this.type = type;
            Value = value;
        }

        /// <summary>
        /// Creates a new cell with the specified value and CellValueType.String type.
        /// </summary>
        /// <param name="value">String value.</param>
        public Cell(String value)
            : this(value, CellValueType.String) { }

        /// <summary>
        /// Creates a new cell with the specified value and CellValueType.Float type.
        /// </summary>
        /// <param name="value">Double value.</param>
        public Cell(Double value)
            : this(value.ToString(CultureInfo.InvariantCulture), CellValueType.Float) { }

        /// <summary>
        /// Creates a new cell with the specified value and CellValueType.Boolean type.
        /// </summary>
        /// <param name="value">Boolean value.</param>
        public Cell(Boolean value)
            : this(value.ToString().ToLower(), CellValueType.Boolean) { }

        /// <summary>
        /// Creates a new cell with the specified value and CellValueType.Date type.
        /// </summary>
        /// <param name="value">DateTime value.</param>
        public Cell(DateTime value)
            : this(value.ToString("yyyy-MM-ddTHH:mm:ss",CultureInfo.InvariantCulture), CellValueType.Date) { }

        /// <summary>
        /// Called with the reader on the table-cell start tag.
        /// </summary>
        internal Cell(InternalXmlReader reader)
        {            
            Parse(reader);
        }

        /// <summary>
        /// All attributes are read first, while the reader is still on the start tag; the content
        /// loop that follows moves it away.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {            
            const string localName = "table-cell";
            const string nameSpace = Namespace.TABLE;
           
            // These string attributes are stored exactly as returned, so an absent attribute
            // leaves the field null, and ToString then skips it.
            style = reader.XmlReader.GetAttribute("style-name", Namespace.TABLE);
            contentValidation = reader.XmlReader.GetAttribute("content-validation-name", Namespace.TABLE);            
            numericValue = reader.XmlReader.GetAttribute("value", Namespace.OFFICE);
            
            dateValue = reader.XmlReader.GetAttribute("date-value", Namespace.OFFICE);
            timeValue = reader.XmlReader.GetAttribute("time-value", Namespace.OFFICE);
            booleanValue = reader.XmlReader.GetAttribute("boolean-value", Namespace.OFFICE);
            stringValue = reader.XmlReader.GetAttribute("string-value", Namespace.OFFICE);            
            formula = reader.XmlReader.GetAttribute("formula", Namespace.TABLE);
                        
            currency = reader.XmlReader.GetAttribute("currency", Namespace.OFFICE);
                        
            // Numeric and boolean attributes are parsed only when they are present and non-empty;
            // otherwise their fields keep their zero or false defaults.
            String numberOfRepeatedAsString = reader.XmlReader.GetAttribute("number-columns-repeated", Namespace.TABLE);
            String isProtectedAsString = reader.XmlReader.GetAttribute("protect", Namespace.TABLE);
            String spannedColumnsCountAsString = reader.XmlReader.GetAttribute("number-columns-spanned", Namespace.TABLE);
            String spannedRowsCountAsString = reader.XmlReader.GetAttribute("number-rows-spanned", Namespace.TABLE);
            String typeAsString = reader.XmlReader.GetAttribute("value-type", Namespace.OFFICE);
            // The calcext value-type is kept apart from office:value-type and does not affect the
            // type field.
            calcExtValueType = Util.CanonicalValueTypeText(reader.XmlReader.GetAttribute("value-type", Namespace.CALCEXT));      
            String matrixColumnsSpannedCountAsString = reader.XmlReader.GetAttribute("number-matrix-columns-spanned", Namespace.TABLE);
            String matrixRowsSpannedCountAsString = reader.XmlReader.GetAttribute("number-matrix-rows-spanned", Namespace.TABLE);
            
            // These parse through Util.ParseInteger, so a malformed count behaves however that
            // helper behaves.
            if (numberOfRepeatedAsString != null && numberOfRepeatedAsString.Length > 0)
            {
                numberOfRepeatedCells = Util.ParseInteger(numberOfRepeatedAsString);
            }

            if (isProtectedAsString != null && isProtectedAsString.Length > 0)
            {
                isProtected = Util.ParseBoolean(isProtectedAsString);
            }

            if (spannedColumnsCountAsString != null && spannedColumnsCountAsString.Length > 0)
            {
                spannedColumnsCount = Util.ParseInteger(spannedColumnsCountAsString);
            }

            if (spannedRowsCountAsString != null && spannedRowsCountAsString.Length > 0)
            {
                spannedRowsCount = Util.ParseInteger(spannedRowsCountAsString);
            }

            if (typeAsString != null && typeAsString.Length > 0)
            {
                type = EnumUtil.ParseCellValueType(typeAsString);
            }
            
            if (matrixColumnsSpannedCountAsString != null && matrixColumnsSpannedCountAsString.Length > 0)
            {
                matrixColumnsSpannedCount = Util.ParseInteger(matrixColumnsSpannedCountAsString);
            }

            if (matrixRowsSpannedCountAsString != null && matrixRowsSpannedCountAsString.Length > 0)
            {
                matrixRowsSpannedCount = Util.ParseInteger(matrixRowsSpannedCountAsString);
            }

            // Each pass tests the current node against the known child element names in a fixed
            // order. The first match hands the shared reader to that type's constructor and
            // appends the result, so the content keeps document order.
            while (true)
            {
                if (reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == Namespace.TEXT && reader.XmlReader.IsStartElement())
                {
                    // The child constructor receives the same reader. Where it leaves the reader
                    // is the node the end check and the next Read continue from.
                    Paragraph paragraph = new Paragraph(reader);
                    content.Add(paragraph);
                }
                else if (reader.XmlReader.LocalName == "h" && reader.XmlReader.NamespaceURI == Namespace.TEXT && reader.XmlReader.IsStartElement())
                {
                    Heading heading = new Heading(reader);
                    content.Add(heading);
                }
                else if (reader.XmlReader.LocalName == "table" && reader.XmlReader.NamespaceURI == Namespace.TABLE && reader.XmlReader.IsStartElement())
                {
                    Table table = new Table(reader);
                    content.Add(table);
                }
                else if (reader.XmlReader.LocalName == "list" && reader.XmlReader.NamespaceURI == Namespace.TEXT && reader.XmlReader.IsStartElement())
                {
                    List list = new List(reader);
                    content.Add(list);
                }
                else if (reader.XmlReader.LocalName == "table-of-content" && reader.XmlReader.NamespaceURI == Namespace.TEXT && reader.XmlReader.IsStartElement())
                {
                    TableOfContents tableOfContents = new TableOfContents(reader);
                    content.Add(tableOfContents);
                }
                else if (reader.XmlReader.LocalName == "alphabetical-index" && reader.XmlReader.NamespaceURI == Namespace.TEXT && reader.XmlReader.IsStartElement())
                {
                    AlphabeticalIndex alphabeticalIndex = new AlphabeticalIndex(reader);
                    content.Add(alphabeticalIndex);
                }
                else if (reader.XmlReader.LocalName == "bibliography" && reader.XmlReader.NamespaceURI == Namespace.TEXT && reader.XmlReader.IsStartElement())
                {
                    Bibliography bibliography = new Bibliography(reader);
                    content.Add(bibliography);
                }
                else if (reader.XmlReader.LocalName == "table-index" && reader.XmlReader.NamespaceURI == Namespace.TEXT && reader.XmlReader.IsStartElement())
                {
                    TableIndex tableIndex = new TableIndex(reader);
                    content.Add(tableIndex);
                }
                else if (reader.XmlReader.LocalName == "user-index" && reader.XmlReader.NamespaceURI == Namespace.TEXT && reader.XmlReader.IsStartElement())
                {
                    UserIndex userIndex = new UserIndex(reader);
                    content.Add(userIndex);
                }
                else if (reader.XmlReader.LocalName == "object-index" && reader.XmlReader.NamespaceURI == Namespace.TEXT && reader.XmlReader.IsStartElement())
                {
                    ObjectIndex objectIndex = new ObjectIndex(reader);
                    content.Add(objectIndex);
                }
                else if (reader.XmlReader.LocalName == "illustration-index" && reader.XmlReader.NamespaceURI == Namespace.TEXT && reader.XmlReader.IsStartElement())
                {
                    IndexOfIllustrations indexOfIllustrations = new IndexOfIllustrations(reader);
                    content.Add(indexOfIllustrations);
                }
                else if (reader.XmlReader.LocalName == "section" && reader.XmlReader.NamespaceURI == Namespace.TEXT && reader.XmlReader.IsStartElement())
                {
                    Section section = new Section(reader);
                    content.Add(section);
                }
                else if (reader.XmlReader.LocalName == "soft-page-break" && reader.XmlReader.NamespaceURI == Namespace.TEXT && reader.XmlReader.IsStartElement())
                {
                    // A soft page break is built without the reader, so nothing inside that
                    // element is read.
                    SoftPageBreak softPageBreak = new SoftPageBreak();
                    content.Add(softPageBreak);
                }
                else if (reader.XmlReader.LocalName == "frame" && reader.XmlReader.NamespaceURI == Drawing.Namespace.DRAWING && reader.XmlReader.IsStartElement())
                {
                    Drawing.Frame frame = new Drawing.Frame(reader);
                    content.Add(frame);
                }
                else if (reader.XmlReader.LocalName == "a" && reader.XmlReader.NamespaceURI == Drawing.Namespace.DRAWING && reader.XmlReader.IsStartElement())
                {
                    Drawing.HyperlinkFrame hyperlinkFrame = new Drawing.HyperlinkFrame(reader);
                    content.Add(hyperlinkFrame);
                }
                else if (reader.XmlReader.LocalName == "rect" && reader.XmlReader.NamespaceURI == Drawing.Namespace.DRAWING && reader.XmlReader.IsStartElement())
                {
                    Drawing.Rectangle rectangle = new Drawing.Rectangle(reader);
                    content.Add(rectangle);
                }
                else if (reader.XmlReader.LocalName == "line" && reader.XmlReader.NamespaceURI == Drawing.Namespace.DRAWING && reader.XmlReader.IsStartElement())
                {
                    Drawing.Line line = new Drawing.Line(reader);
                    content.Add(line);
                }
                else if (reader.XmlReader.LocalName == "polyline" && reader.XmlReader.NamespaceURI == Drawing.Namespace.DRAWING && reader.XmlReader.IsStartElement())
                {
                    Drawing.Polyline polyline = new Drawing.Polyline(reader);
                    content.Add(polyline);
                }
                else if (reader.XmlReader.LocalName == "polygon" && reader.XmlReader.NamespaceURI == Drawing.Namespace.DRAWING && reader.XmlReader.IsStartElement())
                {
                    Drawing.Polygon polygon = new Drawing.Polygon(reader);
                    content.Add(polygon);
                }
                else if (reader.XmlReader.LocalName == "regular-polygon" && reader.XmlReader.NamespaceURI == Drawing.Namespace.DRAWING && reader.XmlReader.IsStartElement())
                {
                    Drawing.RegularPolygon regularPolygon = new Drawing.RegularPolygon(reader);
                    content.Add(regularPolygon);
                }
                else if (reader.XmlReader.LocalName == "path" && reader.XmlReader.NamespaceURI == Drawing.Namespace.DRAWING && reader.XmlReader.IsStartElement())
                {
                    Drawing.Path path = new Drawing.Path(reader);
                    content.Add(path);
                }
                else if (reader.XmlReader.LocalName == "circle" && reader.XmlReader.NamespaceURI == Drawing.Namespace.DRAWING && reader.XmlReader.IsStartElement())
                {
                    Drawing.Circle circle = new Drawing.Circle(reader);
                    content.Add(circle);
                }
                else if (reader.XmlReader.LocalName == "ellipse" && reader.XmlReader.NamespaceURI == Drawing.Namespace.DRAWING && reader.XmlReader.IsStartElement())
                {
                    Drawing.Ellipse ellipse = new Drawing.Ellipse(reader);
                    content.Add(ellipse);
                }
                else if (reader.XmlReader.LocalName == "connector" && reader.XmlReader.NamespaceURI == Drawing.Namespace.DRAWING && reader.XmlReader.IsStartElement())
                {
                    Drawing.Connector connector = new Drawing.Connector(reader);
                    content.Add(connector);
                }
                else if (reader.XmlReader.LocalName == "caption" && reader.XmlReader.NamespaceURI == Drawing.Namespace.DRAWING && reader.XmlReader.IsStartElement())
                {
                    Drawing.Caption caption = new Drawing.Caption(reader);
                    content.Add(caption);
                }
                else if (reader.XmlReader.LocalName == "measure" && reader.XmlReader.NamespaceURI == Drawing.Namespace.DRAWING && reader.XmlReader.IsStartElement())
                {
                    Drawing.Measure measure = new Drawing.Measure(reader);
                    content.Add(measure);
                }
                else if (reader.XmlReader.LocalName == "control" && reader.XmlReader.NamespaceURI == Drawing.Namespace.DRAWING && reader.XmlReader.IsStartElement())
                {
                    Drawing.Control control = new Drawing.Control(reader);
                    content.Add(control);
                }
                else if (reader.XmlReader.LocalName == "page-thumbnail" && reader.XmlReader.NamespaceURI == Drawing.Namespace.DRAWING && reader.XmlReader.IsStartElement())
                {
                    Drawing.PageThumbnail pageThumbnail = new Drawing.PageThumbnail(reader);
                    content.Add(pageThumbnail);
                }
                else if (reader.XmlReader.LocalName == "g" && reader.XmlReader.NamespaceURI == Drawing.Namespace.DRAWING && reader.XmlReader.IsStartElement())
                {
                    Drawing.Group group = new Drawing.Group(reader);
                    content.Add(group);
                }
                else if (reader.XmlReader.LocalName == "custom-shape" && reader.XmlReader.NamespaceURI == Drawing.Namespace.DRAWING && reader.XmlReader.IsStartElement())
                {
                    Drawing.CustomShape customShape = new Drawing.CustomShape(reader);
                    content.Add(customShape);
                }
                else if (reader.XmlReader.LocalName == "annotation" && reader.XmlReader.NamespaceURI == Namespace.OFFICE && reader.XmlReader.IsStartElement())
                {
                    Annotation annotation = new Annotation(reader);
                    content.Add(annotation);
                }
                else if (Util.IsVerbatimBodyElement(reader.XmlReader.LocalName, reader.XmlReader.NamespaceURI) && reader.XmlReader.IsStartElement())
                {
                    // This is tried last, so any element named in the branches above is never
                    // stored as verbatim content.
                    VerbatimContent verbatimContent = new VerbatimContent(reader);
                    content.Add(verbatimContent);
                }

                // The loop stops at the cell's closing tag, or immediately when the cell tag is
                // self-closing, leaving the reader on the cell's last node.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == nameSpace &&
                   (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // The reader advances exactly one node per pass.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Gets all content elements of the current Cell instance.
        /// </summary>
        /// <returns>Returns content element list of the current Cell instance.</returns>
        public IList<IContentElement> GetContentElements()
        {
            // The result is a depth-first, pre-order flattening of the content tree. For example,
            // content [A, B], where A reports children [A1], gives [A, A1, B]. Only direct items
            // get this cell as parent here; deeper items rely on their own GetContentElements.
            IList<IContentElement> contentElements = new List<IContentElement>();

            foreach (IContentElement item in content)
            {
                // Parents are assigned lazily, whenever the tree is walked, not when items are
                // added to Content.
                item.SetParent(this);
                contentElements.Add(item);
                IList<IContentElement> children = item.GetContentElements();

                foreach (IContentElement childItem in children)
                {
                    contentElements.Add(childItem);
                }
            }

            return contentElements;
        }

        /// <summary>
        /// This returns null until a container walking its children has called SetParent on this
        /// cell.
        /// </summary>
        public IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// This is an explicit interface implementation, so it can only be called through an
        /// IContentElement reference and not on a Cell variable.
        /// </summary>
        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Clones the current Cell instance.
        /// </summary>
        /// <returns>Returns clone of the current Cell</returns>
        public virtual Cell Clone()
        {
            // The content items are cloned one by one so that the new cell shares no child objects
            // with the original. The scalar fields are then copied, while the parent link is left
            // unset.
            Cell cell = new Cell();

            foreach (ICellContent item in content)
            {
                // The item's own Clone decides how deep the copy of its contents goes.
                cell.content.Add(item.Clone());
            }

            cell.booleanValue = booleanValue;
            cell.contentValidation = contentValidation;
            cell.currency = currency;
            cell.dateValue = dateValue;
            cell.formula = formula;
            cell.isProtected = isProtected;
            cell.matrixColumnsSpannedCount = matrixColumnsSpannedCount;
            cell.matrixRowsSpannedCount = matrixRowsSpannedCount;
            cell.numberOfRepeatedCells = numberOfRepeatedCells;
            cell.numericValue = numericValue;
            cell.spannedColumnsCount = spannedColumnsCount;
            cell.spannedRowsCount = spannedRowsCount;
            cell.stringValue = stringValue;
            cell.style = style;
            cell.timeValue = timeValue;
            cell.type = type;
            cell.calcExtValueType = calcExtValueType;
            return cell;
        }

        /// <summary>
        /// Returns a String that represents the current Cell.
        /// </summary>
        /// <returns>A String that represents the current Cell.</returns>
        public override String ToString()
        {
            // Each optional attribute adds its own leading space, so the pieces join directly
            // after the tag name.
            String attributeString = "";

            // For example, a value of 3 gives table:number-columns-repeated="3", while 0 or 1
            // writes nothing.
            if (numberOfRepeatedCells > 1)
            {
                attributeString += " table:number-columns-repeated=\"" + numberOfRepeatedCells.ToString() + "\"";
            }

            if (style != null)
            {
                attributeString += " table:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
            }

            if (contentValidation != null)
            {
                attributeString += " table:content-validation-name=\"" + Util.EncodeEscapeCharacters(contentValidation) + "\"";
            }

            if (isProtected)
            {
                attributeString += " table:protect=\"true\"";
            }

            // Values of 0 or below are omitted, so setting these to 0 removes the span from the
            // output.
            if (spannedColumnsCount > 0)
            {
                attributeString += " table:number-columns-spanned=\"" + spannedColumnsCount.ToString() + "\"";
            }

            if (spannedRowsCount > 0)
            {
                attributeString += " table:number-rows-spanned=\"" + spannedRowsCount.ToString() + "\"";
            }

            if (formula != null)
            {
                attributeString += " table:formula=\"" + Util.EncodeEscapeCharacters(formula) + "\"";
            }

            if (matrixColumnsSpannedCount > 0)
            {
                attributeString += " table:number-matrix-columns-spanned=\"" + matrixColumnsSpannedCount.ToString() + "\"";
            }

            if (matrixRowsSpannedCount > 0)
            {
                attributeString += " table:number-matrix-rows-spanned=\"" + matrixRowsSpannedCount.ToString() + "\"";
            }

            // This writes the type itself; the matching value attribute is chosen separately
            // below.
            if (type != CellValueType.NotSet)
            {
                attributeString += " office:value-type=\"" + EnumUtil.ParseCellValueType(type) + "\"";
            }


            if (calcExtValueType != null)
            {
                attributeString += " calcext:value-type=\"" + Util.EncodeEscapeCharacters(calcExtValueType) + "\"";
            }

            // At most one value attribute is written, chosen by the first branch that matches. For
            // example, type Date with dateValue null but stringValue "x" skips the date branch and
            // writes office:string-value="x". Type Float with numericValue null likewise falls
            // through to string-value.
            if (numericValue != null && type == CellValueType.Float)
            {
                attributeString += " office:value=\"" + Util.EncodeEscapeCharacters(numericValue) + "\"";
            }
            else if (numericValue != null && type == CellValueType.Percentage)
            {
                attributeString += " office:value=\"" + Util.EncodeEscapeCharacters(numericValue) + "\"";
            }
            else if (numericValue != null && type == CellValueType.Currency)
            {
                // The currency is written only together with a numeric value of type Currency, so
                // a currency set on any other type is dropped from the output.
                if (currency != null)
                {
                    attributeString += " office:currency=\"" + Util.EncodeEscapeCharacters(currency) + "\"";
                }

                attributeString += " office:value=\"" + Util.EncodeEscapeCharacters(numericValue) + "\"";
            }
            else if (type == CellValueType.Date && dateValue != null)
            {
                attributeString += " office:date-value=\"" + Util.EncodeEscapeCharacters(dateValue) + "\"";
            }
            else if (type == CellValueType.Time && timeValue != null)
            {
                attributeString += " office:time-value=\"" + Util.EncodeEscapeCharacters(timeValue) + "\"";
            }
            else if ((type == CellValueType.Boolean) && booleanValue != null)
            {
                attributeString += " office:boolean-value=\"" + Util.EncodeEscapeCharacters(booleanValue) + "\"";
            }
            else if (stringValue != null)
            {
                // This last branch is reached for String, NotSet, or any typed cell whose own
                // value field is null.
                attributeString += " office:string-value=\"" + Util.EncodeEscapeCharacters(stringValue) + "\"";
            }

            String elementString = "<table:table-cell" + attributeString + ">";

            // Annotations are written first, in their relative order, and then every other
            // non-null item in its own order. For example, content [P1, Ann, P2] is written as
            // Ann, P1, P2.
            for (int i = 0; i < content.Count; i++)
            {
                if (content[i] is Annotation)
                {
                    elementString += content[i].ToString();
                }
            }

            for (int i = 0; i < content.Count; i++)
            {
                // Null items are skipped here; in the first loop the is-test already rejects null.
                if (content[i] != null && !(content[i] is Annotation))
                {
                    elementString += content[i].ToString();
                }
            }

            elementString += "</table:table-cell>";
            return elementString;
        }

        /// <summary>
        /// Cell content.
        /// </summary>
        public IList<ICellContent> Content
        {
            get { return content; }
        }
        
        /// <summary>
        /// Number of repeated cells.
        /// </summary>
        public Int32 NumberOfRepeatedCells
        {
            get { return numberOfRepeatedCells; }
            set { numberOfRepeatedCells = value; }
        }

        /// <summary>
        /// Spanned columns count.
        /// </summary>
        public Int32 SpannedColumnsCount
        {
            get { return spannedColumnsCount; }
            set { spannedColumnsCount = value; }
        }

        /// <summary>
        /// Spanned rows count.
        /// </summary>
        public Int32 SpannedRowsCount
        {
            get { return spannedRowsCount; }
            set { spannedRowsCount = value; }
        }

        /// <summary>
        /// Matrix columns spanned count.
        /// </summary>
        public Int32 MatrixColumnsSpannedCount
        {
            get { return matrixColumnsSpannedCount; }
            set { matrixColumnsSpannedCount = value; }
        }

        /// <summary>
        /// Matrix rows spanned count.
        /// </summary>
        public Int32 MatrixRowsSpannedCount
        {
            get { return matrixRowsSpannedCount; }
            set { matrixRowsSpannedCount = value; }
        }

        /// <summary>
        /// Formula string.
        /// </summary>
        public String Formula
        {
            get { return formula; }
            set { formula = value; }
        }

        /// <summary>
        /// Currency string.
        /// </summary>
        public String Currency
        {
            get { return currency; }
            set { currency = value; }
        }

        /// <summary>
        /// Style name.
        /// </summary>
        public String Style
        {
            get { return style; }
            set { style = value; }
        }

        /// <summary>
        /// Content validation name.
        /// </summary>
        public String ContentValidation
        {
            get { return contentValidation; }
            set { contentValidation = value; }
        }

        /// <summary>
        /// CellValueType type.
        /// </summary>
        public CellValueType Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Value String.
        /// </summary>
        public String Value
        {
            get
            {
                // Currency, Float and Percentage share numericValue. String, NotSet and any other
                // type read stringValue. Changing Type after assigning Value therefore makes the
                // getter read a different field, which may be null.
                if (type == CellValueType.Currency || type == CellValueType.Float || type == CellValueType.Percentage)
                {
                    return numericValue;
                }

                if (type == CellValueType.Date)
                {
                    return dateValue;
                }

                if (type == CellValueType.Time)
                {
                    return timeValue;
                }

                if (type == CellValueType.Boolean)
                {
                    return booleanValue;
                }

                return stringValue;
            }
            set
            {
                // The same type mapping as the getter routes the new string into exactly one
                // field. The other four value fields keep their previous contents.
                if (type == CellValueType.Currency || type == CellValueType.Float || type == CellValueType.Percentage)
                {
                    numericValue = value;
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

        /// <summary>
        /// Determinates if the Cell is protected.
        /// </summary>
        public Boolean IsProtected
        {
            get { return isProtected; }
            set { isProtected = value; }
        }        
    }
}
