/*
 * Holds one shared-string entry, an si element, made of a plain Text, a list of formatted runs,
 * phonetic runs and phonetic properties. The internal constructor walks the XML reader forward
 * until the closing si. It hands r, rPh and phoneticPr elements to the Run, PhoneticRun and
 * PhoneticProperties readers and reads t content itself. Clone copies each part through its own
 * Clone, and ToString writes the parts back in a fixed order: text, runs, phonetic runs, then
 * phonetic properties.
 */
namespace Independentsoft.Office.Spreadsheet
{
    public class StringItem
    {
        /// <summary>
        /// Null until a constructor, the setter or a parsed t element assigns it; Clone and
        /// ToString both skip it while null.
        /// </summary>
        private Text text;
        private System.Collections.Generic.IList<Independentsoft.Office.Spreadsheet.Run> runs = new System.Collections.Generic.List<Independentsoft.Office.Spreadsheet.Run>();
        private System.Collections.Generic.IList<Independentsoft.Office.Spreadsheet.PhoneticRun> phoneticRuns = new System.Collections.Generic.List<Independentsoft.Office.Spreadsheet.PhoneticRun>();
        /// <summary>
        /// Never null: it starts as an empty instance and is only ever replaced by a parsed one, so
        /// Clone and ToString use it without a check.
        /// </summary>
        private Independentsoft.Office.Spreadsheet.PhoneticProperties phoneticProperties = new Independentsoft.Office.Spreadsheet.PhoneticProperties();

        public StringItem()
        {
        }

        public StringItem(Independentsoft.Office.Spreadsheet.Text text)
        {
            this.text = text;
        }

        /// <summary>
        /// Goes through Text(string), so xml:space preservation is switched on only when the string
        /// starts or ends with whitespace.
        /// </summary>
        public StringItem(string text)
        {
            this.text = new Independentsoft.Office.Spreadsheet.Text(text);
        }

        internal StringItem(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Expects the reader on the si start element. Each pass first tests the current node for a
        /// known child, then checks for the end of si, and only then advances one node.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "si";

            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "r" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    Run run = new Run(reader);
                    runs.Add(run);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "t" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    // If several t elements appear directly under si, the last one wins, because
                    // each one replaces the field.
                    string t = reader.ReadString();

                    if (t != null)
                    {
                        bool preserveSpace = false;

                        // XmlSpace is read after ReadString returns, so it reports the xml:space
                        // scope of the node the reader is on at that point.
                        if (reader.XmlReader.XmlSpace == System.Xml.XmlSpace.Preserve)
                        {
                            preserveSpace = true;
                        }

                        text = new Text(t, preserveSpace);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rPh" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    phoneticRuns.Add(new PhoneticRun(reader));
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "phoneticPr" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    phoneticProperties = new PhoneticProperties(reader);
                }

                // Also matches an empty <si/> on its start tag, which has no separate end element
                // to wait for.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public Independentsoft.Office.Spreadsheet.PhoneticProperties PhoneticProperties
        {
            get { return phoneticProperties; }
        }

        public Independentsoft.Office.Spreadsheet.Text Text
        {
            get { return text; }
            set { this.text = value; }
        }

        public System.Collections.Generic.IList<Independentsoft.Office.Spreadsheet.Run> Runs
        {
            get { return runs; }
        }

        public System.Collections.Generic.IList<Independentsoft.Office.Spreadsheet.PhoneticRun> PhoneticRuns
        {
            get { return phoneticRuns; }
        }

        public StringItem Clone()
        {
            Independentsoft.Office.Spreadsheet.StringItem stringItem = new StringItem();

            foreach (Independentsoft.Office.Spreadsheet.Run run in runs)
            {
                stringItem.runs.Add(run.Clone());
            }

            if (text != null)
            {
                stringItem.text = text.Clone();
            }

            foreach (Independentsoft.Office.Spreadsheet.PhoneticRun pRun in phoneticRuns)
            {
                stringItem.phoneticRuns.Add(pRun.Clone());
            }

            // No null check is needed because phoneticProperties is never null.
            stringItem.phoneticProperties = phoneticProperties.Clone();

            return stringItem;
        }

        public override string ToString()
        {
            // Child ToString methods supply their own tags, so an item holding only text gives
            // <si><t>...</t></si>.
            string tmpStr = "<si>";

            if (text != null)
            {
                tmpStr += text.ToString();
            }

            for (int i = 0; i < runs.Count; i++)
            {
                tmpStr += runs[i].ToString();
            }

            for (int i = 0; i < phoneticRuns.Count; i++)
            {
                tmpStr += phoneticRuns[i].ToString();
            }

            string tmpPhoneticProperties = phoneticProperties.ToString();

            // Phonetic properties are left out when PhoneticProperties.IsEmpty reports their
            // serialized form as empty, so a default item adds no phoneticPr markup.
            if (!PhoneticProperties.IsEmpty(tmpPhoneticProperties))
            {
                tmpStr += tmpPhoneticProperties;
            }

            tmpStr += "</si>";

            return tmpStr;
        }
    }
}
