using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Word.Sections
{
    /// <summary>
    /// Represents page numbering settings.
    /// </summary>
    public class PageNumberingSettings
    {
        /// <summary>
        /// True when the markup is what an instance with no settings writes, so callers can leave it out.
        /// </summary>
        internal static bool IsEmpty(string xml)
        {
            return xml == null || xml.Length == 0 || xml == new PageNumberingSettings().ToString();
        }

        /// <summary>
        /// None and -1 are the "not set" markers. ToString omits any attribute still holding its
        /// marker.
        /// </summary>
        ChapterSeparatorType chapterSeparator = ChapterSeparatorType.None;
        int chapterHeadingStyle = -1;
        NumberingFormat format = NumberingFormat.None;
        int firstPageNumber = -1;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public PageNumberingSettings()
        {

        }

        /// <summary>
        /// Reads the attributes of the current pgNumType element, then moves the reader to the end
        /// of it. Missing or empty attributes keep their "not set" values, and malformed integers
        /// throw from Int32.Parse.
        /// </summary>
        internal PageNumberingSettings(InternalXmlReader reader)
        {
            string chapterSeparatorString = reader.XmlReader.GetAttribute("chapSep", Namespace.W);
            string chapterHeadingString     = reader.XmlReader.GetAttribute("chapStyle", Namespace.W);
            string numberingFormatString = reader.XmlReader.GetAttribute("fmt", Namespace.W);
            string firstPageNumberString = reader.XmlReader.GetAttribute("start", Namespace.W);

            if(chapterSeparatorString != null && chapterSeparatorString.Length > 0)
            {
                // Conversion of the attribute text is left to ChapterSeparatorType_.Parse.
                chapterSeparator = WordEnumUtil.ParseChapterSeparatorType(chapterSeparatorString);
            }

            if(chapterHeadingString != null && chapterHeadingString.Length > 0)
            {
                chapterHeadingStyle = Int32.Parse(chapterHeadingString, CultureInfo.InvariantCulture);
            }

            if(numberingFormatString != null && numberingFormatString.Length > 0)
            {
                format = WordEnumUtil.ParseNumberingFormat(numberingFormatString);
            }

            if(firstPageNumberString != null && firstPageNumberString.Length > 0)
            {
                firstPageNumber = Int32.Parse(firstPageNumberString, CultureInfo.InvariantCulture);
            }

            // Leaves the reader on the pgNumType end tag, or on the element itself when it is
            // self-closing.
            while(true)
            {
                if(reader.XmlReader.LocalName == "pgNumType" && reader.XmlReader.NamespaceURI == Namespace.W
                    && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates and returns a copy of this object.
        /// </summary>
        /// <returns>A clone of this object instance.</returns> 
        public PageNumberingSettings Clone()
        {
            // All fields are enums or ints, so copying them yields an independent object.
            PageNumberingSettings pageNumbering = new PageNumberingSettings();

            pageNumbering.chapterHeadingStyle = chapterHeadingStyle;            
            pageNumbering.chapterSeparator = chapterSeparator;
            pageNumbering.firstPageNumber = firstPageNumber;
            pageNumbering.format = format;

            return pageNumbering;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns> 
        public override string ToString()
        {
            // Attributes appear in the order chapSep, chapStyle, fmt, start. With nothing set the
            // result is "<w:pgNumType/>".
            string attributes = "";

            if(chapterSeparator != ChapterSeparatorType.None)
            {
                attributes = attributes + " w:chapSep=\"" + WordEnumUtil.FormatChapterSeparatorType(chapterSeparator) + "\"";
            }

            if(chapterHeadingStyle > -1)
            {
                attributes = attributes + " w:chapStyle=\"" + chapterHeadingStyle.ToString() + "\"";
            }

            if(format != NumberingFormat.None)
            {
                attributes = attributes + " w:fmt=\"" + WordEnumUtil.FormatNumberingFormat(format) + "\"";
            }

            // A start value of 0 is written. Negative values are treated as unset and omitted.
            if(firstPageNumber > -1)
            {
                attributes = attributes + " w:start=\"" + firstPageNumber.ToString() + "\"";
            }

            return "<w:pgNumType" + attributes + "/>";
        }   

        /// <summary>
        /// Gets or sets the page number setting's chapter heading separator.
        /// </summary>
        public ChapterSeparatorType ChapterSeparator
        {
            get{return chapterSeparator;}
            set{chapterSeparator = value;}
        }

        /// <summary>
        /// Gets or sets the page number setting's chapter heading style. 
        /// </summary>
        public int ChapterHeadingStyle
        {
            get{return chapterHeadingStyle;}
            set{chapterHeadingStyle = value;}
        }

        /// <summary>
        /// Gets or sets the page numbering format.
        /// </summary>
        public NumberingFormat PageNumberingFormat
        {
            get{return format;}
            set{format = value;}
        }        

        /// <summary>
        /// Gets or sets the first page number in this section.
        /// </summary>
        public int FirstPageNumber
        {
            get{return firstPageNumber;}
            // A negative value set here removes the start attribute from the output.
            set{firstPageNumber = value;}
        }
    }                       
}
