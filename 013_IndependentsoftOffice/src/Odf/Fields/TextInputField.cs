/*
 * Models a text:text-input field holding a description and the element's text. Read takes the
 * description attribute before reading the text, then moves the reader past the element. ToString
 * writes both back as XML.
 */
using System.Collections.Generic;
using System.Security;
using System.Xml;


namespace Independentsoft.Office.Odf.Fields
{
	 public class TextInputField : Field
	{
		private string description;
		private string value;

		public TextInputField()
		{
		}

		internal TextInputField(OdfReader reader)
		{
			Read(reader);
		}

		private void Read(OdfReader reader)
		{
			description = reader.XmlReader.GetAttribute("description", OdfNamespace.text);
			// The description is read first, because this call reads past the start element and
			// its attributes.
			value = reader.ReadElementString();

			// Advances to the text-input end tag, or breaks at once on a self-closing element.
			while (!(reader.XmlReader.LocalName == "text-input" && reader.XmlReader.NamespaceURI == OdfNamespace.text && reader.XmlReader.NodeType == XmlNodeType.EndElement))
			{
				if (reader.XmlReader.LocalName == "text-input" && reader.XmlReader.NamespaceURI == OdfNamespace.text && reader.XmlReader.IsEmptyElement)
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public override IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> contentElements = new List<IContentElement>();

			return contentElements;
		}

		public TextInputField Clone()
		{
			TextInputField clone = new TextInputField();
			clone.description = description;
			clone.value = value;

			return clone;
		}

		internal override Field CloneField ()
		{
			return this.Clone ();
		}

		public override string ToString()
		{
			string output = "";
			output += "<text:text-input";

			// A null description omits the attribute, and a null value leaves the element empty;
			// other text is escaped.
			if (description != null)
			{
				output += " text:description=\"" + SecurityElement.Escape(description) + "\"";
			}

			output += ">";

			if (value != null)
			{
				output += SecurityElement.Escape(value);
			}

			output += "</text:text-input>";

			return output;
		}

		 public string Description
		{
			get { return description; }
			set { description = value; }
		}

		 public string Value
		{
			get {  return value; }
			set { this.value = value; }
		}
	}

}
