/*
 * Holds the rich-text content of a chart element: body properties, an optional list style and an
 * ordered list of paragraphs. The internal constructor reads these from a reader positioned on a
 * rich element. It hands each recognized child to the reader constructor of the matching drawing
 * type. ToString writes them back inside c:rich as body properties, then list style, then
 * paragraphs. Clone deep-copies every part, and IsEmpty recognizes the markup of a rich element
 * whose only content is an empty body-properties element.
 */
using System.Collections.Generic;
using Independentsoft.Office;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts	
{    
    public class RichText
    {
        /// <summary>
        /// Created up front and only ever replaced by a parsed instance, so Clone and ToString use
        /// it without a null check. There is no setter, so callers change it through the object the
        /// property returns.
        /// </summary>
        private Independentsoft.Office.Drawing.TextBodyProperties textBodyProperties = new Independentsoft.Office.Drawing.TextBodyProperties();
        /// <summary>
        /// Null means no list style, and both Clone and ToString then skip it.
        /// </summary>
        private TextListStyle textListStyle;
        /// <summary>
        /// Paragraph order is kept: parsing appends in document order and ToString writes by index.
        /// </summary>
        private IList<TextParagraph> paragraphs = new List<TextParagraph>();

		public RichText()
		{		
		}	
		
		internal RichText(InternalXmlReader reader)
		{
			this.Parse(reader);		
		}
		
        /// <summary>
        /// Walks nodes from the current position until the closing rich tag in the chart namespace,
        /// or stops at once if the rich element itself is self-closing. Children are matched by
        /// local name and the DrawingML main namespace, and only when they are start elements. Any
        /// other node is stepped over by the Read at the end of the loop.
        /// </summary>
        private void Parse(InternalXmlReader reader)
		{												
            string endElement = "rich";
                
            while (true)
            {    
                if (reader.XmlReader.LocalName == "bodyPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
                    textBodyProperties = new Independentsoft.Office.Drawing.TextBodyProperties(reader);
				}
				else if (reader.XmlReader.LocalName == "lstStyle" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
                    textListStyle = new Independentsoft.Office.Drawing.TextListStyle(reader);
				}
				else if (reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
                    Independentsoft.Office.Drawing.TextParagraph textParagraph = new Independentsoft.Office.Drawing.TextParagraph(reader);
                    // A rich element with three p children yields three entries, in the order they
                    // appear.
                    paragraphs.Add(textParagraph);
				}

				// The end test runs after dispatch, so a self-closing rich start element ends the
				// loop before any Read happens.
				if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))																			
				{
					break;
				}
				
				reader.XmlReader.Read();			
			}	
		}	
		
		/// <summary>
        /// Creates a new instance of the RichText class as a copy of the current instance.
		/// </summary>
        /// <returns>A new RichText as a copy of this RichText class.</returns> 
		public  RichText Clone()
		{
            RichText clone = new RichText();

            foreach (Independentsoft.Office.Drawing.TextParagraph textParagraph in paragraphs)
            {
                clone.paragraphs.Add(textParagraph.Clone());
            }
            
            clone.textBodyProperties = this.textBodyProperties.Clone();
           
            if (this.textListStyle != null)
            {
                clone.textListStyle = this.textListStyle.Clone(); 
            }

            return clone;
		}
		
        public override string ToString()
		{
			string tmp = "<" + "c:rich" + ">";
            tmp += textBodyProperties.ToString();
			
			if(textListStyle != null)
			{
                tmp += this.textListStyle.ToString();
			}
			
            for (int i = 0; i < paragraphs.Count; i++)
            {
                tmp += this.paragraphs[i].ToString();
            }
            
            tmp += "</" + "c:rich" + ">";
            return tmp;
		}

        /// <summary>
        /// Compares against one exact string, so any attribute, whitespace or child in the markup
        /// makes it return false.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<c:rich><a:bodyPr></a:bodyPr></c:rich>")
            {
                return true;
            }

            return false;
        }

		/// <summary>
        /// Gets the text body properties.
		/// </summary>
		
        public Independentsoft.Office.Drawing.TextBodyProperties TextBodyProperties
		{
			get
			{
                return this.textBodyProperties;
			}          
		}
		/// <summary>
        /// Gets or sets a text list style.
		/// </summary>
        public Independentsoft.Office.Drawing.TextListStyle TextListStyle
		{
			get
			{
				return this.textListStyle;
			}
			set
			{				
				this.textListStyle = value;
			}
		}

        /// <summary>
        /// Gets the list of text paragraphs.
        /// </summary>
        public IList<Independentsoft.Office.Drawing.TextParagraph> Paragraphs
        {
            get
            {
                // Returns the live list, so additions and removals through it show up in later
                // ToString and Clone calls.
                return paragraphs;
            }
        }
    }
}
