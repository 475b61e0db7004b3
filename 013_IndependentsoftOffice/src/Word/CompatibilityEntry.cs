/*
 * Holds one name, uri and val triple from a compatSetting element. Parse copies the three
 * attributes as raw strings, with null where an attribute is absent, and moves the reader to the
 * element's end. ToString escapes each value that is not null and leaves out the null ones. An
 * empty string is still written, as in w:val="".
 */
using System;
using System.Xml;
using System.Xml.XPath;

namespace Independentsoft.Office.Word
{
	public class CompatibilityEntry
	{
		private string name;
		private string uri;
		private string val;

		public CompatibilityEntry()
		{

		}

		internal CompatibilityEntry(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string value = "compatSetting";

			name = reader.XmlReader.GetAttribute("name", Namespace.W);
			uri = reader.XmlReader.GetAttribute("uri", Namespace.W);
			val = reader.XmlReader.GetAttribute("val", Namespace.W);

			// Leaves the reader on this element's end tag, or on the start tag if it is
			// self-closing, so the enclosing parser's next Read moves past it.
			while (true)
			{
				if (reader.XmlReader.LocalName == value && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					if (reader.XmlReader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					else if (reader.XmlReader.IsEmptyElement)
					{
						break;
					}
				}

				reader.XmlReader.Read();
			}
		}

		public CompatibilityEntry Clone()
		{
			CompatibilityEntry copy = new CompatibilityEntry();
			// Strings are immutable, so copying the references is enough for an independent copy.
			copy.name = name;
			copy.uri = uri;
			copy.val = val;

			return copy;
		}

		public override string ToString()
		{
			string str = "";

			if (name != null)
			{
				str = str + " " + "w:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			if (uri != null)
			{
				str = str + " " + "w:uri=\"" + Util.EncodeEscapeCharacters(uri) + "\"";
			}

			if (val != null)
			{
				str = str + " " + "w:val=\"" + Util.EncodeEscapeCharacters(val) + "\"";
			}

			return "<w:compatSetting" + str + "/>";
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

		public string Uri
		{
			get
			{
				return uri;
			}
			set
			{
				uri = value;
			}
		}

		public string Value
		{
			get
			{
				return val;
			}
			set
			{
				val = value;
			}
		}
	}
}
