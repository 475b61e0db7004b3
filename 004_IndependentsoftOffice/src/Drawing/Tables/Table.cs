using System.Xml;
using System.Collections.Generic;
using Independentsoft.Office.Drawing.TableStyles;

namespace Independentsoft.Office.Drawing.Tables
{
	/// <summary>
	/// Represents a DrawingML table (§21.1.3.13).
	/// </summary>
	public class Table : GraphicObject
	{
		private TableGrid grid;
		IList<Row> rows=new List<Row>();
		TableProperties tableProperties=new TableProperties();

		/// <summary>
		/// Initializes new instance of Table class.
		/// </summary>
		public Table()
		{

		}

        internal Table(InternalXmlReader reader)
		{
			Parse(reader);
		}

        /// <summary>
        /// The children tblPr, tblGrid and tr are read in whatever order they appear. A second
        /// tblPr or tblGrid replaces the first, while every tr is appended.
        /// </summary>
        private void Parse(InternalXmlReader reader)
		{
			string elementName = "tbl";
			
			while (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.DrawingML 
					&& (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tblPr" && reader.XmlReader.NamespaceURI == Namespace.DrawingML)
				{
                    tableProperties = new TableProperties(reader);
				}
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tblGrid" && reader.XmlReader.NamespaceURI == Namespace.DrawingML)
				{
                    grid = new TableGrid(reader);
				}
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tr" && reader.XmlReader.NamespaceURI == Namespace.DrawingML)
				{
                    Row row = new Row(reader);
					rows.Add(row);
				}  
                reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Returns a collection of IContentElements that are children to this element.
		/// </summary>
		/// <returns>A collection of IContentElements that are children to this element</returns>
		public override IList<IContentElement> GetContentElements()
		{
			// Table cells are not reported as content elements, so this always returns a new empty
			// list.
			return new List<IContentElement>();
		}

		/// <summary>
		/// Creates a deep copy of this Table.
		/// </summary>
		/// <returns>A deep copy of this Table</returns>
		public Table Clone()
		{
			Table tempTable=new Table();

			foreach(Row row in rows)
			{
				tempTable.rows.Add(row.Clone());
			}

			if(grid!=null)
			{
				tempTable.grid=grid.Clone();
			}

			// No null check is needed because tableProperties is given a value when the table is
			// created and whenever one is parsed.
			tempTable.tableProperties=tableProperties.Clone();

			return tempTable;
		}

		internal override GraphicObject CloneGraphicObject()
		{
			return Clone();
		}	

        public override string ToString()
        {
            // The order tblPr, tblGrid, rows follows the sequence the tbl element expects, so the
            // order of these steps has to stay as it is.
            string stringXml = "<a:tbl>";

			string stringTableProperties=tableProperties.ToString();
			// An empty tblPr is left out of the output; for that check TableProperties.IsEmpty has
			// to recognise the exact string its own ToString returns.
			if(!TableProperties.IsEmpty(stringTableProperties))
			{
				stringXml+=stringTableProperties;
			}
			
			if(grid !=null)
			{
				stringXml+=grid.ToString();
			}

			for(int i=0; i<rows.Count; i++)
			{
				if(rows[i]!=null)
				{
					stringXml+=rows[i].ToString();
				}
			}

			stringXml+="</a:tbl>";
			return stringXml;			
		}

		/// <summary>
		/// Gets a collection of Row objects, representing rows of table.
		/// </summary>
		public IList<Row> Rows
		{
			get{return rows;}
		}

		/// <summary>
		/// Gets or sets TableGrid object, representing grid of table.
		/// </summary>
		public TableGrid Grid
		{
			get{return grid;}
			set{grid=value;}
		}		

		/// <summary>
		/// Gets or sets picture fill.
		/// </summary>
		public PictureFill PictureFill
		{
			get{return tableProperties.PictureFill;}
			set{tableProperties.PictureFill=value;}
		}

		/// <summary>
		/// Gets or sets gradient fill.
		/// </summary>
		public GradientFill GradientFill
		{
			get{return tableProperties.GradientFill;}
			set{tableProperties.GradientFill=value;}
		}

		/// <summary>
		/// Gets or sets group fill.
		/// </summary>
		public GroupFill GroupFill
		{
			get{return tableProperties.GroupFill;}
			set{tableProperties.GroupFill=value;}
		}

		/// <summary>
		/// Gets or sets no fill.
		/// </summary>
		public NoFill NoFill
		{
			get{return tableProperties.NoFill;}
			set{tableProperties.NoFill=value;}
		}

		/// <summary>
		/// Gets or sets pattern fill.
		/// </summary>
		public PatternFill PatternFill
		{
			get{return tableProperties.PatternFill;}
			set{tableProperties.PatternFill=value;}
		}

		/// <summary>
		/// Gets or sets solid fill.
		/// </summary>
		public SolidFill SolidFill
		{
			get{return tableProperties.SolidFill;}
			set{tableProperties.SolidFill=value;}
		}

		/// <summary>
		/// Gets or sets table style.
		/// </summary>
		public TableStyle Style
		{
			get{return tableProperties.Style;}
			set{tableProperties.Style=value;}
		}

		/// <summary>
		/// Gets or sets table style Id.
		/// </summary>
		public string StyleID
		{
			get{return tableProperties.StyleID;}
			set{tableProperties.StyleID=value;}
		}

		/// <summary>
		/// Gets or sets banded columns.
		/// </summary>
		public bool BandedColumns
		{
			get{return tableProperties.BandedColumns;}
			set{tableProperties.BandedColumns=value;}
		}

		/// <summary>
		/// Gets or sets banded rows.
		/// </summary>
		public bool BandedRows
		{
			get{return tableProperties.BandedRows;}
			set{tableProperties.BandedRows=value;}
		}

		/// <summary>
		/// Gets or sets first column.
		/// </summary>
		public bool FirstColumn
		{
			get{return tableProperties.FirstColumn;}
			set{tableProperties.FirstColumn=value;}
		}

		/// <summary>
		/// Gets or sets first row.
		/// </summary>
		public bool FirstRow
		{
			get{return tableProperties.FirstRow;}
			set{tableProperties.FirstRow=value;}
		}

		/// <summary>
		/// Gets or sets last column.
		/// </summary>
		public bool LastColumn
		{
			get{return tableProperties.LastColumn;}
			set{tableProperties.LastColumn=value;}
		}

		/// <summary>
		/// Gets or sets last row.
		/// </summary>
		public bool LastRow
		{
			get{return tableProperties.LastRow;}
			set{tableProperties.LastRow=value;}
		}

		/// <summary>
		/// Gets or sets right to left.
		/// </summary>
		public bool RightToLeft
		{
			get{return tableProperties.RightToLeft;}
			set{tableProperties.RightToLeft=value;}
		}	
	}
}
