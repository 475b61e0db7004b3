/*
 * Models an rcc element, a cell change recorded as fourteen attributes plus up to four children:
 * oc, nc, odxf and ndxf. The internal constructor gives the reader, on the rcc start tag, to
 * Parse. Parse reads the attributes first and then hands each recognised child to the matching
 * class, whose constructor reads on from that child. Clone copies the flags and ids and
 * deep-copies the child objects. ToString writes the element back with its attributes and children
 * in a fixed order. Integer ids use -1 for absent, and booleans are written only when true.
 */
using System;
using System.Xml;

#pragma warning disable 1591

namespace Independentsoft.Office.Spreadsheet.Revisions
{
	public class RevisionCellChange
    {
        /// <summary>
        /// Each bool maps to one attribute: formatting to dxf, isOldFormatting to odxf,
        /// containsPhoneticText to ph, containsQuotePrefix to quotePrefix, isOldPhoneticText to
        /// oldPh, isOldQuotePrefix to oldQuotePrefix, revisionUndoRejected to ra,
        /// revisionFromRejection to ua, styleRevision to s, and rowColumnFormattingChange to xfDxf.
        /// endOfListFormulaUpdate keeps its own name.
        /// </summary>
        private bool formatting;
        private bool endOfListFormulaUpdate;
        /// <summary>
        /// numberFormatID, revisionID and sheetID come from numFmtId, rId and sId, and -1 marks
        /// each as absent.
        /// </summary>
        private int numberFormatID = -1;
        private bool isOldFormatting;
        private bool isOldPhoneticText;
        private bool isOldQuotePrefix;
        private bool containsPhoneticText;
        private bool containsQuotePrefix;
        private bool revisionUndoRejected;
        private int revisionID = -1;
        private bool styleRevision;
        private int sheetID = -1;
        private bool revisionFromRejection;
        private bool rowColumnFormattingChange;
        /// <summary>
        /// The four child objects stay null until their element is parsed or a property sets them.
        /// Clone and ToString skip null children.
        /// </summary>
        private NewCellData newCellData;
        private NewFormattingInformation newFormattingInformation;
        private OldCellData oldCellData;
        private OldFormattingInformation oldFormattingInformation;

        public RevisionCellChange()
        {
        }
		
	    /// <summary>
	    /// The reader must be on the rcc start tag, since the attributes are read from the current
	    /// node before any movement.
	    /// </summary>
	    internal RevisionCellChange(InternalXmlReader reader)
	    {
		    Parse(reader);
	    }
       
