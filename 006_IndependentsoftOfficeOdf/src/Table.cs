/*
 * Reads an OpenDocument table element into objects, keeps them editable, and writes them back out
 * as XML. Parse walks the reader once and sorts rows, columns, named ranges, shapes, forms and a
 * scenario into separate lists. Each row also goes into an ordered list of row blocks, so ToString
 * and GetAllRows can repeat the source's mix of header, grouped and plain rows. They use the
 * blocks only while the block row count still equals the three row lists combined; otherwise they
 * fall back to header rows, then grouped rows, then plain rows. Three child elements are stored as
 * raw outer XML and written back unchanged.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Odf.Drawing;
using Independentsoft.Office.Odf.Forms;
using Independentsoft.Office.Odf.Styles;
using Shape = Independentsoft.Office.Odf.Drawing.Shape;

namespace Independentsoft.Office.Odf;

public class Table : ITextContent, IIndexContent, IContentElement, ICellContent, IHeaderFooterContent
{
    /// <summary>
    /// Rows found inside table-header-rows; Parse marks each one IsHeader, and this list holds the
    /// same Row objects as the matching Header blocks in rowBlocks.
    /// </summary>
    private IList<Row> headerRows = new List<Row>();
    /// <summary>
    /// Rows found inside table-rows; this list holds the same objects as the matching TableRows
    /// blocks.
    /// </summary>
    private IList<Row> tableRows = new List<Row>();
    /// <summary>
    /// Plain table-row children of the table, with repeats of 2 to 256 expanded. The cell indexers
    /// read and grow only this list.
    /// </summary>
    private IList<Row> rows = new List<Row>();
    private IList<NamedElement> namedElements = new List<NamedElement>();
    /// <summary>
    /// Set when a named-expressions element was parsed, even an empty one, so ToString writes the
    /// wrapper back even if namedElements has no entries.
    /// </summary>
    private bool namedElementsPresent;
    /// <summary>
    /// Row groups in document order. Each Row here also sits in one of headerRows, tableRows or
    /// rows, and CanUseRowBlocks compares the two totals.
    /// </summary>
    private IList<RowBlock> rowBlocks = new List<RowBlock>();
    /// <summary>
    /// Outer XML of table-source, table-protection and conditional-formats, kept as read and
    /// appended unchanged by ToString.
    /// </summary>
    private string tableSourceXml;
    private string conditionalFormatsXml;
    private string tableProtectionXml;

    /// <summary>
    /// Columns from table-header-columns, from table-columns, and bare table-column children. Bare
    /// columns are not expanded by their repeat count.
    /// </summary>
    private IList<Column> headerColumns = new List<Column>();
    private IList<Column> tableColumns = new List<Column>();
    private IList<Column> columns = new List<Column>();
    private Scenario scenario;
    private OfficeForms forms;

    /// <summary>
    /// Defaults to true, and ToString writes table:print only when it is false.
    /// </summary>
    private bool isPrintable = true;
    private string name;
    private bool isProtected;
    /// <summary>
    /// Nullable, so an absent is-sub-table attribute stays absent on output while an explicit
    /// "false" is written back.
    /// </summary>
    private bool? isSubtable;
    private string printRanges;
    private string style;
    private IList<Shape> shapes = new List<Shape>();
    private IContentElement parent;

    public Table()
    {
    }

    public Table(string name)
    {
        this.name = name;
    }

    /// <summary>
    /// The reader must sit on the table start element, because Parse reads the attributes from the
    /// current node before it advances.
    /// </summary>
    internal Table(InternalXmlReader reader)
    {
        Parse(reader);
    }

    /// <summary>
    /// Reads attributes first, then loops over the nodes one Read at a time until the table end
    /// element. Child constructors such as Row and Column are given the same reader. After each
    /// iteration the end test runs and, if it fails, one Read advances the reader.
    /// </summary>
    private void Parse(InternalXmlReader reader)
    {
        string elementName = "table";
        string elementUri = "urn:oasis:names:tc:opendocument:xmlns:table:1.0";

        // A missing attribute leaves the field null, and ToString then leaves that attribute out.
        name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        printRanges = reader.XmlReader.GetAttribute("print-ranges", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");

        string isProtectedString = reader.XmlReader.GetAttribute("protected",
            "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        string isPrintableString = reader.XmlReader.GetAttribute("print",
            "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        string isSubtableString = reader.XmlReader.GetAttribute("is-sub-table",
            "urn:oasis:names:tc:opendocument:xmlns:table:1.0");

        // An empty or missing value keeps the field's default: false for protected, true for print
        // and null for is-sub-table.
        if (isProtectedString != null && isProtectedString.Length > 0)
        {
            isProtected = Util.ParseBoolean(isProtectedString);
        }

        if (isPrintableString != null && isPrintableString.Length > 0)
        {
            isPrintable = Util.ParseBoolean(isPrintableString);
        }

        if (isSubtableString != null && isSubtableString.Length > 0)
        {
            isSubtable = Util.ParseBoolean(isSubtableString);
        }

        while (true)
        {
            // Opens a Header block and collects each table-row until the matching end tag, or
            // until the start tag itself when it is empty. An empty wrapper still adds a block
            // with no rows.
            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-header-rows" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
            {
                RowBlock block = new RowBlock(RowBlock.Header);
                rowBlocks.Add(block);

                // Each inner loop begins on its wrapper's start tag, which matches neither test
                // except as an empty element. It calls Read after each check, so each child
                // constructor is expected to leave the reader on that child's last node.
                while (true)
                {
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-row" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
                    {
                        Row row = new Row(reader);
                        row.IsHeader = true;
                        headerRows.Add(row);
                        block.Rows.Add(row);
                    }

                    if (reader.XmlReader.LocalName == "table-header-rows" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                    {
                        break;
                    }

                    reader.XmlReader.Read();
                }
            }
            else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-rows" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
            {
                // Same pattern as the header block, but the rows go into tableRows and are not
                // flagged as header rows.
                RowBlock block = new RowBlock(RowBlock.TableRows);
                rowBlocks.Add(block);

                while (true)
                {
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-row" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
                    {
                        Row row = new Row(reader);
                        tableRows.Add(row);
                        block.Rows.Add(row);
                    }

                    if (reader.XmlReader.LocalName == "table-rows" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                    {
                        break;
                    }

                    reader.XmlReader.Read();
                }
            }
            else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-row" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
            {
                // Consecutive plain rows share the last block if it is Plain. The order row,
                // table-header-rows, row gives three blocks: Plain, Header, Plain. A plain row
                // after a column or other non-row element still joins the last Plain block.
                RowBlock block = (rowBlocks.Count > 0 && rowBlocks[rowBlocks.Count - 1].Kind == RowBlock.Plain)
                    ? rowBlocks[rowBlocks.Count - 1]
                    : null;
                if (block == null)
                {
                    block = new RowBlock(RowBlock.Plain);
                    rowBlocks.Add(block);
                }

                Row row = new Row(reader);
                int repeated = row.NumberOfRepeatedRows;

                // A repeat count of 2 to 256 is expanded into separate objects. With 3, the
                // original's count is set to 0 and two clones are added, giving three entries. A
                // count of 1, or 257 and over, stays a single Row that keeps its count.
                if (repeated > 1 && repeated < 257)
                {
                    // The count is reset before cloning, so the original no longer carries the
                    // repeat count that the added copies now stand for.
                    row.NumberOfRepeatedRows = 0;
                    rows.Add(row);
                    block.Rows.Add(row);

                    for (int i = 1; i < repeated; i++)
                    {
                        Row clone = row.Clone();
                        rows.Add(clone);
                        block.Rows.Add(clone);
                    }
                }
                else
                {
                    rows.Add(row);
                    block.Rows.Add(row);
                }
            }
            else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-header-columns" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
            {
                // Header and grouped column wrappers follow the same read-until-end-tag pattern as
                // the row wrappers, but they create no blocks.
                while (true)
                {
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-column" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
                    {
                        Column column = new Column(reader);
                        headerColumns.Add(column);
                    }

                    if (reader.XmlReader.LocalName == "table-header-columns" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                    {
                        break;
                    }

                    reader.XmlReader.Read();
                }
            }
            else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-columns" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
            {
                while (true)
                {
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-column" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
                    {
                        Column column = new Column(reader);
                        tableColumns.Add(column);
                    }

                    if (reader.XmlReader.LocalName == "table-columns" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                    {
                        break;
                    }

                    reader.XmlReader.Read();
                }
            }
            else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-column" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
            {
                Column column = new Column(reader);
                columns.Add(column);
            }
            else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "scenario" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
            {
                scenario = new Scenario(reader);
            }
            else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-source" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
            {
                // ReadOuterXml already moves the reader past the element's end tag. The continue
                // skips the Read at the bottom of the loop, which would otherwise step over the
                // next sibling or the table's own end tag.
                tableSourceXml = reader.XmlReader.ReadOuterXml();
                continue;
            }
            else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "conditional-formats" && reader.XmlReader.NamespaceURI == "urn:org:documentfoundation:names:experimental:calc:xmlns:calcext:1.0")
            {
                conditionalFormatsXml = reader.XmlReader.ReadOuterXml();
                continue;
            }
            else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-protection" && reader.XmlReader.NamespaceURI == "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0")
            {
                tableProtectionXml = reader.XmlReader.ReadOuterXml();
                continue;
            }
            else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "named-expressions" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
            {
                // Named ranges and expressions are built from attributes only, and nothing inside
                // them is read.
                namedElementsPresent = true;

                while (true)
                {
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "named-range" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
                    {
                        NamedRange namedRange = new NamedRange();

                        namedRange.Name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                        namedRange.BaseCellAddress = reader.XmlReader.GetAttribute("base-cell-address", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                        namedRange.CellRangeAddress = reader.XmlReader.GetAttribute("cell-range-address", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                        namedRange.RangeUsableAs = reader.XmlReader.GetAttribute("range-usable-as", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");

                        namedElements.Add(namedRange);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "named-expression" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
                    {
                        NamedExpression namedExpression = new NamedExpression();

                        namedExpression.Name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                        namedExpression.BaseCellAddress = reader.XmlReader.GetAttribute("base-cell-address", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                        namedExpression.Expression = reader.XmlReader.GetAttribute("expression", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");

                        namedElements.Add(namedExpression);
                    }

                    if (reader.XmlReader.LocalName == "named-expressions" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                    {
                        break;
                    }

                    reader.XmlReader.Read();
                }
            }
            else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "forms" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
            {
                forms = new OfficeForms(reader);
            }
            else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "shapes" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
            {
                // Only the listed drawing elements become shapes. Any other node inside
                // table:shapes is passed over one Read at a time until the shapes end tag.
                while (true)
                {
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "frame" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                    {
                        Drawing.Frame frame = new Drawing.Frame(reader);
                        shapes.Add(frame);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rect" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                    {
                        Rectangle rectangle = new Rectangle(reader);
                        shapes.Add(rectangle);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "line" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                    {
                        Independentsoft.Office.Odf.Drawing.Line line = new Independentsoft.Office.Odf.Drawing.Line(reader);
                        shapes.Add(line);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "polyline" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                    {
                        Independentsoft.Office.Odf.Drawing.Polyline polyline = new Independentsoft.Office.Odf.Drawing.Polyline(reader);
                        shapes.Add(polyline);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "polygon" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                    {
                        Independentsoft.Office.Odf.Drawing.Polygon polygon = new Independentsoft.Office.Odf.Drawing.Polygon(reader);
                        shapes.Add(polygon);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "regular-polygon" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                    {
                        Independentsoft.Office.Odf.Drawing.RegularPolygon regularPolygon = new Independentsoft.Office.Odf.Drawing.RegularPolygon(reader);
                        shapes.Add(regularPolygon);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "path" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                    {
                        Independentsoft.Office.Odf.Drawing.Path path = new Independentsoft.Office.Odf.Drawing.Path(reader);
                        shapes.Add(path);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "circle" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                    {
                        Independentsoft.Office.Odf.Drawing.Circle circle = new Independentsoft.Office.Odf.Drawing.Circle(reader);
                        shapes.Add(circle);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ellipse" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                    {
                        Independentsoft.Office.Odf.Drawing.Ellipse ellipse = new Independentsoft.Office.Odf.Drawing.Ellipse(reader);
                        shapes.Add(ellipse);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "connector" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                    {
                        Independentsoft.Office.Odf.Drawing.Connector connector = new Independentsoft.Office.Odf.Drawing.Connector(reader);
                        shapes.Add(connector);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "caption" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                    {
                        Independentsoft.Office.Odf.Drawing.Caption caption = new Independentsoft.Office.Odf.Drawing.Caption(reader);
                        shapes.Add(caption);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "measure" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                    {
                        Independentsoft.Office.Odf.Drawing.Measure measure = new Independentsoft.Office.Odf.Drawing.Measure(reader);
                        shapes.Add(measure);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "control" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                    {
                        Independentsoft.Office.Odf.Drawing.Control control = new Independentsoft.Office.Odf.Drawing.Control(reader);
                        shapes.Add(control);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "page-thumbnail" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                    {
                        Independentsoft.Office.Odf.Drawing.PageThumbnail pageThumbnail = new Independentsoft.Office.Odf.Drawing.PageThumbnail(reader);
                        shapes.Add(pageThumbnail);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "g" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                    {
                        Independentsoft.Office.Odf.Drawing.Group group = new Independentsoft.Office.Odf.Drawing.Group(reader);
                        shapes.Add(group);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "custom-shape" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                    {
                        Independentsoft.Office.Odf.Drawing.CustomShape customShape = new Independentsoft.Office.Odf.Drawing.CustomShape(reader);
                        shapes.Add(customShape);
                    }

                    if (reader.XmlReader.LocalName == "shapes" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                    {
                        break;
                    }

                    reader.XmlReader.Read();
                }
            }

            // Also ends at once on an empty table element, whose start tag reports IsEmptyElement.
            if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementUri && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
            {
                break;
            }

            reader.XmlReader.Read();
        }
    }

    /// <summary>
    /// Lists header rows, table-rows rows and plain rows with their descendants, then the forms
    /// with their descendants; shapes are not included. Each row gets this table as its parent on
    /// every call.
    /// </summary>
    public IList<IContentElement> GetContentElements()
    {
        IList<IContentElement> contentElements = new List<IContentElement>();

        // Uses the three lists in fixed order, not rowBlocks, so a plain row that came before a
        // header block in the source is listed after it here.
        List<Row> allRows = new List<Row>(headerRows);
        allRows.AddRange(tableRows);
        allRows.AddRange(rows);

        foreach (IContentElement row in allRows)
        {
            row.SetParent(this);
            contentElements.Add(row);
            foreach (IContentElement childContentElement in row.GetContentElements())
            {
                contentElements.Add(childContentElement);
            }
        }

        if (forms != null)
        {
            contentElements.Add(forms);
            foreach (IContentElement childContentElement in forms.GetContentElements())
            {
                contentElements.Add(childContentElement);
            }
        }

        return contentElements;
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
    /// Builds an independent copy: columns, rows, forms, scenario and shapes are cloned, and
    /// strings and flags are copied. The NamedElement objects are added as they are, and parent is
    /// not set.
    /// </summary>
    public Table Clone()
    {
        Table clone = new Table();

        foreach (Column column in headerColumns)
        {
            clone.headerColumns.Add(column.Clone());
        }

        foreach (Column column in tableColumns)
        {
            clone.tableColumns.Add(column.Clone());
        }

        foreach (Column column in columns)
        {
            clone.columns.Add(column.Clone());
        }

        if (forms != null)
        {
            clone.forms = forms.Clone();
        }

        clone.isPrintable = isPrintable;
        clone.isProtected = isProtected;
        clone.isSubtable = isSubtable;
        clone.name = name;
        clone.printRanges = printRanges;

        // Each cloned row goes into both a cloned block and the matching list, so the clone's
        // block total equals its list total and it keeps block-ordered output. For example,
        // Header(1 row) plus Plain(2 rows) gives headerRows 1 and rows 2, both totalling 3.
        if (CanUseRowBlocks())
        {
            // clone row blocks so that each cloned table uses its own Row instances
            foreach (RowBlock block in rowBlocks)
            {
                RowBlock clonedBlock = new RowBlock(block.Kind);
                clone.rowBlocks.Add(clonedBlock);

                foreach (Row row in block.Rows)
                {
                    Row clonedRow = row.Clone();
                    clonedBlock.Rows.Add(clonedRow);

                    if (block.Kind == RowBlock.Header)
                    {
                        clone.headerRows.Add(clonedRow);
                    }
                    else if (block.Kind == RowBlock.TableRows)
                    {
                        clone.tableRows.Add(clonedRow);
                    }
                    else
                    {
                        clone.rows.Add(clonedRow);
                    }
                }
            }
        }
        else
        {
            // If the blocks no longer match, the three lists are cloned separately and the clone
            // has no blocks, so it always uses the fallback order.
            foreach (Row row in headerRows)
            {
                clone.headerRows.Add(row.Clone());
            }

            foreach (Row row in tableRows)
            {
                clone.tableRows.Add(row.Clone());
            }

            foreach (Row row in rows)
            {
                clone.rows.Add(row.Clone());
            }
        }

        if (scenario != null)
        {
            clone.scenario = scenario.Clone();
        }

        clone.style = style;

        clone.namedElementsPresent = namedElementsPresent;
        clone.tableSourceXml = tableSourceXml;
        clone.conditionalFormatsXml = conditionalFormatsXml;
        clone.tableProtectionXml = tableProtectionXml;

        foreach (NamedElement namedElement in namedElements)
        {
            clone.namedElements.Add(namedElement);
        }

        foreach (Shape shape in shapes)
        {
            clone.shapes.Add(shape.CloneShape());
        }

        return clone;
    }

    /// <summary>
    /// Each explicit interface Clone returns the same deep copy as the public Clone, typed for that
    /// interface.
    /// </summary>
    ITextContent ITextContent.Clone()
    {
        return Clone();
    }

    ICellContent ICellContent.Clone()
    {
        return Clone();
    }

    IHeaderFooterContent Styles.IHeaderFooterContent.Clone()
    {
        return Clone();
    }

    IIndexContent IIndexContent.Clone()
    {
        return Clone();
    }

    /// <summary>
    /// Serialises attributes, then child elements in a fixed order: protection, source, forms,
    /// scenario, shapes, columns, rows, named expressions and conditional formats. Columns may be
    /// changed as a side effect, as described below.
    /// </summary>
    public override string ToString()
    {
        string attributes = "";

        if (name != null)
        {
            attributes += " table:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
        }

        if (style != null)
        {
            attributes += " table:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
        }

        // Boolean attributes are written only when they differ from their default, except
        // is-sub-table, which is written whenever it has a value.
        if (isProtected)
        {
            attributes += " table:protected=\"true\"";
        }

        if (!isPrintable)
        {
            attributes += " table:print=\"false\"";
        }

        if (isSubtable != null)
        {
            attributes += " table:is-sub-table=\"" + (isSubtable.Value ? "true" : "false") + "\"";
        }

        if (printRanges != null)
        {
            attributes += " table:print-ranges=\"" + Util.EncodeEscapeCharacters(printRanges) + "\"";
        }

        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(16 * 1024);
        stringBuilder.Append("<table:table" + attributes + ">");

        if (tableProtectionXml != null)
        {
            stringBuilder.Append(tableProtectionXml);
        }

        if (tableSourceXml != null)
        {
            stringBuilder.Append(tableSourceXml);
        }

        if (forms != null)
        {
            stringBuilder.Append(forms.ToString());
        }

        if (scenario != null)
        {
            stringBuilder.Append(scenario.ToString());
        }

        if (shapes.Count > 0)
        {
            stringBuilder.Append("<table:shapes>");

            for (int i = 0; i < shapes.Count; i++)
            {
                if (shapes[i] != null)
                {
                    stringBuilder.Append(shapes[i].ToString());
                }
            }

            stringBuilder.Append("</table:shapes>");
        }

        // With no column of any kind, one Column is added to columns, repeated once for each cell
        // in the widest plain row, or once if there are none. For plain rows of 2 and 5 cells, the
        // count is 5. Header and grouped rows are not counted. The Column stays in the list, so
        // later calls skip this step.
        if (columns.Count == 0 && tableColumns.Count == 0 && headerColumns.Count == 0)
        {
            //define default number of columns
            int tableColumnsCount = 0;

            for (int i = 0; i < rows.Count; i++)
            {
                if (rows[i] != null)
                {
                    if (rows[i].Cells.Count > tableColumnsCount)
                    {
                        tableColumnsCount = rows[i].Cells.Count;
                    }
                }
            }

            Column column = new Column();
            column.NumberOfRepeatedColumns = tableColumnsCount > 0 ? tableColumnsCount : 1;

            columns.Add(column);
        }

        if (headerColumns.Count > 0)
        {
            stringBuilder.Append("<table:table-header-columns>");

            for (int i = 0; i < headerColumns.Count; i++)
            {
                if (headerColumns[i] != null)
                {
                    stringBuilder.Append(headerColumns[i].ToString());
                }
            }

            stringBuilder.Append("</table:table-header-columns>");
        }

        if (tableColumns.Count > 0)
        {
            stringBuilder.Append("<table:table-columns>");

            for (int i = 0; i < tableColumns.Count; i++)
            {
                if (tableColumns[i] != null)
                {
                    stringBuilder.Append(tableColumns[i].ToString());
                }
            }

            stringBuilder.Append("</table:table-columns>");
        }

        for (int i = 0; i < columns.Count; i++)
        {
            if (columns[i] != null)
            {
                stringBuilder.Append(columns[i].ToString());
            }
        }

        if (CanUseRowBlocks())
        {
            // serialize each original row block in order
            foreach (RowBlock block in rowBlocks)
            {
                // Skips blocks with no rows, such as one parsed from an empty wrapper, so no empty
                // wrapper element is written.
                if (block.Rows.Count == 0)
                {
                    continue;
                }

                // Plain blocks get no wrapper. Their rows are written directly between the
                // surrounding blocks, in source order.
                if (block.Kind == RowBlock.Header)
                {
                    stringBuilder.Append("<table:table-header-rows>");
                }
                else if (block.Kind == RowBlock.TableRows)
                {
                    stringBuilder.Append("<table:table-rows>");
                }

                foreach (Row row in block.Rows)
                {
                    if (row != null)
                    {
                        stringBuilder.Append(row.ToString());
                    }
                }

                if (block.Kind == RowBlock.Header)
                {
                    stringBuilder.Append("</table:table-header-rows>");
                }
                else if (block.Kind == RowBlock.TableRows)
                {
                    stringBuilder.Append("</table:table-rows>");
                }
            }
        }
        else
        {
            if (headerRows.Count > 0)
            {
                stringBuilder.Append("<table:table-header-rows>");

                for (int i = 0; i < headerRows.Count; i++)
                {
                    if (headerRows[i] != null)
                    {
                        stringBuilder.Append(headerRows[i].ToString());
                    }
                }

                stringBuilder.Append("</table:table-header-rows>");
            }

            if (tableRows.Count > 0)
            {
                stringBuilder.Append("<table:table-rows>");

                for (int i = 0; i < tableRows.Count; i++)
                {
                    if (tableRows[i] != null)
                    {
                        stringBuilder.Append(tableRows[i].ToString());
                    }
                }

                stringBuilder.Append("</table:table-rows>");
            }

            // Counts only the non-null plain rows written.
            int rowsCount = 0;

            for (int i = 0; i < rows.Count; i++)
            {
                if (rows[i] != null)
                {
                    stringBuilder.Append(rows[i].ToString());
                    rowsCount++;
                }
            }

            // With no rows of any kind, one new empty Row is written so the table element still
            // holds a row.
            if (rowsCount == 0 && headerRows.Count == 0 && tableRows.Count == 0)
            {
                stringBuilder.Append(new Row().ToString());
            }
        }

        // Entries are written in list order. An empty list still gives an empty wrapper when the
        // source had one.
        if (namedElementsPresent || namedElements.Count > 0)
        {
            stringBuilder.Append("<table:named-expressions>");

            for (int i = 0; i < namedElements.Count; i++)
            {
                stringBuilder.Append(namedElements[i].ToString());
            }

            stringBuilder.Append("</table:named-expressions>");
        }

        if (conditionalFormatsXml != null)
        {
            stringBuilder.Append(conditionalFormatsXml);
        }

        stringBuilder.Append("</table:table>");
        return stringBuilder.ToString();
    }

    /// <summary>
    /// True when the original block structure still represents all current rows.
    /// If a caller added rows directly to HeaderRows/TableRows/Rows after parsing, the block
    /// structure is stale and we fall back to the three-list serialization.
    /// </summary>
    private bool CanUseRowBlocks()
    {
        // A table built in code has no blocks, so it always uses the three-list path.
        if (rowBlocks.Count == 0)
        {
            return false;
        }

        int total = 0;

        foreach (RowBlock block in rowBlocks)
        {
            total += block.Rows.Count;
        }

        // For example, blocks holding 5 rows and lists holding 5 pass. If a caller adds a row
        // through Rows, or through the cell setter padding rows, the lists total 6 and the block
        // order is dropped.
        return total == headerRows.Count + tableRows.Count + rows.Count;
    }

    /// <summary>
    /// Returns a new list holding the same Row objects. The order is as in the source while the
    /// blocks match, and otherwise header, grouped, then plain.
    /// </summary>
    public IList<Row> GetAllRows()
    {
        IList<Row> allRows = new List<Row>();

        if (CanUseRowBlocks())
        {
            foreach (RowBlock block in rowBlocks)
            {
                foreach (Row row in block.Rows)
                {
                    allRows.Add(row);
                }
            }

            return allRows;
        }

        foreach (Row row in headerRows)
        {
            allRows.Add(row);
        }

        foreach (Row row in tableRows)
        {
            allRows.Add(row);
        }

        foreach (Row row in rows)
        {
            allRows.Add(row);
        }

        return allRows;
    }

    /// <summary>
    /// The row and column properties return the live lists. Rows added here are included in output,
    /// but a change in count turns off block-ordered serialisation.
    /// </summary>
    public IList<Row> HeaderRows
    {
        get { return headerRows; }
    }

    public IList<Row> TableRows
    {
        get { return tableRows; }
    }

    public IList<Row> Rows
    {
        get { return rows; }
    }

    public IList<Column> HeaderColumns
    {
        get { return headerColumns; }
    }

    public IList<Column> TableColumns
    {
        get { return tableColumns; }
    }

    public IList<Column> Columns
    {
        get { return columns; }
    }

    public OfficeForms Forms
    {
        get { return forms; }
        set { forms = value; }
    }

    public Scenario Scenario
    {
        get { return scenario; }
        set { scenario = value; }
    }

    public string Name
    {
        get { return name; }
        set { name = value; }
    }

    public string Style
    {
        get { return style; }
        set { style = value; }
    }

    public string PrintRanges
    {
        get { return printRanges; }
        set { printRanges = value; }
    }

    public bool IsProtected
    {
        get { return isProtected; }
        set { isProtected = value; }
    }

    public bool IsPrintable
    {
        get { return isPrintable; }
        set { isPrintable = value; }
    }

    /// <summary>
    /// Reads an unset value as false. Any assignment makes the value non-null, so setting false
    /// later writes is-sub-table="false".
    /// </summary>
    public bool IsSubtable
    {
        get { return isSubtable == true; }
        set { isSubtable = value; }
    }

    /// <summary>
    /// Both indices are 1-based and address only the plain rows list, so [1,1] is rows[0], cell 0.
    /// The getter relies on the row existing, while the setter first adds empty rows.
    /// </summary>
    public Cell this[int column, int row]
    {
        get
        {
            return rows[row - 1][column - 1];
        }

        set
        {
            // With 2 rows and row 5, rows at indices 2, 3 and 4 are added, and the cell is then
            // set on rows[4]. These new rows get no block.
            if (rows.Count < row)
            {
                for (int i = rows.Count; i < row; i++)
                {
                    Row internalRow = new Row();
                    rows.Add(internalRow);
                }
            }

            rows[row - 1][column - 1] = value;
        }
    }

    /// <summary>
    /// The column letter is converted by Util.ConvertColumnIndex and passed to the numeric indexer,
    /// which treats it as 1-based.
    /// </summary>
    public Cell this[string column, int row]
    {
        get
        {
            int columnIndex = Util.ConvertColumnIndex(column);
            return this[columnIndex, row];
        }

        set
        {
            int columnIndex = Util.ConvertColumnIndex(column);
            this[columnIndex, row] = value;
        }
    }

    /// <summary>
    /// Parses the position string into a CellPosition and uses its column index and row with the
    /// numeric indexer.
    /// </summary>
    public Cell this[string position]
    {
        get
        {
            CellPosition internalPosition = new CellPosition(position);
            return this[internalPosition.ColumnIndex, internalPosition.Row];
        }

        set
        {
            CellPosition internalPosition = new CellPosition(position);
            this[internalPosition.ColumnIndex, internalPosition.Row] = value;
        }
    }

    public Cell this[CellPosition position]
    {
        get
        {
            return this[position.ColumnIndex, position.Row];
        }

        set
        {
            this[position.ColumnIndex, position.Row] = value;
        }
    }

    /// <summary>
    /// Live list; ToString skips null entries and wraps the rest in table:shapes only when the list
    /// is not empty.
    /// </summary>
    public IList<Shape> Shapes
    {
        get { return shapes; }
    }

    /// <summary>
    /// Ordered block of original XML rows for serialization.
    /// Rows are grouped by the wrapping element in which each block appeared in the source document.
    /// </summary>
    internal sealed class RowBlock
    {
        /// <summary>
        /// Kind values: Plain rows are written bare, while Header and TableRows rows are wrapped in
        /// table-header-rows and table-rows.
        /// </summary>
        internal const int Plain = 0;
        internal const int Header = 1;
        internal const int TableRows = 2;

        internal int Kind;
        /// <summary>
        /// Holds the same Row objects as the owning table's row list for this kind, so editing a
        /// row through either one changes both.
        /// </summary>
        internal IList<Row> Rows = new List<Row>();

        internal RowBlock(int kind)
        {
            Kind = kind;
        }
    }
}
