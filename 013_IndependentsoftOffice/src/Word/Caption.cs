using System.Text;
using System.Xml;
using Independentsoft;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Caption options. Minus one, None and False mark unset values, and ToString leaves them out;
    /// Off means explicitly false.
    /// </summary>
    public class Caption
    {
        private string name;
        private ExtendedBoolean includeChapterNumber = ExtendedBoolean.False;
        private int chapterHeadingStyleID = -1;
        private ExtendedBoolean doNotIncludeName = ExtendedBoolean.False;
        private NumberingFormat numberingFormat = NumberingFormat.None;
        private CaptionPosition position = CaptionPosition.None;
        private ChapterSeparator chapterSeparator = ChapterSeparator.None;

        /// <summary>
        /// Initializes a new instance of the Caption class.
        /// </summary>
        public Caption()
        {
            
        }

        internal Caption(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endName = "caption";

            // The name stays null when the attribute is missing, and ToString then omits it.
            name = reader.XmlReader.GetAttribute("w:name", Namespace.W);

            // Here w:val feeds includeChapterNumber, while the numeric w:chapNum attribute feeds
            // chapterHeadingStyleID, so the two sources differ.
            string attributeValue = reader.XmlReader.GetAttribute("w:val", Namespace.W);
            
            if (attributeValue != null)
            {
                if (Util.ParseBoolean(attributeValue))
                {
                    includeChapterNumber = ExtendedBoolean.True;
                }
                else
                {
                    includeChapterNumber = ExtendedBoolean.Off;
                }
            }

            attributeValue = reader.XmlReader.GetAttribute("w:chapNum", Namespace.W);

            if (attributeValue != null && attributeValue.Length > 0)
            {
                // Any w:chapNum text goes through XmlUtil.ToInt, so a boolean-looking value
                // follows that helper's conversion rule.
                chapterHeadingStyleID = Util.ParseInt(attributeValue);
            }

            attributeValue = reader.XmlReader.GetAttribute("w:dontOmit", Namespace.W);
            
            // A present but empty dontOmit still sets True or Off, according to BooleanUtil.
            if (attributeValue != null)
            {
                if (Util.ParseBoolean(attributeValue))
                {
                    doNotIncludeName = ExtendedBoolean.True;
                }
                else
                {
                    doNotIncludeName = ExtendedBoolean.Off;
                }
            }

            attributeValue = reader.XmlReader.GetAttribute("w:numFmt", Namespace.W);

            if (attributeValue != null && attributeValue.Length > 0)
            {
                numberingFormat = WordEnumUtil.ParseNumberingFormat(attributeValue);
            }

            attributeValue = reader.XmlReader.GetAttribute("w:pos", Namespace.W);

            if (attributeValue != null && attributeValue.Length > 0)
            {
                position = global::WordEnumConverter.ParseCaptionPosition(attributeValue);
            }
            
            attributeValue = reader.XmlReader.GetAttribute("w:sep", Namespace.W);

            if (attributeValue != null && attributeValue.Length > 0)
            {
                chapterSeparator = global::WordEnumConverter.ParseChapterSeparator(attributeValue);
            }

            // Advances to the closing w:caption or stops at once on a self-closing one, leaving
            // the reader on that node for the caller.
            while (true)
            {
                if (reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                        break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new Caption object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new Caption object that is a copy of this instance.</returns>
        public Caption Clone()
        {
            // Copies every field; the name string is shared, which is harmless because strings are
            // immutable.
            return new Caption { chapterHeadingStyleID = chapterHeadingStyleID, chapterSeparator = chapterSeparator, doNotIncludeName = doNotIncludeName, includeChapterNumber = includeChapterNumber, name = name, numberingFormat = numberingFormat, position = position };
        }

        /// <summary>
        /// Returns a string that represents the current Caption object.
        /// </summary>
        /// <returns>A string that represents the current Caption object.</returns>
        public override string ToString()
        {
            string innerXml = "";

            if (name != null)
            {
                innerXml += "<w:name w:val=\"" + Util.EncodeEscapeCharacters(name) + "\"/>";
            }

            if (position != CaptionPosition.None)
            {
                innerXml += "<w:pos w:val=\"" + global::WordEnumConverter.CaptionPositionToString(position) + "\"/>";
            }

            // includeChapterNumber is written as a w:chapNum element with true or false, while
            // Parse reads it from w:val.
            if (includeChapterNumber != ExtendedBoolean.False)
            {
                if (includeChapterNumber == ExtendedBoolean.True)
                {
                    innerXml += "<w:chapNum w:val=\"true\"/>";
                }
                else
                {
                    innerXml += "<w:chapNum w:val=\"false\"/>";
                }
            }

            // When both chapter values are set, two w:chapNum elements are written, first the
            // boolean and then the numeric id.
            if (chapterHeadingStyleID > -1)
            {
                innerXml += "<w:chapNum w:val=\"" + chapterHeadingStyleID.ToString() + "\"/>";
            }

            // Off (explicitly false) is written as "false"; False means unset and is left out.
            if (doNotIncludeName != ExtendedBoolean.False)
            {
                if (doNotIncludeName == ExtendedBoolean.True)
                {
                    innerXml += "<w:dontOmit w:val=\"true\"/>";
                }
                else
                {
                    innerXml += "<w:dontOmit w:val=\"false\"/>";
                }
            }

            if (numberingFormat != NumberingFormat.None)
            {
                innerXml += "<w:numFmt w:val=\"" + WordEnumUtil.FormatNumberingFormat(numberingFormat) + "\"/>";
            }

            if (chapterSeparator != ChapterSeparator.None)
            {
                innerXml += "<w:sep w:val=\"" + global::WordEnumConverter.ChapterSeparatorToString(chapterSeparator) + "\"/>";
            }

            // The output is a w:caption element with child-style elements, not the attributes that
            // Parse reads.
            return "<w:caption " + innerXml + "/>";
        }

        /// <summary>
        /// Gets or sets a value that specifies whether the caption includes the chapter number.
        /// </summary>
        public ExtendedBoolean IncludeChapterNumber
        {
            get
            {
                return includeChapterNumber;
            }
            set
            {
                includeChapterNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the w:styleId attribute of a paragraph style that is the heading whose value is to be included in the caption.
        /// </summary>
        public int ChapterHeadingStyleID
        {
            get
            {
                return chapterHeadingStyleID;
            }
            set
            {
                chapterHeadingStyleID = value;
            }
        }

        /// <summary>
        /// Gets or sets caption name.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Gets or sets optional title of the caption that shall not be included when inserting captions into a document using Find and Replace.
        /// </summary>
        public ExtendedBoolean DoNotIncludeName
        {
            get
            {
                return doNotIncludeName;
            }
            set
            {
                doNotIncludeName = value;
            }
        }

        /// <summary>
        /// Gets or sets the numbering format of the sequence in the caption (that is, whether the sequence should use numeric, alphabetic, or Roman numerals).
        /// </summary>
        public NumberingFormat NumberingFormat
        {
            get
            {
                return numberingFormat;
            }
            set
            {
                numberingFormat = value;
            }
        }

        /// <summary>
        /// Gets or sets the value that specifies the location at which the caption shall be placed relative to its content.
        /// </summary>
        public CaptionPosition Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }

        /// <summary>
        /// Gets or sets value that specifies character to be displayed when separating chapter number from caption sequence number for formatting purposes.
        /// </summary>
        public ChapterSeparator ChapterSeparator
        {
            get
            {
                return chapterSeparator;
            }
            set
            {
                chapterSeparator = value;
            }
        }
    }
}
