/*
 * Holds the font formatting of a spreadsheet style and converts it to and from the SpreadsheetML
 * font element. The internal constructor fills the fields from the reader, Clone makes an
 * independent copy, and ToString writes the same element back out. Each field has an "unset"
 * value: null for the nullable flags and object references, -1 for the numbers, and None for the
 * enums. Only values that are set are parsed in or written out, so an untouched Font serializes as
 * an empty font element.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
	public class Font
	{
		/// <summary>
		/// Null means the flag was absent, and ToString then omits the element. The public getters
		/// report null as false, so they cannot tell absent from an explicit false.
		/// </summary>
		private bool? bold;
		/// <summary>
		/// A value of -1 marks "not set". ToString writes charset only when the value is above -1,
		/// which is the same rule family uses.
		/// </summary>
		private int characterSet = -1;
		private DataBarColor color;
		private bool? condense;
		private bool? extend;
		private int family = -1;
		private bool? italic;
		private string name;
		private bool? outline;
		private FontScheme scheme = FontScheme.None;
		private bool? shadow;
		private bool? strikeThrough;
		/// <summary>
		/// Uses the same -1 sentinel. Any value above it, including 0, is written as sz.
		/// </summary>
		private double size = -1;
		private Underline underline;
		private RunVerticalAlignment runVerticalAlignment = RunVerticalAlignment.None;

		public Font()
		{

		}

		internal Font(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Walks the nodes one at a time until the end of the enclosing font element. Each
		/// recognised start element in the Util.S namespace sets one field, and unknown elements
		/// are passed over. For the boolean toggles, a missing or empty val means true. For
		/// example, &lt;b/&gt; sets bold to true, while &lt;b val="0"/&gt; goes through
		/// ParseBoolean.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string element = "font";

			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "b" && reader.XmlReader.NamespaceURI == Util.S)
				{
					string val = reader.XmlReader.GetAttribute("val");
					if (val != null && val.Length > 0)
					{
						this.bold = SpreadsheetEnumUtil.ParseBoolean(val);
					}
					else
					{
						this.bold = true;
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "charset" && reader.XmlReader.NamespaceURI == Util.S)
				{
					string val = reader.XmlReader.GetAttribute("val");
					if (val != null && val.Length > 0)
					{
						// int.Parse uses the current culture and throws a FormatException on text
						// that is not an integer, which aborts the whole parse.
						this.characterSet = int.Parse(val);
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "color" && reader.XmlReader.NamespaceURI == Util.S)
				{
					// Reading the colour element is handed to DataBarColor, which receives the
					// same reader.
					this.color = new DataBarColor(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "condense" && reader.XmlReader.NamespaceURI == Util.S)
				{
					string val = reader.XmlReader.GetAttribute("val");
					if (val != null && val.Length > 0)
					{
						this.condense = SpreadsheetEnumUtil.ParseBoolean(val);
					}
					else
					{
						this.condense = true;
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "extend" && reader.XmlReader.NamespaceURI == Util.S)
				{
					string val = reader.XmlReader.GetAttribute("val");
					if (val != null && val.Length > 0)
					{
						this.extend = SpreadsheetEnumUtil.ParseBoolean(val);
					}
					else
					{
						this.extend = true;
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "family" && reader.XmlReader.NamespaceURI == Util.S)
				{
					string val = reader.XmlReader.GetAttribute("val");
					if (val != null && val.Length > 0)
					{
						this.family = int.Parse(val);
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "i" && reader.XmlReader.NamespaceURI == Util.S)
				{
					string val = reader.XmlReader.GetAttribute("val");
					if (val != null && val.Length > 0)
					{
						this.italic = SpreadsheetEnumUtil.ParseBoolean(val);
					}
					else
					{
						this.italic = true;
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "name" && reader.XmlReader.NamespaceURI == Util.S)
				{
					string val = reader.XmlReader.GetAttribute("val");
					if (val != null)
					{
						this.name = val;
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "outline" && reader.XmlReader.NamespaceURI == Util.S)
				{
					string val = reader.XmlReader.GetAttribute("val");
					if (val != null && val.Length > 0)
					{
						this.outline = SpreadsheetEnumUtil.ParseBoolean(val);
					}
					else
					{
						this.outline = true;
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "scheme" && reader.XmlReader.NamespaceURI == Util.S)
				{
					string val = reader.XmlReader.GetAttribute("val");
					if (val != null && val.Length > 0)
					{
						this.scheme = SpreadsheetEnumUtil.ParseFontScheme(val);
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "shadow" && reader.XmlReader.NamespaceURI == Util.S)
				{
					string val = reader.XmlReader.GetAttribute("val");
					if (val != null && val.Length > 0)
					{
						this.shadow = SpreadsheetEnumUtil.ParseBoolean(val);
					}
					else
					{
						this.shadow = true;
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "strike" && reader.XmlReader.NamespaceURI == Util.S)
				{
					string val = reader.XmlReader.GetAttribute("val");
					if (val != null && val.Length > 0)
					{
						this.strikeThrough = SpreadsheetEnumUtil.ParseBoolean(val);
					}
					else
					{
						this.strikeThrough = true;
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sz" && reader.XmlReader.NamespaceURI == Util.S)
				{
					string val = reader.XmlReader.GetAttribute("val");
					if (val != null && val.Length > 0)
					{
						// Uses the invariant culture so that "10.5" reads as 10.5 whatever the
						// thread culture is.
						this.size = Double.Parse(val, CultureInfo.InvariantCulture);
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "u" && reader.XmlReader.NamespaceURI == Util.S)
				{
					this.underline = new Underline(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "vertAlign" && reader.XmlReader.NamespaceURI == Util.S)
				{
					string val = reader.XmlReader.GetAttribute("val");
					if (val != null && val.Length > 0)
					{
						this.runVerticalAlignment = SpreadsheetEnumUtil.ParseRunVerticalAlignment(val);
					}
				}

				// The exit test runs after the branches and before Read. If the reader starts on
				// an empty <font/>, no branch matches and the loop stops at once without consuming
				// anything further.
				if (reader.XmlReader.LocalName == element && reader.XmlReader.NamespaceURI == Util.S &&
					(reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Copies every field. Color and Underline are cloned when they are non-null, so changing
		/// the copy's colour or underline leaves the original untouched.
		/// </summary>
		public Font Clone()
		{
			Font font = new Font();

			font.bold = this.bold;
			font.characterSet = this.characterSet;

			if (color != null)
			{
				font.color = this.color.Clone();
			}

			font.condense = this.condense;
			font.extend = this.extend;
			font.family = this.family;
			font.italic = this.italic;
			font.name = this.name;
			font.outline = this.outline;
			font.scheme = this.scheme;
			font.shadow = this.shadow;
			font.strikeThrough = this.strikeThrough;
			font.size = this.size;

			// Underline is cloned too, so the copy and the original do not share one Underline
			// instance.
			font.underline = this.underline != null ? this.underline.Clone() : null;
			font.runVerticalAlignment = this.runVerticalAlignment;

			return font;
		}

		/// <summary>
		/// Builds the element by string concatenation. Children are written in a fixed order: b, i,
		/// strike, condense, extend, outline, shadow, u, vertAlign, sz, color, name, family,
		/// charset, scheme. This order differs from the order of the fields and from the order
		/// Parse happens to meet them.
		/// </summary>
		public override string ToString()
		{
			string fontString = "<font>";

			if (bold != null)
			{
				// True is written as the bare element and false as val="0". An explicit false
				// therefore survives a round trip instead of disappearing.
				fontString += bold.Value ? "<b/>" : "<b val=\"0\"/>";
			}

			if (italic != null)
			{
				fontString += italic.Value ? "<i/>" : "<i val=\"0\"/>";
			}

			if (strikeThrough != null)
			{
				fontString += strikeThrough.Value ? "<strike/>" : "<strike val=\"0\"/>";
			}

			if (condense != null)
			{
				fontString += condense.Value ? "<condense/>" : "<condense val=\"0\"/>";
			}

			if (extend != null)
			{
				fontString += extend.Value ? "<extend/>" : "<extend val=\"0\"/>";
			}

			if (outline != null)
			{
				fontString += outline.Value ? "<outline/>" : "<outline val=\"0\"/>";
			}

			if (shadow != null)
			{
				fontString += shadow.Value ? "<shadow/>" : "<shadow val=\"0\"/>";
			}

			if (underline != null)
			{
				fontString += underline.ToString();
			}

			if (runVerticalAlignment != RunVerticalAlignment.None)
			{
				fontString += "<vertAlign val=\"" + SpreadsheetEnumUtil.ParseRunVerticalAlignment(runVerticalAlignment) + "\"/>";
			}

			if (size > -1)
			{
				// Formats with the invariant culture, so a size of 10.5 is written as "10.5" and
				// never "10,5".
				fontString += "<sz val=\"" + size.ToString(CultureInfo.InvariantCulture) + "\"/>";
			}

			if (color != null)
			{
				fontString += color.ToString();
			}

			if (this.name != null)
			{
				// Names longer than 31 characters are cut before escaping. For example, a
				// 40-character name keeps only its first 31 characters. The stored name itself is
				// not changed.
				string fName = this.name.Length > 31 ? this.name.Substring(0, 31) : this.name;
				
				fontString += "<name val=\"" + Util.EncodeEscapeCharacters(fName) + "\"/>";
			}

			if (family > -1)
			{
				fontString += "<family val=\"" + family.ToString() + "\"/>";
			}

			if (characterSet > -1)
			{
				fontString += "<charset val=\"" + characterSet.ToString() + "\"/>";
			}

			if (scheme != FontScheme.None)
			{
				fontString += "<scheme val=\"" + SpreadsheetEnumUtil.ParseFontScheme(scheme) + "\"/>";
			}

			fontString += "</font>";

			return fontString;
		}

		/// <summary>
		/// Setting any value, even false, turns null into a concrete value and makes ToString emit
		/// the element.
		/// </summary>
		public bool Bold
		{
			get
			{
				return bold == null ? false : (bool)bold;
			}
			set
			{
				bold = value;
			}
		}

		/// <summary>
		/// Assigning -1 or less removes charset from the output.
		/// </summary>
		public int CharacterSet
		{
			get
			{
				return this.characterSet;
			}
			set
			{
				this.characterSet = value;
			}
		}

		/// <summary>
		/// The setter stores the given instance itself, so later changes to that object show up in
		/// this font until Clone is used.
		/// </summary>
		public DataBarColor Color
		{
			get
			{
				return this.color;
			}
			set
			{
				this.color = value;
			}
		}

		/// <summary>
		/// Follows the same null-as-false rule as Bold.
		/// </summary>
		public bool Condense
		{
			get
			{
				return condense == null ? false : (bool)condense;
			}
			set
			{
				this.condense = value;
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
				this.extend = value;
			}
		}

		/// <summary>
		/// Values of -1 or less leave family out of the written element.
		/// </summary>
		public int Family
		{
			get
			{
				return this.family;
			}
			set
			{
				this.family = value;
			}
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
		/// Null omits the name element. The getter returns the full string even when ToString
		/// truncates it to 31 characters.
		/// </summary>
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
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
		/// FontScheme.None is the unset value, and no scheme element is written for it.
		/// </summary>
		public FontScheme Scheme
		{
			get
			{
				return this.scheme;
			}
			set
			{
				this.scheme = value;
			}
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
		/// Returns -1 when no size was parsed or assigned.
		/// </summary>
		public double Size
		{
			get
			{
				return this.size;
			}
			set
			{
				this.size = value;
			}
		}

		/// <summary>
		/// Null omits the underline element. A non-null value writes whatever that Underline's
		/// ToString returns.
		/// </summary>
		public Underline Underline
		{
			get
			{
				return this.underline;
			}
			set
			{
				this.underline = value;
			}
		}

		/// <summary>
		/// RunVerticalAlignment.None suppresses the vertAlign element. Any other value is converted
		/// back to its text form by SpreadsheetEnumUtil.
		/// </summary>
		public RunVerticalAlignment RunVerticalAlignment
		{
			get
			{
				return this.runVerticalAlignment;
			}
			set
			{
				this.runVerticalAlignment = value;
			}
		}
	}
}
