using Independentsoft.Office.Drawing;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    ///Contains the text properties for the remainder of the text contained in the Slide Master.
    ///</summary>
	public class SlideMasterOtherTextStyle
	{
        /// <summary>
        /// Every style starts as an empty instance, so ToString can call ToString on each field
        /// without a null check. Only Parse replaces these objects, and no setter is exposed, so
        /// after construction the fields stay non-null.
        /// </summary>
        private Independentsoft.Office.Drawing.TextParagraphProperties defaultParagraphStyle = new Independentsoft.Office.Drawing.TextParagraphProperties();
        private Independentsoft.Office.Drawing.TextParagraphProperties listLevel1TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties();
        private Independentsoft.Office.Drawing.TextParagraphProperties listLevel2TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties();
        private Independentsoft.Office.Drawing.TextParagraphProperties listLevel3TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties();
        private Independentsoft.Office.Drawing.TextParagraphProperties listLevel4TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties();
        private Independentsoft.Office.Drawing.TextParagraphProperties listLevel5TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties();
        private Independentsoft.Office.Drawing.TextParagraphProperties listLevel6TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties();
        private Independentsoft.Office.Drawing.TextParagraphProperties listLevel7TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties();
        private Independentsoft.Office.Drawing.TextParagraphProperties listLevel8TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties();
        private Independentsoft.Office.Drawing.TextParagraphProperties listLevel9TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties();      

        /// <summary>
        /// Initializes a new instance of the SlideMasterOtherTextStyle class.
        /// </summary>
		public SlideMasterOtherTextStyle()
		{
            
		}
        
        /// <summary>
        /// Expects the reader to be positioned on the otherStyle start element. On return the
        /// reader rests on the otherStyle end element, or on the element itself when it is empty,
        /// so the caller's loop can test for its own end tag next.
        /// </summary>
        internal SlideMasterOtherTextStyle(InternalXmlReader reader)
		{
            Parse(reader);
        }   

        /// <summary>
        /// Reads forward until the end of otherStyle. A level missing from the XML keeps its empty
        /// default instance rather than becoming null. A repeated level element overwrites the
        /// earlier one, so the last occurrence wins.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            while (true)
            {
                // Each branch hands the reader to TextParagraphProperties, which consumes that
                // element. The end-of-otherStyle check that follows is still made on whatever node
                // the reader stops at.
                if (reader.XmlReader.LocalName == "defPPr" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    defaultParagraphStyle = new Independentsoft.Office.Drawing.TextParagraphProperties(reader, "defPPr"); 
                }
                else if (reader.XmlReader.LocalName == "lvl1pPr" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    listLevel1TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties(reader, "lvl1pPr");                     
                }
                else if (reader.XmlReader.LocalName == "lvl2pPr" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    listLevel2TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties(reader, "lvl2pPr");                    
                }
                else if (reader.XmlReader.LocalName == "lvl3pPr" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    listLevel3TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties(reader, "lvl3pPr");
                }
                else if (reader.XmlReader.LocalName == "lvl4pPr" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    listLevel4TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties(reader, "lvl4pPr");
                }
                else if (reader.XmlReader.LocalName == "lvl5pPr" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    listLevel5TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties(reader, "lvl5pPr");                   
                }
                else if (reader.XmlReader.LocalName == "lvl6pPr" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    listLevel6TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties(reader, "lvl6pPr");                    
                }
                else if (reader.XmlReader.LocalName == "lvl7pPr" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    listLevel7TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties(reader, "lvl7pPr");                  
                }
                else if (reader.XmlReader.LocalName == "lvl8pPr" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    listLevel8TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties(reader, "lvl8pPr");                    
                }
                else if (reader.XmlReader.LocalName == "lvl9pPr" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    listLevel9TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties(reader, "lvl9pPr");                   
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
					// ReadInnerXml skips the extension list, so its content is not kept and will
					// not be written back by ToString.
					reader.XmlReader.ReadInnerXml();
				}
                
                // The end test runs after the dispatch so that an empty otherStyle element ends
                // the loop without reading past it. The namespace is p, not a, because otherStyle
                // belongs to the presentation markup while its children are drawing markup.
                if (reader.XmlReader.LocalName == "otherStyle" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Read is the only advance for nodes that match no branch. If the stream ends
                // before the closing tag, LocalName never matches otherStyle and the loop does not
                // stop on its own.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a copy of this SlideMasterOtherTextStyle object.
        /// </summary>
        /// <returns>Returns a copy of this SlideMasterOtherTextStyle object.</returns>
        public SlideMasterOtherTextStyle Clone()
        {
            // The copy starts with its own empty styles. Any field that is null keeps that empty
            // default instead of copying the null.
            SlideMasterOtherTextStyle clone = new SlideMasterOtherTextStyle();

            if (defaultParagraphStyle != null)
            {
                clone.defaultParagraphStyle = defaultParagraphStyle.Clone();
            }

            if (listLevel1TextStyle != null)
            {
                clone.listLevel1TextStyle = listLevel1TextStyle.Clone();
            }

            if (listLevel2TextStyle != null)
            {
                clone.listLevel2TextStyle = listLevel2TextStyle.Clone();
            }

            if (listLevel3TextStyle != null)
            {
                clone.listLevel3TextStyle = listLevel3TextStyle.Clone();
            }

            if (listLevel4TextStyle != null)
            {
                clone.listLevel4TextStyle = listLevel4TextStyle.Clone();
            }

            if (listLevel5TextStyle != null)
            {
                clone.listLevel5TextStyle = listLevel5TextStyle.Clone();
            }

            if (listLevel6TextStyle != null)
            {
                clone.listLevel6TextStyle = listLevel6TextStyle.Clone();
            }

            if (listLevel7TextStyle != null)
            {
                clone.listLevel7TextStyle = listLevel7TextStyle.Clone();
            }

            if (listLevel8TextStyle != null)
            {
                clone.listLevel8TextStyle = listLevel8TextStyle.Clone();
            }

            if (listLevel9TextStyle != null)
            {
                clone.listLevel9TextStyle = listLevel9TextStyle.Clone();
            }

            return clone;
        }


        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
            // The output is assembled by string concatenation with a fixed prefix, and no escaping
            // happens at this level. The ten child tags are built from literal names in schema
            // order: defPPr first, then levels 1 to 9.
            string valueAsString = "<p:otherStyle>";
 
            string defaultParagraphStyleXml = defaultParagraphStyle.ToXml("defPPr");

            // IsEmpty is given the markup together with its tag name. A style without content is
            // left out entirely rather than written as a bare element, so a default object leaves
            // no trace in the output.
            if (!Independentsoft.Office.Drawing.TextParagraphProperties.IsEmpty(defaultParagraphStyleXml, "defPPr"))
            {
                valueAsString += defaultParagraphStyleXml;                
            }

            string listLevel1TextStyleXml = listLevel1TextStyle.ToXml("lvl1pPr");

            if (!Independentsoft.Office.Drawing.TextParagraphProperties.IsEmpty(listLevel1TextStyleXml, "lvl1pPr"))
            {
                valueAsString += listLevel1TextStyleXml;
            }

            string listLevel2TextStyleXml = listLevel2TextStyle.ToXml("lvl2pPr");

            if (!Independentsoft.Office.Drawing.TextParagraphProperties.IsEmpty(listLevel2TextStyleXml, "lvl2pPr"))
            {
                valueAsString += listLevel2TextStyleXml; 
            }

            string listLevel3TextStyleXml = listLevel3TextStyle.ToXml("lvl3pPr");

            if (!Independentsoft.Office.Drawing.TextParagraphProperties.IsEmpty(listLevel3TextStyleXml, "lvl3pPr"))
            {
                valueAsString += listLevel3TextStyleXml; 
            }

            string listLevel4TextStyleXml = listLevel4TextStyle.ToXml("lvl4pPr");

            if (!Independentsoft.Office.Drawing.TextParagraphProperties.IsEmpty(listLevel4TextStyleXml, "lvl4pPr"))
            {
                valueAsString += listLevel4TextStyleXml;
            }

            string listLevel5TextStyleXml = listLevel5TextStyle.ToXml("lvl5pPr");

            if (!Independentsoft.Office.Drawing.TextParagraphProperties.IsEmpty(listLevel5TextStyleXml, "lvl5pPr"))
            {
                valueAsString += listLevel5TextStyleXml; 
            }

            string listLevel6TextStyleXml = listLevel6TextStyle.ToXml("lvl6pPr");

            if (!Independentsoft.Office.Drawing.TextParagraphProperties.IsEmpty(listLevel6TextStyleXml, "lvl6pPr"))
            {
                valueAsString += listLevel6TextStyleXml; 
            }

            string listLevel7TextStyleXml = listLevel7TextStyle.ToXml("lvl7pPr");

            if (!Independentsoft.Office.Drawing.TextParagraphProperties.IsEmpty(listLevel7TextStyleXml, "lvl7pPr"))
            {
                valueAsString += listLevel7TextStyleXml; 
            }

            string listLevel8TextStyleXml = listLevel8TextStyle.ToXml("lvl8pPr");

            if (!Independentsoft.Office.Drawing.TextParagraphProperties.IsEmpty(listLevel8TextStyleXml, "lvl8pPr"))
            {
                valueAsString += listLevel8TextStyleXml; 
            }

            string listLevel9TextStyleXml = listLevel9TextStyle.ToXml("lvl9pPr");

            if (!Independentsoft.Office.Drawing.TextParagraphProperties.IsEmpty(listLevel9TextStyleXml, "lvl9pPr"))
            {
                valueAsString += listLevel9TextStyleXml; 
            }

            // Even when all ten styles are empty, an otherStyle element with no content is still
            // written.
            valueAsString += "</p:otherStyle>";
            
			return valueAsString;
		}        

        /// <summary>
        /// Gets the text properties for default text formatting that is applied to this graphical object if no formatting is specified by any levels within the body placeholder.
        /// </summary>
        public Independentsoft.Office.Drawing.TextParagraphProperties DefaultParagraphStyle
        {
            get { return defaultParagraphStyle; }
        }

        /// <summary>
        /// Gets the text properties that correspond to the first level of body text within the body placeholder.
        /// </summary>
        public Independentsoft.Office.Drawing.TextParagraphProperties ListLevel1TextStyle
        {
            get { return listLevel1TextStyle; }
        }

        /// <summary>
        /// Gets the text properties that correspond to the second level of body text within the body placeholder.
        /// </summary>
        public Independentsoft.Office.Drawing.TextParagraphProperties ListLevel2TextStyle
        {
            get { return listLevel2TextStyle; }
        }

        /// <summary>
        /// Gets the text properties that correspond to the third level of body text within the body placeholder.
        /// </summary>
        public Independentsoft.Office.Drawing.TextParagraphProperties ListLevel3TextStyle
        {
            get { return listLevel3TextStyle; }
        }

        /// <summary>
        /// Gets the text properties that correspond to the fourth level of body text within the body placeholder.
        /// </summary>
        public Independentsoft.Office.Drawing.TextParagraphProperties ListLevel4TextStyle
        {
            get { return listLevel4TextStyle; }
        }

        /// <summary>
        /// Gets the text properties that correspond to the fifth level of body text within the body placeholder.
        /// </summary>
        public Independentsoft.Office.Drawing.TextParagraphProperties ListLevel5TextStyle
        {
            get { return listLevel5TextStyle; }
        }

        /// <summary>
        /// Gets the text properties that correspond to the sixth level of body text within the body placeholder.
        /// </summary>
        public Independentsoft.Office.Drawing.TextParagraphProperties ListLevel6TextStyle
        {
            get { return listLevel6TextStyle; }
        }

        /// <summary>
        /// Gets the text properties that correspond to the seventh level of body text within the body placeholder.
        /// </summary>
        public Independentsoft.Office.Drawing.TextParagraphProperties ListLevel7TextStyle
        {
            get { return listLevel7TextStyle; }
        }

        /// <summary>
        /// Gets the text properties that correspond to the eighth level of body text within the body placeholder.
        /// </summary>
        public Independentsoft.Office.Drawing.TextParagraphProperties ListLevel8TextStyle
        {
            get { return listLevel8TextStyle; }
        }

        /// <summary>
        /// Gets the text properties that correspond to the ninth level of body text within the body placeholder.
        /// </summary>
        public Independentsoft.Office.Drawing.TextParagraphProperties ListLevel9TextStyle
        {
            get { return listLevel9TextStyle; }
        }        
	}
}
