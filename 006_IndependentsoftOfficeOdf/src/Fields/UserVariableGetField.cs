using System;
using System.Xml;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using Independentsoft.Office.Odf.Tracking;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
	/// <summary>Represents a field used to reference user variables.</summary>	
	public class UserVariableGetField : Field
	{
		string name;
		DisplayType displayType = DisplayType.Value;
		string style;
		string val;

		/// <summary>Initializes a new instance of the UserVariableGetField class.</summary>		
		public UserVariableGetField()
		{

		}

		internal UserVariableGetField(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string endName = "user-field-get";

			name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			style = reader.XmlReader.GetAttribute("data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			// An empty or missing display attribute keeps the Value default.
			string display = reader.XmlReader.GetAttribute("display", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			if (display != null && display.Length > 0)
			{
				displayType = EnumUtil.ParseDisplayType(display);
			}

			// Attributes are read before ReadString moves past the start tag.
			val = reader.ReadString();

			// Consumes up to the end of user-field-get.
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

		/// <summary>Returns a copy of this UserVariableGetField object.</summary>
		public UserVariableGetField Clone()
		{
			UserVariableGetField userVariableGetField = new UserVariableGetField();

			userVariableGetField.displayType = displayType;
			userVariableGetField.name = name;
			userVariableGetField.style = style;
			userVariableGetField.val = val;

			return userVariableGetField;
		}

		internal override Field CloneField()
		{
			return Clone();
		}

		/// <summary>Returns this UserVariableGetField object in string format.</summary>
		public override string ToString()
		{
			string str = "";

			// text:name is always written, as an empty string when the name is null.
			str += " text:name=\"" + (name != null ? Util.EncodeEscapeCharacters(name) : "") + "\"";

			// text:display is always written, even when it is still the default.
			str += " text:display=\"" + EnumUtil.ParseDisplayType(displayType) + "\"";

			if (style != null)
			{
				str += " style:data-style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
			}

			string output = "<text:user-field-get" + str + ">";

			if (val != null)
			{
				output += Util.EncodeEscapeCharacters(val);
			}

			output += "</text:user-field-get>";

			return output;
		}

		/// <summary>Gets or sets the name of the variable being read or set.</summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>Gets or sets a value indicating whether to display the value of the variable as text, as a Boolean value or as a formula.</summary>
		public DisplayType DisplayType
		{
			get { return displayType; }
			set { displayType = value; }
		}

		/// <summary>Gets or sets the style name for the string that the user-field-get displays.</summary>
		public string Style
		{
			get { return style; }
			set { style = value; }
		}

		/// <summary>Gets or sets the string value stored in the user-field-get.</summary>
		public string Value
		{
			get { return val; }
			set { val = value; }
		}
	}
}
