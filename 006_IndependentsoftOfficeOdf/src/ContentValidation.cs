/*
 * Holds one table:content-validation entry. It can read its attributes and optional help and error
 * message children from an XML reader, copy itself with cloned messages, and write itself back as
 * an XML string. Parse runs from the reader constructor, reads attributes from the current node,
 * then reads forward until the element's end.
 */
namespace Independentsoft.Office.Odf
{
	public class ContentValidation
	{
		private string name;
		private string condition;
		private string baseCellAddress;
		/// <summary>
		/// Starts true, so a new instance, or one parsed without the attribute, writes
		/// allow-empty-cell="true".
		/// </summary>
		private bool allowEmptyCell = true;
		private DisplayListType displayListType;
		private HelpMessage helpMessage;
		private ErrorMessage errorMessage;

		public ContentValidation()
		{
		}

		internal ContentValidation(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// The reader must be on the content-validation start element, because every attribute is
		/// read from the current node before the loop moves it.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string elementName = "content-validation";
			string elementNamespaceUri = "urn:oasis:names:tc:opendocument:xmlns:table:1.0";

			name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
			condition = reader.XmlReader.GetAttribute("condition", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
			baseCellAddress = reader.XmlReader.GetAttribute("base-cell-address", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
			// Absent or empty attributes leave the defaults in place: allowEmptyCell keeps the
			// format default of true and displayListType keeps its default value.
			string allowEmptyCellString = reader.XmlReader.GetAttribute("allow-empty-cell", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
			string displayListTypeString = reader.XmlReader.GetAttribute("display-list", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");

			if (allowEmptyCellString != null && allowEmptyCellString.Length > 0)
			{
				allowEmptyCell = Util.ParseBoolean(allowEmptyCellString);
			}

			if (displayListTypeString != null && displayListTypeString.Length > 0)
			{
				displayListType = EnumUtil.ParseDisplayListType(displayListTypeString);
			}

			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "help-message" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
				{ 
					// The message constructors read from the shared reader and so move it on. A
					// second message of the same kind replaces the first.
					helpMessage = new HelpMessage(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "error-message" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
				{	
					errorMessage = new ErrorMessage(reader);
				}

				// The loop stops on this element's end tag or, for a self-closing element, at once
				// without reading further; a self-closing element has no message children.
				if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespaceUri && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// The strings and the enum are copied as values, while the messages are cloned through
		/// their own Clone, so the copy shares no message objects with the original.
		/// </summary>
		public ContentValidation Clone()
		{ 
			ContentValidation contentValidation = new ContentValidation();

			contentValidation.name = name;
			contentValidation.condition = condition;
			contentValidation.baseCellAddress = baseCellAddress;
			contentValidation.allowEmptyCell = allowEmptyCell;
			contentValidation.displayListType = displayListType;

			if (helpMessage != null)
			{
				contentValidation.helpMessage = helpMessage.Clone();
			}

			if (errorMessage != null)
			{
				contentValidation.errorMessage = errorMessage.Clone();
			}
			
			return contentValidation;		
		}
	
		public override string ToString()
		{
			// A validation without a name produces an empty string, so it is left out of the
			// written XML entirely.
			if (name == null || name.Length == 0)
			{
				return "";
			}


			string nameString = "";
			if (name != null)
			{
				// The name is known to be non-empty at this point, so this branch is always taken;
				// each attribute value goes through Util.EncodeEscapeCharacters.
				nameString += " table:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			if (condition != null)
			{
				nameString += " table:condition=\"" + Util.EncodeEscapeCharacters(condition) + "\"";
			}

			if (baseCellAddress != null)
			{
				nameString += " table:base-cell-address=\"" + Util.EncodeEscapeCharacters(baseCellAddress) + "\"";
			}

			// Always written; an absent attribute means true in the format, so false must be explicit.
			nameString += " table:allow-empty-cell=\"" + (allowEmptyCell ? "true" : "false") + "\"";

			// NotSet leaves the display-list attribute out, so the default enum value parsed from
			// a missing attribute round-trips unchanged.
			if (displayListType != DisplayListType.NotSet)
			{
				nameString += " table:display-list=\"" + EnumUtil.ParseDisplayListType(displayListType) + "\"";
			}

			// A start and end tag pair is written even with no messages, for example
			// <table:content-validation table:name="v1"
			// table:allow-empty-cell="true"></table:content-validation>.
			string tag = "<table:content-validation" + nameString + ">";

			if (helpMessage != null)
			{
				tag += helpMessage.ToString();
			}

			if (errorMessage != null)
			{
				tag += errorMessage.ToString();
			}

			tag += "</table:content-validation>";

			return tag;
		}

		public string Name
		{
			get
			{ 
				return name; 
			} 
			set
			{
				name = value;
			}
		}

		public string Condition
		{
			get
			{ 
				return condition; 
			} 
			set
			{
				condition = value;
			}
		}

		public string BaseCellAddress
		{
			get
			{ 
				return baseCellAddress; 
			} 
			set
			{
				baseCellAddress = value;
			}
		}

		public bool AllowEmptyCell
		{
			get
			{ 
				return allowEmptyCell; 
			} 
			set
			{
				allowEmptyCell = value;
			}
		}

		public DisplayListType DisplayListType
		{
			get
			{ 
				return displayListType; 
			} 
			set
			{
				displayListType = value;
			}
		}

		public HelpMessage HelpMessage
		{
			get
			{ 
				return helpMessage; 
			} 
			set
			{
				helpMessage = value;
			}
		}

		public ErrorMessage ErrorMessage
		{
			get
			{ 
				return errorMessage; 
			} 
			set
			{
				errorMessage = value;
			}
		}
	}
}
