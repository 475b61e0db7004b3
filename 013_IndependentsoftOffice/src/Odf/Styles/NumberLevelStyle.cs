/*
 * Represents one numbered level of an ODF list style. It reads the attributes and the child
 * property elements of a text:list-level-style-number element from an XmlReader, keeps them in
 * fields exposed through properties, copies them with Clone, and writes them back as XML markup
 * from ToString. Parse moves the reader forward until it reaches the element's end tag, or stops
 * on the element itself if it is empty. The two nested property objects start out non-null, so
 * Clone and ToString can use them without null checks.
 */
using System;
using System.Xml ;

namespace Independentsoft.Office.Odf.Styles
{
	public class NumberLevelStyle : IListStyleContent
	{		
		/// <summary>
		/// Kept as an empty instance unless Parse finds a style:text-properties child, which
		/// replaces it.
		/// </summary>
		private TextProperties textProperties = new TextProperties();
		private ListLevelProperties listLevelProperties = new ListLevelProperties();
		private string name;
		private string numberFormat;
		private string displayNumberFormat;
		private string languageCode;
		private string countryCode;
		private string prefixCharacter;
		private string suffixCharacter;
		/// <summary>
		/// For level, displayLevels and startValue, zero means the attribute was absent; ToString
		/// writes none of these unless it is greater than zero.
		/// </summary>
		private int level;
		private int displayLevels;
		private int startValue;

		public NumberLevelStyle()
		{		
		}
			
		public NumberLevelStyle(string name)
		{
			this.name=name;
		}
		
		internal NumberLevelStyle(XmlReader xmlReader) 
		{			
			Parse(xmlReader);
		}	

