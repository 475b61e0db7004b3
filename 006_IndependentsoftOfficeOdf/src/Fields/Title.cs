using System.Xml;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using Independentsoft.Office.Odf.Tracking;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
	/// <summary>Represents a the title of the document.</summary>	
	public class Title : Field
	{
		bool? isFixed;
		string val;

		/// <summary>Initializes a new instance of the Title class.</summary>
		public Title()
		{

		}

		internal Title(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string endName = "title";

			// Must be read before ReadString, which leaves the start tag.
			string fixedValue = reader.XmlReader.GetAttribute("fixed", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			// An empty or missing attribute leaves isFixed null, so no text:fixed is written back.
			if (fixedValue != null && fixedValue.Length > 0)
			{
				isFixed = Util.ParseBoolean(fixedValue);
			}

			val = reader.ReadString();

			// Consumes everything up to the closing text:title tag.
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

		/// <summary>Returns a copy of this Title object.</summary>
		public Title Clone()
		{
			Title title = new Title();

			title.isFixed = isFixed;
			title.val = val;

			return title;
		}

		internal override Field CloneField()
		{
			return Clone();
		}

		/// <summary>Returns this Title object in string format.</summary>
		public override string ToString()
		{
			string str = "";

			if (isFixed.HasValue)
			{
				str += " text:fixed=\"" + (isFixed.Value ? "true" : "false") + "\"";
			}

			string output = "<text:title" + str + ">";

			if (val != null)
			{
				output += Util.EncodeEscapeCharacters(val);
			}

			output += "</text:title>";

			return output;
		}

		/// <summary>Gets or sets a bool value indicating whether the value of the title field is fixed.</summary>
		public bool IsFixed
		{
			// Null reports false; assigning any value, even false, makes ToString emit the
			// attribute.
			get { if (isFixed.HasValue) { return isFixed.Value; } else { return false; } }
			set { isFixed = value; }
		}

		/// <summary>Gets or sets the value of the title field.</summary>
		public string Value
		{
			get { return val; }
			set { val = value; }
		}
	}
}
