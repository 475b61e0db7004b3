using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Specifies a series of mappings from the major font that is specified for the symbol script ot another font
	/// </summary>
    public class SymbolFont
    {		
        /// <summary>
        /// int.MinValue marks "not set"; ToString leaves out any number still at this value.
        /// </summary>
        private int similarCharacterSet=int.MinValue;
		private string panose;
		private int similarFontFamily=int.MinValue;
		private string typeface;
        
		/// <summary>
		/// Initializes a new instance of the SymbolFont class.
		/// </summary>
		public SymbolFont()
		{

		}

        internal SymbolFont(XmlPart part)
        {
            Parse(part);
        }

        private void Parse(XmlPart part)
        {
            panose     =part.reader.GetAttribute(Constants.Panose);
            typeface     =part.reader.GetAttribute(Constants.Typeface);

            string charset     =part.reader.GetAttribute(Constants.CharSet);
            string fontFamily  =part.reader.GetAttribute(Constants.FontFamily);

            // Empty or missing attributes keep the "not set" value; any other text that is not a
            // valid integer makes int.Parse throw FormatException or OverflowException.
            if(charset!=null && charset.Length>0)
            {
                similarCharacterSet=int.Parse(charset);
            }

            if(fontFamily!=null && fontFamily.Length>0)
            {
                similarFontFamily=int.Parse(fontFamily);
            }

            // Symbol fonts have no children worth keeping, so the reader only advances to this
            // element's end or to its self-closing tag.
            while(!(part.reader.LocalName == Constants.SymbolFont && part.reader.NamespaceURI == Namespace.A && (part.reader.NodeType==XmlNodeType.EndElement || part.reader.IsEmptyElement)))
            {
                part.reader.Read();
            }
        }

		/// <summary>
        /// Gets or sets the similar character set.
		/// </summary>
		public int SimilarCharacterSet
		{			
			get{return similarCharacterSet;}
			set{ similarCharacterSet=value;}
		}

		/// <summary>
        /// Gets or sets the panose.
		/// </summary>
		public string Panose
		{			
			get{return panose;}
			set{ panose=value;}
		}

		/// <summary>
        /// Gets or sets the similar font family.
		/// </summary>
		public int SimilarFontFamily
		{			
			get{return similarFontFamily;}
			set{ similarFontFamily=value;}
		}

		/// <summary>
        /// Gets or sets the font typeface.
		/// </summary>
		public string Typeface
		{			
			get{return typeface;}
			set{ typeface=value;}
		}

		/// <summary>
		/// Creates a copy of this instance.
		/// </summary>
		public SymbolFont Clone()
		{
			SymbolFont clone            =new SymbolFont();
            clone.similarCharacterSet   =this.similarCharacterSet;
			clone.panose                =this.panose;
			clone.similarFontFamily     =this.similarFontFamily;
			clone.typeface              =this.typeface;
			  

			return clone;
		}

		/// <summary>
		/// Returns the xml representation of this SymbolFont.
		/// </summary>
		public override string ToString()
		{
			string xml="";
		    
			if(typeface!=null)
			{
				xml+="typeface=\""+System.Security.SecurityElement.Escape(typeface)+"\" ";
			}

			if(panose!=null)
			{
				xml+="panose=\""+System.Security.SecurityElement.Escape(panose)+"\" ";
			}

			// Written as pitchFamily, the name the property is read from if Constants.FontFamily
			// holds that text; an explicitly set int.MinValue is left out like an unset one.
			if(similarFontFamily>int.MinValue)
			{
				xml+="pitchFamily=\""+similarFontFamily.ToString()+"\" ";
			}

			// Zero is a valid value and is written out; only int.MinValue is left out.
			if(similarCharacterSet>int.MinValue)
			{
				xml+="charset=\""+similarCharacterSet.ToString()+"\" ";
			}

			return "<a:symbolFont xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" "+xml+"/>";
		}
    }
}
