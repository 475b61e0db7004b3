using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Drawing.Tables
{
	/// <summary>
	/// Represents a element that defines an additional structure which specifies how a table’s effective grid is defined in terms of underlying table grid columns (see §21.1.3.14).
	/// </summary>
	public class TableGrid
	{
		IList<TableGridColumn> columns=new List<TableGridColumn>();

		/// <summary>
		/// Initializes new instance of TableGrid class.
		/// </summary>
		public TableGrid()
		{

		}

        internal TableGrid(InternalXmlReader reader)
		{
			Parse(reader);
		}

        /// <summary>
        /// gridCol is read inline here, not by a TableGridColumn constructor, so only the w
        /// attribute and an extLst child are picked up; any other child is skipped.
        /// </summary>
        private void Parse(InternalXmlReader reader)
		{
			string elementName = "tblGrid";
			
			while (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.DrawingML 
					&& (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "gridCol" && reader.XmlReader.NamespaceURI == Namespace.DrawingML)
				{
					TableGridColumn tableGridColumn=new TableGridColumn();
				
					string stringWidth=reader.XmlReader.GetAttribute("w");

					if(stringWidth!=null && stringWidth.Length>0)
					{
						tableGridColumn.Width=new Unit(stringWidth);
					}

					// A self-closing gridCol has no end tag, so the inner loop is only entered for
					// a non-empty element; otherwise it would search on into the next sibling.
					if(!reader.XmlReader.IsEmptyElement)
					{
						while(!(reader.XmlReader.LocalName=="gridCol" && reader.XmlReader.NamespaceURI==Namespace.DrawingML
							&& (reader.XmlReader.NodeType==XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
						{
                            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.DrawingML)
							{
                                tableGridColumn.ExtensionList = new ExtensionList(reader);
							}

							reader.XmlReader.Read();
						}
					}

					// Every gridCol is added, even one without w; that column then has a null
					// Width, and its ToString would throw.
					columns.Add(tableGridColumn);
				}
                reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Creates a deep copy of this TableGrid.
		/// </summary>
		/// <returns>A deep copy of this TableGrid</returns>
		public TableGrid Clone()
		{
			TableGrid tempTableGrid=new TableGrid();

			foreach(TableGridColumn tableGridColumn in columns)
			{
				tempTableGrid.columns.Add(tableGridColumn.Clone());
			}

			return tempTableGrid;
		}

        public override string ToString()
        {
            string stringXml = "<a:tblGrid>";

			for(int i=0; i<columns.Count; i++)
			{
				// Unlike the row and cell lists, there is no null check here, so a null column
				// added through Columns makes this loop throw.
				stringXml+=columns[i].ToString();
			}

			stringXml+="</a:tblGrid>";
			return stringXml;			
		}

		/// <summary>
		/// Gets a collection of TableGridColumn objects, representing columns of table.
		/// </summary>
		public IList<TableGridColumn> Columns
		{
			get{return columns;}
		}		
	}
}
