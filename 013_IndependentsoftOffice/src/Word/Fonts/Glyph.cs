/*
 * Holds six optional string attributes: two code-page values and four Unicode-subset values. Parse
 * copies the attributes of the element the reader is on, then advances the reader until it stands
 * on an rFonts end tag or an empty rFonts element. ToString writes back only the non-null values
 * as attributes of one self-closing element, and Clone copies all six.
 */
using System.Xml;

namespace Independentsoft.Office.Word.Fonts
{
	public class Glyph
	{
		/// <summary>
		/// Null marks an attribute as absent. GetAttribute returns null for a missing attribute,
		/// and ToString then leaves it out.
		/// </summary>
		private string codePage0 = null;
		private string codePage1 = null;
		private string unicodeSubset0 = null;
		private string unicodeSubset1 = null;
		private string unicodeSubset2 = null;
		private string unicodeSubset3 = null;

		public Glyph()
		{
		}

		public Glyph(string codePage0, string codePage1, string unicodeSubset0, string unicodeSubset1, string unicodeSubset2, string unicodeSubset3)
		{
			this.codePage0 = codePage0;
			this.codePage1 = codePage1;
			this.unicodeSubset0 = unicodeSubset0;
			this.unicodeSubset1 = unicodeSubset1;
			this.unicodeSubset2 = unicodeSubset2;
			this.unicodeSubset3 = unicodeSubset3;
		}

		internal Glyph(InternalXmlReader xmlReader)
		{
			Parse(xmlReader);
		}

		private void Parse(InternalXmlReader xmlReader)
		{
			// All six reads must happen before the loop below moves the reader, because
			// GetAttribute sees only the attributes of the current node.
			codePage0 = xmlReader.XmlReader.GetAttribute("codePage0", Namespace.W);
			codePage1 = xmlReader.XmlReader.GetAttribute("codePage1", Namespace.W);
			unicodeSubset0 = xmlReader.XmlReader.GetAttribute("unicodeSubset0", Namespace.W);
			unicodeSubset1 = xmlReader.XmlReader.GetAttribute("unicodeSubset1", Namespace.W);
			unicodeSubset2 = xmlReader.XmlReader.GetAttribute("unicodeSubset2", Namespace.W);
			unicodeSubset3 = xmlReader.XmlReader.GetAttribute("unicodeSubset3", Namespace.W);

			// Each pass calls Read once, so every node up to the first rFonts end is consumed, and
			// the caller resumes from there.
			while (true)
			{
				if (xmlReader.XmlReader.LocalName == "rFonts" && xmlReader.XmlReader.NamespaceURI == Namespace.W && (xmlReader.XmlReader.NodeType == XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement))
				{
					break;
				}

				xmlReader.XmlReader.Read();
			}
		}

		public Glyph Clone()
		{
			return new Glyph() { CodePage0 = this.codePage0, CodePage1 = this.codePage1, UnicodeSubset0 = this.unicodeSubset0, UnicodeSubset1 = this.unicodeSubset1, UnicodeSubset2 = this.unicodeSubset2, UnicodeSubset3 = this.unicodeSubset3 };
		}

		public override string ToString()
		{
			string attributes = "";

			// Empty strings are still written, as attribute="", because only null is skipped.
			// Every value is escaped with Util.EncodeEscapeCharacters, and the attributes follow a
			// fixed order.
			if (codePage0 != null)
			{
				attributes = attributes + " codePage0=\"" + Util.EncodeEscapeCharacters(codePage0) + "\"";
			}

			if (codePage1 != null)
			{
				attributes = attributes + " codePage1=\"" + Util.EncodeEscapeCharacters(codePage1) + "\"";
			}

			if (unicodeSubset0 != null)
			{
				attributes = attributes + " unicodeSubset0=\"" + Util.EncodeEscapeCharacters(unicodeSubset0) + "\"";
			}

			if (unicodeSubset1 != null)
			{
				attributes = attributes + " unicodeSubset1=\"" + Util.EncodeEscapeCharacters(unicodeSubset1) + "\"";
			}

			if (unicodeSubset2 != null)
			{
				attributes = attributes + " unicodeSubset2=\"" + Util.EncodeEscapeCharacters(unicodeSubset2) + "\"";
			}

			if (unicodeSubset3 != null)
			{
				attributes = attributes + " unicodeSubset3=\"" + Util.EncodeEscapeCharacters(unicodeSubset3) + "\"";
			}

			// For example, with only codePage0 set to "1", the result is <w:val codePage0="1"/>.
			return "<w:val" + attributes + "/>";
		}

		public string CodePage0
		{
			get { return codePage0; }
			set { codePage0 = value; }
		}

		public string CodePage1
		{
			get { return codePage1; }
			set { codePage1 = value; }
		}

		public string UnicodeSubset0
		{
			get { return unicodeSubset0; }
			set { unicodeSubset0 = value; }
		}

		public string UnicodeSubset1
		{
			get { return unicodeSubset1; }
			set { unicodeSubset1 = value; }
		}

		public string UnicodeSubset2
		{
			get { return unicodeSubset2; }
			set { unicodeSubset2 = value; }
		}

		public string UnicodeSubset3
		{
			get { return unicodeSubset3; }
			set { unicodeSubset3 = value; }
		}
	}
}
