/*
 * Holds the text of a spreadsheet drawing shape, made of body properties, an optional list style
 * and an ordered list of paragraphs. The internal reader constructor fills it by walking a txBody
 * element and passing each recognized child to the matching drawing type's reader constructor.
 * Clone makes a deep copy, and ToString writes the parts in a fixed order without any enclosing
 * txBody tags.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
    public class ShapeTextBody
    {
        /// <summary>
        /// Starts as a default instance rather than null, so Clone and ToString can use it without
        /// a check; parsing replaces it only when a bodyPr child is found.
        /// </summary>
        private Independentsoft.Office.Drawing.TextBodyProperties textBodyProperties = new Independentsoft.Office.Drawing.TextBodyProperties();
        /// <summary>
        /// Null means no list style, and Clone and ToString then skip it.
        /// </summary>
        private Independentsoft.Office.Drawing.TextListStyle textListStyle = null;
        private System.Collections.Generic.IList<Independentsoft.Office.Drawing.TextParagraph> paragraphs = new System.Collections.Generic.List<Independentsoft.Office.Drawing.TextParagraph>();

        public ShapeTextBody()
        {
        }

        /// <summary>
        /// There is no setter, so callers change body properties by editing the returned object.
        /// </summary>
        public Independentsoft.Office.Drawing.TextBodyProperties TextBodyProperties
        {
            get{return textBodyProperties;}
        }

        public Independentsoft.Office.Drawing.TextListStyle TextListStyle
        {
            get{return textListStyle;}
            set{textListStyle = value;}
        }

        public System.Collections.Generic.IList<Independentsoft.Office.Drawing.TextParagraph> Paragraphs
        {
            get{return paragraphs;}
        }


        internal ShapeTextBody(XmlReader reader)
        {
		    Parse(reader);	
        }	
        
        private void Parse(XmlReader reader)
        {
            // Children count only when their local name and the DrawingML main namespace both
            // match, so same-named elements in other namespaces pass through unread.
            while(!(reader.LocalName == "txBody" && reader.NamespaceURI == OdmlNamespaces.Spreadsheetml2006Drawing && reader.NodeType == System.Xml.XmlNodeType.EndElement))
            { 
                if(reader.LocalName == "bodyPr" && reader.NamespaceURI == OdmlNamespaces.Drawingml2006Main && reader.IsStartElement())
                {   
                    textBodyProperties = new Independentsoft.Office.Drawing.TextBodyProperties(reader); 
                }
                else if(reader.LocalName == "lstStyle" && reader.NamespaceURI == OdmlNamespaces.Drawingml2006Main && reader.IsStartElement())
                {   
                    textListStyle = new Independentsoft.Office.Drawing.TextListStyle(reader); 
                }
                else if(reader.LocalName == "p" && reader.NamespaceURI == OdmlNamespaces.Drawingml2006Main && reader.IsStartElement())
                {   
                    Independentsoft.Office.Drawing.TextParagraph paragraph = new Independentsoft.Office.Drawing.TextParagraph(reader);
                    // Paragraphs are appended in document order, which ToString later keeps.
                    paragraphs.Add(paragraph);
                } 

                // Breaking here, before Read, leaves the reader on the closing txBody tag instead
                // of moving past it.
                if (reader.LocalName == "txBody" && reader.NamespaceURI == OdmlNamespaces.Spreadsheetml2006Drawing  && reader.NodeType == System.Xml.XmlNodeType.EndElement)
                {
                    break;
                }
                // An empty txBody element yields no end tag, so without this break the loop would
                // keep reading into the content that follows it.
                if (reader.LocalName == "txBody" && reader.NamespaceURI == OdmlNamespaces.Spreadsheetml2006Drawing && reader.IsEmptyElement)
                {
                    break;
                }
                reader.Read();
            }
        }
        
	    public ShapeTextBody Clone()
	    {		
		    ShapeTextBody cloned = new ShapeTextBody();
		    
		    cloned.textBodyProperties = textBodyProperties.Clone();
		
		    foreach(Independentsoft.Office.Drawing.TextParagraph paragraph in paragraphs)
		    {
			    // Each paragraph is cloned on its own, so editing the copy's list or paragraphs
			    // leaves this instance unchanged.
			    cloned.paragraphs.Add(paragraph.Clone());
		    }
		
		    if(textListStyle != null)
		    {
			    cloned.textListStyle = textListStyle.Clone();
		    }

            return cloned;	
	    }

        public override string ToString()
        {
	        string xml = "";

	        xml += textBodyProperties.ToString();

	        if(textListStyle != null)
	        {
		        xml += textListStyle.ToString();
	        }

	        for (int i = 0; i < paragraphs.Count; i++)
	        {
		        xml += paragraphs[i].ToString(); 
	        }

	        // This fixed paragraph is appended only when there are no paragraphs, so the body
	        // always holds at least one paragraph.
	        if (paragraphs.Count == 0)
	        {
		        xml += "<a:p><a:endParaRPr lang=\"en-US\"/></a:p>";
	        }

	        return xml;	
        }
    }
}
