/*
 * Holds the end position of a spreadsheet drawing anchor: a column index, a row index and optional
 * column and row offsets. The internal constructor fills these from a "to" element in the
 * spreadsheetDrawing namespace, and Clone copies them. ToString writes them back as an xdr:to
 * fragment, leaving out any column or row still at -1 and any null offset.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
	/// <summary>
	/// Specifies the ending position.
	/// </summary> 
	public class EndAnchorPoint
	{
		/// <summary>
		/// -1 means unset; ToString writes col and row only when the value is greater than -1.
		/// </summary>
		private int column = -1;
		private int row = -1;
        /// <summary>
        /// Null means no offset. ToString writes a non-null offset in English Metric Units.
        /// </summary>
        private Unit offsetX;
        private Unit offsetY;

		/// <summary>
		/// Creates a new instance of the EndAnchorPoint class.
		/// </summary>
		public EndAnchorPoint()
		{

		}

		internal EndAnchorPoint(OoxmlReader reader)
		{
            // An empty "to" element has no children and no end tag, so reading on would walk into
            // the content that follows it.
            if (reader.Reader.IsEmptyElement)
            {
                return;
            }
            bool contentRead = false;

            // ReadElementContentAsString already moves the reader past the element it reads, so
            // the next node is already current. The contentRead flag makes the loop test that node
            // before calling Read, which would otherwise skip it.
            while (contentRead || reader.Reader.Read())
            {
                contentRead = false;

                if (reader.Reader.NodeType == XmlNodeType.Element && reader.Reader.LocalName == "col" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    // Text such as "3" sets column to 3. Empty text leaves -1, and non-numeric
                    // text makes Int32.Parse throw.
                    string stringValue = reader.ReadElementContentAsString();
                    contentRead = true;

                    if (stringValue != null && stringValue.Length > 0)
                    {
                        column = Int32.Parse(stringValue);
                    }
                }
                else if (reader.Reader.LocalName == "row" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    if (reader.Reader.IsStartElement())
                    {
                        string stringValue = reader.ReadElementContentAsString();
                        contentRead = true;

                        if (stringValue != null && stringValue.Length > 0)
                        {
                            row = Int32.Parse(stringValue);
                        }
                    }
                }
                else if (reader.Reader.NodeType == XmlNodeType.Element && reader.Reader.LocalName == "colOff" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    string stringValue = reader.ReadElementContentAsString();
                    contentRead = true;

                    if (stringValue != null && stringValue.Length > 0)
                    {
                        offsetX = new Unit(stringValue);
                    }
                }
                else if (reader.Reader.NodeType == XmlNodeType.Element && reader.Reader.LocalName == "rowOff" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    string stringValue = reader.ReadElementContentAsString();
                    contentRead = true;

                    if (stringValue != null && stringValue.Length > 0)
                    {
                        offsetY = new Unit(stringValue);
                    }
                }

                // This check runs after every branch, so the end tag reached just after reading
                // the last child still stops the loop. The reader is then left on the closing "to"
                // tag.
                if (reader.Reader.NodeType == XmlNodeType.EndElement && reader.Reader.LocalName == "to" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Clone the end anchor point.
        /// </summary>
        /// <returns>The new instance of the end anchor point</returns>
        public EndAnchorPoint Clone()
        {
            // Column and row are plain ints. Each offset goes through Unit.Clone, and a null
            // offset stays null in the copy.
            EndAnchorPoint endAnchorPoint = new EndAnchorPoint();
            endAnchorPoint.column = column;
            endAnchorPoint.row = row;

            if (offsetX != null)
            {
                endAnchorPoint.offsetX = offsetX.Clone();
            }

            if (offsetY!= null)
            {
                endAnchorPoint.offsetY = offsetY.Clone();
            }

            return endAnchorPoint;
        }

        /// <summary>
        /// Converts the EndAnchorPoint to string.
        /// </summary>
        /// <returns>The string that contains the EndAnchorPoint.</returns>
        public override string ToString()
        {
            // Elements are written in the order col, colOff, row, rowOff. For example, column 2
            // and row 5 with no offsets give
            // "<xdr:to><xdr:col>2</xdr:col><xdr:row>5</xdr:row></xdr:to>".
            string stringValue = "<xdr:to>";

            if (column > -1)
            {
                stringValue += "<xdr:col>" + column.ToString() + "</xdr:col>";
            }

            if (offsetX != null)
            {
                // The offset is converted to English Metric Units whatever unit it was set in.
                stringValue += "<xdr:colOff>" + offsetX.ToEnglishMetricUnit().ToString() + "</xdr:colOff>";
            }

            if (row > -1)
            {
                stringValue += "<xdr:row>" + row.ToString() + "</xdr:row>";
            }

            if (offsetY != null)
            {
                stringValue += "<xdr:rowOff>" + offsetY.ToEnglishMetricUnit().ToString() + "</xdr:rowOff>";
            }

            stringValue += "</xdr:to>";

            return stringValue;
        }
        
        /// <summary>
        /// Gets or sets the column index.
        /// </summary>
        /// <value>The column index.</value>
        public int Column
		{
			get
			{
				return column;
			}
			// No range check is made; setting -1 or less makes ToString omit the col element.
			set
			{
				column = value;
			}
		}

		/// <summary>
		/// Gets or sets the row index.
		/// </summary>
		/// <value>The row index.</value>
		public int Row
		{
			get
			{
				return row;
			}
			set
			{
				row = value;
			}
		}

        /// <summary>
        /// Gets or sets the offset in the x coordinate.
        /// </summary>
        /// <value>The offset in the x coordinate.</value>
        public Unit ColumnOffset
        {
            get
            {
                return offsetX;
            }
            // Setting null makes ToString omit the colOff element.
            set
            {
                offsetX = value;
            }
        }

        /// <summary>
        /// Gets or sets the offset in the y coordinate.
        /// </summary>
        /// <value>The offset in the y coordinate.</value>
        public Unit RowOffset
        {
            get
            {
                return offsetY;
            }
            // Setting null makes ToString omit the rowOff element.
            set
            {
                offsetY = value;
            }
        }
    }
}
