/*
 * Models one data validation rule: its target range, type, operator, two formulas, input prompt
 * and error message settings. The reader constructor copies each attribute from the current
 * element. It then scans the element's children for formula1 and formula2 until the element
 * closes. ToString writes the rule back with a fixed attribute order and puts the formulas in
 * child elements. Clone copies every field into a new instance, and the properties give plain read
 * and write access with no checks.
 */
using System;

namespace Independentsoft.Office.Spreadsheet
{
	public class DataValidation
	{
		private string formula1;
		private string formula2;
		private bool allowBlank;
		private string errorMessage;
		/// <summary>
		/// Enum fields start at None, which ToString treats as not set and leaves out.
		/// </summary>
		private DataValidationErrorStyle errorStyle = DataValidationErrorStyle.None;
		private string errorTitle;
		private DataValidationImeMode imeMode = DataValidationImeMode.None;
		private DataValidationOperator op = DataValidationOperator.None;
		private string prompt;
		private string promptTitle;
		private bool showDropDown;
		private bool showErrorMessage;
		private bool showInputMessage;
		/// <summary>
		/// Holds the raw sqref text; it is neither parsed nor checked here.
		/// </summary>
		private string referenceSequence;
		private DataValidationType type = DataValidationType.None;

		public DataValidation()
		{
		}

