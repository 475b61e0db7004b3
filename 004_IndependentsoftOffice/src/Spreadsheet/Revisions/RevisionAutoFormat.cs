/*
 * Holds an auto-format revision record made of six apply flags, an auto-format id, a sheet id and
 * a cell reference, filled either from an raf XML element or through its properties. The internal
 * constructor reads the attributes of the current element and then advances the reader to that
 * element's end. ToString turns the same state back into a self-closing raf element, and Clone
 * copies every field into a new instance. The defaults are false for the flags, -1 for the ids and
 * null for the reference, and each default means the attribute is omitted on output.
 */
using System;
using System.Xml;

#pragma warning disable 1591

namespace Independentsoft.Office.Spreadsheet.Revisions
{
	public class RevisionAutoFormat
    {           
        /// <summary>
        /// Each apply flag stays false unless its parsed attribute is present and non-empty, and
        /// ToString writes a flag only when it is true, so a false flag and a missing one produce
        /// the same output.
        /// </summary>
        private bool applyAlignmentFormats;
        private bool applyBorderFormats;
        private bool applyFontFormats;
        private bool applyNumberFormats;
        private bool applyPatternFormats;
        private bool applyWidthHeightFormats;
        /// <summary>
        /// -1 marks the id as not set; ToString writes it only when it is 0 or greater, so every
        /// other negative value is dropped the same way.
        /// </summary>
        private int autoFormatID = -1;
        private int sheetID = -1;
        /// <summary>
        /// Null means there is no ref attribute, but an empty string is still written as ref="".
        /// </summary>
        private string reference;
       
        public RevisionAutoFormat()
        {            
        }
		
	    /// <summary>
	    /// Expects the reader to be positioned on the raf start element, because Parse reads the
	    /// attributes from the current node before moving on.
	    /// </summary>
	    internal RevisionAutoFormat(InternalXmlReader reader)
	    {
		    Parse(reader);
	    }
       
