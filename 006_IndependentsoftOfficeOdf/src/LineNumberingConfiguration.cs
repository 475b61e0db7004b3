/*
 * Holds the text:linenumbering-configuration settings. The XML constructor reads each attribute
 * from the start element, parsing only those present and non-empty. It then walks to the element's
 * end, handing any linenumbering-separator child to LineNumberingSeparator. ToString rebuilds the
 * element and writes only values that differ from their unset markers. Clone copies the scalar
 * fields and deep-copies the offset and separator.
 */
using System.Xml;

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Represents the default line numbering settings for the document.
	/// </summary>
	public class LineNumberingConfiguration
    {
        /// <summary>
        /// Nullable so that an absent number-lines attribute can be told apart from an explicit
        /// false. Null writes nothing, while false is written as text:number-lines="false".
        /// </summary>
        private bool? lineNumberingEnabled;
        private string numberFormat;
        private string style;
        /// <summary>
        /// -1 marks an unset increment. Any value above -1, including 0, is written back.
        /// </summary>
        private int increment = -1;
        /// <summary>
        /// ToString compares this against NumberPosition.None and writes no attribute when they are
        /// equal.
        /// </summary>
        private NumberPosition position;
        private Size offset;
        /// <summary>
        /// These three flags are plain booleans. A parsed "false" and an absent attribute end up
        /// the same, and ToString writes each attribute only when it is true.
        /// </summary>
        private bool countEmptyLines;
        private bool countLinesInTextBoxes;
        private bool restartOnPage;
        private LineNumberingSeparator separator;

        public LineNumberingConfiguration()
        {
        }

        internal LineNumberingConfiguration(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string startElementLocalName = "linenumbering-configuration";
            string startElementNamespaceUri = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            // num-format is read from the style namespace and every other attribute from the text
            // namespace, matching the prefixes ToString writes.
            numberFormat = reader.XmlReader.GetAttribute("num-format", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            string enabledString = reader.XmlReader.GetAttribute("number-lines", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string incrementString = reader.XmlReader.GetAttribute("increment", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string positionString = reader.XmlReader.GetAttribute("number-position", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string offsetString = reader.XmlReader.GetAttribute("offset", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string countEmptyLinesString = reader.XmlReader.GetAttribute("count-empty-lines", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string countLinesInTextBoxesString = reader.XmlReader.GetAttribute("count-in-text-boxes", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string restartOnPageString = reader.XmlReader.GetAttribute("restart-on-page", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // Each attribute is parsed only when it is present and non-empty, so a missing one
            // keeps its field initializer; for example, increment stays -1.
            if (enabledString != null && enabledString.Length > 0)
            {
                lineNumberingEnabled = Util.ParseBoolean(enabledString);
            }

            if (incrementString != null && incrementString.Length > 0)
            {
                increment = Util.ParseInteger(incrementString);
            }

            if (positionString != null && positionString.Length > 0)
            {
                position = EnumUtil.ParseNumberPosition(positionString);
            }

            if (offsetString != null && offsetString.Length > 0)
            {
                offset = new Size(offsetString);
            }

            if (countEmptyLinesString != null && countEmptyLinesString.Length > 0)
            {
                countEmptyLines = Util.ParseBoolean(countEmptyLinesString);
            }

            if (countLinesInTextBoxesString != null && countLinesInTextBoxesString.Length > 0)
            {
                countLinesInTextBoxes = Util.ParseBoolean(countLinesInTextBoxesString);
            }

            if (restartOnPageString != null && restartOnPageString.Length > 0)
            {
                restartOnPage = Util.ParseBoolean(restartOnPageString);
            }

            while (true)
            {
                // The separator parser consumes its own element and leaves the reader on that
                // element's end tag; this loop then carries on to the configuration's end. A
                // second separator replaces the first.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "linenumbering-separator" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    separator = new LineNumberingSeparator(reader);
                }

                // When the configuration is self-closing, the loop stops on the start element and
                // no separator is read.
                if (reader.XmlReader.LocalName == startElementLocalName && reader.XmlReader.NamespaceURI == startElementNamespaceUri && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

		public LineNumberingConfiguration Clone()
		{
			LineNumberingConfiguration clone = new LineNumberingConfiguration();

			clone.lineNumberingEnabled = lineNumberingEnabled;
			clone.numberFormat = numberFormat;
			clone.style = style;
			clone.increment = increment;
			clone.position = position;

			// Offset and separator are copied through their own Clone methods. The string fields
			// are shared, since strings are immutable.
			if (offset != null)
			{
				clone.offset = offset.Clone();
			}

			clone.countEmptyLines = countEmptyLines;
			clone.countLinesInTextBoxes = countLinesInTextBoxes;
			clone.restartOnPage = restartOnPage;

			if (separator != null)
			{
				clone.separator = separator.Clone();
			}

			return clone;
		}

        public override string ToString()
        {
            string attributes = "";
            if (lineNumberingEnabled != null)
            {
                attributes += " text:number-lines=\"" + ((bool)lineNumberingEnabled ? "true" : "false") + "\"";
            }

            if (numberFormat != null)
            {
                attributes += " style:num-format=\"" + Util.EncodeEscapeCharacters(numberFormat) + "\"";
            }

            if (style != null)
            {
                attributes += " text:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
            }

            // Example: an increment of 5 writes text:increment="5". The default -1, or any
            // negative value set through the property, writes nothing.
            if (increment > -1)
            {
                attributes += " text:increment=\"" + increment.ToString() + "\"";
            }

            if (position != NumberPosition.None)
            {
                attributes += " text:number-position=\"" + EnumUtil.ParseNumberPosition(position) + "\"";
            }

            if (offset != null)
            {
                attributes += " text:offset=\"" + offset.ToString() + "\"";
            }

            if (countEmptyLines)
            {
                attributes += " text:count-empty-lines=\"true\"";
            }

            if (countLinesInTextBoxes)
            {
                attributes += " text:count-in-text-boxes=\"true\"";
            }

            if (restartOnPage)
            {
                attributes += " text:restart-on-page=\"true\"";
            }

            // The element is always written with separate start and end tags, even when there is
            // no separator.
            string xml = "<text:linenumbering-configuration" + attributes + ">";

            if (separator != null)
            {
                xml += separator.ToString();
            }

            xml += "</text:linenumbering-configuration>";

            return xml;
        }

        /// <summary>
        /// Represents whether line numbering is enabled.
        /// </summary>
        public bool LineNumberingEnabled
        {
            // An unset value reads as false. Assigning either value through the setter makes the
            // field non-null, so from then on it is always written.
            get { return lineNumberingEnabled == null ? false : (bool)lineNumberingEnabled; }
            set { lineNumberingEnabled = value; }
        }

        /// <summary>
        /// Gets or sets the number format.
        /// </summary>
        public string NumberFormat
        {
            get { return numberFormat; }
            set { numberFormat = value; }
        }

        /// <summary>
        /// Gets or sets the line number style name.
        /// </summary>
        public string Style
        {
            get { return style; }
            set { style = value; }
        }

        /// <summary>
        /// Gets or sets the difference of two numbers that follow each other in numbering.
        /// </summary>
        public int Increment
        {
            get { return increment; }
            set { increment = value; }
        }

        /// <summary>
        /// Gets or sets the position of the line numbers.
        /// </summary>
        public NumberPosition Position
        {
            get { return position; }
            set { position = value; }
        }

        /// <summary>
        /// Gets or sets the distance of the inner text edge of the line number from the text area or, if present, from the text boundaries.
        /// </summary>
        public Size Offset
        {
            get { return offset; }
            set { offset = value; }
        }

        /// <summary>
        /// Gets or sets whether empty lines in the text area are counted.
        /// </summary>
        public bool CountEmptyLines
        {
            get { return countEmptyLines; }
            set { countEmptyLines = value; }
        }

        /// <summary>
        /// Gets or sets whether to does count the lines in text boxes.
        /// </summary>
        public bool CountLinesInTextBoxes
        {
            get { return countLinesInTextBoxes; }
            set { countLinesInTextBoxes = value; }
        }

        /// <summary>
        /// Gets or sets whether to does restart numbering at the beginning of each page.
        /// </summary>
        public bool RestartOnPage
        {
            get { return restartOnPage; }
            set { restartOnPage = value; }
        }

        /// <summary>
        /// Gets or sets the string that separates numbered from non-numbered lines.
        /// </summary>
        public LineNumberingSeparator Separator
        {
            get { return separator; }
            set { separator = value; }
        }
    }
}
