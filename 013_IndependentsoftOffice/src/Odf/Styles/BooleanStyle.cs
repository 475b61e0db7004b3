/*
 * Models an ODF number:boolean-style, the data style that formats a true/false value, and converts
 * it between XML and objects. The internal reader constructor fills the fields from a
 * number:boolean-style element. Clone makes a deep copy, which CloneStyle hands to the Style base,
 * and ToString writes the fields back as markup. Text before the number:boolean child is kept as
 * the prefix and text after it as the suffix, so the order of children is what tells the two
 * apart.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf.Styles
{
	public class BooleanStyle : Style
	{
		private string language;
		private string country;
		private string title;
		private bool isVolatile;
		private string transliterationFormat;
		private string transliterationLanguage;
		private string transliterationCountry;
		/// <summary>
		/// None means "not set": ToString writes number:transliteration-style only when the value
		/// differs from it.
		/// </summary>
		private TransliterationStyle transliterationStyle = TransliterationStyle.None;
		private TextProperties textProperties = new TextProperties();
		private IList<StyleMapping> styleMappings = new List<StyleMapping>();
		/// <summary>
		/// Read only ever sets this to true, so false comes only from the IsBoolean setter. When it
		/// is false, ToString leaves out both the number:boolean element and the suffix text.
		/// </summary>
		private bool isBoolean = true;
		private string prefixText;
		private string suffixText;

		public BooleanStyle()
		{
		}

		public BooleanStyle(string name)
		{
			this.styleName = name;
		}

		/// <summary>
		/// The reader must be positioned on the number:boolean-style start element, because Read
		/// takes the attributes from the current node before the loop walks the children.
		/// </summary>
		internal BooleanStyle(XmlReader reader)
		{
			Read(reader);
		}

		private void Read(XmlReader reader)
		{
			styleName = reader.GetAttribute("name", WordProcessingML.StyleNamespace);
			displayName = reader.GetAttribute("display-name", WordProcessingML.StyleNamespace);
			language = reader.GetAttribute("language", WordProcessingML.DataStyleNamespace);
			country = reader.GetAttribute("country", WordProcessingML.DataStyleNamespace);
			title = reader.GetAttribute("title", WordProcessingML.DataStyleNamespace);
			transliterationFormat = reader.GetAttribute("transliteration-format", WordProcessingML.DataStyleNamespace);
			transliterationLanguage = reader.GetAttribute("transliteration-language", WordProcessingML.DataStyleNamespace);
			transliterationCountry = reader.GetAttribute("transliteration-country", WordProcessingML.DataStyleNamespace);
			string isvolatileString = reader.GetAttribute("is-volatile", WordProcessingML.StyleNamespace);
			string transliterationStyleString = reader.GetAttribute("transliteration-style", WordProcessingML.DataStyleNamespace);

			// An absent or empty attribute leaves the default false instead of being converted.
			if (isvolatileString != null && isvolatileString.Length > 0)
			{
				isVolatile = Convert.OdfBooleanToBool(isvolatileString);
			}

			if (transliterationStyleString != null && transliterationStyleString.Length > 0)
			{
				transliterationStyle = Convert.ToTransliterationStyle(transliterationStyleString);
			}

			// This flips to false once number:boolean is seen, so a number:text before it is
			// stored as the prefix and one after it as the suffix. If several number:text elements
			// fall on one side, each overwrites the last, so only the final one is kept.
			bool isPrefix = true;

			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "text-properties" && reader.NamespaceURI == WordProcessingML.StyleNamespace)
				{
					textProperties = new TextProperties(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "text" && reader.NamespaceURI == WordProcessingML.DataStyleNamespace)
				{
					if (isPrefix)
					{
						// ReadElementString moves past the element, so the loop starts again
						// without reader.Read to look at the next node.
						prefixText = reader.ReadElementString();
					}
					else
					{
						suffixText = reader.ReadElementString();
					}

					continue;
				}
				else if (reader.IsStartElement() && reader.LocalName == "boolean" && reader.NamespaceURI == WordProcessingML.DataStyleNamespace)
				{
					isBoolean = true;
					isPrefix = false;
				}
				else if (reader.IsStartElement() && reader.LocalName == "map" && reader.NamespaceURI == WordProcessingML.StyleNamespace)
				{
					StyleMapping mapping = new StyleMapping(reader);
					styleMappings.Add(mapping);
				}

				// The loop stops on the closing tag, or at once when the element is self-closing
				// and has no end tag. Without the IsEmptyElement test, the loop would read past
				// the style into the nodes that follow it.
				if (reader.LocalName == "boolean-style" && reader.NamespaceURI == WordProcessingML.DataStyleNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
			}
		}

		public BooleanStyle Clone()
		{
			// The copy gets its own cloned text properties and its own cloned style mappings, so
			// editing the clone leaves this style unchanged.
			BooleanStyle booleanStyle = new BooleanStyle();
			booleanStyle.country = country;
			booleanStyle.displayName = displayName;
			booleanStyle.isVolatile = isVolatile;
			booleanStyle.language = language;
			booleanStyle.styleName = styleName;
			booleanStyle.prefixText = prefixText;

            foreach (StyleMapping element in styleMappings)
            {
				booleanStyle.styleMappings.Add(element.Clone());
			}
			
			booleanStyle.suffixText = suffixText;
			booleanStyle.textProperties = textProperties.Clone();
			booleanStyle.title = title;
			booleanStyle.transliterationCountry = transliterationCountry;
			booleanStyle.transliterationFormat = transliterationFormat;
			booleanStyle.transliterationLanguage = transliterationLanguage;
			booleanStyle.transliterationStyle = transliterationStyle;
			booleanStyle.isBoolean = isBoolean;

			return booleanStyle;
		}

		internal override Style CloneStyle()
		{
			return Clone();
		}

		public override string ToString()
		{
			// Attributes are appended only when set, so null strings, a false isVolatile and
			// TransliterationStyle.None are left out. String values go through
			// Convert.ToEscapedXml before they are placed inside quotes.
			string innerXml = "";

			if (styleName != null)
			{
				innerXml += " style:name=\"" + Convert.ToEscapedXml(styleName) + "\"";
			}

			if (displayName != null)
			{
				innerXml += " style:display-name=\"" + Convert.ToEscapedXml(displayName) + "\"";
			}

			if (language != null)
			{
				innerXml += " number:language=\"" + Convert.ToEscapedXml(language) + "\"";
			}

			if (country != null)
			{
				innerXml += " number:country=\"" + Convert.ToEscapedXml(country) + "\"";
			}

			if (title != null)
			{
				innerXml += " number:title=\"" + Convert.ToEscapedXml(title) + "\"";
			}

			if (isVolatile)
			{
				innerXml += " number:is-volatile=\"true\"";
			}

			if (transliterationFormat != null)
			{
				innerXml += " number:transliteration-format=\"" + Convert.ToEscapedXml(transliterationFormat) + "\"";
			}

			if (transliterationLanguage != null)
			{
				innerXml += " number:transliteration-language=\"" + Convert.ToEscapedXml(transliterationLanguage) + "\"";
			}

			if (transliterationCountry != null)
			{
				innerXml += " number:transliteration-country=\"" + Convert.ToEscapedXml(transliterationCountry) + "\"";
			}

			if (transliterationStyle != TransliterationStyle.None)
			{
				innerXml += " number:transliteration-style=\"" + Convert.ToString(transliterationStyle) + "\"";
			}

			string result = "<number:boolean-style" + innerXml + ">";
			string text = textProperties.ToString();

			// When TextProperties.IsEmpty finds nothing in the serialized properties, no
			// text-properties element is written.
			if (!TextProperties.IsEmpty(text))
			{
				result += text;
			}

			if (prefixText != null)
			{
				result += "<number:text>" + Convert.ToEscapedXml(prefixText) + "</number:text>";
			}

			// Example: name "YesNo", prefix "Answer: ", suffix "!" and IsBoolean true give
			// <number:boolean-style style:name="YesNo"><number:text>Answer:
			// </number:text><number:boolean/><number:text>!</number:text></number:boolean-style>.
			// With IsBoolean false, the prefix text is kept but the boolean element and "!" are
			// dropped.
			if (isBoolean)
			{
				result += "<number:boolean/>";

				if (suffixText != null)
				{
					result += "<number:text>" + Convert.ToEscapedXml(suffixText) + "</number:text>";
				}
			}

			// Mappings follow all other children, in list order.
			for (int i = 0; i < styleMappings.Count; i++)
			{
				result += styleMappings[i].ToString();
			}

			result += "</number:boolean-style>";
			return result;
		}

		public string Language
		{
			get
			{
				return language;
			}

			set
			{
				language = value;
			}
		}

		public string Country
		{
			get
			{
				return country;
			}

			set
			{
				country = value;
			}
		}

		public string Title
		{
			get
			{
				return title;
			}

			set
			{
				title = value;
			}
		}

		public bool IsVolatile
		{
			get
			{
				return isVolatile;
			}

			set
			{
				isVolatile = value;
			}
		}

		public string TransliterationFormat
		{
			get
			{
				return transliterationFormat;
			}

			set
			{
				transliterationFormat = value;
			}
		}

		public string TransliterationLanguage
		{
			get
			{
				return transliterationLanguage;
			}

			set
			{
				transliterationLanguage = value;
			}
		}

		public string TransliterationCountry
		{
			get
			{
				return transliterationCountry;
			}

			set
			{
				transliterationCountry = value;
			}
		}

		public TransliterationStyle TransliterationStyle
		{
			get
			{
				return transliterationStyle;
			}

			set
			{
				transliterationStyle = value;
			}
		}

        /// <summary>
        /// The property is get-only, so callers change the text formatting through the returned
        /// object. Read or Clone may replace that object with a new instance.
        /// </summary>
        public TextProperties TextProperties
        {
            get
            {
                return textProperties;
            }
        }

		public string PrefixText
		{
			get
			{
				return prefixText;
			}

			set
			{
				prefixText = value;
			}
		}

		public string SuffixText
		{
			get
			{
				return suffixText;
			}

			set
			{
				suffixText = value;
			}
		}

        /// <summary>
        /// The property is get-only, but adding or removing StyleMapping items in this list changes
        /// what ToString writes and what Clone copies.
        /// </summary>
        public IList<StyleMapping> StyleMappings
        {
            get
            {
                return styleMappings;
            }
        }

		public bool IsBoolean
		{
			get
			{
				return isBoolean;
			}

			set
			{
				isBoolean = value;
			}
		}
	}
}
