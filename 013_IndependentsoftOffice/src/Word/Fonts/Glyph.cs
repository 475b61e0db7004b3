using System.Xml;

namespace Independentsoft.Office.Word.Fonts
{
	/// <summary>
	/// Holds the code page and Unicode subset attributes of a font's signature; every attribute is
	/// an optional string and a null one is left out when written.
	/// </summary>
	public class Glyph
	{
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

		internal Glyph(XmlReader xmlReader)
		{
			Parse(xmlReader);
		}

		/// <summary>
		/// Reads the six attributes from the current element, then advances the reader to the end
		/// of an rFonts element so the caller resumes after it.
		/// </summary>
		private void Parse(XmlReader xmlReader)
		{
			codePage0 = xmlReader.GetAttribute("codePage0", OpenXmlNamespaces.WordprocessingML);
			codePage1 = xmlReader.GetAttribute("codePage1", OpenXmlNamespaces.WordprocessingML);
			unicodeSubset0 = xmlReader.GetAttribute("unicodeSubset0", OpenXmlNamespaces.WordprocessingML);
			unicodeSubset1 = xmlReader.GetAttribute("unicodeSubset1", OpenXmlNamespaces.WordprocessingML);
			unicodeSubset2 = xmlReader.GetAttribute("unicodeSubset2", OpenXmlNamespaces.WordprocessingML);
			unicodeSubset3 = xmlReader.GetAttribute("unicodeSubset3", OpenXmlNamespaces.WordprocessingML);

			// Only an rFonts end tag or an empty rFonts element stops this loop; on any other
			// element the reader keeps reading until the end of input.
			while (true)
			{
				if (xmlReader.LocalName == "rFonts" && xmlReader.NamespaceURI == OpenXmlNamespaces.WordprocessingML && (xmlReader.NodeType == XmlNodeType.EndElement || xmlReader.IsEmptyElement))
				{
					break;
				}

				xmlReader.Read();
			}
		}

		/// <summary>
		/// Strings are immutable, so copying the references gives a fully independent copy.
		/// </summary>
		public Glyph Clone()
		{
			return new Glyph() { CodePage0 = this.codePage0, CodePage1 = this.codePage1, UnicodeSubset0 = this.unicodeSubset0, UnicodeSubset1 = this.unicodeSubset1, UnicodeSubset2 = this.unicodeSubset2, UnicodeSubset3 = this.unicodeSubset3 };
		}

		/// <summary>
		/// Writes only the attributes that are not null; an empty string is still written, for
		/// example codePage0="" appears as an empty attribute.
		/// </summary>
		public override string ToString()
		{
			string attributes = "";

			if (codePage0 != null)
			{
				attributes = attributes + " codePage0=\"" + CommonMethods.EscapeXmlAttribute(codePage0) + "\"";
			}

			if (codePage1 != null)
			{
				attributes = attributes + " codePage1=\"" + CommonMethods.EscapeXmlAttribute(codePage1) + "\"";
			}

			if (unicodeSubset0 != null)
			{
				attributes = attributes + " unicodeSubset0=\"" + CommonMethods.EscapeXmlAttribute(unicodeSubset0) + "\"";
			}

			if (unicodeSubset1 != null)
			{
				attributes = attributes + " unicodeSubset1=\"" + CommonMethods.EscapeXmlAttribute(unicodeSubset1) + "\"";
			}

			if (unicodeSubset2 != null)
			{
				attributes = attributes + " unicodeSubset2=\"" + CommonMethods.EscapeXmlAttribute(unicodeSubset2) + "\"";
			}

			if (unicodeSubset3 != null)
			{
				attributes = attributes + " unicodeSubset3=\"" + CommonMethods.EscapeXmlAttribute(unicodeSubset3) + "\"";
			}

			// Attribute names here carry no w: prefix, unlike RunFonts.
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
