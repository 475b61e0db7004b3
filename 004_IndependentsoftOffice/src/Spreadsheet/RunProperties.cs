/*
 * Holds the formatting of one rich-text run in a spreadsheet: bold, italic, font, size, colour,
 * underline and the like. The internal constructor fills it from an rPr element, and ToString
 * writes it back as rPr markup. Unset values have markers: null for the nullable flags and
 * references, -1 for the numbers, None for the enums. ToString writes no element for a field that
 * still holds its marker, so parsing and writing a run keeps only the properties that were
 * present. Clone copies every field and clones the colour and underline objects; IsEmpty
 * recognises the output of a run with nothing set.
 */
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// This element holds all run properties that are set at this particular level of the text.
	/// </summary>
	public class RunProperties
	{
		/// <summary>
		/// Nullable flags tell "not set" (null) apart from an explicit false, which ToString writes
		/// as val="0".
		/// </summary>
		private bool? bold;
		/// <summary>
		/// Zero is a real character set value, so -1 is the marker for "not set".
		/// </summary>
		private int characterSet = -1;
		private DataBarColor color;
		private bool? condense;
		private bool? extend;
		private int fontFamily = -1;
		private bool? italic;
		private string font;
		private bool? outline;
		/// <summary>
		/// FontScheme.None and RunVerticalAlignment.None below play the same "not set" role as -1
		/// for the numbers.
		/// </summary>
		private FontScheme scheme = FontScheme.None;
		private bool? shadow;
		private bool? strikeThrough;
		private double size = -1;
		private RunVerticalAlignment runVerticalAlignment = RunVerticalAlignment.None;
		private Underline underline;

        /// <summary>
        /// Initializes a new instance of the RunProperties class.
        /// </summary>
		public RunProperties()
		{
		}

		/// <summary>
		/// The reader must be on the rPr start element, because Parse stops only at that element's
		/// end tag or at an empty rPr.
		/// </summary>
		internal RunProperties(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Each pass tests the current node against every known child element, stores what it
		/// finds, then checks whether rPr has ended before advancing. Unknown children are skipped.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string startTag = "rPr";

			while (true)
			{
				// The flag elements b, condense, extend, i, outline, shadow and strike follow one
				// rule: a missing or empty val means true, and anything else goes through
				// ParseBoolean.
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "b" && reader.XmlReader.NamespaceURI == Util.S)
				{
					string val = reader.XmlReader.GetAttribute("val");

					if (val != null && val.Length > 0)
					{
						bold = SpreadsheetEnumUtil.ParseBoolean(val);
					}
					else
					{
					    bold = true;
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "charset" && reader.XmlReader.NamespaceURI == Util.S)
				{
					string val = reader.XmlReader.GetAttribute("val");

					if (val != null && val.Length > 0)
					{
						// int.Parse throws FormatException on a non-numeric val, which ends
						// parsing of the whole run.
						characterSet = int.Parse(val);
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "color" && reader.XmlReader.NamespaceURI == Util.S)
			    {
                    // Colour and underline are built by their own classes from the same reader, at
                    // its current position.
                    color = new DataBarColor(reader);
			    }
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "condense" && reader.XmlReader.NamespaceURI == Util.S)
				{
					string val = reader.XmlReader.GetAttribute("val");

					if (val != null && val.Length > 0)
					{
                        condense = SpreadsheetEnumUtil.ParseBoolean(val);
					}
					else
					{
					    condense = true;
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "extend" && reader.XmlReader.NamespaceURI == Util.S)
				{
					string val = reader.XmlReader.GetAttribute("val");

					if (val != null && val.Length > 0)
					{
                        extend = SpreadsheetEnumUtil.ParseBoolean(val);
					}
					else
					{
					    extend = true;
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "family" && reader.XmlReader.NamespaceURI == Util.S)
				{
					string val = reader.XmlReader.GetAttribute("val");

					if (val != null && val.Length > 0)
					{
						fontFamily = int.Parse(val);
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "i" && reader.XmlReader.NamespaceURI == Util.S)
				{
					string val = reader.XmlReader.GetAttribute("val");

					if (val != null && val.Length > 0)
					{
						italic = SpreadsheetEnumUtil.ParseBoolean(val);
					}
					else
					{
					    italic = true;
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rFont" && reader.XmlReader.NamespaceURI == Util.S)
				{
					string val = reader.XmlReader.GetAttribute("val");

					// Unlike the other children, an empty val is kept here, so a font name of ""
					// is stored and written back.
					if (val != null)
					{
						font = val;
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "outline" && reader.XmlReader.NamespaceURI == Util.S)
				{
					string val = reader.XmlReader.GetAttribute("val");

					if (val != null && val.Length > 0)
					{
                        outline = SpreadsheetEnumUtil.ParseBoolean(val);
					}
					else
					{
					    outline = true;
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "scheme" && reader.XmlReader.NamespaceURI == Util.S)
				{
					string val = reader.XmlReader.GetAttribute("val");

					if (val != null && val.Length > 0)
					{
						scheme = SpreadsheetEnumUtil.ParseFontScheme(val);
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "shadow" && reader.XmlReader.NamespaceURI == Util.S)
				{
					string val = reader.XmlReader.GetAttribute("val");

					if (val != null && val.Length > 0)
					{
						shadow = SpreadsheetEnumUtil.ParseBoolean(val);
					}
					else
					{
					    shadow = true;
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "strike" && reader.XmlReader.NamespaceURI == Util.S)
				{
					string val = reader.XmlReader.GetAttribute("val");

					if (val != null && val.Length > 0)
					{
						strikeThrough = SpreadsheetEnumUtil.ParseBoolean(val);
					}
					else
					{
					    strikeThrough = true;
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sz" && reader.XmlReader.NamespaceURI == Util.S)
				{
					string val = reader.XmlReader.GetAttribute("val");

					if (val != null && val.Length > 0)
					{
						// Invariant culture reads "10.5" as ten and a half even where the comma is
						// the decimal separator; ToString writes it the same way.
						size = double.Parse(val, CultureInfo.InvariantCulture);
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "u" && reader.XmlReader.NamespaceURI == Util.S)
				{
					underline = new Underline(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "vertAlign" && reader.XmlReader.NamespaceURI == Util.S)
				{
					string val = reader.XmlReader.GetAttribute("val");

					if (val != null && val.Length > 0)
					{
						runVerticalAlignment = SpreadsheetEnumUtil.ParseRunVerticalAlignment(val);
					}
				}

				// Both cases count as the end: a closing </rPr>, or a self-closing <rPr/> that has
				// no children to read.
				if (reader.XmlReader.LocalName == startTag && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				// The read comes after the end check, so the reader is left on rPr's end (or
				// empty) element and not past it.
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A clone of the RunProperties.</returns>
		public RunProperties Clone()
		{
			// Nullable flags, numbers, enums and the string are copied by value assignment; only
			// the colour and underline objects need their own Clone.
			var properties = new RunProperties();
			properties.bold = bold;
			properties.characterSet = characterSet;

			if (color != null)
			{
				properties.color = color.Clone();
			}

			properties.condense = condense;
			properties.extend = extend;
			properties.fontFamily = fontFamily;
			properties.italic = italic;
			properties.font = font;
			properties.outline = outline;
			properties.scheme = scheme;
			properties.shadow = shadow;
			properties.strikeThrough = strikeThrough;
			properties.size = size;
			// Underline is cloned like color, so changing one clone's underline object leaves the
			// other as it was.
			properties.underline = underline != null ? underline.Clone() : null;
			properties.runVerticalAlignment = runVerticalAlignment;

			return properties;
		}

		/// <summary>
		/// Converts the value of the type to its equivalent representation in XML.
		/// </summary>
		/// <returns> A string representation of this instance.</returns>
		public override string ToString()
		{
			// Elements are written in a fixed order, whatever order they had when parsed. The
			// result is built by string concatenation, one fragment per set property.
			string returnValue = "<rPr>";

			if (font != null)
			{
                // Font names longer than 31 characters are cut; a 40-character name keeps only its
                // first 31.
                string fontValue = font.Length > 31 ? font.Substring(0, 31) : font;
				// Escaping keeps characters such as a quote or an ampersand in the name from
				// breaking the attribute.
				returnValue += "<rFont val=\"" + Util.EncodeEscapeCharacters(fontValue) + "\"/>";
			}

			// Any value above -1, including 0, is written.
			if (characterSet > -1)
			{
				returnValue += "<charset val=\"" + characterSet.ToString() + "\"/>";
			}

			if (fontFamily > -1)
			{
				returnValue += "<family val=\"" + fontFamily.ToString() + "\"/>";
			}

			if (bold != null)
			{
				// True becomes the bare element, which Parse reads back as true; false needs the
				// explicit val="0".
				returnValue += bold.Value ? "<b/>" : "<b val=\"0\"/>";					
			}

			if (italic != null)
			{
				returnValue += italic.Value ? "<i/>" : "<i val=\"0\"/>";
			}

			if (strikeThrough != null)
			{				
				returnValue += strikeThrough.Value ? "<strike/>" : "<strike val=\"0\"/>";
			}

			if (outline != null)
			{				
				returnValue += outline.Value ? "<outline/>" : "<outline val=\"0\"/>";
			}

			if (shadow != null)
			{
				returnValue += shadow.Value ? "<shadow/>" : "<shadow val=\"0\"/>";
			}

			if (condense != null)
			{				
				returnValue += condense.Value ? "<condense/>" : "<condense val=\"0\"/>";
			}

			if (extend != null)
			{
				returnValue += extend.Value ? "<extend/>" : "<extend val=\"0\"/>";
			}

			// The colour and underline objects produce their own markup through ToString.
			if (color != null)
			{
				returnValue += color.ToString();
			}

			// Size follows the same -1 marker rule, so a size of 0 is still written.
			if (size > -1)
			{				
				returnValue += "<sz val=\"" + size.ToString(CultureInfo.InvariantCulture) + "\"/>";
			}

			if (underline != null)
			{
				returnValue += underline.ToString();
			}

			if (runVerticalAlignment != RunVerticalAlignment.None)
			{
				// This overload turns the enum back into its attribute text, the reverse of the
				// one Parse uses.
				returnValue += "<vertAlign val=\"" + SpreadsheetEnumUtil.ParseRunVerticalAlignment(runVerticalAlignment) + "\"/>";
			}

			if (scheme != FontScheme.None)
			{				
				returnValue += "<scheme val=\"" + SpreadsheetEnumUtil.ParseFontScheme(scheme) + "\"/>";
			}

			returnValue += "</rPr>";

			return returnValue;
		}

		/// <summary>
		/// True only for the exact text ToString gives when no property is set. Any set property,
		/// even a flag set to false, adds markup and makes this false.
		/// </summary>
		internal static bool IsEmpty(string value)
		{
			if (value == "<rPr></rPr>")
			{
				return true;
			}
			else
			{
				return false;
			}
		}

        /// <summary>
        /// Gets or sets the bold value for a run's text elements.
        /// </summary>
        public bool Bold
        {
            get
            {
                // Unset and explicit false both read as false here. Setting any value, false
                // included, makes ToString write the element, and no property can reset the flag
                // to unset.
                return bold == null ? false : (bool)bold;
            }
            set
            {
                bold = value;
            }
        }

		/// <summary>
		/// Holds -1 when the run has no charset; assigning -1 removes it from the output again.
		/// </summary>
		public int CharacterSet
		{
			get{return characterSet;}			
			set{characterSet = value;}
		}

		/// <summary>
		/// Null means no colour element; the object is stored as given, not copied.
		/// </summary>
		public DataBarColor Color
		{
			get{return color;}			
			set{color = value;}
		}

		public bool Condense
		{
			get
			{
				return condense == null ? false : (bool)condense;
			}
			set
			{
				condense = value;
			}
		}

		public bool Extend
		{
			get
			{
				return extend == null ? false : (bool)extend;
			}
			set
			{
				extend = value;
			}
		}

		/// <summary>
		/// The -1 marker rule of CharacterSet applies here too.
		/// </summary>
		public int FontFamily
		{
			get{return fontFamily;}			
			set{fontFamily = value;}
		}

		public bool Italic
		{
			get
			{
				return italic == null ? false : (bool)italic;
			}
			set
			{
				italic = value;
			}
		}

		/// <summary>
		/// Null leaves out rFont. Longer names are stored in full and cut to 31 characters only
		/// when written.
		/// </summary>
		public string Font
		{
			get{return font;}			
			set{font = value;}
		}

		public bool Outline
		{
			get
			{
                return outline == null ? false : (bool)outline;
			}
			set
			{
				outline = value;
			}
		}

		/// <summary>
		/// Assigning FontScheme.None removes the scheme element from the output.
		/// </summary>
		public FontScheme Scheme
		{
			get{return scheme;}			
			set{scheme = value;}
		}

		public bool Shadow
		{
			get
			{
                return shadow == null ? false : (bool)shadow;
			}
			set
			{
				shadow = value;
			}
		}

		public bool StrikeThrough
		{
			get
			{
                return strikeThrough == null ? false : (bool)strikeThrough;
			}
			set
			{
				strikeThrough = value;
			}
		}

		/// <summary>
		/// Holds -1 when unset; the value is written with invariant culture, so 11.5 appears as
		/// "11.5".
		/// </summary>
		public double Size
		{
			get{return size;}			
			set{size = value;}
		}

		/// <summary>
		/// Null means no underline element; like Color, the object is kept by reference.
		/// </summary>
		public Underline Underline
		{
			get{return underline;}			
			set{underline = value;}
		}

		/// <summary>
		/// RunVerticalAlignment.None leaves out the vertAlign element.
		/// </summary>
		public RunVerticalAlignment RunVerticalAlignment
		{
			get{return runVerticalAlignment;}			
			set{runVerticalAlignment = value;}
		}	
	}
}
