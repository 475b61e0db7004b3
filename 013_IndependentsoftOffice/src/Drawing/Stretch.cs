using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Specifies that the parent fill source rectangle will be stretched across the extents of the shape.
	/// </summary>
	public class Stretch
    {
		private  FillRectangle  fillRectangle;

		/// <summary>
		/// Initializes a new instance of the Stretch class.
		/// </summary>
		public Stretch()
		{

		}

        internal Stretch(XmlPart part)
        {
            Parse(part);
        }

        private void Parse(XmlPart part)
        {
           // Reads until the closing stretch tag, or the tag itself when it is self-closing, so
           // the reader is left on this element's end for the caller.
           while(true)
            {
                // Only a fill rectangle in the drawing namespace is kept; other children are
                // passed over.
                if (part.reader.LocalName == Constants.FillRectangle && part.reader.NamespaceURI == Namespace.A && part.reader.IsStartElement())
                {
                    fillRectangle = new FillRectangle(part);
                }

                // The check follows the fill rectangle parse so a self-closing stretch still ends
                // the loop on the first pass.
                if (part.reader.LocalName == Constants.Stretch && part.reader.NamespaceURI == Namespace.A && (part.reader.NodeType == XmlNodeType.EndElement || part.reader.IsEmptyElement))
                {
                    break;
                }

                part.reader.Read();
            }
        }

		/// <summary>
        /// Gets or sets the fill rectangle.
        /// </summary>
		public FillRectangle FillRectangle
		{
			get {return fillRectangle;}
			set
			{
				fillRectangle=value;
			}
		}

		/// <summary>
		/// Creates a copy of this instance.
		/// </summary>
		public Stretch Clone()
		{
		    Stretch clone=new Stretch();

		    if(this.fillRectangle!=null)
		    {
		        clone.fillRectangle=this.fillRectangle.Clone();
		    }

			return clone;
		}

		/// <summary>
        /// Returns the xml representation of this Stretch.
        /// </summary>
        public override string ToString()
        {
            // The namespace is declared on each element so the fragment stands alone as markup.
            string xml="<a:stretch xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\">";
            
            if(fillRectangle!=null)
            {
                xml+=fillRectangle.ToString();
            }

			xml+="</a:stretch>";

			return xml;
        }
	}
}
