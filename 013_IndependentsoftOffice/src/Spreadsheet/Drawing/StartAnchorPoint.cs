/*
 * Represents the cell marker where a drawing anchor begins: a column and row index plus optional
 * offsets within that cell, read from and written as a from element. Parsing walks the child
 * elements until the closing from tag and fills only the values whose text is present; the rest
 * keep their unset markers. ToString writes back only the values that are set. Clone copies the
 * indices and deep-copies both offsets.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
    public class StartAnchorPoint
    {
        /// <summary>
        /// -1 marks the index as unset; ToString skips any negative value, so an unset column or
        /// row produces no element at all.
        /// </summary>
        private int column = -1;
        private int row = -1;
        /// <summary>
        /// Null means no offset element is written; Clone copies an offset only when one is
        /// present.
        /// </summary>
        private Unit columnOffset = null;
        private Unit rowOffset = null;

        public StartAnchorPoint()
        {
        }

        public int Column
        {
            get{return column;}
            set{column = value;}
        }

        public int Row 
        {
            get{return row;}
            set{row = value;}
        }

        public Unit ColumnOffset
        {
            get{return columnOffset;}
            set{columnOffset = value;}
        }

        public Unit RowOffset
        {
            get{return rowOffset;}
            set{rowOffset = value;}
        }      
        
               
        internal StartAnchorPoint(XmlReader reader)
        {
		    Parse(reader);	
        }	
        
        private void Parse(XmlReader reader)
        {
            // Expects the reader on the opening from tag. Int32.Parse throws a FormatException for
            // non-numeric col or row text, while empty text leaves the field at -1.
            while (!(reader.LocalName == "from" && reader.NamespaceURI == OdmlNamespaces.Spreadsheetml2006Drawing && reader.NodeType == System.Xml.XmlNodeType.EndElement))
            { 
                if (reader.LocalName == "col" && reader.NamespaceURI == OdmlNamespaces.Spreadsheetml2006Drawing && reader.IsStartElement())
                {
			        String text = reader.ReadString();
				    if(text != null && text.Length > 0)
				    {				
					    column = Int32.Parse(text);
				    }
                }
                else if (reader.LocalName == "row" && reader.NamespaceURI == OdmlNamespaces.Spreadsheetml2006Drawing && reader.IsStartElement())
                {
			        String text = reader.ReadString();
				    if(text != null && text.Length > 0)
				    {				
					    row = Int32.Parse(text);
				    }
                }
                else if (reader.LocalName == "colOff" && reader.NamespaceURI == OdmlNamespaces.Spreadsheetml2006Drawing && reader.IsStartElement())
                {
			        String text = reader.ReadString();
				    if(text != null && text.Length > 0)
				    {				
					    columnOffset = new Unit(text);
				    }
                }
                else if (reader.LocalName == "rowOff" && reader.NamespaceURI == OdmlNamespaces.Spreadsheetml2006Drawing && reader.IsStartElement())
                {
			        String text = reader.ReadString();
				    if(text != null && text.Length > 0)
				    {				
					    rowOffset = new Unit(text);
				    }
                }  
            
                if (reader.LocalName == "from" && reader.NamespaceURI == OdmlNamespaces.Spreadsheetml2006Drawing  && reader.NodeType == System.Xml.XmlNodeType.EndElement)
                {
                    break;
                }
                // A self-closing from has no end tag, so this stops the loop on the same node
                // instead of reading into the next element.
                if (reader.LocalName == "from" && reader.NamespaceURI == OdmlNamespaces.Spreadsheetml2006Drawing && reader.IsEmptyElement)
                {
                    break;
                }
                reader.Read();
            }
        }   
        
	    public StartAnchorPoint Clone()
	    {		
		    StartAnchorPoint cloned = new StartAnchorPoint();				
		    cloned.column = column;
		    cloned.row = row;
		    
		    if(columnOffset != null)
		    {
			    cloned.columnOffset = columnOffset.Clone();
		    }
		    
		    if(rowOffset != null)
		    {
			    cloned.rowOffset = rowOffset.Clone();
		    }
		
		    return cloned;
	    }
	    
        public override string ToString()
        {
	        // Elements are written in col, colOff, row, rowOff order, matching the schema's
	        // sequence for a cell marker. For example, column 2 and row 5 with no offsets give
	        // <xdr:from><xdr:col>2</xdr:col><xdr:row>5</xdr:row></xdr:from>.
	        string xml = "<xdr:from>";

	        if(column > -1)
	        {
		        xml += "<xdr:col>" + column.ToString() + "</xdr:col>";
	        }

	        if(columnOffset != null)
	        {
		        // Offsets are converted with ToEnglishMetricUnit before being written.
		        xml += "<xdr:colOff>" + columnOffset.ToEnglishMetricUnit().ToString() + "</xdr:colOff>";
	        }

	        if(row > -1)
	        {
		        xml += "<xdr:row>" + row.ToString() + "</xdr:row>";
	        }

	        if (rowOffset != null)
	        {
		        xml += "<xdr:rowOff>" + rowOffset.ToEnglishMetricUnit().ToString() + "</xdr:rowOff>";
	        }

	        xml += "</xdr:from>";
	
	        return xml;	
        }
    }
}