		internal DataValidation(OpenXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(OpenXmlReader reader)
		{
			// All attributes are read first, from the current element, before the reader moves
			// into the children.
			string allowBlankAttribute = reader.XmlReader.GetAttribute("allowBlank");
			string errorMessageAttribute = reader.XmlReader.GetAttribute("errorMessage");
			string errorStyleAttribute = reader.XmlReader.GetAttribute("errorStyle");
			string errorTitleAttribute = reader.XmlReader.GetAttribute("errorTitle");			
			string imeModeAttribute = reader.XmlReader.GetAttribute("imeMode");
			string operatorAttribute = reader.XmlReader.GetAttribute("operator");
			string promptAttribute = reader.XmlReader.GetAttribute("prompt");
			string promptTitleAttribute = reader.XmlReader.GetAttribute("promptTitle");
			string showDropDownAttribute = reader.XmlReader.GetAttribute("showDropDown");
			string showErrorMessageAttribute = reader.XmlReader.GetAttribute("showErrorMessage");
			string showInputMessageAttribute = reader.XmlReader.GetAttribute("showInputMessage");
			string refferenceSequenceAttribute = reader.XmlReader.GetAttribute("sqref");
			string typeAttribute = reader.XmlReader.GetAttribute("type");

			// Flags and enums are taken only from non-empty attributes, so an empty value keeps
			// the default false or None.
			if (allowBlankAttribute != null && allowBlankAttribute.Length > 0)
			{
				allowBlank = Util.SpreadsheetMapper.ToBool(allowBlankAttribute);
			}

			// Text attributes are only checked for null. An empty errorMessage is kept as an empty
			// string and later written back as errorMessage="".
			if (errorMessageAttribute != null)
			{
				errorMessage = errorMessageAttribute;
			}
			
			if (errorStyleAttribute != null && errorStyleAttribute.Length > 0)
			{
				errorStyle = Util.SpreadsheetMapper.ToDataValidationErrorStyle(errorStyleAttribute);
			}
			
			if (errorTitleAttribute != null)
			{
				errorTitle = errorTitleAttribute;
			}

			if (imeModeAttribute != null && imeModeAttribute.Length > 0)
			{
				imeMode = Util.SpreadsheetMapper.ToDataValidationImeMode(imeModeAttribute);
			}
			
			if (operatorAttribute != null && operatorAttribute.Length > 0)
			{
				op = Util.SpreadsheetMapper.ToDataValidationOperator(operatorAttribute);
			}
			
			if (promptAttribute != null)
			{
				prompt = promptAttribute;
			}
			
			if (promptTitleAttribute != null)
			{
				promptTitle = promptTitleAttribute;
			}
			
			if (showDropDownAttribute != null && showDropDownAttribute.Length > 0)
			{
				showDropDown = Util.SpreadsheetMapper.ToBool(showDropDownAttribute);
			}
			
			if (showErrorMessageAttribute != null && showErrorMessageAttribute.Length > 0)
			{
				showErrorMessage = Util.SpreadsheetMapper.ToBool(showErrorMessageAttribute);
			}
			
			if (showInputMessageAttribute != null && showInputMessageAttribute.Length > 0)
			{
				showInputMessage = Util.SpreadsheetMapper.ToBool(showInputMessageAttribute);
			}
			
			if (refferenceSequenceAttribute != null)
			{
				referenceSequence = refferenceSequenceAttribute;
			}
			
			if (typeAttribute != null && typeAttribute.Length > 0)
			{
				type = Util.SpreadsheetMapper.ToDataValidationType(typeAttribute);
			}

			// IsStartElement moves the reader to content, which skips whitespace between children.
			// Reading stops at the dataValidation end tag. A self-closing element stops it at
			// once, and both formulas then stay null.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "formula1" && reader.XmlReader.NamespaceURI == OpenXmlNamespaces.SpreadsheetML)
				{
					// If a formula element appears more than once, the last one read wins.
					this.formula1 = reader.ReadValueString();
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "formula2" && reader.XmlReader.NamespaceURI == OpenXmlNamespaces.SpreadsheetML)
				{
					this.formula2 = reader.ReadValueString();
				}

				// This check runs on every pass, including the first, so a self-closing
				// dataValidation ends the loop before any Read call.
				if (reader.XmlReader.LocalName == "dataValidation" && reader.XmlReader.NamespaceURI == OpenXmlNamespaces.SpreadsheetML)
				{
					if (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
					{
						break;
					}
				}

				reader.XmlReader.Read();
			}
		}

		public DataValidation Clone()
		{
			// Every field is a string, bool or enum, so copying field by field gives a fully
			// independent copy.
			return new DataValidation 
			{ 
				formula1 = this.formula1, formula2 = this.formula2,
				allowBlank = this.allowBlank,
				errorMessage = this.errorMessage,
				errorStyle = this.errorStyle, 
				errorTitle = this.errorTitle, 
				imeMode = this.imeMode,
				op = this.op, 
				prompt = this.prompt, 
				promptTitle = this.promptTitle, 
				showDropDown = this.showDropDown,
				showErrorMessage = this.showErrorMessage,
				showInputMessage = this.showInputMessage,
				referenceSequence = this.referenceSequence,
				type = this.type
			};
		}

		/// <summary>
		/// Builds the attribute string in a fixed order. Each text value goes through
		/// SpreadsheetTextEncoder.EncodeText and each enum through the mapper's ToString.
		/// </summary>
		public override string ToString()
		{
			string xml = "";

			// Booleans are written only when true, always as "1". A false value is expressed by
			// leaving the attribute out.
			if (allowBlank)
			{
				xml += " allowBlank=\"1\"";
			}

			if (errorMessage != null)
			{
				xml = xml + " errorMessage=\"" + SpreadsheetTextEncoder.EncodeText(errorMessage) + "\"";
			}

			if (errorStyle != DataValidationErrorStyle.None)
			{
				xml = xml + " errorStyle=\"" + Util.SpreadsheetMapper.ToString(errorStyle) + "\"";
			}

			if (errorTitle != null)
			{
				xml = xml + " errorTitle=\"" + SpreadsheetTextEncoder.EncodeText(errorTitle) + "\"";
			}

			if (imeMode != DataValidationImeMode.None)
			{
				xml = xml + " imeMode=\"" + Util.SpreadsheetMapper.ToString(imeMode) + "\"";
			}
			
			if (op != DataValidationOperator.None)
			{
				xml = xml + " operator=\"" + Util.SpreadsheetMapper.ToString(op) + "\"";
			}
			
			if (prompt != null)
			{
				xml = xml + " prompt=\"" + SpreadsheetTextEncoder.EncodeText(prompt) + "\"";
			}
			
			if (promptTitle != null)
			{
				xml = xml + " promptTitle=\"" + SpreadsheetTextEncoder.EncodeText(promptTitle) + "\"";
			}

			if (showDropDown)
			{
				xml += " showDropDown=\"1\"";
			}

			if (showErrorMessage)
			{
				xml += " showErrorMessage=\"1\"";
			}

			if (showInputMessage)
			{
				xml += " showInputMessage=\"1\"";
			}

			if (referenceSequence != null)
			{
				xml = xml + " sqref=\"" + SpreadsheetTextEncoder.EncodeText(referenceSequence) + "\"";
			}
			
			if (type != DataValidationType.None)
			{
				xml = xml + " type=\"" + Util.SpreadsheetMapper.ToString(type) + "\"";
			}

			// Formulas are text-encoded as element content, and a null formula produces no
			// element. A rule with neither formula gives an opening tag followed directly by
			// </dataValidation>.
			string val = "<dataValidation" + xml + ">";
			
			if (formula1 != null)
			{
				val += "<formula1>" + SpreadsheetTextEncoder.EncodeText(formula1) + "</formula1>";
			}

			if (formula2 != null)
			{
				val += "<formula2>" + SpreadsheetTextEncoder.EncodeText(formula2) + "</formula2>";
			}

			val += "</dataValidation>";

			return val;
		}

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
		
		/// <summary>
		/// Backed by the field op; None means no operator attribute is written.
		/// </summary>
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
