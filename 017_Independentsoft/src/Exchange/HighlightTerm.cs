using System.Xml;

namespace Independentsoft.Exchange
{    
    /// <summary>
    /// Specifies Term that should be highlighted.
    /// </summary>
    public class HighlightTerm
    {
        private string scope;
        private string val;

        /// <summary>
        /// Creates a new HighlightTerm object.
        /// </summary>
        public HighlightTerm()
        { 
        }

	    internal HighlightTerm(XmlTextReader reader)
	    {
		    Parse(reader);
	    }

	    /// <summary>
	    /// Reads forward from the current node, keeping the last Scope and Value seen, and stops on
	    /// the end of HighlightedText or on an empty HighlightedText element. If neither is found
	    /// it runs to the end of the stream.
	    /// </summary>
	    private void Parse(XmlTextReader reader) 
	    {
		    do 
	        {  
			    if(reader.IsStartElement() && reader.LocalName == "Scope" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
			    {
				    scope = reader.ReadString();
			    }
                else if(reader.IsStartElement() && reader.LocalName == "Value" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
			    {
				    val = reader.ReadString();
			    }

                // Checked after each field so the closing tag stops the loop before Read moves
                // past the enclosing element.
                if(reader.LocalName == "HighlightedText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)) 
			    {
                    break;
			    }
		    }
		    while(reader.Read());	 
	    }

        /// <summary>
        /// Get a string that represents HighlightTerm object.
        /// </summary>
        /// <returns>Highlight term.</returns>
        public override string ToString()
        {
          	// Falls back to the type name while no Value has been parsed, as with an object made
          	// by the public constructor.
          	if(val != null)
            {
                return val;
            }

            return base.ToString();
        }

        /// <summary>
        /// Gets a string that specifies the scope of the highlighting.
        /// </summary>
        public string Scope
        {
            get{return scope;}
        }

        /// <summary>
        /// Gets a string that specifies the term on which highlighting is done.
        /// </summary>
        public string Value
        {
            get{return val;}
        }
    }
}
