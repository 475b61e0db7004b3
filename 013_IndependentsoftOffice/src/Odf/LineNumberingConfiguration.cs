/*
 * Models a line-numbering configuration element together with its optional separator child. Each
 * class parses the attributes of the reader's current element and then advances the reader to that
 * element's end, so the caller can resume after it. The configuration hands the reader to
 * LineNumberingSeparator when it meets the separator start tag, then continues its own scan. Clone
 * copies plain values and clones the nested offset and separator. ToString writes text:-prefixed
 * XML, omits most unset values, and nests the separator inside the configuration element.
 */
using System.Xml;

namespace Independentsoft.Office.Odf
{
    public class LineNumberingConfiguration
    {
        private bool lineNumberingEnabled;
        private string numberFormat;
        private string style;
        /// <summary>
        /// -1 means no increment was given; ToString writes the attribute only for values above -1,
        /// so an increment of 0 is still written.
        /// </summary>
        private int increment = -1;
        private NumberPosition position = NumberPosition.None;
        /// <summary>
        /// Null unless an offset attribute is parsed or assigned; ToString skips the attribute
        /// while it is null.
        /// </summary>
        private Size offset;
        private bool countEmptyLines;
        private bool countLinesInTextBoxes;
        private bool restartOnPage;
        /// <summary>
        /// Null unless a separator child is parsed or assigned; ToString then writes the
        /// configuration element with an empty body.
        /// </summary>
        private LineNumberingSeparator separator;

        public LineNumberingConfiguration()
        {

        }

        /// <summary>
        /// Expects the reader on the linenumbering-configuration start element; on return it sits
        /// on that element's end tag, or on the element itself when it is self-closing.
        /// </summary>
        internal LineNumberingConfiguration(OdfReader reader)
        {
            Parse(reader);
        }

