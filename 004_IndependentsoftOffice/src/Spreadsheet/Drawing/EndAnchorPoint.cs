/*
 * Describes the end cell anchor of a drawing object: a zero-based column and row plus optional
 * offsets within that cell. Parsing reads the col, row, colOff and rowOff children of a to
 * element, and Clone copies them. The ToString overloads write them back either as xdr:to or as an
 * unprefixed to element that declares the xdr prefix.
 */
using System;
using System.IO;
using Independentsoft.Office.Drawing;
using Stream = System.IO.Stream;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
    /// <summary>
    /// Represents the end anchor point.
    /// </summary>
    public class EndAnchorPoint
    {
        private Unit columnOffset;
        private Unit rowOffset;
        /// <summary>
        /// -1 marks an index that was never set, and ToString writes such a value as 0.
        /// </summary>
        private int column = -1;
        private int row = -1;

        public EndAnchorPoint()
        {
        }

        /// <summary>
        /// The one-argument form assumes the to element is in the spreadsheetDrawing namespace. The
        /// other lets a caller name the namespace that the closing to tag must have.
        /// </summary>
        internal EndAnchorPoint(InternalXmlReader reader)
        {
            Parse(reader, "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
        }

        internal EndAnchorPoint(InternalXmlReader reader, string startNamespace)
        {
            Parse(reader, startNamespace);
        }

        /// <summary>
        /// The children are always matched in the spreadsheetDrawing namespace, while the closing
        /// to tag is matched against startNamespace. Empty col or row text leaves the index at -1,
        /// and non-numeric text makes Int32.Parse throw FormatException. The loop ends on the to
        /// end tag, or at once for an empty to element.
        /// </summary>
        private void Parse(InternalXmlReader reader, string startNamespace)
        {
            string endElement = "to";

            while (true)
            {

                if (reader.XmlReader.LocalName == "col" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && reader.XmlReader.IsStartElement())
                {
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        column = Int32.Parse(value);
                    }
                }
                else if (reader.XmlReader.LocalName == "row" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && reader.XmlReader.IsStartElement())
                {
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        row = Int32.Parse(value);
                    }
                }
                else if (reader.XmlReader.LocalName == "colOff" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && reader.XmlReader.IsStartElement())
                {
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        columnOffset = new Unit(value);
                    }
                }
                else if (reader.XmlReader.LocalName == "rowOff" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && reader.XmlReader.IsStartElement())
                {
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        rowOffset = new Unit(value);
                    }
                }

                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == startNamespace && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a deep copy of the current endanchorpoint object.
        /// </summary>
        public EndAnchorPoint Clone()
        {
            // Indices are copied as plain values, and offsets are cloned only when set, so a null
            // offset stays null in the copy.
            EndAnchorPoint copy = new EndAnchorPoint();
            copy.column = column;
            copy.row = row;

            if (columnOffset != null)
            {
                copy.columnOffset = columnOffset.Clone();
            }
            
            if (rowOffset != null)
            {
                copy.rowOffset = rowOffset.Clone();
            }
            
            return copy;
        }

        public override string ToString()
        {
            return ToString("<xdr:to>", "</xdr:to>");
        }

        /// <summary>
        /// Used where the element must be written without the xdr prefix on its own tag. The
        /// namespace declaration lets the xdr-prefixed children still resolve.
        /// </summary>
        internal string ToMainNamespaceString()
        {
            return ToString("<to xmlns:xdr=\"http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing\">", "</to>");
        }

        /// <summary>
        /// Always writes all four children in the order col, colOff, row, rowOff. For example,
        /// column 2, row -1 and no offsets give
        /// &lt;xdr:col&gt;2&lt;/xdr:col&gt;&lt;xdr:colOff&gt;0&lt;/xdr:colOff&gt;&lt;xdr:row&gt;0&lt;/xdr:row&gt;&lt;xdr:rowOff&gt;0&lt;/xdr:rowOff&gt;.
        /// Offsets are written as their English Metric Unit values.
        /// </summary>
        private string ToString(string openTag, string closeTag)
        {
            string str = openTag;

            str += "<xdr:col>" + (column > -1 ? column : 0).ToString() + "</xdr:col>";

            if (columnOffset != null)
            {
                str += "<xdr:colOff>" + columnOffset.ToEnglishMetricUnit().ToString() + "</xdr:colOff>";
            }
            else
            {
                str += "<xdr:colOff>0</xdr:colOff>";
            }

            str += "<xdr:row>" + (row > -1 ? row : 0).ToString() + "</xdr:row>";

            if (rowOffset != null)
            {
                str += "<xdr:rowOff>" + rowOffset.ToEnglishMetricUnit().ToString() + "</xdr:rowOff>";
            }
            else
            {
                str += "<xdr:rowOff>0</xdr:rowOff>";
            }

            str += closeTag;

            return str;
        }

        /// <summary>
        /// Returns zero-based column index.
        /// </summary>
        public int Column
        {
            get
            {
                return column;
            }
            set
            {
                this.column = value;
            }
        }

        /// <summary>
        /// Returns zero-based row index.
        /// </summary>
        public int Row
        {
            get
            {
                return row;
            }
            set
            {
                this.row = value;
            }
        }

        /// <summary>
        /// Returns column offset.
        /// </summary>
        public Unit ColumnOffset
        {
            get
            {
                return columnOffset;
            }
            set
            {
                this.columnOffset = value;
            }
        }

        /// <summary>
        /// Returns row offset.
        /// </summary>
        public Unit RowOffset
        {
            get
            {
                return rowOffset;
            }
            set
            {
                this.rowOffset = value;
            }
        }
    }
}
