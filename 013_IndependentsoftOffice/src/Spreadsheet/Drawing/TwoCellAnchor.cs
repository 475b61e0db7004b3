/*
 * Represents a drawing object anchored between two cells: a start marker, an end marker, an editAs
 * mode, the drawn object itself and client data. Parsing reads the editAs attribute, then hands
 * each recognized child of twoCellAnchor to its type's constructor until the closing tag.
 * Pictures, graphic frames, shapes, group shapes and connection shapes all go into the single
 * inherited picture field. Clone deep-copies every part, Clone2 exposes that copy through the
 * Anchor base type, and ToString writes the parts back in schema order.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
    public class TwoCellAnchor : Anchor
    {
        /// <summary>
        /// EditAs.None stands for no editAs attribute, both when parsing and when writing.
        /// </summary>
        private EditAs editAs = EditAs.None;
        private StartAnchorPoint from = null;
        private EndAnchorPoint to = null;       
       
           
	    public TwoCellAnchor()
	    {	
	    }
	    
        public EditAs EditAs
        {
            get{return editAs;}
            set{editAs = value;}
        }

        public StartAnchorPoint Start
        {
            get{return from;}
            set{from = value;}
        }

        public EndAnchorPoint End
        {
            get{return to;}
            set{to = value;}
        }       
        
               
        internal TwoCellAnchor(XmlReader reader)
        {
		    Parse(reader);	
        }	
        
        private void Parse(XmlReader reader)
        {
		    // editAs is read while the reader is still on the opening tag, before the loop moves
		    // past its attributes.
		    String editAsString = reader.GetAttribute("editAs");
		    if(editAsString != null && editAsString.Length > 0)
		    {
			    editAs = Convertor.ParseEditAs(editAsString);
		    }
		
            while (!(reader.LocalName == "twoCellAnchor" && reader.NamespaceURI == OdmlNamespaces.Spreadsheetml2006Drawing && reader.NodeType == System.Xml.XmlNodeType.EndElement))
            { 
                // The five object kinds share one field, so if more than one appears, only the
                // last one read is kept.
                if (reader.LocalName == "pic" && reader.NamespaceURI == OdmlNamespaces.Spreadsheetml2006Drawing && reader.IsStartElement())
                {
			        this.picture = new Picture(reader);
                }
                else if (reader.LocalName == "clientData" && reader.NamespaceURI == OdmlNamespaces.Spreadsheetml2006Drawing && reader.IsStartElement())
                {
			        this.clientData = new ClientData(reader);
                }
                else if (reader.LocalName == "from" && reader.NamespaceURI == OdmlNamespaces.Spreadsheetml2006Drawing && reader.IsStartElement())
                {
			        from = new StartAnchorPoint(reader);
                }
                else if (reader.LocalName == "to" && reader.NamespaceURI == OdmlNamespaces.Spreadsheetml2006Drawing && reader.IsStartElement())
                {
			        to = new EndAnchorPoint(reader);
                }
                else if (reader.LocalName == "graphicFrame" && reader.NamespaceURI == OdmlNamespaces.Spreadsheetml2006Drawing && reader.IsStartElement())
                {
			        this.picture = new GraphicFrame(reader);
                }
                else if (reader.LocalName == "sp" && reader.NamespaceURI == OdmlNamespaces.Spreadsheetml2006Drawing && reader.IsStartElement())
                {
			        this.picture = new Shape(reader);
                }
                else if (reader.LocalName == "grpSp" && reader.NamespaceURI == OdmlNamespaces.Spreadsheetml2006Drawing && reader.IsStartElement())
                {
			        this.picture = new GroupShape(reader);
                }
                else if (reader.LocalName == "cxnSp" && reader.NamespaceURI == OdmlNamespaces.Spreadsheetml2006Drawing && reader.IsStartElement())
                {
			        this.picture = new ConnectionShape(reader);
                }                
            
                if (reader.LocalName == "twoCellAnchor" && reader.NamespaceURI == OdmlNamespaces.Spreadsheetml2006Drawing  && reader.NodeType == System.Xml.XmlNodeType.EndElement)
                {
                    break;
                }
                // A self-closing twoCellAnchor has no end tag, so this ends the loop on the same
                // node.
                if (reader.LocalName == "twoCellAnchor" && reader.NamespaceURI == OdmlNamespaces.Spreadsheetml2006Drawing && reader.IsEmptyElement)
                {
                    break;
                }
                reader.Read();
            }
        }   
        
	    /// <summary>
	    /// new hides the base class's Clone, so callers holding a TwoCellAnchor get a typed copy;
	    /// code holding only an Anchor reaches the same copy through Clone2.
	    /// </summary>
	    public new TwoCellAnchor Clone()
	    {		
		    TwoCellAnchor cloned = new TwoCellAnchor();		
		    
		    if(picture != null)
		    {
			    cloned.picture = picture.Clone();
		    }
		    if(clientData != null)
		    {
			    cloned.clientData = clientData.Clone();
		    }				
		    
		    cloned.editAs = editAs;
		    
		    if(from != null)
		    {
			    cloned.from = from.Clone();
		    }
		
		    if(to != null)
		    {
			    cloned.to = to.Clone();
		    }
		
		    return cloned;
	    }

	    /// <summary>
	    /// Overriding here makes cloning through an Anchor reference produce a full TwoCellAnchor
	    /// with its markers and editAs.
	    /// </summary>
	    internal override Anchor Clone2()
        {
		    return Clone();
	    }
	    
        public override string ToString()
        {
	        // Parts are written as from, to, the drawn object, then clientData, the sequence the
	        // schema expects inside twoCellAnchor. Absent parts are skipped, and editAs is written
	        // only when it is not None.
	        string xml = "";

	        if(editAs != EditAs.None)
	        {
		        xml += " editAs=\"" + Convertor.ToString(editAs) + "\"";
	        }

	        string returnValue = "<xdr:twoCellAnchor" + xml + ">";

	        if(from != null)
	        {
		        returnValue += from.ToString();
	        }

	        if (to != null)
	        {
		        returnValue += to.ToString();
	        }

	        if(picture != null)
	        {
		        returnValue += picture.ToString();
	        }

	        if(clientData != null)
	        {
		        returnValue += clientData.ToString();
	        }

	        returnValue += "</xdr:twoCellAnchor>";
	
	        return returnValue;	
        }
    }
}
