/*
 * Models a number:percentage-style element: locale, title and transliteration attributes, optional
 * text properties, text before and after a single number element, and conditional map entries.
 * Parse reads the start tag's attributes, then walks the children, using a flag to decide whether
 * a number:text comes before or after the number. ToString writes the same pieces back in a fixed
 * order. Clone deep-copies the number, the text properties and the mappings.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Styles
{
	public class PercentageStyle : Style
	{
		private string language;
		private string country;
		private string title;
		private bool isVolatile;
		private string transliterationFormat;
		private string transliterationLanguage;
		private string transliterationCountry;
		private TransliterationStyle transliterationStyle;
		/// <summary>
		/// Holds whichever of DecimalNumber, ScientificNumber or Fraction Parse found last; it is
		/// null when none was found.
		/// </summary>
		private Number number;
        private string prefixText;
		private string suffixText;
		private TextProperties textProperties = new TextProperties();
		/// <summary>
		/// Conditional map entries, kept in the order they are read and written.
		/// </summary>
		private IList<StyleMapping> styleMappings = new List<StyleMapping>();
        
        public PercentageStyle()
		{
		}

        public PercentageStyle(string name)
		{
			this.name = name;
		}
        
		/// <summary>
		/// The reader must be positioned on the number:percentage-style start element.
		/// </summary>
		internal PercentageStyle(InternalXmlReader reader) 
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string localName = "percentage-style";
			string localNamespaceURI = "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0";

			// Name, display name and volatile are in the style namespace; the other descriptive
			// attributes are in the datastyle namespace.
			name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			displayName = reader.XmlReader.GetAttribute("display-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			language = reader.XmlReader.GetAttribute("language", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
			country = reader.XmlReader.GetAttribute("country", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
			title = reader.XmlReader.GetAttribute("title", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
			transliterationFormat = reader.XmlReader.GetAttribute("transliteration-format", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
			transliterationLanguage = reader.XmlReader.GetAttribute("transliteration-language", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
			transliterationCountry = reader.XmlReader.GetAttribute("transliteration-country", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
			
			string volatileValue = reader.XmlReader.GetAttribute("volatile", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			string transliterationStyleValue = reader.XmlReader.GetAttribute("transliteration-style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
			
			// A missing or empty attribute leaves the field at its default instead of being
			// parsed.
			if (volatileValue != null && volatileValue.Length > 0)
			{
				isVolatile = Util.ParseBoolean(volatileValue);
			}

			if (transliterationStyleValue != null && transliterationStyleValue.Length > 0)
			{
				transliterationStyle = EnumUtil.ParseTransliterationStyle(transliterationStyleValue);
			}

			// This flag stays true until a number-type child is seen. A number:text before it goes
			// to prefixText and one after it goes to suffixText. For
			// <number:text>(</number:text><number:number/><number:text>%</number:text> the prefix
			// is "(" and the suffix is "%". If several text elements fall on the same side, each
			// overwrites the previous one, so only the last is kept. With no number element, every
			// text goes to the prefix.
			bool isPrefix = true;

			while (true)
			{
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text-properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    textProperties = new TextProperties(reader);
                }                        
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
				{
					if (isPrefix)
					{
						prefixText = reader.ReadString();
					}
					else
					{
						suffixText = reader.ReadString();
					}
				}

                // This is a separate if chain rather than an else, so the number checks still run
                // on the current node after the text branch above.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "number" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    number = new DecimalNumber(reader);
					isPrefix = false;
                }
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "scientific-number" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
				{
					number = new ScientificNumber(reader);
					isPrefix = false;
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fraction" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
				{
					number = new Fraction(reader);
					isPrefix = false;
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "map" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
				{
					StyleMapping styleMapping = new StyleMapping(reader);
					styleMappings.Add(styleMapping);
				}
				
				// Ends at the closing percentage-style tag. It also ends on the first pass when
				// the start tag is self-closing.
				if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == localNamespaceURI && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public PercentageStyle Clone()
		{
			PercentageStyle percentageStyle = new PercentageStyle();

			percentageStyle.country = country;
			percentageStyle.displayName = displayName;
			percentageStyle.isVolatile = isVolatile;
			percentageStyle.language = language;
			percentageStyle.name = name;

			// The number is optional, so it is cloned only when set. The other reference fields
			// are either strings or get their own Clone.
			if (number != null)
			{
				percentageStyle.number = number.CloneNumber();
			}

			percentageStyle.prefixText = prefixText;
			
			foreach (StyleMapping styleMapping in styleMappings)
			{
				percentageStyle.styleMappings.Add(styleMapping.Clone());
			}

			percentageStyle.suffixText = suffixText;
			percentageStyle.textProperties = textProperties.Clone();
			percentageStyle.title = title;
			percentageStyle.transliterationCountry = transliterationCountry;
			percentageStyle.transliterationFormat = transliterationFormat;
			percentageStyle.transliterationLanguage = transliterationLanguage;
			percentageStyle.transliterationStyle = transliterationStyle;

			return percentageStyle;
		}

		internal override Style CloneStyle()
		{
			return Clone();
		}

		public override string ToString()
		{
			// A style without a name produces no markup at all, so an unnamed style is dropped on
			// output.
			if (name == null || name.Length == 0)
			{
				return "";
			}
			
			string value = "";
			
            value += " style:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";

            if (displayName != null)
            {
                value += " style:display-name=\"" + Util.EncodeEscapeCharacters(displayName) + "\"";
            }

			if (language != null)
			{
				value += " number:language=\"" + Util.EncodeEscapeCharacters(language) + "\"";
			}

			if (country != null)
			{
				value += " number:country=\"" + Util.EncodeEscapeCharacters(country) + "\"";
			}

			if (title != null)
			{
				value += " number:title=\"" + Util.EncodeEscapeCharacters(title) + "\"";
			}

			// Volatile is written only when true; a false value is left out rather than written as
			// "false".
			if (isVolatile)
			{
				value += " style:volatile=\"true\"";
			}

			if (transliterationFormat != null)
			{
				value += " number:transliteration-format=\"" + Util.EncodeEscapeCharacters(transliterationFormat) + "\"";
			}

			if (transliterationLanguage != null)
			{
				value += " number:transliteration-language=\"" + Util.EncodeEscapeCharacters(transliterationLanguage) + "\"";
			}

			if (transliterationCountry != null)
			{
				value += " number:transliteration-country=\"" + Util.EncodeEscapeCharacters(transliterationCountry) + "\"";
			}

			// A None transliteration style is never written.
			if (transliterationStyle != TransliterationStyle.None)
			{
				value += " number:transliteration-style=\"" + EnumUtil.ParseTransliterationStyle(transliterationStyle) + "\"";
			}

			string returnValue = "<number:percentage-style" + value + ">";

			string textPropertiesString = textProperties.ToString();

			// Text properties are written if they came from the source or now hold any setting.
			if (textProperties.present || !TextProperties.IsEmpty(textPropertiesString))
			{
				returnValue += textPropertiesString;
			}

			// Children are written as text properties, prefix, number, suffix, then maps, whatever
			// their original order. For example, prefix "(", a decimal number and suffix "%" give
			// text, number, text.
			if (prefixText != null)
			{
				returnValue += "<number:text>" + Util.EncodeEscapeCharacters(prefixText) + "</number:text>";
			}

			if (number != null)
			{
				returnValue += number.ToString();
			}

			if (suffixText != null)
			{
				returnValue += "<number:text>" + Util.EncodeEscapeCharacters(suffixText) + "</number:text>";
			}

			for (int i = 0; i < styleMappings.Count; i++)
			{
				returnValue += styleMappings[i].ToString();
			}

			// Every map entry is written inside the element, so the closing tag always comes last.
			returnValue += "</number:percentage-style>";

			return returnValue;
		}

		public string Language
		{
			get { return language; }
			set { this.language = value; }
		}

		public string Country
		{
			get { return country; }
			set { this.country = value; }
		}

		public string Title
		{
			get { return title; }
			set { this.title = value; }
		}

		public bool IsVolatile
		{
			get { return isVolatile; }
			set { this.isVolatile = value; }
		}

		public string TransliterationFormat
		{
			get { return transliterationFormat; }
			set { this.transliterationFormat = value; }
		}

		public string TransliterationLanguage
		{
			get { return transliterationLanguage; }
			set { this.transliterationLanguage = value; }
		}

		public string TransliterationCountry
		{
			get { return transliterationCountry; }
			set { this.transliterationCountry = value; }
		}

		public TransliterationStyle TransliterationStyle
		{
			get { return transliterationStyle; }
			set { this.transliterationStyle = value; }
		}

		public TextProperties TextProperties
		{
			get { return textProperties; }
		}

		public Number Number
		{
			get { return number; }
			set { this.number = value; }
		}

		public string PrefixText
		{
			get { return prefixText; }
			set { this.prefixText = value; }
		}

		public string SuffixText
		{
			get { return suffixText; }
			set { this.suffixText = value; }
		}

		public IList<StyleMapping> StyleMappings
		{
			get { return styleMappings; }
		}
	}
}
