/*
 * Holds helpers for reading and writing office document XML, plus content and style classes built
 * on them. OdfUtil reads an element's raw markup from the shared reader wrapper's wmn XmlReader,
 * applies fixed string replacements, converts spreadsheet column letters to and from numbers, and
 * parses values without throwing. VerbatimContent and VerbatimParagraphContent keep one element's
 * markup as a string and write it back unchanged from ToString. AutomaticStyles walks the same
 * reader through a container element, turns each recognised child into a typed page layout or
 * style, and rebuilds the markup by concatenating its items' ToString output.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Globalization;
using System.IO.Compression;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Runtime.CompilerServices;

internal class OdfUtil
{
	private static char[] letters = new char[] { 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z' };

	internal const string Version = "1.2";

	private const string TextNamespace = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

	private const string DrawingNamespace = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";

	private const string Dr3dNamespace = "urn:oasis:names:tc:opendocument:xmlns:dr3d:1.0";

	/// <summary>
	/// Checks an element name against a small fixed set for each of three namespaces. In the first
	/// namespace it switches on the name's length, and for some lengths on its first character, so
	/// only one full string comparison is made. A null name returns false there; the other
	/// namespaces compare with ==, which also gives false for null.
	/// </summary>
	internal static bool IsKnownElement(string localName, string namespaceUri)
	{
		if (namespaceUri == jv.vtr(174000))
		{
			if (localName == null)
			{
				return false;
			}
			switch (localName.Length)
			{
				case 10:
					return localName == jv.vtr(216572);
				case 11:
					return localName == jv.vtr(216521);
				case 12:
					if (localName[0] == 'b')
					{
						return localName == jv.vtr(88927);
					}
					if (localName[0] == 'o')
					{
						return localName == jv.vtr(216545);
					}
					return false;
				case 14:
					return localName == jv.vtr(216517);
				case 18:
					if (localName[0] == 'a')
					{
						return localName == jv.vtr(216079);
					}
					if (localName[0] == 'n')
					{
						return localName == jv.vtr(216092);
					}
					return false;
				default:
					return false;
			}
		}
		if (namespaceUri == jv.vtr(216534))
		{
			return localName == jv.vtr(216455);
		}
		if (namespaceUri == jv.vtr(173736))
		{
			return localName == jv.vtr(216473) || localName == jv.vtr(216426) || localName == jv.vtr(216419);
		}
		return false;
	}

	/// <summary>
	/// ReadSubtree gives a reader that starts before the current element, so one Read is needed to
	/// land on it before ReadOuterXml returns its markup. Disposing the subtree reader leaves the
	/// outer reader on the element's last node, ready for the caller's next Read.
	/// </summary>
	internal static string ReadOuterXml(ii b)
	{
		using (XmlReader xmlReader = b.wmn.ReadSubtree())
		{
			xmlReader.Read();
			return xmlReader.ReadOuterXml();
		}
	}

	/// <summary>
	/// Applies seven replacements in a fixed order and returns null for null input.
	/// </summary>
	internal static string EncodeXml(string b)
	{
		if (b == null)
		{
			return null;
		}
		StringBuilder stringBuilder = new StringBuilder(b);
		stringBuilder.Replace(jv.vtr(32478), jv.vtr(32476));
		stringBuilder.Replace(jv.vtr(32470), jv.vtr(32468));
		stringBuilder.Replace(jv.vtr(32431), jv.vtr(32429));
		stringBuilder.Replace(jv.vtr(32416), jv.vtr(32422));
		stringBuilder.Replace(jv.vtr(24950), jv.vtr(32447));
		stringBuilder.Replace(jv.vtr(4605), jv.vtr(164948));
		stringBuilder.Replace(jv.vtr(4153), jv.vtr(216420));
		return stringBuilder.ToString();
	}

	internal static string EncodeXmlAttribute(string b)
	{
		// Runs EncodeXml first and then one extra replacement. A null argument makes EncodeXml
		// return null, so the Replace call then throws NullReferenceException.
		return EncodeXml(b).Replace(jv.vtr(4595), jv.vtr(216446));
	}

	/// <summary>
	/// Undoes the first five EncodeXml replacements, with each pair swapped and in reverse order.
	/// The sixth and seventh replacements are not undone.
	/// </summary>
	internal static string DecodeXml(string b)
	{
		if (b == null)
		{
			return null;
		}
		return b.Replace(jv.vtr(32447), jv.vtr(24950)).Replace(jv.vtr(32422), jv.vtr(32416)).Replace(jv.vtr(32429), jv.vtr(32431))
			.Replace(jv.vtr(32468), jv.vtr(32470))
			.Replace(jv.vtr(32476), jv.vtr(32478));
	}

	/// <summary>
	/// Every one of the seventeen patterns is replaced by the same string. A null argument throws.
	/// </summary>
	internal static string ReplaceSpecialCharacters(string b)
	{
		b = b.Replace(jv.vtr(25206), jv.vtr(25591));
		b = b.Replace(jv.vtr(32472), jv.vtr(25591));
		b = b.Replace(jv.vtr(32432), jv.vtr(25591));
		b = b.Replace(jv.vtr(32438), jv.vtr(25591));
		b = b.Replace(jv.vtr(32436), jv.vtr(25591));
		b = b.Replace(jv.vtr(32394), jv.vtr(25591));
		b = b.Replace(jv.vtr(32392), jv.vtr(25591));
		b = b.Replace(jv.vtr(32398), jv.vtr(25591));
		b = b.Replace(jv.vtr(32396), jv.vtr(25591));
		b = b.Replace(jv.vtr(32386), jv.vtr(25591));
		b = b.Replace(jv.vtr(32384), jv.vtr(25591));
		b = b.Replace(jv.vtr(32390), jv.vtr(25591));
		b = b.Replace(jv.vtr(32388), jv.vtr(25591));
		b = b.Replace(jv.vtr(32410), jv.vtr(25591));
		b = b.Replace(jv.vtr(32408), jv.vtr(25591));
		b = b.Replace(jv.vtr(32414), jv.vtr(25591));
		b = b.Replace(jv.vtr(32412), jv.vtr(25591));
		return b;
	}

	/// <summary>
	/// Converts a 1-based column number to letters, with 1 giving A and 26 giving Z. Each loop pass
	/// takes off the lowest letter, and a remainder of 0 stands for Z. For example, 28 leaves
	/// remainder 2 (B), then (28-2)/26 = 1 gives A, so the result is AB. For 52 the remainder is 0,
	/// giving Z, and (52-26)/26 = 1, so the result is AZ. An input of 0 or less indexes before the
	/// start of the array and throws.
	/// </summary>
	internal static string GetColumnName(int b)
	{
		string text = "";
		while (b > 26)
		{
			int remainder = b % 26;
			if (remainder != 0)
			{
				text = letters[remainder - 1].ToString() + text;
				b -= remainder;
			}
			else
			{
				text = letters[25].ToString() + text;
				b -= 26;
			}
			b /= 26;
		}
		text = letters[b - 1].ToString() + text;
		return text;
	}

	/// <summary>
	/// Inverse of GetColumnName: each letter's position (A = 1) is multiplied by 26 raised to its
	/// distance from the right-hand end. For AB this gives 2·1 + 1·26 = 28. Characters other than
	/// uppercase A–Z match no letter and add nothing, and an empty string gives 0.
	/// </summary>
	internal static int GetColumnIndex(string b)
	{
		int length = b.Length;
		int result = 0;
		int i = length - 1;
		while (i >= 0)
		{
			int j = 0;
			// This loop scans all 26 letters for the character at position i; at most one of them
			// can match.
			if (j < letters.Length)
			{
				do
				{
					if (b[i] == letters[j])
					{
						result += (int)Math.Pow(26.0, length - 1 - i) * (j + 1);
					}
					j++;
				}
				while (j < letters.Length);
			}
			i--;
		}
		return result;
	}

	/// <summary>
	/// Lenient parser: null or text that bool.Parse rejects gives false, with the exception
	/// swallowed.
	/// </summary>
	internal static bool ParseBoolean(string b)
	{
		if (b == null)
		{
			return false;
		}
		bool result = false;
		try
		{
			result = bool.Parse(b);
		}
		catch (Exception)
		{
		}
		return result;
	}

	/// <summary>
	/// Null, non-numeric or out-of-range text gives 0, so a genuine 0 cannot be told apart from a
	/// failure.
	/// </summary>
	internal static int ParseInt(string b)
	{
		if (b == null)
		{
			return 0;
		}
		int result = 0;
		try
		{
			result = int.Parse(b);
		}
		catch (Exception)
		{
		}
		return result;
	}

	/// <summary>
	/// Parses with the invariant culture. Null or unparseable text gives DateTime.MinValue.
	/// </summary>
	internal static DateTime ParseDateTime(string b)
	{
		if (b == null)
		{
			return DateTime.MinValue;
		}
		DateTime result = DateTime.MinValue;
		try
		{
			result = DateTime.Parse(b, CultureInfo.InvariantCulture);
		}
		catch (Exception)
		{
		}
		return result;
	}

	internal static int ParseStrippedInt(string b)
	{
		// Removes every occurrence of one fixed string before parsing; b must not be null.
		b = b.Replace(jv.vtr(25206), "");
		return ParseInt(b);
	}
}
namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Holds an element's markup as an opaque string, so any text, index or cell content can be
	/// kept and written back without a dedicated model class.
	/// </summary>
	public class VerbatimContent : ITextContent, IIndexContent, IContentElement, ICellContent
	{
		private string xml;

		private IContentElement parent;

		public string Xml
		{
			get
			{
				return xml;
			}
			set
			{
				xml = value;
			}
		}

		public VerbatimContent()
		{
		}

		public VerbatimContent(string xml)
		{
			this.xml = xml;
		}

		/// <summary>
		/// Consumes the whole current element from the reader and stores its markup.
		/// </summary>
		internal VerbatimContent(ii reader)
		{
			xml = OdfUtil.ReadOuterXml(reader);
		}

		/// <summary>
		/// Each explicit interface Clone returns a new VerbatimContent from the public Clone.
		/// </summary>
		ITextContent ITextContent.Clone()
		{
			return Clone();
		}

		IIndexContent IIndexContent.Clone()
		{
			return Clone();
		}

		ICellContent ICellContent.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// The parent can only be set through the IContentElement interface.
		/// </summary>
		void IContentElement.SetParent(IContentElement parent)
		{
			this.parent = parent;
		}

		public IContentElement GetParent()
		{
			return parent;
		}

		/// <summary>
		/// Returns a new empty list on every call, because the stored markup is not split into
		/// child elements.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		/// <summary>
		/// Copies the markup string. The parent is not copied, so the clone starts detached.
		/// </summary>
		public VerbatimContent Clone()
		{
			VerbatimContent verbatimContent = new VerbatimContent();
			verbatimContent.xml = xml;
			return verbatimContent;
		}

		public override string ToString()
		{
			if (xml == null)
			{
				return "";
			}
			return xml;
		}
	}
}
namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Same pattern as VerbatimContent, for content found inside paragraphs.
	/// </summary>
	public class VerbatimParagraphContent : IParagraphContent, IContentElement
	{
		private string xml;

		private IContentElement parent;

		public string Xml
		{
			get
			{
				return xml;
			}
			set
			{
				xml = value;
			}
		}

		public VerbatimParagraphContent()
		{
		}

		public VerbatimParagraphContent(string xml)
		{
			this.xml = xml;
		}

		internal VerbatimParagraphContent(ii reader)
		{
			xml = OdfUtil.ReadOuterXml(reader);
		}

		IParagraphContent IParagraphContent.Clone()
		{
			return Clone();
		}

		void IContentElement.SetParent(IContentElement parent)
		{
			this.parent = parent;
		}

		public IContentElement GetParent()
		{
			return parent;
		}

		public IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		/// <summary>
		/// Copies only the markup; the clone has no parent.
		/// </summary>
		public VerbatimParagraphContent Clone()
		{
			VerbatimParagraphContent verbatimParagraphContent = new VerbatimParagraphContent();
			verbatimParagraphContent.xml = xml;
			return verbatimParagraphContent;
		}

		public override string ToString()
		{
			if (xml == null)
			{
				return "";
			}
			return xml;
		}
	}
}
namespace Independentsoft.Office.Odf.Styles
{
	public class AmPm
	{
		private bool value;

		public bool Value
		{
			get
			{
				return value;
			}
			set
			{
				this.value = value;
			}
		}

		public AmPm()
		{
		}

		public AmPm(bool value)
		{
			this.value = value;
		}

		public AmPm Clone()
		{
			AmPm amPm = new AmPm();
			amPm.value = value;
			return amPm;
		}

		/// <summary>
		/// Writes a fixed string when the flag is set, and an empty string otherwise.
		/// </summary>
		public override string ToString()
		{
			if (value)
			{
				return jv.vtr(216439);
			}
			return "";
		}
	}
}
namespace Independentsoft.Office.Odf.Styles
{
	public class AutomaticStyles
	{
		private IList<PageLayout> pageLayouts = new List<PageLayout>();

		private IList<Style> styles = new List<Style>();

		public IList<Style> Styles
		{
			get
			{
				return styles;
			}
		}

		public IList<PageLayout> PageLayouts
		{
			get
			{
				return pageLayouts;
			}
		}

		public AutomaticStyles()
		{
		}

		internal AutomaticStyles(ii reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads nodes until the closing tag of the container named by endName and endNamespace, or
		/// until that element is empty. Each recognised child start element is passed to its type's
		/// constructor, which reads from the same reader. Style elements are sorted by their family
		/// attribute after ih.pvc converts it. A missing or empty family, or one not covered by a
		/// case, is skipped. All results except page layouts go into the styles list in document
		/// order.
		/// </summary>
		private void Parse(ii b)
		{
			string endName = jv.vtr(224344);
			string endNamespace = jv.vtr(173817);
			while (true)
			{
				if (b.wmn.IsStartElement() && b.wmn.LocalName == jv.vtr(216391) && b.wmn.NamespaceURI == jv.vtr(173633))
				{
					PageLayout item = new PageLayout(b);
					pageLayouts.Add(item);
				}
				else if (b.wmn.IsStartElement() && b.wmn.LocalName == jv.vtr(17316) && b.wmn.NamespaceURI == jv.vtr(173633))
				{
					string attribute = b.wmn.GetAttribute(jv.vtr(94817), jv.vtr(173633));
					if (attribute != null && attribute.Length > 0)
					{
						switch (ih.pvc(attribute))
						{
						case StyleFamily.Text:
						{
							TextStyle item13 = new TextStyle(b);
							styles.Add(item13);
							break;
						}
						case StyleFamily.Paragraph:
						{
							ParagraphStyle item11 = new ParagraphStyle(b);
							styles.Add(item11);
							break;
						}
						case StyleFamily.Table:
						{
							TableStyle item8 = new TableStyle(b);
							styles.Add(item8);
							break;
						}
						case StyleFamily.Cell:
						{
							CellStyle item2 = new CellStyle(b);
							styles.Add(item2);
							break;
						}
						case StyleFamily.Column:
						{
							ColumnStyle item9 = new ColumnStyle(b);
							styles.Add(item9);
							break;
						}
						case StyleFamily.Row:
						{
							RowStyle item12 = new RowStyle(b);
							styles.Add(item12);
							break;
						}
						case StyleFamily.Section:
						{
							SectionStyle item15 = new SectionStyle(b);
							styles.Add(item15);
							break;
						}
						case StyleFamily.Ruby:
						{
							RubyStyle item14 = new RubyStyle(b);
							styles.Add(item14);
							break;
						}
						case StyleFamily.Graphic:
						{
							GraphicStyle item7 = new GraphicStyle(b);
							styles.Add(item7);
							break;
						}
						case StyleFamily.Chart:
						{
							ChartStyle item5 = new ChartStyle(b);
							styles.Add(item5);
							break;
						}
						case StyleFamily.DrawingPage:
						{
							DrawingPageStyle item6 = new DrawingPageStyle(b);
							styles.Add(item6);
							break;
						}
						}
					}
				}
				else if (b.wmn.IsStartElement() && b.wmn.LocalName == jv.vtr(216403) && b.wmn.NamespaceURI == jv.vtr(216366))
				{
					NumberStyle item28 = new NumberStyle(b);
					styles.Add(item28);
				}
				else if (b.wmn.IsStartElement() && b.wmn.LocalName == jv.vtr(216338) && b.wmn.NamespaceURI == jv.vtr(216366))
				{
					CurrencyStyle item16 = new CurrencyStyle(b);
					styles.Add(item16);
				}
				else if (b.wmn.IsStartElement() && b.wmn.LocalName == jv.vtr(215779) && b.wmn.NamespaceURI == jv.vtr(216366))
				{
					PercentageStyle item26 = new PercentageStyle(b);
					styles.Add(item26);
				}
				else if (b.wmn.IsStartElement() && b.wmn.LocalName == jv.vtr(215794) && b.wmn.NamespaceURI == jv.vtr(216366))
				{
					DateStyle item27 = new DateStyle(b);
					styles.Add(item27);
				}
				else if (b.wmn.IsStartElement() && b.wmn.LocalName == jv.vtr(215759) && b.wmn.NamespaceURI == jv.vtr(216366))
				{
					TimeStyle item45 = new TimeStyle(b);
					styles.Add(item45);
				}
				else if (b.wmn.IsStartElement() && b.wmn.LocalName == jv.vtr(215748) && b.wmn.NamespaceURI == jv.vtr(216366))
				{
					BooleanStyle item46 = new BooleanStyle(b);
					styles.Add(item46);
				}
				else if (b.wmn.IsStartElement() && b.wmn.LocalName == jv.vtr(215766) && b.wmn.NamespaceURI == jv.vtr(216366))
				{
					NumberTextStyle item35 = new NumberTextStyle(b);
					styles.Add(item35);
				}
				else if (b.wmn.IsStartElement() && b.wmn.LocalName == jv.vtr(215715) && b.wmn.NamespaceURI == jv.vtr(174000))
				{
					ListStyle item29 = new ListStyle(b);
					styles.Add(item29);
				}
				// The end check runs after any child parse, because a child constructor may leave
				// the reader on the container's closing tag.
				if (b.wmn.LocalName == endName && b.wmn.NamespaceURI == endNamespace && (b.wmn.NodeType == XmlNodeType.EndElement || b.wmn.IsEmptyElement))
				{
					break;
				}
				b.wmn.Read();
			}
		}

		/// <summary>
		/// Names only have to be unique among styles of the same concrete type, so two styles of
		/// different families may share a name.
		/// </summary>
		private bool IsUniqueName(Style style, string name)
		{
			for (int i = 0; i < styles.Count; i++)
			{
				if (styles[i].GetType() == style.GetType() && styles[i].Name == name)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Throws ArgumentException if another style of the same type already uses the new name.
		/// This includes renaming a listed style to its own current name. Otherwise it renames the
		/// first style of the same type whose name matches style.Name; if there is none, nothing
		/// changes.
		/// </summary>
		internal void RenameStyle(Style style, string name)
		{
			if (!IsUniqueName(style, name))
			{
				throw new ArgumentException(jv.vtr(215736));
			}
			for (int i = 0; i < styles.Count; i++)
			{
				if (styles[i] != null && styles[i].Name == style.Name && styles[i].GetType() == style.GetType())
				{
					styles[i].Name = name;
					break;
				}
			}
		}

		/// <summary>
		/// Page layouts are copied with Clone and styles through rai, so the new lists do not share
		/// the original list objects.
		/// </summary>
		public AutomaticStyles Clone()
		{
			AutomaticStyles automaticStyles = new AutomaticStyles();
			using (IEnumerator<PageLayout> enumerator = pageLayouts.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					PageLayout current = enumerator.Current;
					automaticStyles.pageLayouts.Add(current.Clone());
				}
			}
			using (IEnumerator<Style> enumerator2 = styles.GetEnumerator())
			{
				while (enumerator2.MoveNext())
				{
					Style current2 = enumerator2.Current;
					automaticStyles.styles.Add(current2.rai());
				}
			}
			return automaticStyles;
		}

		/// <summary>
		/// Writes the styles first and the page layouts after them, between a fixed opening and
		/// closing string. The output order of the two kinds can therefore differ from their order
		/// in the parsed input.
		/// </summary>
		public override string ToString()
		{
			string text = jv.vtr(215703);
			for (int i = 0; i < styles.Count; i++)
			{
				text += styles[i].ToString();
			}
			for (int j = 0; j < pageLayouts.Count; j++)
			{
				text += pageLayouts[j].ToString();
			}
			return text + jv.vtr(215677);
		}
	}
}
