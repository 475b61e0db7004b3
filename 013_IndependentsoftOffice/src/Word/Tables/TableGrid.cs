/*
 * Holds the column layout of a table, either read from WordprocessingML by a reader loop or built
 * in code through Columns. Parse collects each gridCol element in the W namespace and stops on the
 * closing or self-closing tblGrid. ToString joins each column's own markup without a surrounding
 * tblGrid element, so the caller must supply it.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word.Tables
{
    public class TableGrid
    {
        private IList<TableGridColumn> columns = new List<TableGridColumn>();

        public TableGrid()
        {            
        }

		internal TableGrid(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads forward node by node and leaves the reader on the tblGrid end node, or on the
		/// empty tblGrid itself, not past it.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			while(true)
			{
				if(reader.XmlReader.IsStartElement())
				{
					switch(reader.XmlReader.LocalName)
					{
						case "gridCol":
                            if(reader.XmlReader.NamespaceURI == Namespace.W)
                            {
                                TableGridColumn column = new TableGridColumn();

                                string val = reader.XmlReader.GetAttribute("w", Namespace.W);
                                // A missing or empty w attribute leaves Width null, but the column
                                // is still added and later written as a bare gridCol.
                                if(val != null && val.Length > 0)
                                {
                                    column.Width = new Unit(val);
                                }                               

                                columns.Add(column);
                            }
                           
						    break;
					}
				}

                if (reader.XmlReader.LocalName == "tblGrid" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    if(reader.XmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
			}
		}

        /// <summary>
        /// Deep copy: each column is cloned, so changing a width in the clone leaves the source
        /// unchanged.
        /// </summary>
        public TableGrid Clone()
		{
			TableGrid clone = new TableGrid();

			foreach(TableGridColumn column in columns)
			{
				clone.columns.Add(column.Clone());
			}

			return clone;
		}

		public override string ToString()
		{
			string outerXml = "";

			for(int i = 0; i < columns.Count; i++)
			{
				outerXml += columns[i].ToString();
			}

			outerXml += "";

			return outerXml;
		}

		public IList<TableGridColumn> Columns
		{
			get
			{
				return columns;
			}
		}
    }
}
