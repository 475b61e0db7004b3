using System.Xml;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using Independentsoft.Office.Odf.Tracking;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
	/// <summary>Represents a input- text field that is used to read variable input from the user.</summary>	
	public class UserVariableInputField : Field
	{
		string name;
		string description;
		string style;
		string val;

		/// <summary>Initializes a new instance of the UserVariableInputField class.</summary>		
		public UserVariableInputField()
		{

		}

		internal UserVariableInputField(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string endName = "user-field-input";

			// All attributes must be read before ReadString moves past the start tag.
			name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			description = reader.XmlReader.GetAttribute("description", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			style = reader.XmlReader.GetAttribute("data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			val = reader.ReadString();

			// Consumes up to the end of user-field-input.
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

		/// <summary>Returns a copy of this UserVariableInputField object.</summary>
		public UserVariableInputField Clone()
		{
			UserVariableInputField userVariableInputField = new UserVariableInputField();

			userVariableInputField.description = description;
			userVariableInputField.name = name;
			userVariableInputField.style = style;
			userVariableInputField.val = val;

			return userVariableInputField;
		}

		internal override Field CloneField()
		{
			return Clone();
		}

		/// <summary>Returns this UserVariableInputField object in string format.</summary>
		public override string ToString()
		{
			string str = "";

			// text:name is always written, empty when the name is null; description and style are
			// written only when set.
			str += " text:name=\"" + (name != null ? Util.EncodeEscapeCharacters(name) : "") + "\"";

			if (description != null)
			{
				str += " text:description=\"" + Util.EncodeEscapeCharacters(description) + "\"";
			}

			if (style != null)
			{
				str += " style:data-style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
			}

			string output = "<text:user-field-input" + str + ">";

			if (val != null)
			{
				output += Util.EncodeEscapeCharacters(val);
			}

			output += "</text:user-field-input>";

			return output;
		}

		/// <summary>Gets or sets the name of the variable being read or set.</summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>Gets or sets the description associated with the input field.</summary>
		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		/// <summary>Gets or sets the style name for the string that the user-field-input displays.</summary>
		public string Style
		{
			get { return style; }
			set { style = value; }
		}

		/// <summary>Gets or sets the string value stored in the user-field-input.</summary>
		public string Value
		{
			get { return val; }
			set { val = value; }
		}
	}
}
