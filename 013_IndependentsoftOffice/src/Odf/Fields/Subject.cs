/*
 * Holds a text:subject field. Read takes its element text as the value together with an optional
 * text:fixed flag, and ToString writes both back as markup.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Xml;


namespace Independentsoft.Office.Odf.Fields
{
	 public class Subject : Field
	{
		private bool isFixed;
		private string value;

		public Subject()
		{
		}

		internal Subject(OdfReader reader)
		{
			Read(reader);
		}

		private void Read(OdfReader reader)
		{
			string isFixedText = reader.XmlReader.GetAttribute("fixed", OdfNamespace.text);

			// Boolean.Parse accepts true or false in any letter case and throws FormatException on
			// other text. An absent or empty attribute leaves isFixed false.
			if(isFixedText != null && isFixedText.Length > 0)
			{
				isFixed = Boolean.Parse(isFixedText);
			}
			
			value = reader.ReadElementString();

			// Stops on the closing text:subject tag, or on a self-closing one, which has no end
			// tag.
			while (!(reader.XmlReader.LocalName == "subject" && reader.XmlReader.NamespaceURI == OdfNamespace.text && reader.XmlReader.NodeType == XmlNodeType.EndElement))
			{
				if (reader.XmlReader.LocalName == "subject" && reader.XmlReader.NamespaceURI == OdfNamespace.text && reader.XmlReader.IsEmptyElement)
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

		public Subject Clone()
		{
			Subject clone = new Subject();
			clone.isFixed = isFixed;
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
			output += "<text:subject";

			// The fixed attribute is written only when true, so false and absent both come back
			// out as absent.
			if(isFixed)
			{
				output += " text:fixed=\"true\"";
			}

			output += ">";

			if (value != null)
			{
				output += SecurityElement.Escape(value);
			}

			output += "</text:subject>";

			return output;

		}

		 public bool IsFixed
		{
			get { return isFixed; }
			set { isFixed = value; }
		}

		 public string Value
		{
			get { return value; }
			set { this.value = value; }
		}

	}
}
