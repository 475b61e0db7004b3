using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Word.Sections
{
    /// <summary>
    /// Represents page size.
    /// </summary>
    public  class PageSize
    {
        /// <summary>
        /// -1 marks width, height and code as unset, and None marks orientation as unset. ToString
        /// writes none of these.
        /// </summary>
        int code = -1;
        int height = -1;
        int width = -1;       
        PageOrientation orientation = Independentsoft.Office.Word.Sections.PageOrientation.None;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public PageSize()
        {

        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="width">Page width in twips.</param>
        /// <param name="height">Page height in twips.</param>
        public PageSize(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="width">Page width in twips.</param>
        /// <param name="height">Page height in twips.</param>
        /// <param name="orientation">Page orientation.</param>
		public PageSize(int width, int height, PageOrientation orientation)
        {
            this.width = width;
            this.height = height;
            this.orientation = orientation;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="width">Page width in twips.</param>
        /// <param name="height">Page height in twips.</param>
        /// <param name="orientation">Page orientation.</param>
        /// <param name="printerPaperCode">Printer's paper code.</param>
        public PageSize(int width, int height, PageOrientation orientation, int printerPaperCode)
        {
            this.width = width;
            this.height = height;
            this.orientation = orientation;
            this.code = printerPaperCode;
        }

        /// <summary>
        /// Reads the attributes of the current pgSz element, then advances the reader to the end of
        /// it. Missing or empty attributes keep their "not set" values, and non-integer text throws
        /// from Int32.Parse.
        /// </summary>
        internal PageSize(InternalXmlReader reader)
        {
            string printerPaperCodeString = reader.XmlReader.GetAttribute("code", Namespace.W);
            string heightString = reader.XmlReader.GetAttribute("h", Namespace.W);
            string widthString       = reader.XmlReader.GetAttribute("w", Namespace.W);
            string orientationString  = reader.XmlReader.GetAttribute("orient", Namespace.W);

            if(printerPaperCodeString != null && printerPaperCodeString.Length > 0)
            {
                code = Int32.Parse(printerPaperCodeString, CultureInfo.InvariantCulture);
            }

            if(heightString != null && heightString.Length > 0)
            {
                height = Int32.Parse(heightString, CultureInfo.InvariantCulture);
            }

            if(widthString != null && widthString.Length > 0)
            {
                width = Int32.Parse(widthString, CultureInfo.InvariantCulture);
            }

            if(orientationString != null && orientationString.Length > 0)
            {
                orientation = WordEnumUtil.ParsePageOrientation(orientationString);
            }

            // Stops on the pgSz end tag, or on pgSz itself when it is self-closing. Any child
            // content is skipped.
            while(true)
            {
                if(reader.XmlReader.LocalName == "pgSz" && reader.XmlReader.NamespaceURI == Namespace.W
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
        public PageSize Clone()
        {
            // Copies all four value fields, so the clone does not change when the original does.
            PageSize pageSize = new PageSize();

            pageSize.height = height;
            pageSize.orientation = orientation;
            pageSize.code = code;
            pageSize.width = width;

            return pageSize;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns> 
        public override string ToString()
        {
            // Output order is h, w, orient, code, whatever order the reader saw. For example,
            // width 12240 and height 15840 give "<w:pgSz w:h=\"15840\" w:w=\"12240\"/>".
            string attributes = "";

            if(height > -1)
            {
                attributes = attributes + " w:h=\"" + height.ToString() + "\"";
            }

            if(width > -1)
            {
                attributes = attributes + " w:w=\"" + width.ToString() + "\"";
            }

            if(orientation != Independentsoft.Office.Word.Sections.PageOrientation.None)
            {
                attributes = attributes + " w:orient=\"" + WordEnumUtil.FormatPageOrientation(orientation) + "\"";
            }

            // A paper code of 0 is written. Negative codes are omitted.
            if(code > -1)
            {
                attributes = attributes + " w:code=\"" + code.ToString() + "\"";
            }

            return "<w:pgSz" + attributes + "/>";
        }

        /// <summary>
        /// Gets or sets printer's paper code.
        /// </summary>
        public int PrinterPaperCode
        {
            get{return code;}
            set{code = value;}
        }

        /// <summary>
        /// Gets or sets page height in twips.
        /// </summary>
        public int Height
        {
            get{return height;}
            // Setting a negative value removes w:h from the output.
            set{height = value;}
        }

        /// <summary>
        /// Gets or sets page width in twips.
        /// </summary>
        public int Width
        {
            get{return width;}
            set{width = value;}
        }

        /// <summary>
        /// Gets or sets page orientation.
        /// </summary> 
        public PageOrientation PageOrientation
        {
            get{return orientation;}
            set{orientation = value;}
        }
    }
}
