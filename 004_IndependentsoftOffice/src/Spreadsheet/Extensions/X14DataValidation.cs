/*
 * Reads and writes one x14 dataValidation element from a spreadsheet worksheet extension, keeping
 * its attributes, two optional formulas and its cell range. The internal constructor passes an
 * InternalXmlReader that sits on the start tag to Parse. Parse fills the fields from the
 * attributes and child elements and stops on the matching end tag. Attributes the switch does not
 * know are kept in extraAttributes and written back by ToString, so that data survives a read and
 * write. Clone copies every field. ToString emits x14 and xm prefixes without declaring them; the
 * enclosing element written by X14DataValidations declares both.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Extensions
{
    /// <summary>
    /// Data validation.
    /// </summary>
    public class X14DataValidation
    {
        /// <summary>
        /// Each string field holds the raw attribute text as read or set. Null means the attribute
        /// is absent, and ToString leaves it out.
        /// </summary>
        private string type;
        private string errorStyle;
        private string imeMode;
        private string validationOperator;
        /// <summary>
        /// A flag is null when its attribute was not present. This lets ToString tell "absent" from
        /// "false" and skip the attribute instead of writing "0".
        /// </summary>
        private bool? allowBlank;
        private bool? showDropDown;
        private bool? showInputMessage;
        private bool? showErrorMessage;
        private string errorTitle;
        private string error;
        private string promptTitle;
        private string prompt;
        /// <summary>
        /// formula1 and formula2 hold only the text of the inner xm:f element. ToString rebuilds
        /// the wrapping formula1 or formula2 element around it.
        /// </summary>
        private string formula1;
        private string formula2;
        /// <summary>
        /// Text of the xm:sqref element, written back unchanged; nothing here splits or checks the
        /// references it lists.
        /// </summary>
        private string sequenceOfReferences;
        /// <summary>
        /// Each entry is a four-element array of prefix, local name, namespace URI and value, in
        /// that order. Unprefixed attributes with no namespace store empty strings in the first and
        /// third slots. Clone and ToString index these slots directly, so every entry needs exactly
        /// four elements.
        /// </summary>
        private IList<string[]> extraAttributes = new List<string[]>();

        public X14DataValidation()
        {

        }

		/// <summary>
		/// Precondition: the reader must be on the dataValidation start tag, because Parse reads
		/// attributes from the current node first.
		/// </summary>
		internal X14DataValidation(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Walks the attributes first, then the children. It stops on the dataValidation end tag in
        /// the 2009/9 main namespace, so the caller's loop resumes right after this element.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            // When there are no attributes the reader never leaves the element node, so the
            // MoveToElement below is only needed inside this branch.
            if (reader.XmlReader.HasAttributes)
            {
                while (reader.XmlReader.MoveToNextAttribute())
                {
                    // Namespace declarations are not stored. ToString rebuilds declarations only
                    // for prefixes used by extraAttributes.
                    if (reader.XmlReader.Prefix == "xmlns" || reader.XmlReader.LocalName == "xmlns")
                    {
                        continue;
                    }

                    // Only attributes with no namespace are matched by name. A namespaced
                    // attribute with a known local name, such as a prefixed "type", goes to
                    // extraAttributes rather than the type field.
                    if (reader.XmlReader.NamespaceURI.Length == 0)
                    {
                        switch (reader.XmlReader.LocalName)
                        {
                            case "type":
                                type = reader.XmlReader.Value;
                                break;
                            case "errorStyle":
                                errorStyle = reader.XmlReader.Value;
                                break;
                            case "imeMode":
                                imeMode = reader.XmlReader.Value;
                                break;
                            case "operator":
                                validationOperator = reader.XmlReader.Value;
                                break;
                            case "allowBlank":
                                allowBlank = SpreadsheetEnumUtil.ParseBoolean(reader.XmlReader.Value);
                                break;
                            case "showDropDown":
                                showDropDown = SpreadsheetEnumUtil.ParseBoolean(reader.XmlReader.Value);
                                break;
                            case "showInputMessage":
                                showInputMessage = SpreadsheetEnumUtil.ParseBoolean(reader.XmlReader.Value);
                                break;
                            case "showErrorMessage":
                                showErrorMessage = SpreadsheetEnumUtil.ParseBoolean(reader.XmlReader.Value);
                                break;
                            case "errorTitle":
                                errorTitle = reader.XmlReader.Value;
                                break;
                            case "error":
                                error = reader.XmlReader.Value;
                                break;
                            case "promptTitle":
                                promptTitle = reader.XmlReader.Value;
                                break;
                            case "prompt":
                                prompt = reader.XmlReader.Value;
                                break;
                            // An unknown unprefixed attribute such as foo="1" is stored as {"",
                            // "foo", "", "1"} and written back later as foo="1".
                            default:
                                extraAttributes.Add(new string[] { "", reader.XmlReader.LocalName, "", reader.XmlReader.Value });
                                break;
                        }
                    }
                    else
                    {
                        // Keeping the prefix and URI lets ToString declare the namespace again.
                        // For example, an attribute a:b="v" bound to URI u is stored as {"a", "b",
                        // "u", "v"}.
                        extraAttributes.Add(new string[] { reader.XmlReader.Prefix, reader.XmlReader.LocalName, reader.XmlReader.NamespaceURI, reader.XmlReader.Value });
                    }
                }

                // Moves the reader from the last attribute back to the element node.
                // IsEmptyElement below only reports the element when the reader is on that node.
                // Without this step a self-closing element would not be detected, and the loop
                // would read past it.
                reader.XmlReader.MoveToElement();
            }
            
            // A self-closing dataValidation has no children and no end tag, so the loop below,
            // which waits for an end tag, must not run.
            if (reader.XmlReader.IsEmptyElement)
            {
                return;
            }
            
            // Each pass checks the current node for a known child, then checks for this element's
            // end tag, then advances one node. All other nodes are skipped.
            while (true)
            {
                // Formula children are matched by local name and the 2009/9 main namespace, while
                // sqref below must be in the 2006 main namespace. A child with the right name in
                // any other namespace is ignored.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "formula1" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main")
                {
                    formula1 = ParseFormula(reader, "formula1");
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "formula2" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main")
                {
                    formula2 = ParseFormula(reader, "formula2");
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sqref" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/excel/2006/main")
                {
                    sequenceOfReferences = reader.ReadString();
                }

                // This end check runs after the child branches. When ParseFormula returns sitting
                // on a formula end tag, the check fails on that node and Read moves on.
                if (reader.XmlReader.LocalName == "dataValidation" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main" && reader.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns the text of the xm:f child inside a formula1 or formula2 element. It returns
        /// null when the element is self-closing or has no such child. It stops on the end tag
        /// named by elementName, which is why the caller passes the name it matched.
        /// </summary>
        private static string ParseFormula(InternalXmlReader reader, string elementName)
        {
            string text = null;

            if (reader.XmlReader.IsEmptyElement)
            {
                return null;
            }

            while (true)
            {
                // If several f children occur, each one overwrites text, so the last one wins.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "f" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/excel/2006/main")
                {
                    text = reader.ReadString();
                }

                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main" && reader.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                reader.XmlReader.Read();
            }

            return text;
        }

        /// <summary>
        /// The copy shares no list or array with the source. Strings are immutable in .NET, so they
        /// are assigned directly. Each extra attribute array is copied into a new array, so
        /// changing one object's entries does not show in the other.
        /// </summary>
        public X14DataValidation Clone()
        {
            X14DataValidation clone = new X14DataValidation();
            clone.type = type;
            clone.errorStyle = errorStyle;
            clone.imeMode = imeMode;
            clone.validationOperator = validationOperator;
            clone.allowBlank = allowBlank;
            clone.showDropDown = showDropDown;
            clone.showInputMessage = showInputMessage;
            clone.showErrorMessage = showErrorMessage;
            clone.errorTitle = errorTitle;
            clone.error = error;
            clone.promptTitle = promptTitle;
            clone.prompt = prompt;
            clone.formula1 = formula1;
            clone.formula2 = formula2;
            clone.sequenceOfReferences = sequenceOfReferences;

            foreach (string[] item in extraAttributes)
            {
                clone.extraAttributes.Add(new string[] { item[0], item[1], item[2], item[3] });
            }

            return clone;
        }

        /// <summary>
        /// Builds the element as a string. Known attributes come first in a fixed order, then extra
        /// attributes, then children in the order formula1, formula2, sqref. Null fields are
        /// omitted, flags are written as "1" or "0", and text values go through
        /// Util.EncodeEscapeCharacters.
        /// </summary>
        public override string ToString()
        {
            string attribute = "";

            if (type != null)
            {
                attribute += " type=\"" + Util.EncodeEscapeCharacters(type) + "\"";
            }

            if (errorStyle != null)
            {
                attribute += " errorStyle=\"" + Util.EncodeEscapeCharacters(errorStyle) + "\"";
            }

            if (imeMode != null)
            {
                attribute += " imeMode=\"" + Util.EncodeEscapeCharacters(imeMode) + "\"";
            }

            if (validationOperator != null)
            {
                attribute += " operator=\"" + Util.EncodeEscapeCharacters(validationOperator) + "\"";
            }

            if (allowBlank != null)
            {
                attribute += " allowBlank=\"" + ((allowBlank.Value) ? "1" : "0") + "\"";
            }

            if (showDropDown != null)
            {
                attribute += " showDropDown=\"" + ((showDropDown.Value) ? "1" : "0") + "\"";
            }

            if (showInputMessage != null)
            {
                attribute += " showInputMessage=\"" + ((showInputMessage.Value) ? "1" : "0") + "\"";
            }

            if (showErrorMessage != null)
            {
                attribute += " showErrorMessage=\"" + ((showErrorMessage.Value) ? "1" : "0") + "\"";
            }

            if (errorTitle != null)
            {
                attribute += " errorTitle=\"" + Util.EncodeEscapeCharacters(errorTitle) + "\"";
            }

            if (error != null)
            {
                attribute += " error=\"" + Util.EncodeEscapeCharacters(error) + "\"";
            }

            if (promptTitle != null)
            {
                attribute += " promptTitle=\"" + Util.EncodeEscapeCharacters(promptTitle) + "\"";
            }

            if (prompt != null)
            {
                attribute += " prompt=\"" + Util.EncodeEscapeCharacters(prompt) + "\"";
            }

            // prefixList makes sure each prefix is declared once. With two extra attributes
            // prefixed "a", only the first one's URI is used in the single xmlns:a declaration.
            IList<string> prefixList = new List<string>();
            string namespaces = "";

            foreach (string[] extraAttribute in extraAttributes)
            {
                if (extraAttribute[0].Length > 0 && !prefixList.Contains(extraAttribute[0]))
                {
                    prefixList.Add(extraAttribute[0]);
                    // The namespace URI is written without passing through EncodeEscapeCharacters,
                    // unlike attribute values.
                    namespaces += " xmlns:" + extraAttribute[0] + "=\"" + extraAttribute[2] + "\"";
                }

                // Attributes with an empty prefix are written by local name only.
                string prefixAndLocalName = extraAttribute[0].Length > 0 ? extraAttribute[0] + ":" + extraAttribute[1] : extraAttribute[1];
                attribute += " " + prefixAndLocalName + "=\"" + Util.EncodeEscapeCharacters(extraAttribute[3]) + "\"";
            }

            // namespaces was built in the same loop as the extra attributes, but it is placed
            // ahead of all attributes, so the declarations open the start tag.
            string value = "<x14:dataValidation" + namespaces + attribute + ">";

            // A formula is wrapped back into x14:formula1 and xm:f. For formula1 "10" the output
            // is <x14:formula1><xm:f>10</xm:f></x14:formula1>.
            if (formula1 != null)
            {
                value += "<x14:formula1><xm:f>" + Util.EncodeEscapeCharacters(formula1) + "</xm:f></x14:formula1>";
            }

            if (formula2 != null)
            {
                value += "<x14:formula2><xm:f>" + Util.EncodeEscapeCharacters(formula2) + "</xm:f></x14:formula2>";
            }

            // An empty string is still written as an empty xm:sqref element; only null omits it.
            if (sequenceOfReferences != null)
            {
                value += "<xm:sqref>" + Util.EncodeEscapeCharacters(sequenceOfReferences) + "</xm:sqref>";
            }

            value += "</x14:dataValidation>";

            return value;
        }

        /// <summary>
        /// Gets or sets the type of the data validation object.
        /// </summary>
        public string Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        /// <summary>
        /// Gets or sets the style of the data validation event.
        /// </summary>
        public string ErrorStyle
        {
            get
            {
                return errorStyle;
            }
            set
            {
                errorStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets the IME Mode of the data validation object.
        /// </summary>
        public string ImeMode
        {
            get
            {
                return imeMode;
            }
            set
            {
                imeMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the operator attribute of the data validation object.
        /// </summary>
        public string Operator
        {
            get
            {
                return validationOperator;
            }
            set
            {
                validationOperator = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not blank values are allowed.
        /// </summary>
        public bool? AllowBlank
        {
            get
            {
                return allowBlank;
            }
            set
            {
                allowBlank = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not the drop down is shown.
        /// </summary>
        public bool? ShowDropDown
        {
            get
            {
                return showDropDown;
            }
            set
            {
                showDropDown = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not the input messages are shown.
        /// </summary>
        public bool? ShowInputMessage
        {
            get
            {
                return showInputMessage;
            }
            set
            {
                showInputMessage = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not the error messages are shown.
        /// </summary>
        public bool? ShowErrorMessage
        {
            get
            {
                return showErrorMessage;
            }
            set
            {
                showErrorMessage = value;
            }
        }

        /// <summary>
        /// Gets or sets the error title.
        /// </summary>
        public string ErrorTitle
        {
            get
            {
                return errorTitle;
            }
            set
            {
                errorTitle = value;
            }
        }

        /// <summary>
        /// Gets or sets the error.
        /// </summary>
        public string Error
        {
            get
            {
                return error;
            }
            set
            {
                error = value;
            }
        }

        /// <summary>
        /// Gets or sets the prompt title.
        /// </summary>
        public string PromptTitle
        {
            get
            {
                return promptTitle;
            }
            set
            {
                promptTitle = value;
            }
        }

        /// <summary>
        /// Gets or sets the prompt.
        /// </summary>
        public string Prompt
        {
            get
            {
                return prompt;
            }
            set
            {
                prompt = value;
            }
        }

        /// <summary>
        /// Gets or sets the first formula.
        /// </summary>
        public string Formula1
        {
            get
            {
                return formula1;
            }
			set
			{
                formula1 = value;
			}
        }

        /// <summary>
        /// Gets or sets the second formula.
        /// </summary>
        public string Formula2
        {
            get
            {
                return formula2;
            }
			set
			{
                formula2 = value;
			}
        }

        /// <summary>
        /// Cell reference list read from xm:sqref; null omits the element on write.
        /// </summary>
        public string SequenceOfReferences
        {
            get
            {
                return sequenceOfReferences;
            }
            set
            {
                sequenceOfReferences = value;
            }
        }
    }
}
