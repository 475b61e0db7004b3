/*
 * Models the style:list-level-properties element of one list level: label alignment, the
 * position-and-space mode, indent and label width or distance sizes, a font name, image width and
 * height, and an optional nested list-level-label-alignment child. Parsing reads the attributes
 * from the current start tag, then walks forward and hands the reader to ListLevelLabelAlignment
 * when that child starts, stopping at this element's end tag or on an empty element. ToString
 * emits only set values and uses a self-closing form when nothing is set. The static IsEmpty
 * recognizes both empty forms of the serialized element.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class ListLevelProperties
    {
        /// <summary>
        /// Mapped to the fo:text-align attribute; ToString skips it while it equals
        /// TextAlignment.NotSet.
        /// </summary>
        private TextAlignment labelAlignment;
        private ListLevelPositionAndSpaceMode listLevelPositionAndSpaceMode;
        /// <summary>
        /// Read from and written to text:space-before.
        /// </summary>
        private Size startIndent;
        private Size minimumLabelWidth;
        private Size minimumLabelDistance;
        private string fontName;
        /// <summary>
        /// Read from and written to fo:width and fo:height on this element.
        /// </summary>
        private Size imageWidth;
        private Size imageHeight;
        private ListLevelLabelAlignment listLevelLabelAlignment;
        /// <summary>
        /// Set to true only by the parsing constructor, so it separates an instance read from an
        /// element from one made with the public constructor; Clone carries it across.
        /// </summary>
        internal bool present;

        public ListLevelProperties()
        {
        }

        /// <summary>
        /// Expects the reader on the start tag of style:list-level-properties.
        /// </summary>
        internal ListLevelProperties(InternalXmlReader reader)
        {
            present = true;
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "list-level-properties";
            string styleNamepaceUri = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

            // The font name is stored as read, including an empty string; the other attributes are
            // converted only when non-empty.
            fontName = reader.XmlReader.GetAttribute("font-name", Namespace.Style);

            string strTextAlignment = reader.XmlReader.GetAttribute("text-align", Namespace.Fo);
            string strListLevelPositionAndSpaceMode = reader.XmlReader.GetAttribute("list-level-position-and-space-mode", Namespace.Text);
            string strStartIndent = reader.XmlReader.GetAttribute("space-before", Namespace.Text);
            string strMinimumLabelWidth = reader.XmlReader.GetAttribute("min-label-width", Namespace.Text);
            string strMinimumLabelDistance = reader.XmlReader.GetAttribute("min-label-distance", Namespace.Text);

            string strWidth = reader.XmlReader.GetAttribute("width", Namespace.Fo);
            string strHeight = reader.XmlReader.GetAttribute("height", Namespace.Fo);
            
            // Text alignment and the position mode go through EnumUtil parsing; an absent or empty
            // value leaves the field at its default.
            if (strTextAlignment != null && strTextAlignment.Length > 0)
            {
                labelAlignment = EnumUtil.ParseTextAlignment(strTextAlignment);
            }

            if (strListLevelPositionAndSpaceMode != null && strListLevelPositionAndSpaceMode.Length > 0)
            {
                listLevelPositionAndSpaceMode = EnumUtil.ParseListLevelPositionAndSpaceMode(strListLevelPositionAndSpaceMode);
            }

            if (strStartIndent != null && strStartIndent.Length > 0)
            {
                startIndent = new Size(strStartIndent);
            }

            if (strMinimumLabelWidth != null && strMinimumLabelWidth.Length > 0)
            {
                minimumLabelWidth = new Size(strMinimumLabelWidth);
            }

            if (strMinimumLabelDistance != null && strMinimumLabelDistance.Length > 0)
            {
                minimumLabelDistance = new Size(strMinimumLabelDistance);
            }

            if (strWidth != null && strWidth.Length > 0)
            {
                imageWidth = new Size(strWidth);
            }

            if (strHeight != null && strHeight.Length > 0)
            {
                imageHeight = new Size(strHeight);
            }

            // Each label-alignment child replaces any earlier one, so if the element held several,
            // only the last is kept.
            while (true)
            {
                if ((reader.XmlReader.IsStartElement()) && (reader.XmlReader.LocalName == "list-level-label-alignment" && reader.XmlReader.NamespaceURI == styleNamepaceUri))
                {
                    // The child parser reads its own element from the shared reader; the end check
                    // below then compares against this element's name, which a child tag does not
                    // match, so the loop reads on.
                    listLevelLabelAlignment = new ListLevelLabelAlignment(reader);
                }

                // Exits on this element's own end tag, or on the first pass when it was written
                // empty; the namespace test uses the style URI literal.
                if ((reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == styleNamepaceUri) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Sizes and the nested alignment are copied through their own Clone when set; strings,
        /// enums and the present flag are assigned directly.
        /// </summary>
        public ListLevelProperties Clone()
        {
            ListLevelProperties cloned = new ListLevelProperties();

            cloned.present = present;
            cloned.fontName = fontName;

            if (imageHeight != null)
            {
                cloned.imageHeight = imageHeight.Clone();
            }

            if (imageWidth != null)
            {
                cloned.imageWidth = imageWidth.Clone();
            }

            cloned.labelAlignment = labelAlignment;
            cloned.listLevelPositionAndSpaceMode = listLevelPositionAndSpaceMode;

            if (minimumLabelDistance != null)
            {
                cloned.minimumLabelDistance = minimumLabelDistance.Clone();
            }

            if (minimumLabelWidth != null)
            {
                cloned.minimumLabelWidth = minimumLabelWidth.Clone();
            }

            if (startIndent != null)
            {
                cloned.startIndent = startIndent.Clone();
            }

            if (listLevelLabelAlignment != null)
            {
                cloned.listLevelLabelAlignment = listLevelLabelAlignment.Clone();
            }

            return cloned;
        }        

        public override string ToString()
        {
            string attributesPart = "";

            // Attributes are added only for set values, in a fixed order that differs from the
            // parsing order.
            if (labelAlignment != TextAlignment.NotSet)
            {
                attributesPart = attributesPart + " fo:text-align=\"" + EnumUtil.ParseTextAlignment(labelAlignment) + "\"";
            }

            if (fontName != null)
            {
                attributesPart = attributesPart + " style:font-name=\"" + Util.EncodeEscapeCharacters(fontName) + "\"";
            }

            if (listLevelPositionAndSpaceMode != ListLevelPositionAndSpaceMode.NotSet)
            {
                attributesPart = attributesPart + " text:list-level-position-and-space-mode=\"" + EnumUtil.ParseListLevelPositionAndSpaceMode(listLevelPositionAndSpaceMode) + "\"";
            }

            if (startIndent != null)
            {
                attributesPart = attributesPart + " text:space-before=\"" + startIndent.ToString() + "\"";
            }

            if (minimumLabelWidth != null)
            {
                attributesPart = attributesPart + " text:min-label-width=\"" + minimumLabelWidth.ToString() + "\"";
            }

            if (minimumLabelDistance != null)
            {
                attributesPart = attributesPart + " text:min-label-distance=\"" + minimumLabelDistance.ToString() + "\"";
            }

            if (imageHeight != null)
            {
                attributesPart = attributesPart + " fo:height=\"" + imageHeight.ToString() + "\"";
            }

            if (imageWidth != null)
            {
                attributesPart = attributesPart + " fo:width=\"" + imageWidth.ToString() + "\"";
            }

            // Example: an instance where every check above is skipped and there is no child yields
            // "<style:list-level-properties/>", one of the two strings IsEmpty accepts.
            if (attributesPart.Length == 0 && listLevelLabelAlignment == null)
            {
                return "<style:list-level-properties/>";
            }
            else
            {
                // With attributes but no child this still writes a separate end tag; with a child
                // but no attributes it gives the bare open tag, the child markup and the end tag.
                string contentPart = "<style:list-level-properties" + attributesPart + ">";

                if (listLevelLabelAlignment != null)
                {
                    contentPart += listLevelLabelAlignment.ToString();
                }

                contentPart = contentPart + "</style:list-level-properties>";

                return contentPart;
            }
        }

        /// <summary>
        /// Matches exact strings only, so any attribute, whitespace difference or child content
        /// makes it return false, and so does a null value.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<style:list-level-properties/>" || value == "<style:list-level-properties></style:list-level-properties>")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets or sets the text alignment. Default value is TextAlignment.Nothing.
        /// </summary>
        public TextAlignment LabelAlignment
        {
            get { return labelAlignment; }
            set { labelAlignment = value; }
        }

        /// <summary>
        /// Gets or sets the list label mode, either ListLevelPositionAndSpaceMode.LabelWidthAndPosition or ListLevelPositionAndSpaceMode.LabelAlignment.
        /// </summary>
        public ListLevelPositionAndSpaceMode ListLevelPositionAndSpaceMode
        {
            get { return listLevelPositionAndSpaceMode; }
            set { listLevelPositionAndSpaceMode = value; }
        }

        /// <summary>
        /// Gets or sets the position of the label.
        /// </summary>
        public Size StartIndent
        {
            get { return startIndent; }
            set { startIndent = value; }
        }

        /// <summary>
        /// Gets or sets the minimum label width.
        /// </summary>
        public Size MinimumLabelWidth
        {
            get { return minimumLabelWidth; }
            set { minimumLabelWidth = value; }
        }

        /// <summary>
        /// Gets or sets the minimum label distance.
        /// </summary>
        public Size MinimumLabelDistance
        {
            get { return minimumLabelDistance; }
            set { minimumLabelDistance = value; }
        }

        /// <summary>
        /// Gets or sets the font name.
        /// </summary>
        public string FontName
        {
            get { return fontName; }
            set { fontName = value; }
        }

        /// <summary>
        /// Gets or sets the image's width.
        /// </summary>
        public Size ImageWidth
        {
            get { return imageWidth; }
            set { imageWidth = value; }
        }

        /// <summary>
        /// Gets or sets the image's height.
        /// </summary>
        public Size ImageHeight
        {
            get { return imageHeight; }
            set { imageHeight = value; }
        }

        /// <summary>
        /// Gets or sets the list level label alignment.
        /// </summary>
        public ListLevelLabelAlignment ListLevelLabelAlignment
        {
            get { return listLevelLabelAlignment; }
            set { listLevelLabelAlignment = value; }
        }            
    }   
}
