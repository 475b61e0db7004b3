/*
 * Models a reviewed entry that carries a single integer rId, which is either read from XML or set
 * through ID, and which ToString writes back as a self-closing reviewed element. The value -1
 * marks rId as absent: it is the default, and ToString leaves the attribute out for any negative
 * value.
 */
using System;
using System.Xml;

#pragma warning disable 1591

namespace Independentsoft.Office.Spreadsheet.Revisions
{
	public class Reviewed
    {             
        private int id = -1;
       
        public Reviewed()
        {            
        }
		
	    internal Reviewed(InternalXmlReader reader)
	    {
		    Parse(reader);
	    }
       
	    private void Parse(InternalXmlReader reader)
	    {
            String endElement = "reviewed"; 
			
            string attributeId = reader.XmlReader.GetAttribute("rId");

             if(attributeId != null && attributeId.Length > 0)
            {
                id = int.Parse(attributeId);
            } 

            // Skips nodes until the reader sits on the closing reviewed tag in namespace Util.S,
            // or stays on the element itself when it is self-closing, so the caller resumes after
            // this element.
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

        public Reviewed Clone()
        {
	        return new Reviewed()
	        {
	        	id = id
	        };
        }
		
		public override string ToString()
		{			
			string attributes = "";    
     
            if(id > -1)
            {              
                attributes += " rId=\"" + id + "\"";
            }

            return "<reviewed" + attributes + "/>";
		}

        public int ID
        {
            get    
            {
                return id;
            } 
            set    
            {
                id = value;
            } 
        }
    }
}
