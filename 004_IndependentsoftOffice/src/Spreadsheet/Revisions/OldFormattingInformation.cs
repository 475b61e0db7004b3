using System;
using System.Xml;
using Independentsoft.Office.Spreadsheet.Styles;

#pragma warning disable 1591

namespace Independentsoft.Office.Spreadsheet.Revisions
{
	/// <summary>
	/// Formatting in effect before a cell change revision, held as the odxf element. Each part is
	/// optional and stays null when absent.
	/// </summary>
	public class OldFormattingInformation
    {     
        private CellAlignment alignment;
        private CellBorder border;
        private Fill fill;
        private Font font;
        private NumberFormat numberFormat;
        private Protection protection;

        public OldFormattingInformation()
        {
        }
		
	    /// <summary>
	    /// Expects the reader positioned on the odxf start element and leaves it on the matching
	    /// end, or on the element itself when it is empty.
	    /// </summary>
	    internal OldFormattingInformation(InternalXmlReader reader)
	    {
		    Parse(reader);
	    }
       
	    private void Parse(InternalXmlReader reader)
	    {
            // The loop ends only on an odxf element in the spreadsheet namespace, which is either
            // an end tag or an empty element.
            String endElement = "odxf"; 

            while(true) 
		    {                                        
                // Children are matched by local name and namespace only, so their order in the
                // input is free. A repeated child replaces the earlier one.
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

                // Testing IsEmptyElement stops an empty odxf from making the loop read on into the
                // following siblings.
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
        /// Deep copy: each present part is cloned, so the copy and the source never share
        /// formatting objects.
        /// </summary>
        public OldFormattingInformation Clone()
        {
            OldFormattingInformation oldFormattingInformation = new OldFormattingInformation();

            if(alignment != null)
            {
                oldFormattingInformation.alignment = alignment.Clone();
            }

            if(border != null)
            {
                oldFormattingInformation.border = border.Clone();
            }

            if(fill != null)
            {
                oldFormattingInformation.fill = fill.Clone();
            }

            if(font != null)
            {
                oldFormattingInformation.font = font.Clone();
            }

            if(numberFormat != null)
            {
                oldFormattingInformation.numberFormat = numberFormat.Clone();
            }

            if(protection != null)
            {
                oldFormattingInformation.protection = protection.Clone();
            }

            return oldFormattingInformation;
        }
		
		/// <summary>
		/// Children are written in a fixed order that can differ from the input order. With no
		/// parts set the result is "&lt;odxf&gt;&lt;/odxf&gt;".
		/// </summary>
		public override string ToString()
		{			
			string attributes = "";    
     
            string value = "<odxf" + attributes + ">";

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

            value += "</odxf>";

            return value;			
		}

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
