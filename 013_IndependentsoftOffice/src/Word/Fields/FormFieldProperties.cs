/*
 * Holds the settings of one legacy form field and converts them between the w:ffData XML element
 * and an object. The internal constructor walks the reader through the element's children. Each
 * recognised w: child is stored as a string or a three-state flag, or is handed to a nested type
 * built from the same reader. Parsing stops at the closing ffData. ToString rebuilds the element,
 * writing only the settings that are set, in a fixed order, plus at most one of the check-box,
 * drop-down and text-box blocks. Clone gives a copy whose nested objects are cloned rather than
 * shared.
 */
using System.Xml;

namespace Independentsoft.Office.Word.Fields
{
    /// <summary>
    /// Form-field settings read from a w:ffData element and written back out as one with the same
    /// child elements.
    /// </summary>
    public class FormFieldProperties
    {
        string entryMacro;
        string exitMacro;
        HelpText helpText;
        string name;
        StatusText statusText;
        /// <summary>
        /// False stands for a flag whose element was absent, and ToString writes nothing for it. A
        /// round trip therefore adds no calcOnExit or enabled element that the source lacked.
        /// </summary>
        ExtendedBoolean recalculateOnExit = ExtendedBoolean.False;
        ExtendedBoolean enabled = ExtendedBoolean.False;
        /// <summary>
        /// The three type-specific blocks start as new objects and are only ever replaced by
        /// parsing, never through a setter. Clone and ToString use them without the null checks
        /// that helpText and statusText need.
        /// </summary>
        CheckBoxFormFieldProperties checkBoxFormFieldProperties = new CheckBoxFormFieldProperties();
        DropDownListFormFieldProperties dropDownListFormFieldProperties = new DropDownListFormFieldProperties();
        TextBoxFormFieldProperties textBoxFormFieldProperties = new TextBoxFormFieldProperties();

        public FormFieldProperties()
        {
        }

