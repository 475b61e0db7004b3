/*
 * Table holds one table's data: a properties object, an optional column grid, and an ordered list
 * of row-level content. The content comes either from the Add overloads or from Parse, which walks
 * an InternalXmlReader through a tbl element and turns each recognised child into an object.
 * ToString writes the table back as a w:tbl string in a fixed order: properties, then grid, then
 * content. Clone copies each part through that part's own Clone method. Nearly all public
 * properties only forward to the TableProperties instance, so changing one of them changes the
 * properties that ToString writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Independentsoft.Office.Word.Drawing;
using Independentsoft.Office.Word.Math;
using Independentsoft.Office.Word.CustomMarkup;

namespace Independentsoft.Office.Word.Tables
{
    /// <summary>
    /// Represents table.
    /// </summary>
    public class Table : IBlockContent, IBlockElement, IContentElement
    {
        /// <summary>
        /// Null until Parse meets a tblGrid element or the Grid setter assigns a value. ToString
        /// and Clone both skip it while it is null.
        /// </summary>
        private TableGrid grid;
        /// <summary>
        /// Keeps document order, and ToString writes the items in this order. Parse puts more than
        /// rows here: bookmarks, permission and comment ranges, revision wrappers and math objects
        /// are all stored as IRowContent, so they are written back where they were read.
        /// </summary>
        private IList<IRowContent> content = new List<IRowContent>();
        /// <summary>
        /// Starts as a default instance, so the border constructor and every forwarding property
        /// have an object to work on from the start. Parse replaces this instance when it finds a
        /// tblPr element; it does not merge into it.
        /// </summary>
        private TableProperties		            properties						= new TableProperties();
      
        /// <summary>
        /// Initializes a new instance of the <see cref="Table"/> class.
        /// </summary>
        public Table()
        {
        
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Table"/> with specified border.
        /// </summary>
        /// <param name="border">Table border style</param>
        public Table(StandardBorderStyle border)
        {
            // Applies the same style to all six borders: the four outer edges and the two inside
            // lines between cells.
            properties.TopBorder = new TopBorder(border);
            properties.BottomBorder = new BottomBorder(border);

            properties.RightBorder = new RightBorder(border);
            properties.LeftBorder = new LeftBorder(border);

            // The inside borders style the lines between adjacent cells, not the table's outer
            // edge.
            properties.VerticalInsideBorder = new VerticalInsideBorder(border);
            properties.HorizontalInsideBorder = new HorizontalInsideBorder(border);
      
        }
        
        /// <summary>
        /// Field initializers run before this body, so Parse can add to an existing content list
        /// and keeps the default properties unless a tblPr is found. The reader is expected to sit
        /// on the tbl element.
        /// </summary>
        internal Table(InternalXmlReader xmlReader)
        {                                   
            Parse(xmlReader);
        }

        /// <summary>
        /// Adds row to table.
        /// </summary>
        /// <param name="row">Table row</param>
        public void Add(Row row)
        {
            // The cast is needed. Without it, overload resolution would pick Add(Row) again and
            // the method would call itself without end.
            Add((IRowContent)row);
        }

        /// <summary>
        /// Adds custom XML row to table.
        /// </summary>
        /// <param name="customXmlRow">Custom XML row</param>
        public void Add(CustomXmlRow customXmlRow)
        {
            // Same cast as in Add(Row), so the call goes to the general overload.
            Add((IRowContent)customXmlRow);
        }

        /// <summary>
        /// Adds structured document tag row to table.
        /// </summary>
        /// <param name="structuredDocumentTagRow">Structured document tag row</param>
        public void Add(StructuredDocumentTagRow structuredDocumentTagRow)
        {
            // Same cast as in Add(Row), so the call goes to the general overload.
            Add((IRowContent)structuredDocumentTagRow);
        }

        /// <summary>
        /// Adds row content to table.
        /// </summary>
        /// <param name="rowContent">Row content</param>
        public void Add(IRowContent rowContent)
        {
            // Nothing is checked. ToString skips null entries. The same instance can be added
            // twice, and it is then written twice.
            content.Add(rowContent);
        }

        /// <summary>
        /// On each pass the current node is matched against the known child names. A matching
        /// child's constructor reads that element. Then the table end test runs, then Read moves
        /// one node. Any element that is not recognised is passed over node by node, and its
        /// descendants are visited too, so a recognised name nested inside it is also picked up.
        /// </summary>
        private void Parse(InternalXmlReader xmlReader) 
        {            
            // Compared with LocalName together with the W namespace, so a tbl in another namespace
            // does not end the loop.
            string end = "tbl";

            // The loop ends only through the break on the table's closing tag.
            while (true)
			{
                // A tblPr replaces the current properties entirely; if more than one appears, the
                // last one wins.
                if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "tblPr" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                {
                    properties = new TableProperties(xmlReader);
                }

                else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "tblGrid" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // As with tblPr, a later tblGrid replaces an earlier one rather than adding to
                    // it.
                    grid = new TableGrid(xmlReader);
                }

                else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "tr" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                { 
                    // Each tr becomes a Row, appended after whatever was read before it, so row
                    // order matches the XML.
                    Row row = new Row(xmlReader);
                    content.Add(row);
                }

                else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "customXml" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // A customXml element at this level wraps rows, so it is read as a
                    // CustomXmlRow, not as run-level custom markup.
                    CustomXmlRow customXmlRow = new CustomXmlRow(xmlReader);
                    content.Add(customXmlRow);
                }

                else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "sdt" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // An sdt at row level is read as a StructuredDocumentTagRow, which holds rows
                    // rather than runs.
                    StructuredDocumentTagRow structuredDocumentTagRow = new StructuredDocumentTagRow(xmlReader);
                    content.Add(structuredDocumentTagRow);
                }
                
                else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "proofErr" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // Proofing markers are kept as content, so their position between rows
                    // survives a read-and-write cycle.
                    ProofingError proofingError = new ProofingError(xmlReader);
                    content.Add(proofingError);
                }             

                else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "permEnd" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // Permission end and start markers are kept as separate items; nothing here
                    // pairs them up.
                    RangePermissionEnd permissionEnd = new RangePermissionEnd(xmlReader);
                    content.Add(permissionEnd);
                }
                
                else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "permStart" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                {
                    RangePermissionStart permissionStart = new RangePermissionStart(xmlReader);
                    content.Add(permissionStart);
                }

                else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "del" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // Deleted and inserted wrappers at table level are stored as row content, next
                    // to the rows around them.
                    DeletedRunContent delete = new DeletedRunContent(xmlReader);
                    content.Add(delete);
                }

                else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "ins" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                {
                    InsertedRunContent insert = new InsertedRunContent(xmlReader);
                    content.Add(insert);
                }

                else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "moveFrom" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // Move-from and move-to wrappers are handled the same way as del and ins.
                    MoveFromRunContent moveFromRunContent = new MoveFromRunContent(xmlReader);
                    content.Add(moveFromRunContent);
                }

                else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "moveTo" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                {
                    MoveToRunContent moveToRunContent = new MoveToRunContent(xmlReader);
                    content.Add(moveToRunContent);
                }

                else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "oMath" && xmlReader.XmlReader.NamespaceURI == Namespace.M)
                {
                    // Math elements are matched in Namespace.M, not Namespace.W. The fully
                    // qualified type names point to the Math namespace types.
                    Independentsoft.Office.Word.Math.OfficeMath math = new Independentsoft.Office.Word.Math.OfficeMath(xmlReader);
                    content.Add(math);
                }                

                else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "oMathPara" && xmlReader.XmlReader.NamespaceURI == Namespace.M)
                {
                    // A math paragraph at this level is stored like any other row content.
                    Independentsoft.Office.Word.Math.MathParagraph paragraph = new Independentsoft.Office.Word.Math.MathParagraph(xmlReader);
                    content.Add(paragraph);
                }

                else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "bookmarkEnd" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // Bookmark start and end are separate items. Their order among these checks
                    // does not matter because each element name is tested only once.
                    BookmarkEnd bookmark = new BookmarkEnd(xmlReader);
                    content.Add(bookmark);
                }

                else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "bookmarkStart" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                {
                    BookmarkStart bookmark = new BookmarkStart(xmlReader);
                    content.Add(bookmark);
                }

                else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "moveFromRangeEnd" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // The move range markers are kept as four separate item types: from and to,
                    // each with a start and an end.
                    MoveFromRangeEnd moveFromRangeEnd = new MoveFromRangeEnd(xmlReader);
                    content.Add(moveFromRangeEnd);
                }

                else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "moveFromRangeStart" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                {
                    MoveFromRangeStart moveFromRangeStart = new MoveFromRangeStart(xmlReader);
                    content.Add(moveFromRangeStart);
                }

                else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "moveToRangeEnd" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                {
                    MoveToRangeEnd moveToRangeEnd = new MoveToRangeEnd(xmlReader);
                    content.Add(moveToRangeEnd);
                }
                
                else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "moveToRangeStart" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                {
                    MoveToRangeStart moveToRangeStart = new MoveToRangeStart(xmlReader);
                    content.Add(moveToRangeStart);
                }
                
                else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "customXmlDelRangeEnd" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // The custom XML deletion, insertion and move markers follow the same pattern:
                    // one type per element name, each appended in document order.
                    CustomXmlDeletionEnd customXmlDeletionEnd = new CustomXmlDeletionEnd(xmlReader);
                    content.Add(customXmlDeletionEnd);
                }
                
                else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "customXmlDelRangeStart" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                {
                    CustomXmlDeletionStart customXmlDeletionStart = new CustomXmlDeletionStart(xmlReader);
                    content.Add(customXmlDeletionStart);
                }

                else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "customXmlInsRangeEnd" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                {
                    CustomXmlInsertionEnd customXmlInsertionEnd = new CustomXmlInsertionEnd(xmlReader);
                    content.Add(customXmlInsertionEnd);
                }

                else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "customXmlInsRangeStart" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                {
                    CustomXmlInsertionStart customXmlInsertionStart = new CustomXmlInsertionStart(xmlReader);
                    content.Add(customXmlInsertionStart);
                }
                
                else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "customXmlMoveFromRangeEnd" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                {
                    CustomXmlMoveFromEnd customXmlMoveFromEnd = new CustomXmlMoveFromEnd(xmlReader);
                    content.Add(customXmlMoveFromEnd);
                }
                
                else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "customXmlMoveFromRangeStart" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                {
                    CustomXmlMoveFromStart customXmlMoveFromStart = new CustomXmlMoveFromStart(xmlReader);
                    content.Add(customXmlMoveFromStart);
                }
                
                else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "customXmlMoveToRangeEnd" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                {
                    CustomXmlMoveToEnd customXmlMoveToEnd = new CustomXmlMoveToEnd(xmlReader);
                    content.Add(customXmlMoveToEnd);
                }

                else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "customXmlMoveToRangeStart" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                {
                    CustomXmlMoveToStart customXmlMoveToStart = new CustomXmlMoveToStart(xmlReader);
                    content.Add(customXmlMoveToStart);
                }
                
                else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "commentRangeStart" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // Comment range markers are kept in place so they keep marking the right span
                    // of rows.
                    CommentRangeStart commentRangeStart = new CommentRangeStart(xmlReader);
                    content.Add(commentRangeStart);
                }

                else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "commentRangeEnd" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                {
                    CommentRangeEnd commentRangeEnd = new CommentRangeEnd(xmlReader);
                    content.Add(commentRangeEnd);
                }

                // This check runs after the branches above, not as an else branch. A child
                // constructor may leave the reader on its own end tag, and the loop must still be
                // able to see the table end tag on a later pass.
                if (xmlReader.XmlReader.LocalName == end && xmlReader.XmlReader.NamespaceURI == Namespace.W && (xmlReader.XmlReader.NodeType == XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement))
                {
                    // The reader is left on the table's closing tag, or on an empty tbl element.
                    // For example, with an input of an empty tbl element, the first pass matches
                    // no branch, this test succeeds through IsEmptyElement, and the table keeps
                    // its default properties and an empty content list.
                    break;
                }

                // Moves one node forward. If a child constructor left the reader on its own
                // closing tag, this step passes beyond it.
                xmlReader.XmlReader.Read();
            }            
        }

        /// <summary>
        /// Returns content elements.
        /// </summary>
        /// <returns>Content elements</returns>
        public IList<IContentElement> GetContentElements()
        {
            // The result flattens the content depth-first. Each direct child comes first, then
            // whatever that child's GetContentElements returns. For example, a row R whose own
            // list is [C1, C2] gives [R, C1, C2]. The table itself is not included.
            IList<IContentElement> result = new List<IContentElement>();

            foreach (IContentElement child in content)
            {
                result.Add(child);

                // This relies on every IRowContent also being an IContentElement, because the
                // foreach loop casts each item.
                foreach (IContentElement element in child.GetContentElements())
                {
                    result.Add(element);
                }
            }
  
            // A new list is returned, so changing it does not change the table's content.
            return result;            
        }      
      
        /// <summary>
        /// Creates table copy.
        /// </summary>
        /// <returns>Copy of table</returns>
        public Table Clone()
        {
            // The default constructor is used, so the clone starts with empty content, no grid and
            // fresh properties. The loop and the assignments below then fill these in.
            Table clone = new Table();

            foreach (IRowContent child in content)
            {
                // How deep the copy goes depends on each child's Clone. The clone gets its own
                // list, so adding to or removing from it does not affect the original.
                clone.content.Add(child.Clone());
            }

            // A null grid stays null in the clone, which matches what ToString writes.
            if (grid != null)
            {
                clone.grid = grid.Clone();
            }            
                                    
            // Properties come from their own Clone method instead of sharing the original's field
            // reference.
            clone.properties = properties.Clone();
            
            return clone;
        }

        /// <summary>
        /// The explicit interface implementation lets code that holds only an IBlockElement clone a
        /// table, while the public Clone keeps its Table return type.
        /// </summary>
        IBlockElement IBlockElement.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            // The namespace declaration is put on the tbl element itself, so the returned string
            // is a standalone XML fragment.
            string temp = "<" + "w:tbl" + " xmlns:w=\"" + Namespace.W + "\">";

            // The properties are written to a string first, so TableProperties.IsEmpty can check
            // it. An unchanged default table then does not write an empty properties element.
            string propertiesXml = properties.ToString();

            if (!TableProperties.IsEmpty(propertiesXml))
            {
                temp += propertiesXml;
            }

            // The output order is fixed at properties, grid, content, whatever order Parse read
            // the elements in.
            if (grid != null)
            {
                temp += grid.ToString();
            }

            int index = 0;
            // Walks the content by index and skips null entries, which Add lets through.
            while (index < content.Count)
            {
                if (content[index] != null)
                {
                    temp += content[index].ToString();
                }

                index++;
            }

            // The closing tag uses the same w prefix as the opening tag.
            temp += ("</" + "w:tbl" + ">");

            return temp;
        }      

        /// <summary>
        /// Gets or sets table grid.
        /// </summary>
        public TableGrid Grid
        {
            // Returns the stored grid object itself, not a copy.
            get 
            { 
                return grid; 
            }
            set 
            {
                // Setting null removes the grid from ToString's output and from clones.
                grid = value;
            }
        }
                          
        /// <summary>
        /// Gets table rows and other content.
        /// </summary>
        public IList<IRowContent> Content
        {
            get
            {
                // Returns the live list, so items added or removed through it change the table
                // directly. This is the same list that Add writes to.
                return content;
            }
        }

        /// <summary>
        /// Gets or sets table top border.
        /// </summary>
        public TopBorder TopBorder
        {
            get 
            {
                // All border properties read and write the current properties object. After Parse,
                // they show the values read from tblPr.
                return properties.TopBorder;
            }
            set 
            {
                // Replaces only this one border; the other five set by the border constructor are
                // left as they are.
                properties.TopBorder = value;
            }
        }

        /// <summary>
        /// Gets or sets table bottom border.
        /// </summary>
        public BottomBorder BottomBorder
        {
            get
            {
                return properties.BottomBorder;
            }
            set
            {
                properties.BottomBorder = value;
            }
        }

        /// <summary>
        /// Gets or sets table right border.
        /// </summary>
        public RightBorder RightBorder
        {
            get
            {
                return properties.RightBorder;
            }
            set
            {
                properties.RightBorder = value;
            }
        }

        /// <summary>
        /// Gets or sets table left border.
        /// </summary>
        public LeftBorder LeftBorder
        {
            get
            {
                return properties.LeftBorder;
            }
            set
            {
                properties.LeftBorder = value;
            }
        }

        /// <summary>
        /// Gets or sets table horizontal inside border.
        /// </summary>
        public HorizontalInsideBorder HorizontalInsideBorder
        {
            get
            {
                return properties.HorizontalInsideBorder;
            }
            set
            {
                properties.HorizontalInsideBorder = value;
            }
        }

        /// <summary>
        /// Gets or sets table vertical inside border.
        /// </summary>
        public VerticalInsideBorder VerticalInsideBorder
        {
            get
            {
                return properties.VerticalInsideBorder;
            }
            set
            {
                properties.VerticalInsideBorder = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether right to left flow direction should be used.
        /// </summary>
        public ExtendedBoolean RightToLeft
        {
            get
            {
                // RightToLeft and CantSplit are stored in the properties as ExtendedBoolean, not
                // as a plain bool.
                return properties.RightToLeft;
            }
            set
            {
                properties.RightToLeft = value;
            }
        }

        /// <summary>
        /// Gets or sets a value specifying whether table should be continued on the next page.
        /// </summary>
        public ExtendedBoolean CantSplit
        {
            get
            {
                return properties.CantSplit;
            }
            set
            {
                properties.CantSplit = value;
            }
        }

        /// <summary>
        /// Gets or sets unique identifier value.
        /// </summary>
        public int DivID
        {
            get
            {
                // DivID is kept in the properties and is written only as TableProperties
                // serializes it.
                return properties.DivID;
            }
            set
            {
                properties.DivID = value;
            }
        }

        /// <summary>
        /// Gets or sets table cell top margin.
        /// </summary>
        public Width CellTopMargin
        {
            get
            {
                // The four cell margin properties each forward to their own Width entry in the
                // properties.
                return properties.CellTopMargin;
            }
            set
            {
                properties.CellTopMargin = value;
            }
        }

        /// <summary>
        /// Gets or sets table cell bottom margin.
        /// </summary>
        public Width CellBottomMargin
        {
            get
            {
                return properties.CellBottomMargin;
            }
            set
            {
                properties.CellBottomMargin = value;                
            }
        }

        /// <summary>
        /// Gets or sets table cell right margin.
        /// </summary>
        public Width CellRightMargin
        {
            get
            {
                return properties.CellRightMargin;
            }
            set
            {
                properties.CellRightMargin = value;               
            }
        }

        /// <summary>
        /// Gets or sets table cell left margin.
        /// </summary>
        public Width CellLeftMargin
        {
            get
            {
                return properties.CellLeftMargin;
            }
            set
            {
                properties.CellLeftMargin = value;               
            }
        }

        /// <summary>
        /// Gets or sets a value indicating table horizontal alignment.
        /// </summary>
        public HorizontalAlignmentType Alignment
        {
            get
            {
                // Alignment, Shading and Width all forward to the properties; nothing is checked
                // against the grid or the rows.
                return properties.Alignment;
            }
            set
            {
                properties.Alignment = value;
            }
        }

        /// <summary>
        /// Gets or sets table shading.
        /// </summary>
        public Shading Shading
        {
            get
            {
                return properties.Shading;
            }
            set
            {
                properties.Shading = value;
            }
        }

        /// <summary>
        /// Gets or sets table width.
        /// </summary>
        public Width Width
        {
            get
            {
                return properties.Width;                
            }
            set
            {
                properties.Width = value;                
            }
        }

        /// <summary>
        /// Gets or sets preferred cell spacing between adjacent cells.
        /// </summary>
        public Width CellSpacing
        {
            get
            {
                // CellSpacing and Indent are Width values stored in the properties like the
                // margins.
                return properties.CellSpacing;
            }
            set 
            {
                properties.CellSpacing = value;                
            }
        }

        /// <summary>
        /// Gets or sets the leading indent value for the parent table.
        /// </summary>
        public Width Indent
        {
            get
            {
                return properties.Indent;
            }
            set 
            {
                properties.Indent = value;               
            }
        }

        /// <summary>
        /// Gets or sets the table layout.
        /// </summary>
        public TableLayout Layout
        {
            get
            {
                // Layout, conditional formatting, overlap and floating positioning are only passed
                // through to the properties object.
                return properties.Layout;
            }
            set
            {
                properties.Layout = value;
            }
        }

        /// <summary>
        /// Gets or sets the table cell conditional formatting.
        /// </summary>
        public TableStyleConditionalFormatting TableStyleConditionalFormatting
        {
            get
            {
                return properties.TableStyleConditionalFormatting;
            }
            set
            {
                properties.TableStyleConditionalFormatting = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the table can be overlapping.
        /// </summary>
        public TableOverlap Overlap
        {
            get
            {
                return properties.Overlap;
            }
            set
            {
                properties.Overlap = value;
            }
        }

        /// <summary>
        /// Gets or sets the floating table positioning.
        /// </summary>
        public FloatingTablePositioning FloatingTablePositioning
        {
            get
            {
                return properties.FloatingTablePositioning;
            }
            set
            {
                properties.FloatingTablePositioning = value;
            }
        }

        /// <summary>
        /// Gets or sets table style name from the style definition part.
        /// </summary>
        public string StyleName
        {
            get
            {
                // StyleName and Title are plain strings forwarded to the properties; no check is
                // made that the style exists.
                return properties.StyleName;
            }
            set
            {
                properties.StyleName = value;
            }
        }

        /// <summary>
        /// Gets or sets table title.
        /// </summary>
        public string Title
        {
            get
            {
                return properties.Title;
            }
            set
            {
                properties.Title = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of columns that shall be included in each column band formed for table conditional formatting.
        /// </summary>
        public int ColumnBandColumnCount
        {
            get
            {
                // The band counts are stored as int in the properties with no range check here.
                return properties.ColumnBandColumnCount;
            }
            set
            {
                properties.ColumnBandColumnCount = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of rows that shall be included in each row band formed for table conditional formatting.
        /// </summary>
        public int RowBandRowCount
        {
            get
            {
                // Like ColumnBandColumnCount, this setter accepts any int and leaves any check to
                // TableProperties.
                return properties.RowBandRowCount;
            }
            set
            {
                properties.RowBandRowCount = value;
            }
        }       
    }
}
