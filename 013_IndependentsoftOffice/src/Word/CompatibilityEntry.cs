using System;
using System.Xml;
using System.Xml.XPath;

namespace Independentsoft.Office.Word
{
	/// <summary>
	/// One w:compatSetting entry. Name, Uri and Value stay null when the source has no such
	/// attribute.
	/// </summary>
	public class CompatibilityEntry
	{
		private string name;
		private string uri;
		private string val;

		public CompatibilityEntry()
		{

		}

		internal CompatibilityEntry(XmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlReader reader)
		{
			string value = OpenXmlNames.COMPATIBILITY_ENTRY;

			// Attributes are read while the reader is on the start tag, before the loop moves it.
			name = reader.GetAttribute(OpenXmlNames.NAME, Constant.WORD_NAMESPACE);
			uri = reader.GetAttribute(OpenXmlNames.URI, Constant.WORD_NAMESPACE);
			val = reader.GetAttribute(OpenXmlNames.VALUE, Constant.WORD_NAMESPACE);

			// Advances past this element; the caller's loop then continues from here.
			while (true)
			{
				if (reader.LocalName == value && reader.NamespaceURI == Constant.WORD_NAMESPACE)
				{
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					else if (reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();
			}
		}

		public CompatibilityEntry Clone()
		{
			CompatibilityEntry copy = new CompatibilityEntry();
			copy.name = name;
			copy.uri = uri;
			copy.val = val;

			return copy;
		}

		public override string ToString()
		{
			string str = "";

			// Null attributes are omitted, but empty strings are written as empty attributes.
			// Values are escaped so quotes and ampersands stay well formed.
			if (name != null)
			{
				str = str + " " + "w:name=\"" + name.XmlEscape() + "\"";
			}

			if (uri != null)
			{
				str = str + " " + "w:uri=\"" + uri.XmlEscape() + "\"";
			}

			if (val != null)
			{
				str = str + " " + "w:val=\"" + val.XmlEscape() + "\"";
			}

			// The element is always written self-closing, whatever the name the parser matched.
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
