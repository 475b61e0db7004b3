using System.Xml;

namespace Independentsoft.Office.Word.CustomMarkup
{
    /// <summary>
    /// This class represents  check box within a structured document tag for checkbox.
    /// </summary>
    public class StructuredDocumentTagContentCheckBox
    {
        ExtendedBoolean extendedBoolean = ExtendedBoolean.False;
        string checkedStateSymbol;
        string checkedStateFont;
        string uncheckedStateSymbol;
        string uncheckedStateFont;

        /// <summary>
        /// Gets or sets the Boolen value of the current check box.
        /// </summary>
        public ExtendedBoolean Checked
        {
            get { return extendedBoolean; }
            set { extendedBoolean = value; }
        }

        /// <summary>
        /// Gets the character value of the checked state character.
        /// </summary>
        public string CheckedState
        {
            get { return checkedStateSymbol; }
            set { checkedStateSymbol = value; }
        }

        /// <summary>
        /// Gets the string value of the font name for the check box symbol.
        /// </summary>
        public string CheckedStateFont
        {
            get { return checkedStateFont; }
            set { checkedStateFont = value; }
        }

        /// <summary>
        /// Gets the character value of the unchecked state character.
        /// </summary>
        public string UncheckedState
        {
            get { return uncheckedStateSymbol; }
            set { uncheckedStateSymbol = value; }
        }

        /// <summary>
        /// Gets the string value of the font name for the unchecked state symbol.
        /// </summary>
        public string UncheckedStateFont
        {
            get { return uncheckedStateFont; }
            set { uncheckedStateFont = value; }
        }

        /// <summary>
        /// Initializes a new instance of the StructuredDocumentTagContentCheckBox class.
        /// </summary>
        public StructuredDocumentTagContentCheckBox()
        {
        }

        /// <summary>
        /// Expects the reader positioned on the checkBox element; the parse consumes through its
        /// end tag.
        /// </summary>
        internal StructuredDocumentTagContentCheckBox(InternalXmlReader reader)
        {
            ParseFromXml(reader);
        }

        private void ParseFromXml(InternalXmlReader reader)
        {
            while (true)
            {
                // The reader is walked node by node; each recognised child overwrites the field it
                // sets, so a repeated element leaves the last one's values.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "checked" && reader.XmlReader.NamespaceURI == Namespace.W14)//CT_OnOff
                {
                    string value1 = reader.XmlReader.GetAttribute("val", Namespace.W14);

                    if (value1 != null)
                    {
                        if (Util.ParseBoolean(value1))
                        {
                            extendedBoolean = ExtendedBoolean.True;
                        }
                        else
                        {
                            // A present but false val is kept as Off rather than False, so
                            // ToString writes it back as an explicit val="0".
                            extendedBoolean = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        // An empty checked element with no val attribute counts as checked.
                        extendedBoolean = ExtendedBoolean.True;
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "checkedState" && reader.XmlReader.NamespaceURI == Namespace.W14)//CT_Sym
                {
                    checkedStateSymbol = reader.XmlReader.GetAttribute("val", Namespace.W14);
                    checkedStateFont = reader.XmlReader.GetAttribute("font", Namespace.W14);

                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "uncheckedState" && reader.XmlReader.NamespaceURI == Namespace.W14)//CT_Sym
                {
                    uncheckedStateSymbol = reader.XmlReader.GetAttribute("val", Namespace.W14);
                    uncheckedStateFont = reader.XmlReader.GetAttribute("font", Namespace.W14);
                }
                
                // The loop ends only on the checkBox end tag or on an empty checkBox element,
                // leaving the reader positioned there; input without that tag keeps reading until
                // the reader stops advancing.
                if (reader.XmlReader.LocalName == "checkBox" && reader.XmlReader.NamespaceURI == Namespace.W14 && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))//CT_SdtCheckbox
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of the current instance of the StructuredDocumentTagContentCheckBox class.
        /// </summary>
        public StructuredDocumentTagContentCheckBox Clone()
        {
            // All fields are strings or enums, so copying them field by field gives an independent
            // copy.
            StructuredDocumentTagContentCheckBox checkbox = new StructuredDocumentTagContentCheckBox();
            checkbox.extendedBoolean = this.extendedBoolean;
            checkbox.checkedStateSymbol = this.checkedStateSymbol;
            checkbox.checkedStateFont = this.checkedStateFont;
            checkbox.uncheckedStateSymbol = this.uncheckedStateSymbol;
            checkbox.uncheckedStateFont = this.uncheckedStateFont;
            return checkbox;
        }

        /// <summary>
        /// Returns a string representation of a check box within a structured document tag for checkbox.
        /// </summary>
        public override string ToString()
        {
            string result = "<w14:checkBox>";

            // False means no checked element was read or set, so nothing is written; True writes
            // "1" and any other value writes "0".
            if (extendedBoolean != ExtendedBoolean.False)
            {
                if (extendedBoolean == ExtendedBoolean.True)
                {
                    result += "<w14:checked w14:val=\"1\" />";
                }
                else
                {
                    result += "<w14:checked w14:val=\"0\" />";
                }
            }

            // The font is written only together with its symbol; a font without a symbol is
            // dropped.
            if (checkedStateSymbol != null)
            {
                if (checkedStateFont != null)
                {
                    // Symbol and font are concatenated without encoding, so they go out exactly as
                    // stored.
                    result = result + "<w14:checkedState w14:val=\"" + checkedStateSymbol + "\" w14:font=\"" + checkedStateFont + "\" />";
                }
                else
                {
                    result = result + "<w14:checkedState w14:val=\"" + checkedStateSymbol + "\" />";
                }

            }

            if (uncheckedStateSymbol != null)
            {
                if (uncheckedStateFont != null)
                {
                    result = result + "<w14:uncheckedState w14:val=\"" + uncheckedStateSymbol + "\" w14:font=\"" + uncheckedStateFont + "\" />";
                }
                else
                {
                    result = result + "<w14:uncheckedState w14:val=\"" + uncheckedStateSymbol + "\" />";
                }
            }

            result+="</w14:checkBox>";

            return result;
        }

        /// <summary>
        /// Only the exact string "1" gives true; "true", "on" or null give false.
        /// </summary>
        internal static bool ParseBoolean(string value)
        {
            if (value == "1")
            {
                return true;
            }

            return false;
        }
    }
}
