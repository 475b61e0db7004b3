using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Specifies a series of mappings from the parent major font that is specified for the script to another font.
	/// </summary>
    public class SupplementalFont
    {		
        private string script;
		private string typeface;
		private string extensionListXml;
        
		/// <summary>
		/// Initializes a new instance of the SupplementalFont class.
		/// </summary>
		public SupplementalFont()
		{

		}

        internal SupplementalFont(XmlPart part)
        {
            Parse(part);
        }

        private void Parse(XmlPart part)
        {
            // Attributes are read before the loop, while the reader still sits on the start tag.
            script = part.reader.GetAttribute(Constants.Script);
            typeface = part.reader.GetAttribute(Constants.Typeface);

            while(true)
            {
				// The extension list is kept as raw inner markup and not parsed, so it can be
				// written back unchanged.
				if(part.reader.LocalName == Constants.ExtensionList && part.reader.NamespaceURI == Namespace.A && part.reader.IsStartElement())
				{
					if (part.reader.IsEmptyElement)
					{
						// Skip moves past an empty extension list; ReadInnerXml would return an
						// empty string and leave ExtensionListXml non-null.
						part.reader.Skip();
					}
					else
					{
						// ReadInnerXml already moves the reader past the element, so no Read
						// follows on this branch.
						extensionListXml = part.reader.ReadInnerXml();
					}
				}
                else if(part.reader.LocalName == Constants.SupplementalFont && part.reader.NamespaceURI == Namespace.A && (part.reader.NodeType==XmlNodeType.EndElement || part.reader.IsEmptyElement))
                {
                    break;
                }
                else
                {
                    part.reader.Read();
                }
            }
        }

		/// <summary>
        /// Gets or sets extension list xml.
        /// </summary>
        public string ExtensionListXml
		{			
			get{return extensionListXml;}
			set{ extensionListXml=value;}
		}

		/// <summary>
        /// Gets or sets the script.
        /// </summary>
		public string Script
		{			
			get{return script;}
			set{ script=value;}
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
		public SupplementalFont Clone()
		{
			SupplementalFont clone      =new SupplementalFont();
            clone.script                =this.script;
			clone.typeface              =this.typeface;
			clone.extensionListXml      =this.extensionListXml;	  

			return clone;
		}

		/// <summary>
        /// Returns the xml representation of this SupplementalFont.
        /// </summary>
        public override string ToString()
        {
		    string xml="";
		    
			// Null attributes are left out rather than written empty; values are escaped so quotes
			// and angle brackets stay inside the attribute.
			if(script!=null)
			{
				xml+="script=\""+System.Security.SecurityElement.Escape(script)+"\" ";
			}

			if(typeface!=null)
			{
				xml+="typeface=\""+System.Security.SecurityElement.Escape(typeface)+"\" ";
			}

			// With an extension list the element gets a body; without one it is self-closing.
			if(extensionListXml!=null)
			{
				return "<a:supplementalFont xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" "+xml+">"+extensionListXml+"</a:supplementalFont>";
			}

			return "<a:supplementalFont xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" "+xml+"/>";
        }
    }
}