        private void Parse(OdfReader reader)
        {
            // Both stay null when their attributes are absent, and null makes ToString omit them.
            numberFormat = reader.XmlReader.GetAttribute("num-format", "");
            style = reader.XmlReader.GetAttribute("style-name", "");

            string numberLines = reader.XmlReader.GetAttribute("number-lines", "");
            string incrementValue = reader.XmlReader.GetAttribute("increment", "");
            string numberPosition = reader.XmlReader.GetAttribute("number-position", "");
            string offsetValue = reader.XmlReader.GetAttribute("offset", "");
            string countEmptyLinesValue = reader.XmlReader.GetAttribute("count-empty-lines", "");
            string countInTextBoxes = reader.XmlReader.GetAttribute("count-in-text-boxes", "");
            string restartOnPageValue = reader.XmlReader.GetAttribute("restart-on-page", "");

            // Each optional attribute is applied only when present and non-empty, so missing or
            // empty ones leave the defaults: false for the flags, -1 for increment, None for
            // position and null for offset.
            if (numberLines != null && numberLines.Length > 0)
            {
                lineNumberingEnabled = OdfUtil.ParseBoolean(numberLines);
            }

            if (incrementValue != null && incrementValue.Length > 0)
            {
                increment = OdfUtil.ParseInt(incrementValue);
            }

            if (numberPosition != null && numberPosition.Length > 0)
            {
                position = OdfEnumConverter.ConvertToNumberPosition(numberPosition);
            }

            if (offsetValue != null && offsetValue.Length > 0)
            {
                offset = new Size(offsetValue);
            }

            if (countEmptyLinesValue != null && countEmptyLinesValue.Length > 0)
            {
                countEmptyLines = OdfUtil.ParseBoolean(countEmptyLinesValue);
            }

            if (countInTextBoxes != null && countInTextBoxes.Length > 0)
            {
                countLinesInTextBoxes = OdfUtil.ParseBoolean(countInTextBoxes);
            }

            if (restartOnPageValue != null && restartOnPageValue.Length > 0)
            {
                restartOnPage = OdfUtil.ParseBoolean(restartOnPageValue);
            }

            // Scans forward from the configuration start tag. A separator child is parsed by its
            // own constructor, which leaves the reader on the separator's end, so the end check
            // below fails and Read moves on. A self-closing configuration element breaks on the
            // first pass without reading further.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "linenumbering-separator" && reader.XmlReader.NamespaceURI == "")
                {
                    separator = new LineNumberingSeparator(reader);
                }

                if (reader.XmlReader.LocalName == "linenumbering-configuration" && reader.XmlReader.NamespaceURI == "" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public LineNumberingConfiguration Clone()
        {
            // Plain values are copied directly; offset and separator are handled below.
            LineNumberingConfiguration clone = new LineNumberingConfiguration();
            clone.lineNumberingEnabled = lineNumberingEnabled;
            clone.numberFormat = numberFormat;
            clone.style = style;
            clone.increment = increment;
            clone.position = position;

            // The clone receives a copy made by Size.Clone rather than the original reference, and
            // keeps null when there is no offset.
            if (offset != null)
            {
                clone.offset = offset.Clone();
            }

            clone.countEmptyLines = countEmptyLines;
            clone.countLinesInTextBoxes = countLinesInTextBoxes;
            clone.restartOnPage = restartOnPage;

            // The separator is cloned the same way as the offset and likewise stays null when
            // absent.
            if (separator != null)
            {
                clone.separator = separator.Clone();
            }

            return clone;
        }

        public override string ToString()
        {
            string xml = "";

            // number-lines is always written, as "false" when disabled, unlike the other flags,
            // which appear only when true.
            if (lineNumberingEnabled)
            {
                xml += "text:number-lines=\"true\" ";
            }
            else
            {
                xml += "text:number-lines=\"false\" ";
            }

            if (numberFormat != null)
            {
                // The value read from num-format is written back under style:num-format, so the
                // same name is used on both sides of the round trip.
                xml += "style:num-format=" + OdfUtil.EncodeAndAddQuotation(numberFormat) + " ";
            }

            if (style != null)
            {
                xml += "text:style-name=" + OdfUtil.EncodeAndAddQuotation(style) + " ";
            }

            if (increment > -1)
            {
                // For example, an increment of 5 gives text:increment="5", while the default -1
                // writes nothing.
                xml += "text:increment=\"" + increment.ToString() + "\" ";
            }

            if (position != NumberPosition.None)
            {
                xml += "text:number-position=" + OdfEnumConverter.ConvertFromNumberPosition(position) + " ";
            }

            if (offset != null)
            {
                // The offset text comes from Size.ToString and is wrapped in quotation marks here.
                xml += "text:offset=\"" + offset.ToString() + "\" ";
            }

            // False flags are left out rather than written as "false".
            if (countEmptyLines)
            {
                xml += "text:count-empty-lines=\"true\" ";
            }

            if (countLinesInTextBoxes)
            {
                xml += "text:count-in-text-boxes=\"true\" ";
            }

            if (restartOnPage)
            {
                xml += "text:restart-on-page=\"true\" ";
            }

            // The element is always written with an explicit closing tag, even when there is no
            // separator to place inside it.
            string content = "<text:linenumbering-configuration " + xml + ">";

            if (separator != null)
            {
                content += separator.ToString();
            }

            content += "</text:linenumbering-configuration>";

            return content;
        }

        public bool LineNumberingEnabled
        {
            get { return lineNumberingEnabled; }
            set { lineNumberingEnabled = value; }
        }
        public string NumberFormat
        {
            get { return numberFormat; }
            set { numberFormat = value; }
        }
        public string Style
        {
            get { return style; }
            set { style = value; }
        }
        public int Increment
        {
            get { return increment; }
            set { increment = value; }
        }
        public NumberPosition Position
        {
            get { return position; }
            set { position = value; }
        }
        public Size Offset
        {
            get { return offset; }
            set { offset = value; }
        }
        public bool CountEmptyLines
        {
            get { return countEmptyLines; }
            set { countEmptyLines = value; }
        }
        public bool CountLinesInTextBoxes
        {
            get { return countLinesInTextBoxes; }
            set { countLinesInTextBoxes = value; }
        }
        public bool RestartOnPage
        {
            get { return restartOnPage; }
            set { restartOnPage = value; }
        }
        public LineNumberingSeparator Separator
        {
            get { return separator; }
            set { separator = value; }
        }
    }

    /// <summary>
    /// Holds the separator text and its own increment, read from and written as a
    /// text:linenumbering-separator element nested in the configuration.
    /// </summary>
    public class LineNumberingSeparator
    {
        private string text;
        private int increment = -1;

        public LineNumberingSeparator()
        {

        }

        /// <summary>
        /// Expects the reader on the separator start element; on return it sits on the separator's
        /// end tag, or on the element itself when it is self-closing.
        /// </summary>
        internal LineNumberingSeparator(OdfReader reader)
        {
            Parse(reader);
        }

        private void Parse(OdfReader reader)
        {
            // When the attribute is missing or empty, increment keeps -1, which ToString treats as
            // unset.
            string value = reader.XmlReader.GetAttribute("increment", "");

            if (value != null && value.Length > 0)
            {
                increment = OdfUtil.ParseInt(value);
            }

            // The text is read before the skip loop; the loop then advances until the reader is on
            // the separator's end tag or on a self-closing separator element.
            text = reader.ReadContentAsString();

            while (!(reader.XmlReader.LocalName == "linenumbering-separator" && reader.XmlReader.NamespaceURI == "" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                reader.XmlReader.Read();
            }
        }

        public LineNumberingSeparator Clone()
        {
            // Both fields are copied directly into the new instance.
            return new LineNumberingSeparator { text = text, increment = increment };
        }

        public override string ToString()
        {
            string xml = "";

            // Same -1 convention as the configuration's increment: only values of 0 or more are
            // written.
            if (increment > -1)
            {
                xml += "text:increment=\"" + increment.ToString() + "\" ";
            }

            string content = "<text:linenumbering-separator " + xml + ">";

            if (text != null)
            {
                // The text passes through the same encode-and-quote helper used for attribute
                // values, and the surrounding quotation marks it adds are removed.
                string quoted = OdfUtil.EncodeAndAddQuotation(text);
                // For example, if the helper returns a 7-character string, Substring(1, 5) keeps
                // characters 1 through 5 and drops the first and last.
                content += quoted.Substring(1, quoted.Length - 2);
            }

            content += "</text:linenumbering-separator>";

            return content;
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        public int Increment
        {
            get { return increment; }
            set { increment = value; }
        }
    }
}
