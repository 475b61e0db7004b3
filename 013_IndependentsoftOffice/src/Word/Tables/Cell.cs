using System;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Word.Math;

namespace Independentsoft.Office.Word.Tables
{
    /// <summary>
    /// Represents a table cell.
    /// </summary>
    public class Cell : ICellContent, IContentElement
    {
        /// <summary>
        /// Reads the children of a "tc" element one node at a time until the reader reaches the end
        /// of that cell. Each recognised child is built by its own constructor from the same
        /// parser, and the parser is shared, so each constructor leaves the reader wherever it
        /// stopped. Nodes that match no branch are stepped over, not skipped as a whole. Recognised
        /// elements nested inside an unrecognised wrapper are therefore still picked up and added
        /// to this cell's content at the top level.
        /// </summary>
        private void Read(InternalXmlReader xmlParser)
        {
            // The loop ends only through the "tc" checks below. Input that never closes the cell
            // keeps reading until the reader itself fails.
            while (true)
            {
                // A repeated "tcPr" replaces the earlier one, so the last one wins. If no "tcPr"
                // appears, the default properties from the field initializer stay in place, so the
                // forwarding properties below never see null from reading.
                if (xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "tcPr" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
                {
                    this.cellProperties = new CellProperties(xmlParser);
                }
                else if (xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "p" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
                {
                    // Content keeps document order because every branch appends in the order the
                    // elements are met.
                    Paragraph paragraph = new Paragraph(xmlParser);
                    this.content.Add(paragraph);
                }
                else if (xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "tbl" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
                {
                    Table nestedTable = new Table(xmlParser);
                    this.content.Add(nestedTable);
                }
                else if (xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "customXml" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
                {
                    Independentsoft.Office.Word.CustomMarkup.CustomXml customXml = new Independentsoft.Office.Word.CustomMarkup.CustomXml(xmlParser);
                    this.content.Add(customXml);
                }
                else if (xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "sdt" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
                {
                    Independentsoft.Office.Word.CustomMarkup.StructuredDocumentTag structuredDocumentTag = new Independentsoft.Office.Word.CustomMarkup.StructuredDocumentTag(xmlParser);
                    this.content.Add(structuredDocumentTag);
                }
                else if (xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "proofErr" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
                {
                    ProofingError proofError = new ProofingError(xmlParser);
                    this.content.Add(proofError);
                }
                else if (xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "permEnd" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
                {
                    RangePermissionEnd permissionEnd = new RangePermissionEnd(xmlParser);
                    this.content.Add(permissionEnd);
                }
                else if (xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "permStart" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
                {
                    RangePermissionStart permissionStart = new RangePermissionStart(xmlParser);
                    this.content.Add(permissionStart);
                }
                else if (xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "del" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
                {
                    DeletedRunContent deletedText = new DeletedRunContent(xmlParser);
                    this.content.Add(deletedText);
                }
                else if (xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "ins" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
                {
                    InsertedRunContent insText = new InsertedRunContent(xmlParser);
                    this.content.Add(insText);
                }
                else if (xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "moveFrom" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
                {
                    MoveFromRunContent moveFromText = new MoveFromRunContent(xmlParser);
                    this.content.Add(moveFromText);
                }
                else if (xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "moveTo" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
                {
                    MoveToRunContent moveToText = new MoveToRunContent(xmlParser);
                    this.content.Add(moveToText);
                }
                else if (xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "oMath" && xmlParser.XmlReader.NamespaceURI == Namespace.M)
                {
                    // Math elements are matched in the math namespace, not Namespace.Main. A
                    // "oMath" in the main namespace would fall through and be stepped over.
                    OfficeMath officeMath = new OfficeMath(xmlParser);
                    this.content.Add(officeMath);
                }
                else if (xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "oMathPara" && xmlParser.XmlReader.NamespaceURI == Namespace.M)
                {
                    MathParagraph mathParagraph = new MathParagraph(xmlParser);
                    this.content.Add(mathParagraph);
                }
                else if (xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "bookmarkEnd" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
                {
                    BookmarkEnd bookmarkEnd = new BookmarkEnd(xmlParser);
                    this.content.Add(bookmarkEnd);
                }
                else if (xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "bookmarkStart" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
                {
                    BookmarkStart bookmarkStart = new BookmarkStart(xmlParser);
                    this.content.Add(bookmarkStart);
                }
                else if (xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "moveFromRangeEnd" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
                {
                    MoveFromRangeEnd moveFromRangeEnd = new MoveFromRangeEnd(xmlParser);
                    this.content.Add(moveFromRangeEnd);
                }
                else if (xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "moveFromRangeStart" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
                {
                    MoveFromRangeStart moveFromRangeStart = new MoveFromRangeStart(xmlParser);
                    this.content.Add(moveFromRangeStart);
                }
                else if (xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "moveToRangeEnd" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
                {
                    MoveToRangeEnd moveToRangeEnd = new MoveToRangeEnd(xmlParser);
                    this.content.Add(moveToRangeEnd);
                }
                else if (xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "moveToRangeStart" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
                {
                    MoveToRangeStart moveToRangeStart = new MoveToRangeStart(xmlParser);
                    this.content.Add(moveToRangeStart);
                }
                else if (xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "customXmlDelRangeEnd" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
                {
                    Independentsoft.Office.Word.CustomMarkup.CustomXmlDeletionEnd customXmlDeletionEnd = new Independentsoft.Office.Word.CustomMarkup.CustomXmlDeletionEnd(xmlParser);
                    this.content.Add(customXmlDeletionEnd);
                }
                else if (xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "customXmlDelRangeStart" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
                {
                    Independentsoft.Office.Word.CustomMarkup.CustomXmlDeletionStart customXmlDeletionStart = new Independentsoft.Office.Word.CustomMarkup.CustomXmlDeletionStart(xmlParser);
                    this.content.Add(customXmlDeletionStart);
                }
                else if (xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "customXmlInsRangeEnd" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
                {
                    Independentsoft.Office.Word.CustomMarkup.CustomXmlInsertionEnd customXmlInsertionEnd = new Independentsoft.Office.Word.CustomMarkup.CustomXmlInsertionEnd(xmlParser);
                    this.content.Add(customXmlInsertionEnd);
                }
                else if (xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "customXmlInsRangeStart" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
                {
                    Independentsoft.Office.Word.CustomMarkup.CustomXmlInsertionStart customXmlInsertionStart = new Independentsoft.Office.Word.CustomMarkup.CustomXmlInsertionStart(xmlParser);
                    this.content.Add(customXmlInsertionStart);
                }
                else if (xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "customXmlMoveFromRangeEnd" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
                {
                    Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveFromEnd customXmlMoveFromEnd = new Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveFromEnd(xmlParser);
                    this.content.Add(customXmlMoveFromEnd);
                }
                else if (xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "customXmlMoveFromRangeStart" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
                {
                    Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveFromStart customXmlMoveFromStart = new Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveFromStart(xmlParser);
                    this.content.Add(customXmlMoveFromStart);
                }
                else if (xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "customXmlMoveToRangeEnd" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
                {
                    Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveToEnd customXmlMoveToEnd = new Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveToEnd(xmlParser);
                    this.content.Add(customXmlMoveToEnd);
                }
                else if (xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "customXmlMoveToRangeStart" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
                {
                    Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveToStart customXmlMoveToStart = new Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveToStart(xmlParser);
                    this.content.Add(customXmlMoveToStart);
                }
                else if (xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "commentRangeStart" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
                {
                    CommentRangeStart commentRangeStart = new CommentRangeStart(xmlParser);
                    this.content.Add(commentRangeStart);
                }
                else if (xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "commentRangeEnd" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
                {
                    CommentRangeEnd commentRangeEnd = new CommentRangeEnd(xmlParser);
                    this.content.Add(commentRangeEnd);
                }

                // This check runs after any branch, on whatever node the reader is on now. It sees
                // the closing tag of this cell, or the opening "tc" itself when it has no
                // children.
                if (xmlParser.XmlReader.LocalName == "tc" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
                {
                    // The start tag of a non-empty "tc" passes both checks, so reading goes on
                    // into its children. Only the matching end tag stops the loop. Nested tables
                    // hold their own "tc" elements, but those are consumed inside the Table
                    // constructor before control returns here.
                    if (xmlParser.XmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    // A self-closing "tc" has no end element to wait for. Without this break the
                    // loop would read past the cell into its siblings. Content stays empty in that
                    // case, and ToString then writes a single empty paragraph.
                    if (xmlParser.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                // Advances one node. The read happens after the dispatch so that the node a child
                // constructor stopped on is examined first.
                xmlParser.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns all content elements of this cell, including the elements they contain.
        /// Content elements are returned in flat collection as they appear in cell.
        /// </summary>
        /// <returns>Returns collection of content elements.</returns>
        public IList<IContentElement> GetContentElements()
        {
            // Builds the list pre-order: each block element comes first, followed by everything
            // that element itself reports. For example, a paragraph holding two runs gives three
            // entries. A new list is returned on every call, so changing it does not change the
            // cell.
            IList<IContentElement> result = new List<IContentElement>();

            foreach (IBlockElement element in this.content)
            {
                result.Add(element);

                // Nesting depth is handled by each element's own GetContentElements. This method
                // flattens only one level itself.
                foreach (IContentElement contentElement in element.GetContentElements())
                {
                    result.Add(contentElement);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the top border of this cell.
        /// </summary>
        public TopBorder TopBorder
        {
            get
            {
                // Every formatting property forwards to cellProperties. The field is set in its
                // initializer and replaced only by Read and Clone, both with a new instance, so
                // these accessors always have an object to use.
                return this.cellProperties.TopBorder;
            }
            set
            {
                this.cellProperties.TopBorder = value;
            }
        }

        /// <summary>
        /// Returns the bottom border of this cell.
        /// </summary>
        public BottomBorder BottomBorder
        {
            get
            {
                return this.cellProperties.BottomBorder;
            }
            set
            {
                this.cellProperties.BottomBorder = value;
            }
        }

        /// <summary>
        /// Returns the right border of this cell.
        /// </summary>
        public RightBorder RightBorder
        {
            get
            {
                return this.cellProperties.RightBorder;
            }
            set
            {
                this.cellProperties.RightBorder = value;
            }
        }

        /// <summary>
        /// Returns the left border of this cell.
        /// </summary>
        public LeftBorder LeftBorder
        {
            get
            {
                return this.cellProperties.LeftBorder;
            }
            set
            {
                this.cellProperties.LeftBorder = value;
            }
        }

        /// <summary>
        /// Gets or sets the horizontal inside border for cell.
        /// </summary>
        public HorizontalInsideBorder HorizontalInsideBorder
        {
            get
            {
                return this.cellProperties.HorizontalInsideBorder;
            }
            set
            {
                this.cellProperties.HorizontalInsideBorder = value;
            }
        }

        /// <summary>
        /// Gets or sets the vertical inside border for cell.
        /// </summary>
        public VerticalInsideBorder VerticalInsideBorder
        {
            get
            {
                return this.cellProperties.VerticalInsideBorder;
            }
            set
            {
                this.cellProperties.VerticalInsideBorder = value;
            }
        }

        /// <summary>
        /// Gets or sets the top-right to bottom-left diagonal border for cell.
        /// </summary>
        public TopRightBottomLeftDiagonalBorder TopRightBottomLeftDiagonalBorder
        {
            get
            {
                return this.cellProperties.TopRightBottomLeftDiagonalBorder;
            }
            set
            {
                this.cellProperties.TopRightBottomLeftDiagonalBorder = value;
            }
        }

        /// <summary>
        /// Gets or sets the top-left to bottom-right diagonal border for cell.
        /// </summary>
        public TopLeftBottomRightDiagonalBorder TopLeftBottomRightDiagonalBorder
        {
            get
            {
                return this.cellProperties.TopLeftBottomRightDiagonalBorder;
            }
            set
            {
                this.cellProperties.TopLeftBottomRightDiagonalBorder = value;
            }
        }

        /// <summary>
        /// Specifies the amount of top margin for this cell. If this element is null(default) then the top margin is defined by table's margins.
        /// </summary>
        public Width TopMarginException
        {
            get
            {
                return this.cellProperties.TopMarginException;
            }
            set
            {
                this.cellProperties.TopMarginException = value;
            }
        }

        /// <summary>
        /// Specifies the amount of bottom margin for this cell. If this element is null(default) then the bottom margin is defined by table's margins.
        /// </summary>
        public Width BottomMarginException
        {
            get
            {
                return this.cellProperties.BottomMarginException;
            }
            set
            {
                this.cellProperties.BottomMarginException = value;
            }
        }

        /// <summary>
        /// Specifies the amount of right margin for this cell. If this element is null(default) then the right margin is defined by table's margins.
        /// </summary>
        public Width RightMarginException
        {
            get
            {
                return this.cellProperties.RightMarginException;
            }
            set
            {
                this.cellProperties.RightMarginException = value;
            }
        }

        /// <summary>
        /// Specifies the amount of left margin for this cell. If this element is null(default) then the left margin is defined by table's margins.
        /// </summary>
        public Width LeftMarginException
        {
            get
            {
                return this.cellProperties.LeftMarginException;
            }
            set
            {
                this.cellProperties.LeftMarginException = value;
            }
        }

        /// <summary>
        /// Specifies the number of table columns spanned by the cell. Spanned table columns shall be grouped into a single cell.
        /// </summary>
        public int GridSpan
        {
            get
            {
                // The value is stored as given. No range check is made here on the number of
                // spanned columns.
                return this.cellProperties.GridSpan;
            }
            set
            {
                this.cellProperties.GridSpan = value;
            }
        }

        /// <summary>
        /// Specifies the setting for how a cell is merged with other cell horizontally.  Cell spanning is not limited to a single row.
        /// </summary>
        public HorizontallyMergedCell HorizontallyMergedCell
        {
            get
            {
                return this.cellProperties.HorizontallyMergedCell;
            }
            set
            {
                this.cellProperties.HorizontallyMergedCell = value;
            }
        }

        /// <summary>
        /// Gets or sets the setting for how a cell is merged with other cell vertically that does not apply to horizontally merged cells.
        /// </summary>
        public VerticallyMergedCell VerticallyMergedCell
        {
            get
            {
                return this.cellProperties.VerticallyMergedCell;
            }
            set
            {
                this.cellProperties.VerticallyMergedCell = value;
            }
        }

        /// <summary>
        /// Gets or sets a value which specifies whether the contents of a particular table cell may be wrapped when the current page render.
        /// </summary>
        public ExtendedBoolean NoWrap
        {
            get
            {
                return this.cellProperties.NoWrap;
            }
            set
            {
                this.cellProperties.NoWrap = value;
            }
        }

        /// <summary>
        /// Gets or sets a value which specifies whether the contents of this cell shall be fitted to the cell width.
        /// </summary>
        public ExtendedBoolean FitText
        {
            get
            {
                return this.cellProperties.FitText;
            }
            set
            {
                this.cellProperties.FitText = value;
            }
        }

        /// <summary>
        /// Gets or sets the vertical alignment for cell.
        /// </summary>
        public VerticalAlignmentType VerticalAlignment
        {
            get
            {
                return this.cellProperties.VerticalAlignment;
            }
            set
            {
                this.cellProperties.VerticalAlignment = value;
            }
        }

        /// <summary>
        /// Gets or sets the shading for cell.
        /// </summary>
        public Shading Shading
        {
            get
            {
                return this.cellProperties.Shading;
            }
            set
            {
                this.cellProperties.Shading = value;
            }
        }

        /// <summary>
        /// Gets or sets the text direction for this cell.
        /// </summary>
        public TextDirection TextDirection
        {
            get
            {
                return this.cellProperties.TextDirection;
            }
            set
            {
                this.cellProperties.TextDirection = value;
            }
        }

        /// <summary>
        /// Gets or sets the preferred width for this cell.
        /// </summary>
        public Width Width
        {
            get
            {
                return this.cellProperties.Width;
            }
            set
            {
                this.cellProperties.Width = value;
            }
        }

        /// <summary>
        ///  Gets or sets the formatting for conditional cell.
        /// </summary>
        public ConditionalFormatting ConditionalFormatting
        {
            get
            {
                return this.cellProperties.ConditionalFormatting;
            }
            set
            {
                this.cellProperties.ConditionalFormatting = value;
            }
        }

        /// <summary>
        /// Gets or sets a value which specifies whether any end of cell marker which is in this cell shall be removed during rendering.
        /// The contents of the cell shall then be rendered as if the end of cell marker(s) are not present.
        /// </summary>
        public ExtendedBoolean HideMark
        {
            get
            {
                return this.cellProperties.HideMark;
            }
            set
            {
                this.cellProperties.HideMark = value;
            }
        }

        /// <summary>
        /// Gets or sets a value which specifies whether cell is merged with cell in previuos and promoted one level in table grid definition.
        /// </summary>
        public CellMerge Merge
        {
            get
            {
                return this.cellProperties.Merge;
            }
            set
            {
                this.cellProperties.Merge = value;
            }
        }

        /// <summary>
        /// Gets a collection of paragraphs and tables. All paragraphs have to be added to this collections before they will appear in this table cell.
        /// </summary>
        public IList<IBlockElement> Content
        {
            // The live list is returned, not a copy. Adding, removing or reordering through it
            // changes what ToString writes and what Clone copies.
            get { return content; }
        }

        /// <summary>
        /// The content holds block elements in output order. Null entries can be placed here
        /// through Add or the Content list. ToString skips them, but GetContentElements does not.
        /// </summary>
        private IList<IBlockElement> content = new List<IBlockElement>();
        /// <summary>
        /// The cell owns this properties object. Clone gives the copy its own instance, so editing
        /// a cloned cell's formatting leaves the source untouched.
        /// </summary>
        private CellProperties cellProperties = new CellProperties();

        /// <summary>
        /// Initializes Cell object.
        /// </summary>
        public Cell()
        {
        }

        /// <summary>
        /// Expects the reader to be on the "tc" start element. Everything is read in the
        /// constructor, so a parse failure leaves no partly built cell to the caller.
        /// </summary>
        internal Cell(InternalXmlReader xmlParser)
        {
            this.Read(xmlParser);
        }

        /// <summary>
        /// Adds paragraph to cell's content.
        /// </summary>
        /// <param name="paragraph">Paragraph to add.</param>
        public void Add(Paragraph paragraph)
        {
            // The typed overloads only cast and delegate, so all additions go through the single
            // IBlockElement overload.
            this.Add((IBlockElement)paragraph);
        }

        /// <summary>
        /// Adds table to cell's content.
        /// </summary>
        /// <param name="table">Table to add.</param>
        public void Add(Table table)
        {
            this.Add((IBlockElement)table);
        }

        /// <summary>
        /// Add custom xml element to cell's content.
        /// </summary>
        /// <param name="customXml">Custom xml element to add.</param>
        public void Add(Independentsoft.Office.Word.CustomMarkup.CustomXml customXml)
        {
            this.Add((IBlockElement)customXml);
        }

        /// <summary>
        /// Add structured ocument tag element to cell's content.
        /// </summary>
        /// <param name="structuredDocumentTag">Structured document tag element to add.</param>
        public void Add(Independentsoft.Office.Word.CustomMarkup.StructuredDocumentTag structuredDocumentTag)
        {
            this.Add((IBlockElement)structuredDocumentTag);
        }

        /// <summary>
        /// Adds block element to cell's content. Block element can be paragraph, table, custom xml etc.
        /// </summary>
        /// <param name="contentElement">Content element to add.</param>
        public void Add(IBlockElement contentElement)
        {
            // No null check or duplicate check is made. The same element can be added twice and
            // will be written twice.
            this.content.Add(contentElement);
        }

        /// <summary>
        /// Makes a deep copy of this object.
        /// </summary>
        /// <returns>A deep copy of this object.</returns>
        public Cell Clone()
        {
            // The copy starts from the parameterless constructor, so its default properties are
            // replaced on the next line.
            Cell cell = new Cell();
            cell.cellProperties = this.cellProperties.Clone();

            foreach (IBlockElement paragraph in this.content)
            {
                // Each element is copied through its own Clone, in the original order. How deep
                // the copy goes depends on each element's Clone. A null entry would fail here.
                cell.content.Add(paragraph.Clone());
            }

            return cell;
        }

        /// <summary>
        /// The explicit interface implementation returns the typed copy, so callers that only hold
        /// an ICellContent get the same deep copy.
        /// </summary>
        ICellContent ICellContent.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Gets the string representation of this cell.
        /// </summary>
        /// <returns>String representation of this cell</returns>
        public override string ToString()
        {
            // The cell is written as a raw markup string with the "w" prefix. The surrounding
            // document must bind that prefix to the main namespace.
            string result = "<w:tc>";

            string propertiesXml = this.cellProperties.ToString();

            // Properties that produce no meaningful markup are left out, so a cell with default
            // formatting writes no "tcPr" at all.
            if(CellProperties.IsEmpty(propertiesXml)==false)
            {
                result += propertiesXml;
            }

            // Null entries are skipped here but still count toward content.Count in the checks
            // below.
            for (int i = 0; i < content.Count; i++)
            {
                if (content[i] != null)
                {
                    result += content[i].ToString();
                }
            }

            // A cell must end with a paragraph. With no content, one empty paragraph is written so
            // the output still holds a paragraph.
            if(content.Count == 0)
            {
                result += "<w:p />";
            }
            else if( content.Count > 0 && (content[content.Count-1] is Paragraph)==false)
            {
                result += "<w:p />";
            }

            result += "</w:tc>";

            return result;
        }
    }
}
