using System.Xml;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    ///Contains the text styles for a specific Slide Master.
    ///</summary>
	public class SlideMasterTextStyles
	{
        /// <summary>
        /// These stay null until the XML or a setter supplies them. Every user must therefore check
        /// for null, as Clone and ToString do.
        /// </summary>
        private SlideMasterBodyTextStyle bodyStyle;
        private SlideMasterOtherTextStyle otherStyle;
        private SlideMasterTitleTextStyle titleStyle;

        /// <summary>
        /// Initializes a new instance of the SlideMasterTextStyles class.
        /// </summary>
		public SlideMasterTextStyles()
		{
            
		}
        
        /// <summary>
        /// The reader is positioned on the txStyles start element. Each child constructor leaves
        /// the reader at its own end tag, which this loop then steps past.
        /// </summary>
        internal SlideMasterTextStyles(InternalXmlReader reader)
		{
            Parse(reader);    
        }   

        private void Parse(InternalXmlReader reader)
        {
            while (true)
            {
                // The three children are matched in any order. A repeated child replaces the one
                // read earlier.
                if (reader.XmlReader.LocalName == "bodyStyle" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                {
                    bodyStyle = new SlideMasterBodyTextStyle(reader);                    
                }
                else if (reader.XmlReader.LocalName == "otherStyle" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                {
                    otherStyle = new SlideMasterOtherTextStyle(reader);                    
                }
                else if (reader.XmlReader.LocalName == "titleStyle" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                {
                    titleStyle = new SlideMasterTitleTextStyle(reader);
                }

                // Stops on the txStyles end tag, or on an empty txStyles element. Elements that
                // match no branch are passed over one node at a time with Read.
                if (reader.XmlReader.LocalName == "txStyles" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a copy of this SlideMasterTextStyles object.
        /// </summary>
        /// <returns>Returns a copy of this SlideMasterTextStyles object.</returns>
        public SlideMasterTextStyles Clone()
        {
            // Null styles stay null in the copy. The ones present are copied through their own
            // Clone.
            SlideMasterTextStyles clone = new SlideMasterTextStyles();

            if (bodyStyle != null)
            {
                clone.bodyStyle = bodyStyle.Clone();
            }

            if (otherStyle != null)
            {
                clone.otherStyle = otherStyle.Clone();
            }

            if (titleStyle != null)
            {
                clone.titleStyle = titleStyle.Clone();
            }
            
            return clone;
        }


        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
            string valueAsString = "<p:txStyles>";
 
            // Writes titleStyle, then bodyStyle, then otherStyle, whatever order they were read
            // in. Reordering these blocks changes the output order. Styles that are null are
            // simply left out.
            if (titleStyle != null)
            {
                valueAsString += titleStyle.ToString();
            }

            if (bodyStyle != null)
            {
                valueAsString += bodyStyle.ToString();
            }

            if (otherStyle != null)
            {
                valueAsString += otherStyle.ToString(); 
            }      

            valueAsString += "</p:txStyles>";
            
			return valueAsString;
		}

        /// <summary>
        /// Gets or sets the slide master body text styles.
        /// </summary>
        public SlideMasterBodyTextStyle BodyStyle 
        {
            get { return bodyStyle; }
            // The value is stored by reference, not copied, so later changes to the assigned
            // object also show up here. Setting null removes that style from the ToString output.
            set { bodyStyle = value; }
        }

        /// <summary>
        /// Gets or sets the slide master other text styles.
        /// </summary>
        public SlideMasterOtherTextStyle OtherStyle 
        {
            get { return otherStyle; }
            set { otherStyle = value; }
        }

        /// <summary>
        /// Gets or sets the slide master title text styles.
        /// </summary>
        public SlideMasterTitleTextStyle TitleStyle 
        {
            get { return titleStyle; }
            set { titleStyle = value; }
        }   
	}
}
