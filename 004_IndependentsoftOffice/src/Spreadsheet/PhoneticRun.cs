/*
 * Represents one rPh element: a span given by the sb and eb attributes plus its phonetic text from
 * a child t element. Parse reads both from the reader, and Clone gives a copy with its own Text.
 * ToString writes the element back with both indexes and the text.
 */
using System.Globalization;

namespace Independentsoft.Office.Spreadsheet
{
    public class PhoneticRun
    {
        /// <summary>
        /// Both indexes default to 0 when absent, and ToString always writes them, so a run parsed
        /// without sb and eb is written back with both set to "0".
        /// </summary>
        private int startIndex;
        private int endIndex;
        private Text text;

        public PhoneticRun()
        {

        }

        public PhoneticRun(int startIndex, int endIndex, string text)
        {
            this.startIndex = startIndex;
            this.endIndex = endIndex;
            this.text = new Text(text);
        }

        internal PhoneticRun(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string startIndexValueString = reader.XmlReader.GetAttribute("sb");
            string endIndexValueString = reader.XmlReader.GetAttribute("eb");

            if (startIndexValueString != null && startIndexValueString.Length > 0)
            {
                // Parsed with the invariant culture so the result does not depend on the machine's
                // regional settings; a non-integer value throws.
                startIndex = int.Parse(startIndexValueString, CultureInfo.InvariantCulture);
            }

            if (endIndexValueString != null && endIndexValueString.Length > 0)
            {
                endIndex = int.Parse(endIndexValueString, CultureInfo.InvariantCulture);
            }

            // A self-closing rPh has no end tag and no children; returning here leaves text null.
            if (reader.XmlReader.IsEmptyElement)
            {
                return;
            }

            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "t" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    string textValueString = reader.ReadString();

                    if (textValueString != null)
                    {
                        bool isSpacePreserved = false;
                        // XmlReader.XmlSpace reports the xml:space value in scope for the current
                        // node, so a preserve setting on the t element or an ancestor is carried
                        // into the Text.
                        if (reader.XmlReader.XmlSpace == System.Xml.XmlSpace.Preserve)
                        {
                            isSpacePreserved = true;
                        }
                        // If several t elements appear, each replaces the previous one, so the
                        // last one wins.
                        text = new Text(textValueString, isSpacePreserved);
                    }
                }

                if (reader.XmlReader.LocalName == "rPh" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public PhoneticRun Clone()
        {
            PhoneticRun run = new PhoneticRun();

            run.startIndex = startIndex;
            run.endIndex = endIndex;

            // A null text stays null in the copy; otherwise Text.Clone keeps the copy from sharing
            // the same Text object.
            if (text != null)
            {
                run.text = text.Clone();
            }

            return run;
        }

        public override string ToString()
        {
            string element = "<rPh sb=\"" + startIndex.ToString() + "\" eb=\"" + endIndex.ToString() + "\">";

            if (text != null)
            {
                element += text.ToString();
            }

            element += "</rPh>";

            return element;
        }

        public int StartIndex
        {
            get { return startIndex; }
            set { startIndex = value; }
        }

        public int EndIndex
        {
            get { return endIndex; }
            set { endIndex = value; }
        }

        public Text Text
        {
            get { return text; }
            set { text = value; }
        }
    }
}
