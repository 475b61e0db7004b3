using System.Xml;
using System.Collections.Generic;
using System.Text;
using Independentsoft.Office.Odf.Styles;
using Independentsoft.Office.Odf.Drawing;
using Independentsoft.Office.Odf.Forms;

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Represents a table in a text document.
	/// </summary>
	public class Table : ITextContent, IIndexContent, IContentElement, ICellContent, IHeaderFooterContent
	{
		IList<Row> headerRows = new List<Row>();
		IList<Row> tableRows = new List<Row>();
		IList<Row> rows = new List<Row>();

		IList<Column> headerColumns = new List<Column>();
		IList<Column> tableColumns = new List<Column>();
		IList<Column> columns = new List<Column>();

		IList<Shape> shapes = new List<Shape>();

		OfficeForms officeForms;
		Scenario scenario;
		string name;
		bool isProtected = false;
		bool isPrintable = false;
		bool isSubtable = false;
		string printRanges;
		string style;

		IContentElement parent;

		/// <summary>
		/// Initializes a new instance of the Table class.
		/// </summary>
		public Table()
		{
		}

		/// <summary>
		/// Initializes a new instance of the Table class.
		/// </summary>
		/// <param name="name">The display name for a table.</param>
		public Table(string name)
		{
			this.name = name;
		}

		internal Table(Document document)
		{
			Load(document);
		}

		/// <summary>
		/// Reads a table element from the document's current reader position and stops on the
		/// table's end tag, or on the table tag itself when it is empty. Attributes are read before
		/// the reader moves, so they come from the table element.
		/// </summary>
		private void Load(Document document)
		{
			name = document.xmlReader.GetAttribute(OdfConstants.TableName, OdfConstants.TableNamespace);
			printRanges = document.xmlReader.GetAttribute(OdfConstants.TablePrintRanges, OdfConstants.TableNamespace);
			style = document.xmlReader.GetAttribute(OdfConstants.TableStyleName, OdfConstants.TableNamespace);

			string protectedString = document.xmlReader.GetAttribute(OdfConstants.TableProtected, OdfConstants.TableNamespace);
			string printable = document.xmlReader.GetAttribute(OdfConstants.TablePrintable, OdfConstants.TableNamespace);
			string subtable = document.xmlReader.GetAttribute(OdfConstants.TableIsSubTable, OdfConstants.TableNamespace);

			// Missing or empty flag attributes leave the default of false; only a non-empty value
			// is converted.
			if (protectedString != null && protectedString.Length > 0)
			{
				isProtected = OdfConvert.ToBoolean(protectedString);
			}

			if (printable != null && printable.Length > 0)
			{
				isPrintable = OdfConvert.ToBoolean(printable);
			}

			if (subtable != null && subtable.Length > 0)
			{
				isSubtable = OdfConvert.ToBoolean(subtable);
			}

			// Each pass handles the node the reader is on, then checks for the table end before
			// reading on. Child constructors are handed the shared reader and advance it
			// themselves.
			while (true)
			{
				// Rows under the header-rows container are collected separately and marked as
				// header rows.
				if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == OdfConstants.TableHeaderRows && document.xmlReader.NamespaceURI == OdfConstants.TableNamespace)
				{
					while (true)
					{
						if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == OdfConstants.TableRow && document.xmlReader.NamespaceURI == OdfConstants.TableNamespace)
						{
							Row row = new Row(document);
							row.IsHeader = true;
							headerRows.Add(row);
						}
						else if (document.xmlReader.LocalName == OdfConstants.TableHeaderRows && document.xmlReader.NamespaceURI == OdfConstants.TableNamespace && (document.xmlReader.NodeType == XmlNodeType.EndElement || document.xmlReader.IsEmptyElement))
						{
							break;
						}

						document.xmlReader.Read();
					}
				}
				else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == OdfConstants.TableHeaderRow && document.xmlReader.NamespaceURI == OdfConstants.TableNamespace)
				{
					while (true)
					{
						if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == OdfConstants.TableRow && document.xmlReader.NamespaceURI == OdfConstants.TableNamespace)
						{
							Row row = new Row(document);
							tableRows.Add(row);
						}
						else if (document.xmlReader.LocalName == OdfConstants.TableHeaderRow && document.xmlReader.NamespaceURI == OdfConstants.TableNamespace && (document.xmlReader.NodeType == XmlNodeType.EndElement || document.xmlReader.IsEmptyElement))
						{
							break;
						}

						document.xmlReader.Read();
					}
				}
				else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == OdfConstants.TableRow && document.xmlReader.NamespaceURI == OdfConstants.TableNamespace)
				{
					// A plain row with a repeat count from 2 to 256 is expanded into that many
					// separate entries, so cell indexing sees every repeated row. For example, a
					// repeat count of 3 gives the parsed row plus two clones, three entries in
					// all.
					Row row = new Row(document);

					int count = row.NumberOfRepeatedRows;
					if (count > 1 && count < 257)
					{
						// The repeat count is cleared before cloning so neither the first row nor
						// its copies carry it, and each entry stands for exactly one row.
						row.NumberOfRepeatedRows = 0; //		the first line is parsed generally
						rows.Add(row);

						for (int i = 1; i < count; i++)
						{
							rows.Add(row.Clone());
						}
					}
					else
					{
						rows.Add(row);
					}
				}
				else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == OdfConstants.TableHeaderColumns && document.xmlReader.NamespaceURI == OdfConstants.TableNamespace)
				{
					while (true)
					{
						if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == OdfConstants.TableColumn && document.xmlReader.NamespaceURI == OdfConstants.TableNamespace)
						{
							Column column = new Column(document);
							headerColumns.Add(column);
						}
						else if (document.xmlReader.LocalName == OdfConstants.TableHeaderColumns && document.xmlReader.NamespaceURI == OdfConstants.TableNamespace && (document.xmlReader.NodeType == XmlNodeType.EndElement || document.xmlReader.IsEmptyElement))
						{
							break;
						}

						document.xmlReader.Read();
					}
				}
				else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == OdfConstants.TableColumns && document.xmlReader.NamespaceURI == OdfConstants.TableNamespace)
				{
					while (true)
					{
						if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == OdfConstants.TableColumn && document.xmlReader.NamespaceURI == OdfConstants.TableNamespace)
						{
							Column column = new Column(document);
							tableColumns.Add(column);
						}
						else if (document.xmlReader.LocalName == OdfConstants.TableColumns && document.xmlReader.NamespaceURI == OdfConstants.TableNamespace && (document.xmlReader.NodeType == XmlNodeType.EndElement || document.xmlReader.IsEmptyElement))
						{
							break;
						}

						document.xmlReader.Read();
					}
				}
				else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == OdfConstants.TableColumn && document.xmlReader.NamespaceURI == OdfConstants.TableNamespace)
				{
					Column column = new Column(document);
					columns.Add(column);
				}
				else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == OdfConstants.TableScenario && document.xmlReader.NamespaceURI == OdfConstants.TableNamespace)
				{
					// Only one scenario and one forms element are kept. A later one replaces an
					// earlier one.
					scenario = new Scenario(document);
				}
				else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == OdfConstants.OfficeForms && document.xmlReader.NamespaceURI == OdfConstants.OfficeNamespace)
				{
					officeForms = new OfficeForms(document);
				}
				else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == OdfConstants.TableShapes && document.xmlReader.NamespaceURI == OdfConstants.TableNamespace)
				{
					// Every recognised drawing element inside the shapes container becomes a
					// Shape. Elements of any other kind are passed over by the read at the bottom
					// of the loop.
					while (true)
					{
						if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == OdfConstants.DrawFrame && document.xmlReader.NamespaceURI == OdfConstants.DrawNamespace)
						{ 
							Frame frame = new Frame(document);
							shapes.Add(frame);
						}
						else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == OdfConstants.DrawRect && document.xmlReader.NamespaceURI == OdfConstants.DrawNamespace)
						{
							Rectangle rectangle = new Rectangle(document);
							shapes.Add(rectangle);
						}
						else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == OdfConstants.DrawLine && document.xmlReader.NamespaceURI == OdfConstants.DrawNamespace)
						{
							Line line = new Line(document);
							shapes.Add(line);
						}
						else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == OdfConstants.DrawPolyline && document.xmlReader.NamespaceURI == OdfConstants.DrawNamespace)
						{
							Polyline polyline = new Polyline(document);
							shapes.Add(polyline);
						}
						else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == OdfConstants.DrawPolygon && document.xmlReader.NamespaceURI == OdfConstants.DrawNamespace)
						{
							Polygon polygon = new Polygon(document);
							shapes.Add(polygon);
						}
						else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == OdfConstants.DrawRegularPolygon && document.xmlReader.NamespaceURI == OdfConstants.DrawNamespace)
						{
							RegularPolygon regularPolygon = new RegularPolygon(document);
							shapes.Add(regularPolygon);
						}
						else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == OdfConstants.DrawPath && document.xmlReader.NamespaceURI == OdfConstants.DrawNamespace)
						{
							Path path = new Path(document);
							shapes.Add(path);
						}
						else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == OdfConstants.DrawCircle && document.xmlReader.NamespaceURI == OdfConstants.DrawNamespace)
						{
							Circle circle = new Circle(document);
							shapes.Add(circle);
						}
						else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == OdfConstants.DrawEllipse && document.xmlReader.NamespaceURI == OdfConstants.DrawNamespace)
						{
							Ellipse ellipse = new Ellipse(document);
							shapes.Add(ellipse);
						}
						else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == OdfConstants.DrawConnector && document.xmlReader.NamespaceURI == OdfConstants.DrawNamespace)
						{
							Connector connector = new Connector(document);
							shapes.Add(connector);
						}
						else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == OdfConstants.DrawCaption && document.xmlReader.NamespaceURI == OdfConstants.DrawNamespace)
						{
							Caption caption = new Caption(document);
							shapes.Add(caption);
						}
						else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == OdfConstants.DrawMeasure && document.xmlReader.NamespaceURI == OdfConstants.DrawNamespace)
						{
							Measure measure = new Measure(document);
							shapes.Add(measure);
						}
						else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == OdfConstants.DrawControl && document.xmlReader.NamespaceURI == OdfConstants.DrawNamespace)
						{
							Control control = new Control(document);
							shapes.Add(control);
						}
						else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == OdfConstants.DrawPageThumbnail && document.xmlReader.NamespaceURI == OdfConstants.DrawNamespace)
						{
							PageThumbnail pageThumbnail = new PageThumbnail(document);
							shapes.Add(pageThumbnail);
						}
						else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == OdfConstants.DrawGroup && document.xmlReader.NamespaceURI == OdfConstants.DrawNamespace)
						{
							Group group = new Group(document);
							shapes.Add(group);
						}

						// This end check runs after the element checks without an else, so it also
						// ends the loop at once when the shapes container is empty.
						if (document.xmlReader.LocalName == OdfConstants.TableShapes && document.xmlReader.NamespaceURI == OdfConstants.TableNamespace && (document.xmlReader.NodeType == XmlNodeType.EndElement || document.xmlReader.IsEmptyElement))
						{
							break;
						}

						document.xmlReader.Read();
					}
				}
				
				// Reached after every branch. The table is done only at its own end tag or when
				// the table element is self-closing.
				if (document.xmlReader.LocalName == OdfConstants.Table  && document.xmlReader.NamespaceURI == OdfConstants.TableNamespace && (document.xmlReader.NodeType == XmlNodeType.EndElement || document.xmlReader.IsEmptyElement))
				{
					break;
				}

				document.xmlReader.Read();
			}
		}

		/// <summary>
		/// Gets header rows of a table.
		/// </summary>
		public IList<Row> HeaderRows
		{
			get { return headerRows; }
		}

		/// <summary>
		/// Gets rows of the table which are not table header rows.
		/// </summary>
		public IList<Row> TableRows
		{
			get { return tableRows; }
		}

		/// <summary>
		/// Gets all rows of a table including header rows.
		/// </summary>
		public IList<Row> Rows
		{
			get { return rows; }
		}

		/// <summary>
		/// Gets header columns of a table.
		/// </summary>
		public IList<Column> HeaderColumns
		{
			get { return headerColumns; }
		}

		/// <summary>
		/// Gets columns of the table which are not table header columns.
		/// </summary>
		public IList<Column> TableColumns
		{
			get { return tableColumns; }
		}

		/// <summary>
		/// Gets all columns of a table including header columns.
		/// </summary>
		public IList<Column> Columns
		{
			get { return columns; }
		}

		/// <summary>
		/// Gets or sets overall settings of form controls in the table.
		/// </summary>
		public OfficeForms Forms
		{
			get { return officeForms; }
			set { officeForms = value; }
		}

		/// <summary>
		/// Gets or sets settings of the scenario.
		/// </summary>
		public Scenario Scenario
		{
			get { return scenario; }
			set { scenario = value; }
		}

		/// <summary>
		/// Gets or sets the display name.
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Gets or sets the table style.
		/// </summary>
		public string Style
		{
			get { return style; }
			set { style = value; }
		}

		/// <summary>
		/// Gets or sets the print ranges of a table.
		/// </summary>
		public string PrintRanges
		{
			get { return printRanges; }
			set { printRanges = value; }
		}

		/// <summary>
		/// Gets or sets a value that indicates whether the table is protected.
		/// </summary>
		public bool IsProtected
		{
			get { return isProtected; }
			set { isProtected = value; }
		}

		/// <summary>
		/// Gets or sets a value that indicates whether the table is printable.
		/// </summary>
		public bool IsPrintable
		{
			get { return isPrintable; }
			set { isPrintable = value; }
		}

		/// <summary>
		/// Gets or sets a value that indicates whether the table is a subtable.
		/// </summary>
		public bool IsSubtable
		{
			get { return isSubtable; }
			set { isSubtable = value; }
		}

		/// <summary>
		/// Returns a cell expressed as a pair of column and row indexes.
		/// Column and row indexes are 1-based, so A1 has column 1 and row 1.
		/// </summary>
		/// <param name="column">The cell's column</param>
		/// <param name="row">The cell's row</param>
		public Cell this[int column, int row]
		{
			// Indexes are 1-based, so the getter subtracts one from each. A row number beyond the
			// loaded rows, or below 1, is not padded here and goes straight to the list.
			get
			{
				return rows[row - 1][column - 1];
			}
			set
			{
				// Pads with empty rows up to the requested row so the assignment has a row to land
				// in. For example, with 2 rows and row 5 requested, rows 3, 4 and 5 are added.
				for (int i = rows.Count; i < row; i++)
				{
					rows.Add(new Row());
				}

				rows[row - 1][column - 1] = value;
			}
		}

		/// <summary>
		/// Returns a cell expressed as a pair of column and row indexes.
		/// Column and row indexes are 1-based, so A1 has column 1 and row 1.
		/// </summary>
		/// <param name="column">The cell's column</param>
		/// <param name="row">The cell's row</param>
		public Cell this[string column, int row]
		{
			get
			{
				// The column letters are turned into a 1-based index, so they share the numeric
				// indexer's bounds and padding rules.
				int index = OdfConvert.ToColumnIndex(column);
				return this[index, row];
			}
			set
			{
				int index = OdfConvert.ToColumnIndex(column);
				this[index, row] = value;
			}
		}

		/// <summary>
		/// Returns a cell expressed as a pair of column and row indexes.
		/// Column and row indexes are 1-based, so A1 has column 1 and row 1.
		/// </summary>
		/// <param name="position">The cell position</param>
		public Cell this[string position]
		{
			get
			{
				// The address is parsed on every access. Both getter and setter defer to the
				// numeric indexer.
				CellPosition cellPosition = new CellPosition(position);
				return this[cellPosition.ColumnIndex, cellPosition.Row];
			}
			set
			{
				CellPosition cellPosition = new CellPosition(position);
				this[cellPosition.ColumnIndex, cellPosition.Row] = value;
			}
		}

		/// <summary>
		/// Returns a cell expressed as a pair of column and row indexes.
		/// Column and row indexes are 1-based, so A1 has column 1 and row 1.
		/// </summary>
		/// <param name="position">The cell position</param>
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
		/// Gets shapes of the table.
		/// </summary>
		public IList<Shape> Shapes
		{
			get { return shapes; }
		}

		/// <summary>
		/// Returns contained content elements and content elements of each text content element contained.
		/// That means it makes flat tree and it retrun list of content elements.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> contentElements = new List<IContentElement>();

			List<Row> allRows = new List<Row>(headerRows);
			allRows.AddRange(tableRows);
			allRows.AddRange(rows);

			foreach (Row row in allRows)
			{
				IContentElement contentElement = row;
				// Each row's parent is set to this table on every call, so the parents are correct
				// even for rows added after loading.
				contentElement.SetParent(this);
				contentElements.Add(contentElement);

				foreach (IContentElement element in contentElement.GetContentElements())
				{
					contentElements.Add(element);
				}
			}

			if (officeForms != null)
			{
				contentElements.Add(officeForms);

				foreach (IContentElement element in officeForms.GetContentElements())
				{
					contentElements.Add(element);
				}
			}

			return contentElements;
		}

		/// <summary>
		/// Returns a parrent content element.
		/// </summary>
		public IContentElement GetParent()
		{
			return parent;
		}

		/// <summary>
		/// Sets a parrent content element.
		/// </summary>
		/// <param name="parent">A parrent content element.</param>
		void IContentElement.SetParent(IContentElement parent)
		{      
			this.parent = parent;
		}
		
		/// <summary>
		/// Clones the table.
		/// </summary>
		/// <returns>Returns a copy of the table.</returns>
		public Table Clone()
		{
			Table clone = new Table();

			foreach (Column column in columns)
			{
				clone.columns.Add(column.Clone());
			}

			foreach (Column column in tableColumns)
			{
				clone.tableColumns.Add(column.Clone());
			}

			foreach (Column column in headerColumns)
			{
				clone.headerColumns.Add(column.Clone());
			}

			if (officeForms != null)
			{
				clone.officeForms = officeForms.Clone();
			}

			clone.isPrintable = isPrintable;
			clone.isProtected = isProtected;
			clone.isSubtable = isSubtable;

			clone.name = name;
			clone.printRanges = printRanges;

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

			if (scenario != null)
			{
				clone.scenario = scenario.Clone();
			}

			clone.style = style;

			foreach (Shape shape in shapes)
			{
				// Shapes are copied through CloneShape so each concrete shape type makes its own
				// copy.
				clone.shapes.Add(shape.CloneShape());
			}

			return clone;
		}

		/// <summary>
		/// Clones the table.
		/// </summary>
		/// <returns>Returns a copy of the table.</returns>
		ITextContent ITextContent.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Clones the table.
		/// </summary>
		/// <returns>Returns a copy of the table.</returns>
		ICellContent ICellContent.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Clones the table.
		/// </summary>
		/// <returns>Returns a copy of the table.</returns>
		IHeaderFooterContent IHeaderFooterContent.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Clones the table.
		/// </summary>
		/// <returns>Returns a copy of the table.</returns>
		IIndexContent IIndexContent.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Converts the value of this instance to its equivalent string representation.
		/// </summary>
		/// <returns>The string representation of the value of this instance, consisting of a sequence of XML tags.</returns>
		public override string ToString()
		{
			string xmlTag = "";
			if (name != null)
			{
				xmlTag = xmlTag + " " + OdfConstants.TableName + " =\"" + OdfConvert.ToXmlString(name) + "\"";
			}

			if (style != null)
			{
				xmlTag = xmlTag + " " + OdfConstants.TableStyleName + " =\"" + OdfConvert.ToXmlString(style) + "\"";
			}

			if (isProtected == true)
			{
				xmlTag = xmlTag + " " + OdfConstants.TableProtected + " =\"true\"";
			}

			if (isPrintable == true)
			{
				xmlTag = xmlTag + " " + OdfConstants.TablePrintable + " =\"true\"";
			}

			if (isSubtable == true)
			{
				xmlTag = xmlTag + " " + OdfConstants.TableIsSubTable + " =\"true\"";
			}

			if (printRanges != null)
			{
				xmlTag = xmlTag + " " + OdfConstants.TablePrintRanges + " =\"" + OdfConvert.ToXmlString(printRanges) + "\"";
			}

			// The initial capacity only sizes the buffer and does not limit the output.
			StringBuilder builder = new StringBuilder(1024 * 16);

			builder.Append("<" + OdfConstants.Table + " " + OdfConstants.NamespaceTableSpecifier + " " + xmlTag + ">");

			if (officeForms != null)
			{
				builder.Append(officeForms.ToString());
			}

			if (scenario != null)
			{
				builder.Append(scenario.ToString());
			}

			// When there are no columns at all but the first row has cells, one column repeated
			// once per cell is added so the output declares its columns. The column stays in the
			// list, so later calls see a column and do not add another. For example, a first row
			// of 4 cells gives one column with a repeat count of 4.
			if (columns.Count == 0 && tableColumns.Count == 0 && headerColumns.Count == 0 && rows.Count > 0 && rows[0].Cells.Count > 0)
			{
				Column column = new Column();
				column.NumberOfRepeatedColumns = rows[0].Cells.Count;
				columns.Add(column);
			}

			// Output order is forms, scenario, header columns, column group, loose columns, header
			// rows, row group, plain rows and then shapes. This differs from the order in which
			// the parts were read.
			if (headerColumns.Count > 0)
			{
				builder.Append("<" + OdfConstants.TableHeaderColumns + ">");

				for (int i = 0; i < headerColumns.Count; i++)
				{
					// Null entries in any list are skipped rather than written.
					if (headerColumns[i] != null)
					{
						builder.Append(headerColumns[i].ToString());
					}
				}

				builder.Append("</" + OdfConstants.TableHeaderColumns + ">");
			}

			if (tableColumns.Count > 0)
			{
				builder.Append("<" + OdfConstants.TableColumns + ">");

				for (int i = 0; i < tableColumns.Count; i++)
				{
					if (tableColumns[i] != null)
					{
						builder.Append(tableColumns[i].ToString());
					}
				}

				builder.Append("</" + OdfConstants.TableColumns + ">");
			}

			for (int i = 0; i < columns.Count; i++)
			{
				if (columns[i] != null)
				{
					builder.Append(columns[i].ToString());
				}
			}

			if (headerRows.Count > 0)
			{
				builder.Append("<" + OdfConstants.TableHeaderRows + ">");

				for (int i = 0; i < headerRows.Count; i++)
				{
					if (headerRows[i] != null)
					{
						builder.Append(headerRows[i].ToString());
					}
				}

				builder.Append("</" + OdfConstants.TableHeaderRows + ">");
			}

			if (tableRows.Count > 0)
			{
				// tableRows are written back under the same container they were read from, so a
				// save after a load keeps them in place.
				builder.Append("<" + OdfConstants.TableHeaderRow + ">");

				for (int i = 0; i < tableRows.Count; i++)
				{
					if (tableRows[i] != null)
					{
						builder.Append(tableRows[i].ToString());
					}
				}

				builder.Append("</" + OdfConstants.TableHeaderRow + ">");
			}

			// Rows expanded from a repeat count at load time are written out one by one, each with
			// its repeat count cleared.
			for (int i = 0; i < rows.Count; i++)
			{
				if (rows[i] != null)
				{
					builder.Append(rows[i].ToString());
				}
			}
			
			if (shapes.Count > 0)
			{
				builder.Append("<" + OdfConstants.TableShapes + ">");

				for (int i = 0; i < shapes.Count; i++)
				{
					if (shapes[i] != null)
					{
						builder.Append(shapes[i].ToString());
					}
				}

				builder.Append("</" + OdfConstants.TableShapes + ">");
			}
			

			builder.Append("</" + OdfConstants.Table + ">");

			return builder.ToString();
		}
	}
}
