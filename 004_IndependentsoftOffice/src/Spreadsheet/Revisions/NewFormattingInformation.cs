/*
 * Holds the formatting parts of an ndxf element (alignment, border, fill, font, number format and
 * protection) and moves them between XML, copies and XML text. The internal constructor hands the
 * reader, already on the ndxf start tag, to Parse. Parse builds one style object for each
 * recognised child and stops at the matching end tag or at an empty ndxf. Every part is optional
 * and null means absent. Clone and ToString both pass over null parts, and callers fill or replace
 * parts through the properties.
 */
using System;
using System.Xml;
using Independentsoft.Office.Spreadsheet.Styles;

#pragma warning disable 1591

namespace Independentsoft.Office.Spreadsheet.Revisions
{
	public class NewFormattingInformation
    {     
        /// <summary>
        /// Each part starts as null, so a fresh instance prints as &lt;ndxf&gt;&lt;/ndxf&gt; and
        /// clones to another empty instance.
        /// </summary>
        private CellAlignment alignment;
        private CellBorder border;
        private Fill fill;
        private Font font;
        private NumberFormat numberFormat;
        private Protection protection;

        /// <summary>
        /// Gives an empty instance for code that sets the parts through the properties; it reads
        /// nothing.
        /// </summary>
        public NewFormattingInformation()
        {
        }
		
	    /// <summary>
	    /// Expects the reader on the ndxf start tag. On return the reader sits on the closing ndxf
	    /// tag or the empty ndxf element, not past it, so the caller's own loop must advance it.
	    /// </summary>
	    internal NewFormattingInformation(InternalXmlReader reader)
	    {
		    Parse(reader);
	    }
       
	    private void Parse(InternalXmlReader reader)
	    {
            // The loop walks node by node. IsStartElement first moves over whitespace and other
            // non-content nodes, and then the local name and a namespace URI equal to Util.S
            // decide which style object to build from the shared reader. A later child with the
            // same name replaces the earlier one. Nodes that match nothing are passed over one
            // Read at a time.
            String endElement = "ndxf"; 

            while(true) 
		    {                                        
                if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "alignment" && reader.XmlReader.NamespaceURI == Util.S)
                {                  
                    alignment = new CellAlignment(reader);
                }
                else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "border" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    border = new CellBorder(reader);
                }
                else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fill" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    fill = new Fill(reader);
                }
                else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "font" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    font = new Font(reader);
                }
                else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "numFmt" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    numberFormat = new NumberFormat(reader);
                }
                else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "protection" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    protection = new Protection(reader);
                }

                // The exit test runs on whatever node a child constructor left the reader on. For
                // <ndxf/>, the first pass matches no child, IsEmptyElement is true, and the loop
                // ends without a Read.
                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                  break;  
                }
                else
                {
                    reader.XmlReader.Read();
                }
            }		    
		}

        /// <summary>
        /// Makes a deep copy: each non-null part is replaced by its own Clone, so editing the
        /// copy's font leaves this instance unchanged. Null parts stay null.
        /// </summary>
        public NewFormattingInformation Clone()
        {
            NewFormattingInformation newFormattingInformation = new NewFormattingInformation();

            if(alignment != null)
            {
                newFormattingInformation.alignment = alignment.Clone();
            }

            if(border != null)
            {
                newFormattingInformation.border = border.Clone();
            }

            if(fill != null)
            {
                newFormattingInformation.fill = fill.Clone();
            }

            if(font != null)
            {
                newFormattingInformation.font = font.Clone();
            }

            if(numberFormat != null)
            {
                newFormattingInformation.numberFormat = numberFormat.Clone();
            }

            if(protection != null)
            {
                newFormattingInformation.protection = protection.Clone();
            }

            return newFormattingInformation;
        }
		
		/// <summary>
		/// Children are written in the fixed order font, number format, fill, alignment, border,
		/// protection, whatever order they were read in. The attributes string stays empty, so the
		/// opening tag is always a bare &lt;ndxf&gt;.
		/// </summary>
		public override string ToString()
		{			
			string attributes = "";    
     
            string value = "<ndxf" + attributes + ">";

        	if(font != null)
            {
                value += font.ToString();     
            }

            if(numberFormat != null)
            {
                value += numberFormat.ToString();     
            }

            if(fill != null)
            {
                value += fill.ToString();     
            }

            if(alignment != null)
            {
                value += alignment.ToString();     
            }

            if(border != null)
            {
                value += border.ToString();     
            }

            if(protection != null)
            {
                value += protection.ToString();     
            }

            value += "</ndxf>";

            return value;			
		}

        /// <summary>
        /// Each setter stores the given object itself, not a copy. Assigning null removes that part
        /// from ToString output.
        /// </summary>
        public CellAlignment Alignment
        {
            get    
            {
                return alignment;
            } 
            set    
            {
                alignment = value;
            } 
        }

        public CellBorder Border
        {
            get    
            {
                return border;
            } 
            set    
            {
                border = value;
            } 
        }

        public Fill Fill
        {
            get    
            {
                return fill;
            } 
            set    
            {
                fill = value;
            } 
        }

        public Font Font
        {
            get    
            {
                return font;
            } 
            set    
            {
                font = value;
            } 
        }

        public NumberFormat NumberFormat
        {
            get    
            {
                return numberFormat;
            } 
            set    
            {
                numberFormat = value;
            } 
        }

        public Protection Protection
        {
            get    
            {
                return protection;
            } 
            set    
            {
                protection = value;
            } 
        }
    }
}