	    private void Parse(InternalXmlReader reader)
	    {
            String endElement = "raf"; 
			
            // All attributes are read before the loop below moves the reader, because GetAttribute
            // only sees the node the reader is currently on.
            reference = reader.XmlReader.GetAttribute("ref");
            string attributeApplyAlignmentFormats = reader.XmlReader.GetAttribute("applyAlignmentFormats");
            string attributeApplyBorderFormats = reader.XmlReader.GetAttribute("applyBorderFormats");
            string attributeApplyFontFormats = reader.XmlReader.GetAttribute("applyFontFormats");
            string attributeApplyNumberFormats = reader.XmlReader.GetAttribute("applyNumberFormats");
            string attributeApplyPatternFormats = reader.XmlReader.GetAttribute("applyPatternFormats");
            string attributeApplyWidthHeightFormats = reader.XmlReader.GetAttribute("applyWidthHeightFormats");
            string attributeAutoFormatId = reader.XmlReader.GetAttribute("autoFormatId");
            string attributeSheetId = reader.XmlReader.GetAttribute("sheetId");

             // An absent or empty attribute leaves the field at its default; any other value is
             // handed to SpreadsheetEnumUtil.ParseBoolean.
             if(attributeApplyAlignmentFormats != null && attributeApplyAlignmentFormats.Length > 0)
            {
                applyAlignmentFormats = SpreadsheetEnumUtil.ParseBoolean(attributeApplyAlignmentFormats);
            }

             if(attributeApplyBorderFormats != null && attributeApplyBorderFormats.Length > 0)
            {
                applyBorderFormats = SpreadsheetEnumUtil.ParseBoolean(attributeApplyBorderFormats);
            }

             if(attributeApplyFontFormats != null && attributeApplyFontFormats.Length > 0)
            {
                applyFontFormats = SpreadsheetEnumUtil.ParseBoolean(attributeApplyFontFormats);
            }

             if(attributeApplyNumberFormats != null && attributeApplyNumberFormats.Length > 0)
            {
                applyNumberFormats = SpreadsheetEnumUtil.ParseBoolean(attributeApplyNumberFormats);
            }

            if(attributeApplyPatternFormats != null && attributeApplyPatternFormats.Length > 0)
            {
                applyPatternFormats = SpreadsheetEnumUtil.ParseBoolean(attributeApplyPatternFormats);
            }

             if(attributeApplyWidthHeightFormats != null && attributeApplyWidthHeightFormats.Length > 0)
            {
                applyWidthHeightFormats = SpreadsheetEnumUtil.ParseBoolean(attributeApplyWidthHeightFormats);
            }

            // int.Parse throws FormatException for non-numeric text and OverflowException for
            // values outside the int range, so a malformed id ends the parse with an exception
            // instead of being skipped.
            if(attributeAutoFormatId != null && attributeAutoFormatId.Length > 0)
            {
                autoFormatID = int.Parse(attributeAutoFormatId);
            }

             if(attributeSheetId != null && attributeSheetId.Length > 0)
            {
                sheetID = int.Parse(attributeSheetId);
            } 

            // Stops on the closing raf tag in namespace Util.S, or at once when the start element
            // is self-closing, leaving the reader on the last node of this element for the caller.
            while(true) 
		    {                   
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
        /// The copy and the original share the same reference string, and because strings are
        /// immutable, setting Reference on one does not change the other.
        /// </summary>
        public RevisionAutoFormat Clone()
        {
	        return new RevisionAutoFormat()
	        {
	        	applyAlignmentFormats = applyAlignmentFormats,
	        	applyBorderFormats = applyBorderFormats,
	        	applyFontFormats = applyFontFormats,
	        	applyNumberFormats = applyNumberFormats,
	        	applyPatternFormats = applyPatternFormats,
	        	applyWidthHeightFormats = applyWidthHeightFormats,
	        	autoFormatID = autoFormatID,
	        	reference = reference,
	        	sheetID = sheetID
	        };
        }
		
		/// <summary>
		/// Attributes are written in a fixed order (sheetId, autoFormatId, the true flags from
		/// number through border, font, pattern and alignment to width-height, then ref), whatever
		/// their order in the parsed XML. For example, sheetID 2, autoFormatID -1, ApplyFontFormats
		/// true and Reference "A1:B2" give &lt;raf sheetId="2" applyFontFormats="1"
		/// ref="A1:B2"/&gt;.
		/// </summary>
		public override string ToString()
		{			
			string attributes = "";    
     
            if(sheetID > -1)
            {              
                attributes += " sheetId=\"" + sheetID + "\"";
            }

            if(autoFormatID > -1)
            {              
                attributes += " autoFormatId=\"" + autoFormatID + "\"";
            }

            // A true flag is written as "1", and a false flag is left out entirely instead of
            // being written as "0".
            if(applyNumberFormats)
            {              
                attributes += " applyNumberFormats=\"1\"";
            }

            if(applyBorderFormats)
            {              
                attributes += " applyBorderFormats=\"1\"";
            }

            if(applyFontFormats)
            {              
                attributes += " applyFontFormats=\"1\"";
            }

            if(applyPatternFormats)
            {              
                attributes += " applyPatternFormats=\"1\"";
            }

            if(applyAlignmentFormats)
            {              
                attributes += " applyAlignmentFormats=\"1\"";
            }

            if(applyWidthHeightFormats)
            {              
                attributes += " applyWidthHeightFormats=\"1\"";
            }

            // Only the reference goes through Util.EncodeEscapeCharacters, because the ids and
            // flags are numbers or fixed literals.
            if(reference != null)
            {             
                attributes += " ref=\"" + Util.EncodeEscapeCharacters(reference) + "\"";  
            }

            return "<raf" + attributes + "/>";
		}

        /// <summary>
        /// Gets or sets alignment formats flag
        /// </summary>
        public bool ApplyAlignmentFormats
        {
            get    
            {
                return applyAlignmentFormats;
            } 
            set    
            {
                applyAlignmentFormats = value;
            } 
        }

        /// <summary>
        /// Gets or sets border formats flag
        /// </summary>
        public bool ApplyBorderFormats
        {
            get    
            {
                return applyBorderFormats;
            } 
            set    
            {
                applyBorderFormats = value;
            } 
        }

        /// <summary>
        /// Gets or sets font formats flag
        /// </summary>
        public bool ApplyFontFormats
        {
            get    
            {
                return applyFontFormats;
            } 
            set    
            {
                applyFontFormats = value;
            } 
        }

        /// <summary>
        /// Gets or sets number formats flag
        /// </summary>
        public bool ApplyNumberFormats
        {
            get    
            {
                return applyNumberFormats;
            } 
            set    
            {
                applyNumberFormats = value;
            } 
        }

        /// <summary>
        /// Gets or sets pattern formats flag
        /// </summary>
        public bool ApplyPatternFormats
        {
            get    
            {
                return applyPatternFormats;
            } 
            set    
            {
                applyPatternFormats = value;
            } 
        }

        /// <summary>
        /// Gets or sets width height formats flag
        /// </summary>
        public bool ApplyWidthHeightFormats
        {
            get    
            {
                return applyWidthHeightFormats;
            } 
            set    
            {
                applyWidthHeightFormats = value;
            } 
        }

        /// <summary>
        ///  Gets or sets AutoFormat ID
        /// </summary>
        public int AutoFormatID
        {
            get    
            {
                return autoFormatID;
            } 
            // Any negative value, not only -1, makes ToString omit autoFormatId, and parsing that
            // output leaves the id at -1.
            set    
            {
                autoFormatID = value;
            } 
        }

        /// <summary>
        /// Gets or sets SheetID
        /// </summary>
        public int SheetID
        {
            get    
            {
                return sheetID;
            } 
            // As with AutoFormatID, a value below 0 drops sheetId from ToString's output.
            set    
            {
                sheetID = value;
            } 
        }
	
        /// <summary>
        /// Gets or sets reference
        /// </summary>
        public string Reference
        {
            get    
            {
                return reference;
            } 
            // Setting null removes the ref attribute from ToString's output; the text is escaped
            // when it is written, not when it is stored.
            set    
            {
                reference = value;
            } 
        }
    }
}
