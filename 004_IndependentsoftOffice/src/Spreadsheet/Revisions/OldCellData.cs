/*
 * Models the oc child of an rcc element, which has the attributes r, cm, ph, s, t and vm and
 * optional f, v and is children. Parse reads the attributes from the start tag and then walks the
 * children until the closing oc. Clone makes a deep copy, and ToString writes the element back as
 * text. The integer fields use -1 and the cell type uses CellType.None to mean the attribute is
 * absent, and ToString leaves out any attribute still holding that value.
 */
using System;
using System.Xml;

#pragma warning disable 1591

namespace Independentsoft.Office.Spreadsheet.Revisions
{
	public class OldCellData
    {
        /// <summary>
        /// metadataIndex, styleIndex and valueMetadataIndex start at -1 for "not set". ToString
        /// writes each only when it is above -1, so 0 is a real value and is written.
        /// </summary>
        private int metadataIndex = -1;             
        private bool showPhonetic;
        private string reference;        
        private Formula formula;
        private RichTextInline richTextInline;
        private string val;
        private int styleIndex = -1;
        /// <summary>
        /// Stays CellType.None unless a non-empty t attribute is parsed or the property is set, and
        /// None suppresses t on output.
        /// </summary>
        private CellType cellType = CellType.None;
        private int valueMetadataIndex = -1;
       
        public OldCellData()
        {            
        }
		
	    /// <summary>
	    /// The reader must be on the oc start tag, because Parse reads the attributes from the
	    /// current node before moving.
	    /// </summary>
	    internal OldCellData(InternalXmlReader reader)
	    {
		    Parse(reader);
	    }
       
	    private void Parse(InternalXmlReader reader)
	    {
            String endElement = "oc"; 
			
            // The attributes are read first, while the reader is still on the oc start tag. An
            // absent or empty attribute leaves its field at the default. int.Parse throws
            // FormatException for non-numeric text and OverflowException for values outside the
            // int range, and the exception passes out of Parse.
            reference = reader.XmlReader.GetAttribute("r");
            string attributeCm = reader.XmlReader.GetAttribute("cm");
            string attributePh = reader.XmlReader.GetAttribute("ph");
            string attributeS = reader.XmlReader.GetAttribute("s");
            string attributeT = reader.XmlReader.GetAttribute("t");
            string attributeVm = reader.XmlReader.GetAttribute("vm");

             if(attributeCm != null && attributeCm.Length > 0)
            {
                metadataIndex = int.Parse(attributeCm);
            }

             if(attributePh != null && attributePh.Length > 0)
            {
                showPhonetic = SpreadsheetEnumUtil.ParseBoolean(attributePh);
            }

             if(attributeS != null && attributeS.Length > 0)
            {
                styleIndex = int.Parse(attributeS);
            }

             if(attributeT != null && attributeT.Length > 0)
            {
                cellType = SpreadsheetEnumUtil.ParseCellType(attributeT);
            }

             if(attributeVm != null && attributeVm.Length > 0)
            {
                valueMetadataIndex = int.Parse(attributeVm);
            } 

            // In the child loop, f and is become Formula and RichTextInline objects built from the
            // shared reader. For v, the string returned by reader.ReadString() is kept as the
            // value. A repeated child overwrites the earlier one.
            while(true) 
		    {                                        
                if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "f" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    formula = new Formula(reader);
                }
                else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "is" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    richTextInline = new RichTextInline(reader);
                }
                else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "v" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    val = reader.ReadString();
                }

                // Stops on the closing oc or on an empty <oc/>, and leaves the reader on that node
                // for the caller.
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
        /// Copies the scalar fields and the immutable strings directly and clones formula and rich
        /// text when they are present. The copy therefore shares no mutable child with this
        /// instance.
        /// </summary>
        public OldCellData Clone()
        {
            OldCellData oldCellData = new OldCellData();
            oldCellData.metadataIndex = metadataIndex;
            oldCellData.showPhonetic = showPhonetic;
            oldCellData.reference = reference;
            oldCellData.styleIndex = styleIndex;
            oldCellData.cellType = cellType;
            oldCellData.valueMetadataIndex = valueMetadataIndex;

            if(formula != null)
            {
                oldCellData.formula = formula.Clone();
            }

            if(richTextInline != null)
            {
                oldCellData.richTextInline = richTextInline.Clone();
            }

            oldCellData.val = val;

            return oldCellData;
        }
		
