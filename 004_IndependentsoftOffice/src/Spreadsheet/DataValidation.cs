/*
 * Holds one data-validation rule for a range of worksheet cells and converts it between XML and an
 * object. The internal constructor reads the rule from an InternalXmlReader that is positioned on
 * its start element. It copies the attributes into fields, then takes the text of the formula1 and
 * formula2 children. ToString writes the same fields back as a dataValidation element, and Clone
 * copies every field into a new instance. A null string, a false boolean or a None enum member
 * marks a value as unset, and ToString omits each of them, so an attribute absent on read stays
 * absent on write.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
namespace Independentsoft.Office.Spreadsheet
{
	public class DataValidation
	{
        /// <summary>
        /// Creates an empty rule whose fields keep their unset defaults; callers fill it through
        /// the properties.
        /// </summary>
        public DataValidation()
        {
  
        }

        /// <summary>
        /// Used while loading; the reader must be on the dataValidation start element, because
        /// Parse takes attributes from the current node and then reads forward until that element
        /// ends.
        /// </summary>
        internal DataValidation(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Name of the element whose end, in the spreadsheet namespace, stops the read loop
            // below.
            string localName              = "dataValidation";
            
            // Whatever Util.GetExtraNamespacedAttributes returns is kept as a string and appended
            // unchanged by ToString, so those attributes are written back on output.
            extraAttributes               = Util.GetExtraNamespacedAttributes(reader.XmlReader);

            // All attributes are read here, before the loop below moves the reader off the start
            // element; GetAttribute returns null for an attribute that is absent.
            string allowBlankValue        = reader.XmlReader.GetAttribute("allowBlank");
            string errorMessageValue      = reader.XmlReader.GetAttribute("error");
            string errorStyleValue        = reader.XmlReader.GetAttribute("errorStyle");
            string errorTitleValue        = reader.XmlReader.GetAttribute("errorTitle");
            string imeModeValue           = reader.XmlReader.GetAttribute("imeMode");
            string operatorValue          = reader.XmlReader.GetAttribute("operator");
            string promptValue            = reader.XmlReader.GetAttribute("prompt");
            string promptTitleValue       = reader.XmlReader.GetAttribute("promptTitle");
            string showDropDownValue      = reader.XmlReader.GetAttribute("showDropDown");
            string showErrorMessageValue  = reader.XmlReader.GetAttribute("showErrorMessage");
            string showInputMessageValue  = reader.XmlReader.GetAttribute("showInputMessage");
            string referenceSequenceValue = reader.XmlReader.GetAttribute("sqref");
            string typeValue              = reader.XmlReader.GetAttribute("type");

            // Boolean and enum attributes are parsed only when present and non-empty, so
            // allowBlank="" leaves the field at false rather than handing an empty string to the
            // parser.
            if(allowBlankValue != null && allowBlankValue.Length > 0)
            {
                allowBlank = SpreadsheetEnumUtil.ParseBoolean(allowBlankValue);
            }

            // Text attributes only need to be non-null: error="" is stored as an empty string and
            // written back as error="", while a missing attribute leaves null and is omitted.
            if (errorMessageValue != null)
            {
                errorMessage = errorMessageValue;
            }

            if (errorStyleValue != null && errorStyleValue.Length > 0)
            {
                errorStyle = SpreadsheetEnumUtil.ParseDataValidationErrorStyle(errorStyleValue);
            }

            if (errorTitleValue != null)
            {
                errorTitle = errorTitleValue;
            }

            if (imeModeValue != null && imeModeValue.Length > 0)
            {
                imeMode = SpreadsheetEnumUtil.ParseDataValidationImeMode(imeModeValue);
            }

            // The operator is stored in the field op; it stays None when the attribute is absent
            // or empty.
            if (operatorValue != null && operatorValue.Length > 0)
            {
                op = SpreadsheetEnumUtil.ParseDataValidationOperator(operatorValue);
            }

            if (promptValue != null)
            {
                prompt = promptValue;
            }

            if (promptTitleValue != null)
            {
                promptTitle = promptTitleValue;
            }

            if (showDropDownValue != null && showDropDownValue.Length > 0)
            {
                showDropDown = SpreadsheetEnumUtil.ParseBoolean(showDropDownValue);
            }


            if (showErrorMessageValue != null && showErrorMessageValue.Length > 0)
            {
                showErrorMessage = SpreadsheetEnumUtil.ParseBoolean(showErrorMessageValue);
            }


            if (showInputMessageValue != null && showInputMessageValue.Length > 0)
            {
                showInputMessage = SpreadsheetEnumUtil.ParseBoolean(showInputMessageValue);
            }


            // The sqref value is kept as raw attribute text and is not split or checked as ranges.
            if (referenceSequenceValue != null)
            {
                referenceSequence = referenceSequenceValue;
            }

            if (typeValue != null && typeValue.Length > 0)
            {
                type = SpreadsheetEnumUtil.ParseDataValidationType(typeValue);
            }

            // Walks the element's content node by node. When it meets a formula1 or formula2 start
            // element in the Util.S namespace, it reads that element's text into the matching
            // field. It stops on the closing dataValidation node. For a self-closing
            // dataValidation element, the first pass already sees IsEmptyElement and breaks, so no
            // Read happens and neither formula is set.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "formula1" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    formula1 = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "formula2" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    formula2 = reader.ReadString();
                }

                // Breaking here leaves the reader on the end or empty dataValidation node. The
                // loop in DataValidations.Parse advances from that position to the next sibling.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a new instance with every field assigned from this one. The fields are strings,
        /// booleans and enums, so a later property change on either object does not reach the
        /// other.
        /// </summary>
        public DataValidation Clone()
        {
            DataValidation dataValidation          = new DataValidation();
            dataValidation.formula1                = this.formula1;
            dataValidation.formula2                = this.formula2;
            dataValidation.allowBlank              = this.allowBlank;
            dataValidation.errorMessage            = this.errorMessage;
            dataValidation.errorStyle              = this.errorStyle;
            dataValidation.errorTitle              = this.errorTitle;
            dataValidation.imeMode                 = this.imeMode;
            dataValidation.op                      = this.op;
            dataValidation.prompt                  = this.prompt;
            dataValidation.promptTitle             = this.promptTitle;
            dataValidation.showDropDown            = this.showDropDown;
            dataValidation.showErrorMessage        = this.showErrorMessage;
            dataValidation.showInputMessage        = this.showInputMessage;
            dataValidation.referenceSequence       = this.referenceSequence;
            dataValidation.type                    = this.type;
            dataValidation.extraAttributes         = this.extraAttributes;

            return dataValidation;
        }

        /// <summary>
        /// Builds the element by string concatenation. Each attribute is added only when set, and a
        /// boolean appears only when true, as "1". SpreadsheetEnumUtil turns enum values into text,
        /// and free text goes through Util.EncodeEscapeCharacters. For example, AllowBlank = true
        /// and ShowErrorMessage = true with nothing else set give &lt;dataValidation allowBlank="1"
        /// showErrorMessage="1"&gt;&lt;/dataValidation&gt;.
        /// </summary>
        public override string ToString()
        {
            string dataValidationAttributes = "";
            string tagName                  = "dataValidation";

            // A false value is never written, so an explicit allowBlank="0" read from a file does
            // not reappear on output; the same holds for showDropDown, showErrorMessage and
            // showInputMessage below.
            if (allowBlank)
            { 
                dataValidationAttributes += " allowBlank=\"1\"";
            }

            if(errorMessage != null)
            {
                dataValidationAttributes += " error=\"" + Util.EncodeEscapeCharacters(errorMessage) + "\"";
            }

            if(errorStyle != DataValidationErrorStyle.None)
            {
                dataValidationAttributes += " errorStyle=\"" + SpreadsheetEnumUtil.ParseDataValidationErrorStyle(errorStyle) + "\"";
            }

            if (errorTitle != null)
            {
                dataValidationAttributes += " errorTitle=\"" + Util.EncodeEscapeCharacters(errorTitle) + "\"";
            }

            if (imeMode != DataValidationImeMode.None)
            {
                dataValidationAttributes += " imeMode=\"" + SpreadsheetEnumUtil.ParseDataValidationImeMode(imeMode) + "\"";
            }

            if (op != DataValidationOperator.None)
            {
                dataValidationAttributes += " operator=\"" + SpreadsheetEnumUtil.ParseDataValidationOperator(op) + "\"";

            }

            if (prompt != null)
            {
                dataValidationAttributes += " prompt=\"" + Util.EncodeEscapeCharacters(prompt) + "\"";
            }

            if (promptTitle != null)
            {
                dataValidationAttributes += " promptTitle=\"" + Util.EncodeEscapeCharacters(promptTitle) + "\"";
            }

            if (showDropDown)
            {
                dataValidationAttributes += " showDropDown=\"1\"";
            }

            if (showErrorMessage)
            {
                dataValidationAttributes += " showErrorMessage=\"1\"";
            }

            if (showInputMessage)
            {
                dataValidationAttributes += " showInputMessage=\"1\"";
            }

            if (referenceSequence != null)
            {
                dataValidationAttributes += " sqref=\"" + Util.EncodeEscapeCharacters(referenceSequence) + "\"";
            }

            if (type != DataValidationType.None)
            {
                dataValidationAttributes += " type=\"" + SpreadsheetEnumUtil.ParseDataValidationType(type) + "\"";
            }

            // Extra attributes go last and are appended without escaping, as the text stored in
            // extraAttributes.
            dataValidationAttributes += extraAttributes;

            // The element is always written with a separate closing tag, even when it has no
            // formulas.
            string xml                               = "<" + tagName + dataValidationAttributes + ">";
            // Formulas become child elements in the order formula1 then formula2, each only when
            // non-null; an empty string still yields an empty child element.
            if (formula1 != null)
            {
                xml += "<formula1>" + Util.EncodeEscapeCharacters(formula1) + "</formula1>";
            }

            if (formula2 != null)
            {
                xml += "<formula2>" + Util.EncodeEscapeCharacters(formula2) + "</formula2>";
            }

            xml += "</" + tagName + ">";

            return xml;
        }

        /// <summary>
        /// Text of the formula1 and formula2 child elements; null means that child is omitted on
        /// output.
        /// </summary>
        private string             formula1;
        private string             formula2;
        private bool               allowBlank;
        private string             errorMessage;
        /// <summary>
        /// None is the unset marker for each enum field: Parse leaves it when the attribute is
        /// absent, and ToString skips it.
        /// </summary>
        private DataValidationErrorStyle   errorStyle = DataValidationErrorStyle.None;
        private string             errorTitle;
        private DataValidationImeMode     imeMode = DataValidationImeMode.None;
        private DataValidationOperator    op = DataValidationOperator.None;
        private string             prompt;
        private string             promptTitle;
        private bool               showDropDown;
        private bool               showErrorMessage;
        private bool               showInputMessage;
        private string             referenceSequence;
        private DataValidationType type = DataValidationType.None;
        /// <summary>
        /// Starts empty so ToString can append it unconditionally.
        /// </summary>
        private string extraAttributes = "";

        public string Formula1
        {
            get { return formula1; }
            set { formula1 = value; }
        }

        public string Formula2
        {
            get { return formula2; }
            set { formula2 = value; }
        }

        public bool AllowBlank
        {
            get { return allowBlank; }
            set { allowBlank = value; }
        }

        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }

        public DataValidationErrorStyle ErrorStyle
        {
            get { return errorStyle; }
            set { errorStyle = value; }
        }

        public string ErrorTitle
        {
            get { return errorTitle; }
            set { errorTitle = value; }
        }

        public DataValidationImeMode ImeMode
        {
            get { return imeMode; }
            set { imeMode = value; }
        }
        

        public DataValidationOperator Operator
        {
            get { return op; }
            set { op = value; }
        }

        public string Prompt
        {
            get { return prompt; }
            set { prompt = value; }
        }

        public string PromptTitle
        {
            get { return promptTitle; }
            set { promptTitle = value; }
        }

        public bool ShowDropDown
        {
            get { return showDropDown; }
            set { showDropDown = value; }
        }

        public bool ShowErrorMessage
        {
            get { return showErrorMessage; }
            set { showErrorMessage = value; }
        }

        public bool ShowInputMessage
        {
            get { return showInputMessage; }
            set { showInputMessage = value; }
        }

        public string ReferenceSequence
        {
            get { return referenceSequence; }
            set { referenceSequence = value; }
        }

        public DataValidationType Type
        {
            get { return type; }
            set { type = value; }
        }
    }
}