        /// <summary>
        /// The reader should be on the w:ffData start element, because the loop in Parse ends only
        /// at an ffData end tag or an empty ffData element.
        /// </summary>
        internal FormFieldProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Each pass stores the current node if it is a known w: child, then checks whether
            // ffData has ended, and only then advances. Unknown elements, text and whitespace are
            // passed over by the Read at the bottom.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "calcOnExit" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // A missing val means on, so a bare <w:calcOnExit/> gives True. A val that
                    // Util.ParseBoolean reads as false gives Off rather than False, so an explicit
                    // off stays distinct from an absent element.
                    string value = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (value != null)
                    {
                        if (Util.ParseBoolean(value))
                        {
                            recalculateOnExit = ExtendedBoolean.True;
                        }
                        else
                        {
                            recalculateOnExit = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        RecalculateOnExit = ExtendedBoolean.True;
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "checkBox" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // The reader is handed to the nested constructor at the checkBox start tag. A
                    // later checkBox, ddList or textInput element replaces the stored block of its
                    // kind rather than merging with it.
                    checkBoxFormFieldProperties = new CheckBoxFormFieldProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ddList" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    dropDownListFormFieldProperties = new DropDownListFormFieldProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "enabled" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // This uses the same mapping as calcOnExit: no val gives True, a false val
                    // gives Off, and a missing element leaves the default False.
                    string value = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (value != null)
                    {
                        if (Util.ParseBoolean(value))
                        {
                            enabled = ExtendedBoolean.True;
                        }
                        else
                        {
                            enabled = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        enabled = ExtendedBoolean.True;
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "entryMacro" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // Macro names and the field name keep whatever GetAttribute returns. An
                    // element without w:val therefore stores null, and ToString later omits it.
                    entryMacro = reader.XmlReader.GetAttribute("val", Namespace.W);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "exitMacro" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    exitMacro = reader.XmlReader.GetAttribute("val", Namespace.W);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "helpText" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    helpText = new HelpText(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "name" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    name = reader.XmlReader.GetAttribute("val", Namespace.W);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "statusText" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    statusText = new StatusText(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "textInput" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    textBoxFormFieldProperties = new TextBoxFormFieldProperties(reader);
                }

                // This test runs after the dispatch and before Read, so both <w:ffData/> and the
                // closing tag end the loop with the reader left on that node. Matching the name
                // and namespace stops the end tags of child elements from ending the loop early.
                if (reader.XmlReader.LocalName == "ffData" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new cloned copy of the object.
        /// </summary>
        public FormFieldProperties Clone()
        {
            // Strings and flags are assigned directly, while nested objects are cloned. A null
            // help text or status text stays null in the copy.
            FormFieldProperties copy = new FormFieldProperties();

            copy.checkBoxFormFieldProperties = checkBoxFormFieldProperties.Clone();
            copy.dropDownListFormFieldProperties = dropDownListFormFieldProperties.Clone();
            copy.enabled = enabled;
            copy.entryMacro = entryMacro;
            copy.exitMacro = exitMacro;

            if (helpText != null)
            {
                copy.helpText = helpText.Clone();
            }

            copy.name = name;
            copy.recalculateOnExit = recalculateOnExit;

            if (statusText != null)
            {
                copy.statusText = statusText.Clone();
            }

            copy.textBoxFormFieldProperties = textBoxFormFieldProperties.Clone();

            return copy;
        }

        public override string ToString()
        {
            // Values are escaped before they are quoted; the
            // three-state flags write "1" for True and "0" for Off.
            string result = "<w:ffData>";

            // A null name writes no element, but an empty string still writes <w:name w:val=""/>.
            if (name != null)
            {
                result = result + "<w:name w:val=\"" + Util.EncodeEscapeCharacters(name) + "\"/>";
            }

            // Any value other than False or True, Off included, writes val="0".
            if (enabled != ExtendedBoolean.False)
            {
                if (enabled == ExtendedBoolean.True)
                {
                    result += "<w:enabled w:val=\"1\"/>";
                }
                else
                {
                    result += "<w:enabled w:val=\"0\"/>";
                }
            }

            if (recalculateOnExit != ExtendedBoolean.False)
            {
                if (recalculateOnExit == ExtendedBoolean.True)
                {
                    result += "<w:calcOnExit w:val=\"1\"/>";
                }
                else
                {
                    result += "<w:calcOnExit w:val=\"0\"/>";
                }
            }

            if (entryMacro != null)
            {
                result = result + "<w:entryMacro w:val=\"" + Util.EncodeEscapeCharacters(entryMacro) + "\"/>";
            }

            if (exitMacro != null)
            {
                result = result + "<w:exitMacro w:val=\"" + Util.EncodeEscapeCharacters(exitMacro) + "\"/>";
            }

            if (helpText != null)
            {
                result += helpText.ToString();
            }

            if (statusText != null)
            {
                result += statusText.ToString();
            }

            // All three blocks are rendered first, but only the first non-empty one is written,
            // checked in the order check box, drop-down, text box. For example, if both a check
            // box and a text input were parsed, only the checkBox output appears.
            string checkBoxPropertiesString = checkBoxFormFieldProperties.ToString();
            string dropDownPropertiesString = dropDownListFormFieldProperties.ToString();
            string xteString = textBoxFormFieldProperties.ToString();

            if (!CheckBoxFormFieldProperties.IsEmpty(checkBoxPropertiesString))
            {
                result += checkBoxPropertiesString;
            }
            else if (!DropDownListFormFieldProperties.IsEmpty(dropDownPropertiesString))
            {
                result += dropDownPropertiesString;
            }
            else if (!TextBoxFormFieldProperties.IsEmpty(xteString))
            {
                result += xteString;
            }

            result += "</w:ffData>";

            return result;
        }

        /// <summary>
        /// The bare local name is compared exactly and case-sensitively with no namespace check, so
        /// "ffData" matches and "w:ffData" does not.
        /// </summary>
        internal static bool IsFormFieldProperties(string value)
        {
            if (value == "ffData")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Setting False removes calcOnExit from the ToString output, while Off writes it with
        /// val="0".
        /// </summary>
        public ExtendedBoolean RecalculateOnExit
        {
            get { return recalculateOnExit; }
            set { recalculateOnExit = value; }
        }

        public CheckBoxFormFieldProperties CheckBoxFormFieldProperties
        {
            get { return checkBoxFormFieldProperties; }
        }

        public DropDownListFormFieldProperties DropDownListFormFieldProperties
        {
            get { return dropDownListFormFieldProperties; }
        }

        /// <summary>
        /// As with RecalculateOnExit, False omits the element and Off writes val="0".
        /// </summary>
        public ExtendedBoolean Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public string EntryMacro
        {
            get { return entryMacro; }
            set { entryMacro = value; }
        }

        public string ExitMacro
        {
            get { return exitMacro; }
            set { exitMacro = value; }
        }

        /// <summary>
        /// This is null by default, and ToString then writes no help text.
        /// </summary>
        public HelpText HelpText
        {
            get { return helpText; }
            set { helpText = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public StatusText StatusText
        {
            get { return statusText; }
            set { statusText = value; }
        }

        public TextBoxFormFieldProperties TextBoxFormFieldProperties
        {
            get { return textBoxFormFieldProperties; }
        }
    }
}
