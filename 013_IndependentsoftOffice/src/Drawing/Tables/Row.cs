/*
 * Holds one DrawingML table row, the a:tr element, with an optional height, an ordered list of
 * cells and raw extension XML. The internal constructor reads from a reader positioned on a tr
 * start tag and collects each tc child as a Cell, in document order, until the tr end tag.
 * ToString rebuilds the element as a string, and Clone copies the cells and the height so the copy
 * shares neither with the source.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Drawing.Tables
{
	/// <summary>
	/// Represents row.
	/// </summary>
	public class Row
	{
		/// <summary>
		/// This same list is exposed through Cells, so callers add and remove cells directly; list
		/// order is output order.
		/// </summary>
		private System.Collections.Generic.IList<Cell> cells = new System.Collections.Generic.List<Cell>();
		/// <summary>
		/// Null means no h attribute is written.
		/// </summary>
		private Unit height;
        private string extensionListXml;

        /// <summary>
        /// Initializes a new instance of the Row class.
        /// </summary>
        public Row()
        {
        }

        internal Row(ReadXmlHelper reader)
        {
            Parse(reader);
        }

        private void Parse(ReadXmlHelper reader)
		{
            // Read while the reader is still on the tr start tag, before the loop moves it.
            string heightValue = reader.Reader.GetAttribute("h");

            if (!String.IsNullOrEmpty(heightValue))
			{
                height = new Unit(heightValue);
			}

            string startElementName = "tr";

            while (true)
            {
                // Each tc start tag becomes a Cell built from the shared reader.
                if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "tc" && reader.Reader.NamespaceURI == Namespace.DrawingMain)
                {
                    Cell item = new Cell(reader);
                    cells.Add(item);
                }
                else if (reader.Reader.LocalName == "extLst" && reader.Reader.NamespaceURI == Namespace.DrawingMain && reader.Reader.IsStartElement())
                {
                    if (reader.Reader.IsEmptyElement)
                    {
                        reader.Reader.Skip();
                        continue;
                    }

                    // ReadInnerXml moves past </a:extLst>, so continue avoids a Read() that would
                    // skip the next node.
                    extensionListXml = reader.Reader.ReadInnerXml();
                    continue;
                }

                // Ends on the tr end tag, or on the tr start tag itself when the row is
                // self-closing.
                if (reader.Reader.LocalName == startElementName && reader.Reader.NamespaceURI == Namespace.DrawingMain && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                reader.Reader.Read();
            }
        }

        public Row Clone()
        {
            Row copy = new Row();

            // Clone is called on every entry, so the list must hold no nulls when cloning;
            // ToString, by contrast, skips null entries.
            foreach (Cell item in cells)
            {
                copy.cells.Add(item.Clone());
            }

            if (height != null) 
            {
                copy.height = height.Clone();
            }

            copy.extensionListXml = extensionListXml;

            return copy;
        }

        public override string ToString()
        {
            string attributes = "";

            if (height != null)
            {
                // The height is written after conversion through ToEnglishMetricUnit, however it
                // was set.
                attributes = attributes + " h=\"" + height.ToEnglishMetricUnit().ToString() + "\"";
            }

            string resultString = "<a:tr" + attributes + ">";
            
            for (int i = 0; i < cells.Count; i++) 
            {
                if (cells[i] != null) 
                {
                    resultString += cells[i].ToString();
                }
            }

            if (extensionListXml != null)
            {
                resultString = resultString + "<a:extLst>" + extensionListXml + "</a:extLst>";
            }
            
            resultString += "</a:tr>";

            return resultString;
        }

        /// <summary>
        /// Gets or sets the extension list XML.
        /// </summary>
        public string ExtensionListXml
        {
            get { return extensionListXml; }
            set { extensionListXml = value; }
        }

		/// <summary>
		/// Gets the cells.
		/// </summary>
		public IList<Cell> Cells
		{
			get{return cells;}
		}

		/// <summary>
		/// Gets or sets the height.
		/// </summary>
		public Unit Height
		{
			get{return height;}
			set{height=value;}
		}

	}
}
