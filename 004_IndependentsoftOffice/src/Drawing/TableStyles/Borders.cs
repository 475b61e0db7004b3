using System.Xml;

namespace Independentsoft.Office.Drawing.TableStyles
{
    /// <summary>
    /// Represents the common base of a table cell border style.
    /// </summary>
    public abstract class Border
    {
        /// <summary>
        /// Internal so that the derived parsers and Clone can set them directly; the public
        /// properties give the same access.
        /// </summary>
        internal Outline outline;
        internal LineReference lineReference;

        /// <summary>
        /// Initializes a new border.
        /// </summary>
        protected Border()
        {
        }

        /// <summary>
        /// Gets or sets the outline associated with the current border.
        /// </summary>		
        public Outline Outline
        {
            get { return outline; }
            set { outline = value; }
        }

        /// <summary>
        /// Gets or sets the line reference associated with the current border.
        /// </summary>		
        public LineReference LineReference
        {
            get { return lineReference; }
            set { lineReference = value; }
        }
    }

    /// <summary>
    /// Represents the table cell style for a bottom border.
    /// </summary>
    public class BottomBorder : Border
    {
        /// <summary>
        /// A parameter-less constructor that creates an empty bottom border.
        /// </summary>
        public BottomBorder()
        { 
        }

        internal BottomBorder(InternalXmlReader reader)
        {
            Parse(reader);
        } 

        /// <summary>
        /// Only ln and lnRef children are kept; stops at the bottom end tag or at a self-closing
        /// bottom tag.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string startTagName = "bottom";

            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ln" && reader.XmlReader.NamespaceURI == Util.drawingNamespace)
                {
                    outline = new Outline(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lnRef" && reader.XmlReader.NamespaceURI == Util.drawingNamespace)
                {
                    lineReference = new LineReference(reader);
                }
                
                if (reader.XmlReader.LocalName == startTagName && reader.XmlReader.NamespaceURI == Util.drawingNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                   break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a deep copy of the current bottom border.
        /// </summary>
        /// <returns>A deep copy of the current bottom border.</returns>		
        public BottomBorder Clone()
        {
            BottomBorder bottomBorder = new BottomBorder();

            if (outline != null)
            {
                bottomBorder.outline = outline.Clone();
            }

            if (lineReference != null)
            {
                bottomBorder.lineReference = lineReference.Clone();
            }

            return bottomBorder;
        }

        /// <summary>
        /// Returns a XML string of the current bottom border.
        /// </summary>	
        /// <returns>A XML string.</returns>			
        public override string ToString()
        {
            // The outline is written before the line reference, and an empty pair is written when
            // neither is set.
            string bottomBorder = "<a:bottom>";

            if (outline != null)
            {
                bottomBorder += outline.ToString();
            }

            if (lineReference != null)
            {
                bottomBorder += lineReference.ToString();
            }

            bottomBorder += "</a:bottom>";

            return bottomBorder;
        }
    }
}
