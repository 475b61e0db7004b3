using System;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents a single shared string and it's rich-text properties. This is also referenced as a string item and is stored within the shared string part.
    /// </summary>
    public class StringItem
    {
        private Text text;
        private IList<Run> runs = new List<Run>();
        private PhoneticProperties phoneticProperties = new PhoneticProperties();

        /// <summary>
        /// Creates a new string item
        /// </summary>
        public StringItem()
        {

        }

        /// <summary>
        /// Creates a new string item.
        /// </summary>
        /// <param name="text">Specifies the plain-text or formatted representation of the string in the shared string table. </param>
        public StringItem(Text text)
        {
            this.text = text;
        }

        /// <summary>
        /// Creates a new string item.
        /// </summary>
        /// <param name="text">Specifies the plain-text or formatted representation of the string in the shared string table. </param>
        public StringItem(string text)
        {
            this.text = new Text(text);
        }


        internal StringItem(Parameter parameter)
        {
            Parse(parameter);
        }

        /// <summary>
        /// Reads forward from the current reader position until the closing si element, or until an
        /// si start tag that is empty, so the reader is left on that element's end for the caller.
        /// </summary>
        private void Parse(Parameter parameter)
        {
            while (!parameter.XmlReader.EOF)
            {
                if (parameter.XmlReader.IsStartElement())
                {
                    // Each r element becomes one run, kept in document order; other elements in
                    // the main namespace that are not listed here are passed over.
                    if (parameter.XmlReader.LocalName == Constant.RunElementName && parameter.XmlReader.NamespaceURI == Namespace.Main)
                    {
                        Run item = new Run(parameter);
                        runs.Add(item);
                    }
                    else if (parameter.XmlReader.LocalName == Constant.TextElementName && parameter.XmlReader.NamespaceURI == Namespace.Main)
                    {
                        // If more than one t element appears, each replaces the text stored before
                        // it, so only the last one is kept.
                        bool preserveSpace = false;

                        // The xml:space scope is read from the reader before the content is
                        // consumed, and the result is kept so that writing the text back out
                        // reproduces the preserve flag.
                        if (parameter.XmlReader.XmlSpace == System.Xml.XmlSpace.Preserve)
                        {
                            preserveSpace = true;
                        }

                        string temp = parameter.ReadElementContentAsString();

                        if (temp != null)
                        {
                            text = new Text(temp, preserveSpace);
                        }
                    }
                    else if (parameter.XmlReader.LocalName == Constant.PhoneticPropertiesElementName && parameter.XmlReader.NamespaceURI == Namespace.Main)
                    {
                        phoneticProperties = new PhoneticProperties(parameter);
                    }
                }

                // This check also runs for non-start nodes, so an end tag of a nested element does
                // not stop the loop; only the si element's own end does.
                if (parameter.XmlReader.LocalName == Constant.StringItemElementName && parameter.XmlReader.NamespaceURI == Namespace.Main
                    && (parameter.XmlReader.NodeType == XmlNodeType.EndElement || parameter.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Advancing after a nested parse means the node where that parse stopped is
                // stepped over here.
                parameter.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a copy of StringItem.
        /// </summary>
        /// <returns></returns>
        public StringItem Clone()
        {
            // Runs and text are cloned one by one, so the copy shares no run or text instance with
            // the original; a null text stays null.
            StringItem clone = new StringItem();

            foreach (Run item in runs)
            {
                clone.runs.Add(item.Clone());
            }

            if (text != null)
            {
                clone.text = text.Clone();
            }

            clone.phoneticProperties = phoneticProperties.Clone();

            return clone;
        }

        /// <summary>
        /// Returns a System.String that represents the StringItem.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Output order is fixed: the plain text, then the runs, then the phonetic properties.
            // Phonetic output is left out when it is empty.
            string value = "<si>";

            if (text != null)
            {
                value = value + text.ToString();
            }

            // An item that has neither text nor runs still writes an empty si pair.
            for (int i = 0; i < runs.Count; i++)
            {
                value += runs[i].ToString();
            }

            string temp = phoneticProperties.ToString();

            if (!string.IsNullOrEmpty(temp))
            {
                value += temp;
            }

            value = value + "</si>";

            return value;
        }


        /// <summary>
        /// Gets phonetic properties for the preceding text run.
        /// </summary>
        public PhoneticProperties PhoneticProperties
        {
            get { return phoneticProperties; }
        }

        /// <summary>
        /// Gets or sets the plain-text or formatted representation of the string in the shared string table.
        /// </summary>
        public Text Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// The textual value for a portion of a shared string, used to specify a cell
        /// value as part of the shared string table.
        /// </summary>
        public IList<Run> Runs
        {
            get { return runs; }
        }
    }
}