		/// <summary>
		/// Expects the reader to be on the element's start tag, because the attributes are read
		/// from the current node before any Read call.
		/// </summary>
		private void Parse(XmlReader xmlReader)
		{
			name = xmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			numberFormat = xmlReader.GetAttribute("num-format", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			displayNumberFormat = xmlReader.GetAttribute("transliteration-format", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
			languageCode = xmlReader.GetAttribute("num-format", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
			countryCode = xmlReader.GetAttribute("num-format-specification", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
			prefixCharacter = xmlReader.GetAttribute("num-prefix", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			suffixCharacter = xmlReader.GetAttribute("num-suffix", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			
			string levelValue2 = xmlReader.GetAttribute("level", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			string displayLevelsValue2 = xmlReader.GetAttribute("display-levels", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			string startValueValue2 = xmlReader.GetAttribute("start-value", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			// A missing or empty attribute leaves the field at zero. Text that is not an integer
			// makes Int32.Parse throw a FormatException.
			if(levelValue2 != null && levelValue2.Length > 0)
			{
				level = Int32.Parse(levelValue2);
			}

			if(displayLevelsValue2 != null && displayLevelsValue2.Length > 0)
			{
				displayLevels = Int32.Parse(displayLevelsValue2);
			}

			if(startValueValue2 != null && startValueValue2.Length > 0)
			{
				startValue = Int32.Parse(startValueValue2);
			}
			
			// Each pass hands a recognised child start element to its class's constructor, which
			// reads from the shared reader. The loop then checks for the stop condition and
			// otherwise advances one node.
			while(true)
			{
				if (xmlReader.IsStartElement() && xmlReader.LocalName == "text-properties" && xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
				{
					textProperties = new TextProperties(xmlReader);
				}
				else if (xmlReader.IsStartElement() && xmlReader.LocalName == "list-level-properties" && xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
				{
					listLevelProperties = new ListLevelProperties(xmlReader);
				}
				
				// The IsEmptyElement test covers a self-closing element, which has no end tag. In
				// that case the loop stops on its first pass instead of reading past the element.
				if (xmlReader.LocalName == "list-level-style-number" && xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (xmlReader.NodeType == XmlNodeType.EndElement || xmlReader.IsEmptyElement))
				{
					break;
				}
				else
				{
					xmlReader.Read();		
				}
			}
			
		}

		/// <summary>Creates a new object that is a copy of the current instance.</summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public NumberLevelStyle Clone()
		{
			// Strings and integers are assigned directly. The two property objects are copied
			// through their own Clone methods, so the copy does not share those references with
			// the original.
			NumberLevelStyle numberLevelStyle = new NumberLevelStyle();

			numberLevelStyle.displayLevels = displayLevels;
			numberLevelStyle.level = level;
		    numberLevelStyle.listLevelProperties = listLevelProperties.Clone();
			numberLevelStyle.name = name;
			numberLevelStyle.numberFormat = numberFormat;
			numberLevelStyle.displayNumberFormat = displayNumberFormat;
			numberLevelStyle.languageCode = languageCode;
			numberLevelStyle.countryCode = countryCode;
			numberLevelStyle.prefixCharacter = prefixCharacter;
			numberLevelStyle.suffixCharacter = suffixCharacter;
			numberLevelStyle.startValue = startValue;
			numberLevelStyle.textProperties = textProperties.Clone();

			return numberLevelStyle;
		}
		
		/// <summary>
		/// Forwards to the typed Clone, so callers that go through IListStyleContent still receive
		/// a NumberLevelStyle.
		/// </summary>
		IListStyleContent IListStyleContent.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// String attributes are added only when they are non-null and are escaped with
		/// SecurityElement.Escape. For example, level 2 with suffix "." gives
		/// &lt;text:list-level-style-number text:level="2" style:num-suffix="."&gt;, then any child
		/// markup, then the closing tag.
		/// </summary>
		public override string ToString()
		{
			string xml = "";
			
			if(name != null)
			{
				xml += " style:name=\"" + System.Security.SecurityElement.Escape(name)  + "\"";
			}
			
			if(level > 0)
			{
				xml += " text:level=\"" + level.ToString()  + "\"";
			}
			
			if(prefixCharacter != null)
			{
				xml += " style:num-prefix=\"" + System.Security.SecurityElement.Escape(prefixCharacter)  + "\"";
			}
			
			if(suffixCharacter != null)
			{
				xml += " style:num-suffix=\"" + System.Security.SecurityElement.Escape(suffixCharacter) + "\"";
			}		

			if(numberFormat != null)
			{
				xml += " style:num-format=\"" + System.Security.SecurityElement.Escape(numberFormat)  + "\"";
			}
			
			if(displayNumberFormat != null)
			{
				xml += " number:transliteration-format=\"" + System.Security.SecurityElement.Escape(displayNumberFormat) + "\"";
			}
			
			if(languageCode != null)
			{
				xml += " number:num-format=\"" + System.Security.SecurityElement.Escape(languageCode)  + "\"";
			}
			
			if(countryCode != null)
			{
				xml += " number:num-format-specification=\"" + System.Security.SecurityElement.Escape(countryCode) + "\"";
			}		
			
			if(displayLevels > 0)
			{
				xml += " text:display-levels=\"" + displayLevels.ToString()  + "\"";
			}
			
			if(startValue > 0)
			{
				xml += " text:start-value=\"" + startValue.ToString()  + "\"";
			}

			xml = "<text:list-level-style-number" + xml + ">";
			
			// The children are written with list-level properties first and text properties
			// second. Each is left out when its class's CheckString returns true for the generated
			// string.
			string listLevelPropertiesString = listLevelProperties.ToString();
			
			if(!ListLevelProperties.CheckString(listLevelPropertiesString))
			{
				xml += listLevelPropertiesString;
			}
			
			string textPorpertiesString = textProperties.ToString();
			
			if(!TextProperties.CheckString(textPorpertiesString))
			{
				xml += textPorpertiesString;
			}
			
			return (xml + "</text:list-level-style-number>");
		}

		/// <summary>
		/// Has no setter. Callers change text formatting by modifying the returned object in place.
		/// </summary>
		public TextProperties TextProperties
		{
			get
			{
				return textProperties;
			}
		}
		
		/// <summary>
		/// Read-only in the same way as TextProperties. A replacement object can only come from
		/// Parse or Clone.
		/// </summary>
		public ListLevelProperties ListLevelProperties
		{
			get
			{
				return listLevelProperties;
			}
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
				
		public string PrefixCharacter
		{
			get
			{
				return prefixCharacter;
			}
			set
			{
				prefixCharacter = value;
			}
		}
		
		public string SuffixCharacter
		{
			get
			{
				return suffixCharacter;
			}
			set
			{
				suffixCharacter = value;
			}
		}

		public string NumberFormat
		{
			get
			{
				return numberFormat;
			}
			set
			{
				numberFormat = value;
			}
		}
		
		/// <summary>
		/// Zero or a negative value is kept in the field but is not written by ToString.
		/// </summary>
		public int Level
		{
			get
			{
				return level;
			}
			set
			{
				level = value;
			}
		}
		
		public int DisplayLevels
		{
			get
			{
				return displayLevels;
			}
			set
			{
				displayLevels = value;
			}
		}

		/// <summary>
		/// As with Level, ToString leaves out the start-value attribute unless the value is greater
		/// than zero.
		/// </summary>
		public int StartValue
		{
			get
			{
				return startValue;
			}
			set
			{
				startValue = value;
			}
		}
	}
}