		/// <summary>
		/// Attributes are written in the order r, s, t, cm, vm, ph, whatever the input order was.
		/// ph appears only when true, so false is omitted rather than written as 0. Example:
		/// styleIndex 3 and metadataIndex 0, with the rest at defaults, gives &lt;oc s="3"
		/// cm="0"&gt;&lt;/oc&gt;.
		/// </summary>
		public override string ToString()
		{			
			string attrb = "";    
     
            if(reference != null)
            {             
                attrb += " r=\"" + Util.EncodeEscapeCharacters(reference) + "\"";  
            }

            if(styleIndex > -1)
            {
                attrb += " s=\"" + styleIndex + "\"";            
            }

	        if(cellType != CellType.None)
            {              
                attrb += " t=\"" + SpreadsheetEnumUtil.ParseCellType(cellType) + "\"";
            }

	        if(metadataIndex > -1)
            {              
                attrb += " cm=\"" + metadataIndex + "\"";
            }

	        if(valueMetadataIndex > -1)
            {              
                attrb += " vm=\"" + valueMetadataIndex + "\"";
            }

	        if(showPhonetic)
            {              
                attrb += " ph=\"1\"";
            }

            string value = "<oc" + attrb + ">";
    
            // Children follow in the order formula, v, rich text. The value text passes through
            // Util.EncodeEscapeCharacters before it is placed inside <v>.
            if(formula != null)
            {
                value += formula.ToString();     
            }

            if(val != null)
            {
                value += "<v>" + Util.EncodeEscapeCharacters(val) + "</v>";     
            }

             if(richTextInline != null)
            {
                value += richTextInline.ToString();     
            }

            value += "</oc>";

            return value;			
		}

        public Formula Formula
        {
            get    
            {
                return formula;
            } 
            set    
            {
                formula = value;
            } 
        }

        public RichTextInline RichTextInline
        {
            get
            {
                return richTextInline;
            } 
            set
            {
                richTextInline = value;
            } 
        }

        public string Value
        {
            get    
            {
                return val;
            } 
            set    
            {
                val = value;
            }
        }

        /// <summary>
        /// Gets or sets cell metadata index
        /// </summary>
        public int MetadataIndex
        {
            get    
            {
                return metadataIndex;
            } 
            // Any negative value keeps cm out of ToString output.
            set    
            {
                metadataIndex = value;
            } 
        }

        /// <summary>
        /// Gets or sets show Phonetic Text flag
        /// </summary>
        public bool ShowPhonetic
        {
            get    
            {
                return showPhonetic;
            } 
            set    
            {
                showPhonetic = value;
            } 
        }

        /// <summary>
        /// Gets or sets cell reference
        /// </summary>
        public string Reference
        {
            get    
            {
                return reference;
            } 
            set    
            {
                reference = value;
            } 
        }

        /// <summary>
        /// Gets or sets cell format id
        /// </summary>
        public int StyleIndex
        {
            get    
            {
                return styleIndex;
            } 
            // Setting -1, or any value below 0, stops ToString from writing s.
            set    
            {
                styleIndex = value;
            } 
        }

        /// <summary>
        /// Gets or sets the data type of the cell
        /// </summary>
        public CellType CellType
        {
            get    
            {
                return cellType;
            } 
            // Setting CellType.None removes the t attribute from the output.
            set    
            {
                cellType = value;
            } 
        }

        /// <summary>
        /// Gets or sets value metadata cell index
        /// </summary>
        public int ValueMetadataIndex
        {
            get    
            {
                return valueMetadataIndex;
            } 
            // Like the other indexes, vm is written only when this value is above -1.
            set    
            {
                valueMetadataIndex = value;
            } 
        }    
    }
}
