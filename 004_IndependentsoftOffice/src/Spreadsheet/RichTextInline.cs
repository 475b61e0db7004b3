/*
 * Represents an is element, the inline rich text of a cell: an optional plain text, a list of
 * formatted runs and phonetic properties. Parse walks the element's children and hands each r, t
 * and phoneticPr start element to its own parser. Clone deep-copies all three parts, and ToString
 * writes text, runs and phonetic properties back in that order.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
    public class RichTextInline
    {
        private Text text;
        private IList<Run> runs = new List<Run>();
        /// <summary>
        /// Created up front and never set to null, so the PhoneticProperties property never returns
        /// null and ToString can use it unconditionally.
        /// </summary>
        private PhoneticProperties phoneticProperties = new PhoneticProperties();

        public RichTextInline()
        {

        }

        internal RichTextInline(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            //is
            const string start = "is";

            // Each pass checks the current node for a child to parse, then for the end of the is
            // element, then reads on. A self-closing is element breaks on the first pass with no
            // children read.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "r" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    Run run = new Run(reader);
                    runs.Add(run);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "t" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    string textValueString = reader.ReadString();

                    if (textValueString != null)
                    {
                        bool isSpacePreserved = false;
                        if (reader.XmlReader.XmlSpace == System.Xml.XmlSpace.Preserve)
                        {
                            isSpacePreserved = true;
                        }
                        // A later t replaces an earlier one, so only the last survives.
                        text = new Text(textValueString, isSpacePreserved);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "phoneticPr" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    phoneticProperties = new PhoneticProperties(reader);
                }

                if (reader.XmlReader.LocalName == start && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public RichTextInline Clone()
        {
            RichTextInline richText = new RichTextInline();

            foreach (Run run in runs)
            {
                richText.runs.Add(run.Clone());
            }

            if (text != null)
            {
                richText.text = text.Clone();
            }

            richText.phoneticProperties = phoneticProperties.Clone();

            return richText;
        }

        public override string ToString()
        {
            string element = "<is>";

            if (text != null)
            {
                element += text.ToString();
            }

            for (int i = 0; i < runs.Count; i++)
            {
                element += runs[i].ToString();
            }

            // Phonetic properties with nothing set are left out, while text and runs are always
            // written when present. An instance holding nothing still writes an is element with
            // both start and end tags.
            string phoneticPropertiesString = phoneticProperties.ToString();

            if (!PhoneticProperties.IsEmpty(phoneticPropertiesString))
            {
                element += phoneticPropertiesString;
            }

            element += "</is>";

            return element;
        }

        /// <summary>
        /// Read-only: changes are made on the returned object, which this instance keeps and
        /// serialises.
        /// </summary>
        public PhoneticProperties PhoneticProperties
        {
            get { return phoneticProperties; }
        }

        public Text Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// Returns the live list, so adding or removing runs through it changes what ToString
        /// writes.
        /// </summary>
        public IList<Run> Runs
        {
            get { return runs; }
        }
    }
}
