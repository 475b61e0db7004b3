using System.Xml;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using Independentsoft.Office.Odf.Tracking;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
	/// <summary>Represents a input text field that prompts a user to enter text.</summary>	
	public class TextInputField : Field
	{
		string description;
		string val;

		/// <summary>Initializes a new instance of the TextInputField class.</summary>
		public TextInputField()
		{

		}

		internal TextInputField(InternalXmlReader reader)
		{
			// Runs only for a reader positioned on a text:text-input start element; afterwards the
			// reader rests on that element's end tag or on the empty element itself.
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string endName = "text-input";

			// Read before ReadString, because reading the content moves the reader off the start
			// tag and its attributes.
			description = reader.XmlReader.GetAttribute("description", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			val = reader.ReadString();

			// Advances until the closing text-input tag, so any leftover child markup is skipped
			// and not parsed.
			while (true)
			{
				if (reader.XmlReader.LocalName == endName &&
				reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" &&
				(reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public override IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		/// <summary>Returns a copy of this TextInputField object.</summary>
		public TextInputField Clone()
		{
			TextInputField textInputField = new TextInputField();

			textInputField.description = description;
			textInputField.val = val;

			return textInputField;
		}

		internal override Field CloneField()
		{
			return Clone();
		}

		/// <summary>Returns this TextInputField object in string format.</summary>
		public override string ToString()
		{
			string str = "";

			if (description != null)
			{
				// The description is written only when set; a null description leaves the
				// attribute out entirely.
				str += " text:description=\"" + Util.EncodeEscapeCharacters(description) + "\"";
			}

			string output = "<text:text-input" + str + ">";

			if (val != null)
			{
				output += Util.EncodeEscapeCharacters(val);
			}

			output += "</text:text-input>";

			return output;
		}

		/// <summary>Gets or sets the description associated with the input field.</summary>
		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		/// <summary>Gets or sets the value of the input field.</summary>
		public string Value
		{
			get { return val; }
			set { val = value; }
		}
	}
}