	    private void Parse(InternalXmlReader reader)
	    {
            String endElement = "rcc"; 

            // Attributes come from the rcc start tag, so they are read before the loop moves the
            // reader. Here s is a boolean flag, unlike the integer s of an oc element. Missing or
            // empty attributes keep the defaults.
            string attributeDxf = reader.XmlReader.GetAttribute("dxf");
            string attributeEndOfListFormula = reader.XmlReader.GetAttribute("endOfListFormulaUpdate");
            string attributeNumFmtId = reader.XmlReader.GetAttribute("numFmtId");
            string attributeOdxf = reader.XmlReader.GetAttribute("odxf");
            string attributeOldPh = reader.XmlReader.GetAttribute("oldPh");
            string attributeOldQuotePrefix = reader.XmlReader.GetAttribute("oldQuotePrefix");
            string attributePh = reader.XmlReader.GetAttribute("ph");
            string attributeQuotePrefix = reader.XmlReader.GetAttribute("quotePrefix");
            string attributeRa = reader.XmlReader.GetAttribute("ra");
            string attributeRId = reader.XmlReader.GetAttribute("rId");
            string attributeS = reader.XmlReader.GetAttribute("s");
            string attributeSId = reader.XmlReader.GetAttribute("sId");
            string attributeUa = reader.XmlReader.GetAttribute("ua");
            string attributeXfDxf = reader.XmlReader.GetAttribute("xfDxf");

            // Boolean attributes go through SpreadsheetEnumUtil.ParseBoolean. Only a present,
            // non-empty value can change a flag from its false default.
            if(attributeDxf != null && attributeDxf.Length > 0)
            {
                formatting = SpreadsheetEnumUtil.ParseBoolean(attributeDxf);
            }

            if(attributeEndOfListFormula != null && attributeEndOfListFormula.Length > 0)
            {
                endOfListFormulaUpdate = SpreadsheetEnumUtil.ParseBoolean(attributeEndOfListFormula);
            }

             // int.Parse throws FormatException or OverflowException on bad id text, and the
             // exception ends parsing of this element.
             if(attributeNumFmtId != null && attributeNumFmtId.Length > 0)
            {
                numberFormatID = int.Parse(attributeNumFmtId);
            }

             // The odxf attribute read here is separate from the odxf child element handled in the
             // loop. Setting one does not set the other.
             if(attributeOdxf != null && attributeOdxf.Length > 0)
            {
                isOldFormatting = SpreadsheetEnumUtil.ParseBoolean(attributeOdxf);
            }

             if(attributeOldPh != null && attributeOldPh.Length > 0)
            {
                isOldPhoneticText = SpreadsheetEnumUtil.ParseBoolean(attributeOldPh);
            }

             if(attributeOldQuotePrefix != null && attributeOldQuotePrefix.Length > 0)
            {
                isOldQuotePrefix = SpreadsheetEnumUtil.ParseBoolean(attributeOldQuotePrefix);
            }

             if(attributePh != null && attributePh.Length > 0)
            {
                containsPhoneticText = SpreadsheetEnumUtil.ParseBoolean(attributePh);
            }

             if(attributeQuotePrefix != null && attributeQuotePrefix.Length > 0)
            {
                containsQuotePrefix = SpreadsheetEnumUtil.ParseBoolean(attributeQuotePrefix);
            }

             if(attributeRa != null && attributeRa.Length > 0)
            {
                revisionUndoRejected = SpreadsheetEnumUtil.ParseBoolean(attributeRa);
            }

             if(attributeRId != null && attributeRId.Length > 0)
            {
                revisionID = int.Parse(attributeRId);
            }

            if(attributeS != null && attributeS.Length > 0)
            {
                styleRevision = SpreadsheetEnumUtil.ParseBoolean(attributeS);
            }

             if(attributeSId != null && attributeSId.Length > 0)
            {
                sheetID = int.Parse(attributeSId);
            }

             if(attributeUa != null && attributeUa.Length > 0)
            {
                revisionFromRejection = SpreadsheetEnumUtil.ParseBoolean(attributeUa);
            }

             if(attributeXfDxf != null && attributeXfDxf.Length > 0)
            {
                rowColumnFormattingChange = SpreadsheetEnumUtil.ParseBoolean(attributeXfDxf);
            }     

            // Each recognised child start tag is handed, with the shared reader, to its class: nc
            // to NewCellData, ndxf to NewFormattingInformation, oc to OldCellData and odxf to
            // OldFormattingInformation. A second child with the same name replaces the first. Any
            // other node is stepped over with Read.
            while(true) 
		    {                                        
                if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "nc" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    newCellData = new NewCellData(reader);
                }
                else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ndxf" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    newFormattingInformation = new NewFormattingInformation(reader);
                }
                else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "oc" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    oldCellData = new OldCellData(reader);
                }
                else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "odxf" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    oldFormattingInformation = new OldFormattingInformation(reader);
                }

                // Ends on the closing rcc or on <rcc/> and leaves the reader on that node for the
                // caller.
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
        /// Value fields are copied directly and each non-null child is cloned, so changing the
        /// copy's child objects leaves this instance unchanged.
        /// </summary>
        public RevisionCellChange Clone()
        {
            RevisionCellChange revisionCellChange = new RevisionCellChange();
            revisionCellChange.formatting = formatting;
            revisionCellChange.endOfListFormulaUpdate = endOfListFormulaUpdate;
            revisionCellChange.numberFormatID = numberFormatID;
            revisionCellChange.isOldFormatting = isOldFormatting;
            revisionCellChange.isOldPhoneticText = isOldPhoneticText;
            revisionCellChange.isOldQuotePrefix = isOldQuotePrefix;
            revisionCellChange.containsPhoneticText = containsPhoneticText;
            revisionCellChange.containsQuotePrefix = containsQuotePrefix;
            revisionCellChange.revisionUndoRejected = revisionUndoRejected;
            revisionCellChange.revisionID = revisionID;
            revisionCellChange.styleRevision = styleRevision;
            revisionCellChange.sheetID = sheetID;
            revisionCellChange.revisionFromRejection = revisionFromRejection;
            revisionCellChange.rowColumnFormattingChange = rowColumnFormattingChange;

            if(newCellData != null)
            {
                revisionCellChange.newCellData = newCellData.Clone();
            }

            if(newFormattingInformation != null)
            {
                revisionCellChange.newFormattingInformation = newFormattingInformation.Clone();
            }

            if(oldCellData != null)
            {
                revisionCellChange.oldCellData = oldCellData.Clone();
            }

            if(oldFormattingInformation != null)
            {
                revisionCellChange.oldFormattingInformation = oldFormattingInformation.Clone();
            }

            return revisionCellChange;
        }
		
		/// <summary>
		/// Attributes are written in a fixed order that differs from the parse order: rId, ua, ra,
		/// sId, odxf, xfDxf, s, dxf, numFmtId, quotePrefix, oldQuotePrefix, ph, oldPh,
		/// endOfListFormulaUpdate. True flags are written as 1 and false flags are left out, while
		/// ids appear only when above -1.
		/// </summary>
		public override string ToString()
		{			
			string attributes = "";    
     
            if(revisionID > -1)
            {              
                attributes += " rId=\"" + revisionID + "\"";
            }

            if(revisionFromRejection)
            {              
                attributes += " ua=\"1\"";
            }

            if(revisionUndoRejected)
            {              
                attributes += " ra=\"1\"";
            }

            if(sheetID > -1)
            {              
                attributes += " sId=\"" + sheetID + "\"";
            }

            if(isOldFormatting)
            {              
                attributes += " odxf=\"1\"";
            }

            if(rowColumnFormattingChange)
            {              
                attributes += " xfDxf=\"1\"";
            }

            if(styleRevision)
            {              
                attributes += " s=\"1\"";
            }

            if(formatting)
            {              
                attributes += " dxf=\"1\"";
            }

            if(numberFormatID > -1)
            {              
                attributes += " numFmtId=\"" + numberFormatID + "\"";
            }

            if(containsQuotePrefix)
            {              
                attributes += " quotePrefix=\"1\"";
            }

            if(isOldQuotePrefix)
            {              
                attributes += " oldQuotePrefix=\"1\"";
            }

            if(containsPhoneticText)
            {              
                attributes += " ph=\"1\"";
            }

            if(isOldPhoneticText)
            {              
                attributes += " oldPh=\"1\"";
            }

            if(endOfListFormulaUpdate)
            {              
                attributes += " endOfListFormulaUpdate=\"1\"";
            }

             // Children follow in the order oc, nc, odxf, ndxf. Example: revisionID 5 and sheetID
             // 1, with only oldCellData set, give <rcc rId="5" sId="1">, then the oc text, then
             // </rcc>.
             string value = "<rcc" + attributes + ">";
    
            if(oldCellData != null)
            {
                value += oldCellData.ToString();     
            }

            if(newCellData != null)
            {
                value += newCellData.ToString();     
            }

             if(oldFormattingInformation != null)
            {
                value += oldFormattingInformation.ToString();     
            }

             if(newFormattingInformation != null)
            {
                value += newFormattingInformation.ToString();     
            }

            value += "</rcc>";

            return value;			
		}

        public NewCellData NewCellData
        {
            get    
            {
                return newCellData;
            } 
            // Stores the given object itself, not a copy, so later changes to it show up in this
            // change. Use Clone for an independent one.
            set    
            {
                newCellData = value;
            } 
        }

        public NewFormattingInformation NewFormattingInformation
        {
            get    
            {
                return newFormattingInformation;
            } 
            // Setting null drops the ndxf child from ToString output.
            set    
            {
                newFormattingInformation = value;
            } 
        }

        public OldCellData OldCellData
        {
            get    
            {
                return oldCellData;
            } 
            // Setting null drops the oc child from ToString output.
            set    
            {
                oldCellData = value;
            } 
        }

        public OldFormattingInformation OldFormattingInformation
        {
            get    
            {
                return oldFormattingInformation;
            } 
            // Setting null drops the odxf child element but leaves the odxf attribute flag as it
            // is.
            set    
            {
                oldFormattingInformation = value;
            } 
        }

        /// <summary>
        /// Gets or sets formatting flag
        /// </summary>
        public bool Formatting
        {
            get    
            {
                return formatting;
            } 
            // Controls only the dxf attribute; it neither creates nor removes a formatting child.
            set    
            {
                formatting = value;
            } 
        }

        /// <summary>
        /// Gets or sets endOfListFormulaUpdate flag
        /// </summary>
        public bool EndOfListFormulaUpdate
        {
            get    
            {
                return endOfListFormulaUpdate;
            } 
            set    
            {
                endOfListFormulaUpdate = value;
            } 
        }

        /// <summary>
        /// Gets or sets last-applied new: number format type ID
        /// </summary>
        public int NumberFormatID
        {
            get    
            {
                return numberFormatID;
            }
            // A negative value keeps numFmtId out of the output.
            set    
            {
                numberFormatID = value;
            }
        }

        /// <summary>
        /// Gets or sets old formatting flag
        /// </summary>
        public bool IsOldFormatting
        {
            get    
            {
                return isOldFormatting;
            } 
            // Controls only the odxf attribute; it neither creates nor removes
            // OldFormattingInformation.
            set    
            {
                isOldFormatting = value;
            } 
        }

        /// <summary>
        /// Gets or sets old:show phonetic text flag
        /// </summary>
        public bool IsOldPhoneticText
        {
            get    
            {
                return isOldPhoneticText;
            } 
            set    
            {
                isOldPhoneticText = value;
            } 
        }

        /// <summary>
        /// Gets or sets old:quote prefix flag
        /// </summary>
        public bool IsOldQuotePrefix
        {
            get    
            {
                return isOldQuotePrefix;
            } 
            set    
            {
                isOldQuotePrefix = value;
            } 
        }

        /// <summary>
        /// Gets or sets new: show phonetic text flag
        /// </summary>
        public bool ContainsPhoneticText
        {
            get    
            {
                return containsPhoneticText;
            } 
            set    
            {
                containsPhoneticText = value;
            } 
        }

        /// <summary>
        /// Gets or sets new: quote prefix flag
        /// </summary>
        public bool ContainsQuotePrefix
        {
            get    
            {
                return containsQuotePrefix;
            } 
            set    
            {
                containsQuotePrefix = value;
            } 
        }

        /// <summary>
        /// Gets or sets revision undo flag
        /// </summary>
        public bool RevisionUndoRejected
        {
            get    
            {
                return revisionUndoRejected;
            } 
            // Maps to ra, which is written as ra="1" when true.
            set    
            {
                revisionUndoRejected = value;
            } 
        }

        /// <summary>
        /// Gets or sets revision ID
        /// </summary>
        public int RevisionID
        {
            get    
            {
                return revisionID;
            }
            // Setting a negative revision id drops rId from ToString output.
            set    
            {
                revisionID = value;
            } 
        }

        /// <summary>
        /// Gets or sets style revision flag
        /// </summary>
        public bool StyleRevision
        {
            get    
            {
                return styleRevision;
            } 
            // Maps to the boolean s attribute of rcc, written as s="1" when true.
            set    
            {
                styleRevision = value;
            } 
        }

        /// <summary>
        /// Gets or sets sheet ID
        /// </summary>
        public int SheetID
        {
            get    
            {
                return sheetID;
            }
            // Setting a negative sheet id drops sId from ToString output.
            set    
            {
                sheetID = value;
            } 
        }

        /// <summary>
        /// Gets or sets revision from rejection flag
        /// </summary>
        public bool RevisionFromRejection
        {
            get    
            {
                return revisionFromRejection;
            } 
            // Maps to ua, which is written as ua="1" when true.
            set    
            {
                revisionFromRejection = value;
            } 
        }

        /// <summary>
        /// Gets or sets row and / or column automatic formatting change flag
        /// </summary>
        public bool RowColumnFormattingChange
        {
            get    
            {
                return rowColumnFormattingChange;
            } 
            // Maps to xfDxf, which is written as xfDxf="1" when true.
            set    
            {
                rowColumnFormattingChange = value;
            } 
        }
    }
}
