/*
 * Reads, copies and writes one table content-validation element of an OpenDocument spreadsheet.
 * The internal constructor takes the attributes from the reader's current element. It then walks
 * the child nodes, keeping any help-message and error-message children, until it reaches the
 * element's own end tag, or stops at once if the element is empty. Clone copies the plain fields
 * and clones both messages. ToString rebuilds the element as markup with the table prefix from the
 * current field values.
 */
using System.Xml;

namespace Independentsoft.Office.Odf
{
	public class ContentValidation
	{
		private string name;
		private string condition;
		private string baseCellAddress;
		private bool allowEmptyCell = true;
		private DisplayListType displayListType = DisplayListType.None;
		private HelpMessage helpMessage;
		private ErrorMessage errorMessage;

		public ContentValidation()
		{
		}

		/// <summary>
		/// Expects the reader to sit on the content-validation start element, since the attributes
		/// are read from the current node before any Read call.
		/// </summary>
		internal ContentValidation(Reader reader)
		{
			Parse(reader);
		}

		private void Parse(Reader reader)
		{
			string attributeValue = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
			if (attributeValue != null)
			{
				name = attributeValue;
			}

			// A missing attribute returns null here, which later makes ToString omit it.
			condition = reader.XmlReader.GetAttribute("condition", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
			baseCellAddress = reader.XmlReader.GetAttribute("base-cell-address", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");

			string np = reader.XmlReader.GetAttribute("allow-empty-cell", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
			string op = reader.XmlReader.GetAttribute("display-list", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");

			// A missing or empty attribute leaves the default, true for the empty-cell flag and
			// None for the list display.
			if (np != null && np.Length > 0)
			{
				allowEmptyCell = XmlConvertOdf.ToBoolean(np);
			}

			if (op != null && op.Length > 0)
			{
				displayListType = EnumConverter.ConvertToDisplayListType(op);
			}

			// The first pass looks at the start element itself. Neither child branch matches it,
			// so an empty element breaks out before any Read. If a message child appears twice,
			// the later one replaces the earlier.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "help-message" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
				{
					helpMessage = new HelpMessage(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "error-message" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
				{
					errorMessage = new ErrorMessage(reader);
				}

				// The IsEmptyElement test covers the self-closing form, which has no end tag.
				// Without it the loop would keep reading past this element. The check runs after
				// the child branches, at whatever node the reader is on when they finish.
				if (reader.XmlReader.LocalName == "content-validation" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Strings are immutable and can be shared. The message objects are cloned, so the copy's
		/// messages can be changed without touching this instance's.
		/// </summary>
		public ContentValidation Clone()
		{
			ContentValidation copy = new ContentValidation();
			copy.name = name;
			copy.condition = condition;
			copy.baseCellAddress = baseCellAddress;
			copy.allowEmptyCell = allowEmptyCell;
			copy.displayListType = displayListType;

			if (helpMessage != null)
			{
				copy.helpMessage = helpMessage.Clone();
			}

			if (errorMessage != null)
			{
				copy.errorMessage = errorMessage.Clone();
			}

			return copy;
		}

		/// <summary>
		/// Writes the element as markup. Null strings, a true empty-cell flag and a None list
		/// display are left out, so a default instance gives a bare open and close tag pair.
		/// </summary>
		public override string ToString()
		{
			string attributeList = "";

			if (name != null)
			{
				attributeList = attributeList + " table:name=\"" + XmlConvertOdf.EscapeAttributeChars(name) + "\"";
			}

			if (condition != null)
			{
				attributeList = attributeList + " table:condition=\"" + XmlConvertOdf.EscapeAttributeChars(condition) + "\"";
			}

			if (baseCellAddress != null)
			{
				attributeList = attributeList + " table:base-cell-address=\"" + XmlConvertOdf.EscapeAttributeChars(baseCellAddress) + "\"";
			}

			// Only false is written; true is expressed by leaving the attribute out.
			if (!allowEmptyCell)
			{
				attributeList += " table:allow-empty-cell=\"false\"";
			}

			if (displayListType != DisplayListType.None)
			{
				// The enum is turned back into its attribute text by the same converter family
				// used when parsing.
				attributeList = attributeList + " table:display-list=\"" + EnumConverter.ConvertFromDisplayListType(displayListType) + "\"";
			}

			// The help message is always written before the error message, whatever order they
			// were read in. A default instance gives a start and end tag with nothing in between.
			string contentValidation = "<table:content-validation" + attributeList + ">";

			if (helpMessage != null)
			{
				contentValidation += helpMessage.ToString();
			}

			if (errorMessage != null)
			{
				contentValidation += errorMessage.ToString();
			}

			contentValidation += "</table:content-validation>";

			return contentValidation;
		}

		/// <summary>
		/// None of the setters check their value. Setting a string property to null simply drops
		/// that attribute from the output.
		/// </summary>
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
