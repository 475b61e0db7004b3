/*
 * Models one DrawingML table row, the a:tr element: its h attribute as a Unit, its a:tc children
 * as a list of Cell objects in document order, and an optional extension list. The reader
 * constructor fills these while walking to the closing tr tag. Clone copies each cell, the height
 * and the list through their own Clone methods. ToString writes them back as XML, with the cells
 * in list order.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Drawing.Tables
{
	/// <summary>
	/// Represents a table row element (§21.1.3.11).
	/// </summary>
	public class Row
	{
		private Unit height;
		private ExtensionList extensionList;
		/// <summary>
		/// Exposed directly through Cells, so callers add, remove or reorder cells in place; the
		/// list order is the order ToString writes them.
		/// </summary>
		IList<Cell> cells=new List<Cell>();

		/// <summary>
		/// Initializes new instance of Row class.
		/// </summary>
		public Row()
		{

		}

        internal Row(InternalXmlReader reader)
		{
			Parse(reader);
		}

        /// <summary>
        /// The reader must start on the a:tr start tag so that GetAttribute sees its h attribute.
        /// </summary>
        private void Parse(InternalXmlReader reader)
		{
			string elementName = "tr";

			string stringHeight=reader.XmlReader.GetAttribute("h");

			if(stringHeight!=null && stringHeight.Length>0)
			{
				height = new Unit(stringHeight);
			}

            while (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.DrawingML
					&& (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
                // Each tc start element adds a new Cell, so cells accumulate, whereas a second
                // extLst replaces the first.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tc" && reader.XmlReader.NamespaceURI == Namespace.DrawingML)
				{
                    Cell cell = new Cell(reader);
					cells.Add(cell);
				}
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.DrawingML && reader.XmlReader.IsStartElement())
				{
                    extensionList =new ExtensionList(reader);
				}
                reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Creates a deep copy of this Row.
		/// </summary>
		/// <returns>A deep copy of this Row</returns>
		public Row Clone()
		{
			Row tempRow=new Row();

			foreach(Cell cell in cells)
			{
				tempRow.cells.Add(cell.Clone());
			}

            if(height!=null)
			{
				tempRow.height=height.Clone();
			}

            if (extensionList != null)
			{
				tempRow.extensionList = extensionList.Clone();
            }

            return tempRow;
		}

        public override string ToString()
        {
			// A null height still writes the attribute, as h="0"; a set height is converted with
			// ToEnglishMetricUnit before writing.
			string stringHeight = this.height!=null? this.height.ToEnglishMetricUnit().ToString() : "0";

			string stringH = " h=\"" + stringHeight + "\"";

            string stringXml = "<a:tr" + stringH + ">";

			for(int i=0; i<cells.Count; i++)
			{
				// Null entries, which the public list accepts, are skipped rather than written.
				if(cells[i]!=null)
				{
                    stringXml += cells[i].ToString();
				}
			}

			if(extensionList!=null)
			{
				stringXml += extensionList.ToXml("a:extLst");
			}

			stringXml+="</a:tr>";
			return stringXml;			
		}

		/// <summary>
		/// Gets a collection of Cell objects.
		/// </summary>
		public IList<Cell> Cells
		{
			get{return cells;}
		}

		/// <summary>
		/// Gets or sets height.
		/// </summary>
		public Unit Height
		{
			get{return height;}
			set{height=value;}
		}

		/// <summary>
		/// Gets or sets extension list.
		/// </summary>
		public ExtensionList ExtensionList
		{
			get{return extensionList;}
			set{extensionList=value;}
		}
	}
}
