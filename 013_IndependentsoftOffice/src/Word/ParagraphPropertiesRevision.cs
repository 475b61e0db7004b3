using System;
using System.Xml;
using System.Runtime;
using System.Globalization;
using Independentsoft.Office.Word.Tables;
using Independentsoft.Office.Word.Math;

namespace Independentsoft.Office.Word
{  
    /// <summary>
    /// Loads and saves a tracked change whose previous properties are read from and written to a
    /// w:pPrChange element with a w:pPr child.
    /// </summary>
    public class ParagraphPropertiesRevision : TrackChange
    {
        ParagraphProperties paragraphProperties = new ParagraphProperties();

        public ParagraphPropertiesRevision()
        {
            
        }

        internal ParagraphPropertiesRevision(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // The loop below stops only at this element's end tag or when it is self-closing, so
            // this name must match the element the reader is positioned on.
            string elementName = "pPrChange";

            string author = reader.XmlReader.GetAttribute("author", Namespace.W);
            string date = reader.XmlReader.GetAttribute("date", Namespace.W);
            string idString = reader.XmlReader.GetAttribute("id", Namespace.W);

            Author = author;

            if (date != null && date.Length > 0)
            {
                // Parsed with the invariant culture so the result does not depend on the machine's
                // regional settings.
                Date = DateTime.Parse(date, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal);
            }

            if (idString != null && idString.Length > 0)
            {  
                ID = Util.ParseInt(idString);
            }

            // Advances the reader until the closing w:pPrChange is reached; an element that never
            // closes leaves this loop reading until the reader fails.
            while (true)
            {
                if (reader.XmlReader.IsStartElement())
                {
                    if (reader.XmlReader.LocalName == "pPr" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        // Assumes the ParagraphProperties constructor consumes the whole w:pPr
                        // subtree, so none of its children are seen as direct children here.
                        paragraphProperties = new ParagraphProperties(reader);                        
                    }                                                                          
                }

                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }
 
                reader.XmlReader.Read();              
            }  
        }

        /// <summary>
        /// Returns a copy of the specific paragraph properties revision.
        /// </summary>
        /// <returns>ParagraphPropertiesRevision</returns>
        public ParagraphPropertiesRevision Clone()
        {
            ParagraphPropertiesRevision revision = new ParagraphPropertiesRevision();

            // Deep copy, so editing the clone's properties does not change this instance.
            revision.paragraphProperties = paragraphProperties.Clone(); 
            
            revision.Author = Author;
            revision.Date = Date;
            revision.ID = ID;

            return revision;
        }  

        public override string ToString()
        {
            string elementString = "";

            if (Author != null)
            {
                elementString += " w:author=\"" + Util.EncodeEscapeCharacters(Author) + "\"";
            }

            // An ID of -1 or lower is treated as unset and the attribute is left out.
            if (ID > -1)
            {
                elementString += " w:id=\"" + ID.ToString() + "\"";
            }

            // DateTime.MinValue means no date was set, so w:date is omitted.
            if (Date.CompareTo(DateTime.MinValue) != 0)
            {
                // The Z suffix is written literally, without converting Date to UTC first.
                elementString += " w:date=\"" + Date.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'", System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }           

            string returnValue = "<w:pPrChange" + elementString + ">";
            string innerString = paragraphProperties.ToString();

            // Empty properties are skipped so the element is written with no inner content.
            if (!ParagraphProperties.IsEmpty(innerString))
            {
                returnValue += innerString;                
            }
            
            returnValue += "</w:pPrChange>";

            return returnValue;
        }

        /// <summary>
        /// Gets the paragraph properties of the revision. 
        /// </summary>           
        public ParagraphProperties PreviousParagraphProperties
        {
            get
            {
                return this.paragraphProperties;
            }
        }
    }
}
