namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Specifies the information that must be linked with a font needed for including Eastern Asian text in a set of DrawingML
	/// text.
	/// </summary>
	public class EastAsianFont
	{
		private string panose;
		private string typeface;
		/// <summary>
		/// int.MinValue marks the attribute as absent; ToString writes it only when the value is
		/// greater.
		/// </summary>
		private int similarCharacterSet = int.MinValue;
		private int similarFontFamily = int.MinValue;

		/// <summary>
		/// Initializes a new instance of the EastAsianFont class.
		/// </summary>
		public EastAsianFont()
		{

		}

		internal EastAsianFont(af reader)
		{
			Parse(reader);
		}

		private void Parse(af reader)
		{
			panose = reader.wat.GetAttribute("panose");
			typeface = reader.wat.GetAttribute("typeface");

			string charSetAttribute = reader.wat.GetAttribute("charset");
			string pitchFamilyAttribute = reader.wat.GetAttribute("pitchFamily");

			// A missing or empty attribute leaves the absent marker in place; a value that is not
			// an integer makes int.Parse throw.
			if (charSetAttribute != null && charSetAttribute.Length > 0)
			{
				similarCharacterSet = int.Parse(charSetAttribute);
			}

			if (pitchFamilyAttribute != null && pitchFamilyAttribute.Length > 0)
			{
				similarFontFamily = int.Parse(pitchFamilyAttribute);
			}

			// The ea element carries no children that are read; this skips to its end or past a
			// self-closing tag so the caller resumes after it.
			while (!(reader.wat.LocalName == "ea" && reader.wat.NamespaceURI == Namespace.A && (reader.wat.NodeType == System.Xml.XmlNodeType.EndElement || reader.wat.IsEmptyElement)))
			{
				reader.wat.Read();
			}
		}

		/// <summary>
		/// Returns a clone of the object.
		/// </summary>
		/// <returns>An EastAsianFont object.</returns>
		public EastAsianFont Clone()
		{
			EastAsianFont newEastAsianFont = new EastAsianFont();
			newEastAsianFont.similarCharacterSet = similarCharacterSet;
			newEastAsianFont.panose = panose;
			newEastAsianFont.similarFontFamily = similarFontFamily;
			newEastAsianFont.typeface = typeface;

			return newEastAsianFont;
		}

		/// <summary>
		/// Returns a pretty-print XML string for the current instance of the EastAsianFont.
		/// </summary>
		/// <returns>A string that represents the XML of the current EastAsianFont</returns>
		public override string ToString()
		{
			string attributeXML = "";

			if (typeface != null)
			{
				// Text attributes pass through al.akp before being placed inside quotes.
				attributeXML = attributeXML + " typeface=\"" + al.akp(typeface) + "\"";
			}

			if (panose != null)
			{
				attributeXML = attributeXML + " panose=\"" + al.akp(panose) + "\"";
			}

			// Setting a property to int.MinValue drops the attribute from the output, the same as
			// never setting it.
			if (similarFontFamily > int.MinValue)
			{
				attributeXML = attributeXML + " pitchFamily=\"" + similarFontFamily.ToString() + "\"";
			}

			if (similarCharacterSet > int.MinValue)
			{
				attributeXML = attributeXML + " charset=\"" + similarCharacterSet.ToString() + "\"";
			}

			// Always written self-closing; with nothing set the result is just "<a:ea/>".
			return "<a:ea" + attributeXML + "/>";
		}

		/// <summary>
		/// Gets or sets the similar character set that may be used to help choose a default typeface.
		/// </summary>
		public int SimilarCharacterSet
		{
			get { return similarCharacterSet; }
			set { similarCharacterSet = value; }
		}

		/// <summary>
		/// Gets or sets the Panose character set.
		/// </summary>
		public string Panose
		{
			get { return panose; }
			set { panose = value; }
		}

		/// <summary>
		/// Gets or sets the font family to which the font belongs to.
		/// </summary>
		public int SimilarFontFamily
		{
			get { return similarFontFamily; }
			set { similarFontFamily = value; }
		}

		/// <summary>
		/// Gets or sets the font name.
		/// </summary>
		public string Typeface
		{
			get { return typeface; }
			set { typeface = value; }
		}
	}
}
