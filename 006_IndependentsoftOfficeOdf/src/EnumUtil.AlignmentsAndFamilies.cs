/*
 * Converts between attribute strings and the matching Styles enum values for text alignment, table
 * alignment, generic font family and style family, with one pair of overloads per enum. Each
 * string-to-enum method compares its input with a fixed set of lowercase literals in order and
 * falls back to NotSet when none matches. Each enum-to-string method walks the members the other
 * way and returns "none" for anything left over. So the pairs round-trip every named value except
 * NotSet, which comes back as None. The methods share no state and can be called in any order.
 */
namespace Independentsoft.Office.Odf
{
	partial class EnumUtil
	{
		/// <summary>
		/// Matching uses string equality, so it is exact and case-sensitive: "Center" or " center"
		/// gives NotSet. A null argument also falls through every branch to NotSet instead of
		/// throwing.
		/// </summary>
		internal static Styles.TextAlignment ParseTextAlignment(string align)
		{
			if(align == "start")
			{
				return Styles.TextAlignment.Start;
			}
			else if(align == "end")
			{
				return Styles.TextAlignment.End;
			}
			else if(align == "left")
			{
				return Styles.TextAlignment.Left;
			}
			else if(align == "right")
			{
				return Styles.TextAlignment.Right;
			}
			else if(align == "center")
			{
				return Styles.TextAlignment.Center;
			}
			else if(align == "justify")
			{
				return Styles.TextAlignment.Justify;
			}
			else if(align == "none")
			{
				// The literal "none" is kept apart from the fallback. None records that the string
				// really was "none", while NotSet covers null and any unrecognised text.
				return Styles.TextAlignment.None;
			}
			else
			{
				return Styles.TextAlignment.NotSet;
			}
		}

		/// <summary>
		/// Reverse of the overload above. None, NotSet and any value not named here all land in the
		/// final branch. So NotSet written out and read back becomes None, for example NotSet -&gt;
		/// "none" -&gt; TextAlignment.None.
		/// </summary>
		internal static string ParseTextAlignment(Styles.TextAlignment align)
		{
			if(align == Styles.TextAlignment.Start)
			{
				return "start";
			}
			else if(align == Styles.TextAlignment.End)
			{
				return "end";
			}
			else if(align == Styles.TextAlignment.Left)
			{
				return "left";
			}
			else if(align == Styles.TextAlignment.Right)
			{
				return "right";
			}
			else if(align == Styles.TextAlignment.Center)
			{
				return "center";
			}
			else if(align == Styles.TextAlignment.Justify)
			{
				return "justify";
			}
			else
			{
				return "none";
			}
		}

		/// <summary>
		/// Here the enum-to-string direction comes first, with the same catch-all rule: None,
		/// NotSet and any unnamed value all yield "none".
		/// </summary>
		internal static string ParseTableAlignment(Styles.TableAlignment align)
		{
			if(align == Styles.TableAlignment.Left)
			{
				return "left";
			}
			else if(align == Styles.TableAlignment.Center)
			{
				return "center";
			}
			else if(align == Styles.TableAlignment.Right)
			{
				return "right";
			}
			else if(align == Styles.TableAlignment.Margins)
			{
				return "margins";
			}
			else
			{
				return "none";
			}
		}

		/// <summary>
		/// Same pattern as ParseTextAlignment: exact, case-sensitive comparison, with "margins"
		/// mapping to Margins, and null or any other text giving NotSet.
		/// </summary>
		internal static Styles.TableAlignment ParseTableAlignment(string align)
		{
			if(align == "left")
			{
				return Styles.TableAlignment.Left;
			}
			else if(align == "center")
			{
				return Styles.TableAlignment.Center;
			}
			else if(align == "right")
			{
				return Styles.TableAlignment.Right;
			}
			else if(align == "margins")
			{
				return Styles.TableAlignment.Margins;
			}
			else if(align == "none")
			{
				return Styles.TableAlignment.None;
			}
			else
			{
				return Styles.TableAlignment.NotSet;
			}
		}

		/// <summary>
		/// Recognises the six named families plus "none"; anything else, including null or a
		/// capitalised name such as "Roman", returns NotSet.
		/// </summary>
		internal static Styles.GenericFontFamily ParseGenericFontFamily(string family)
		{
			if(family == "roman")
			{
				return Styles.GenericFontFamily.Roman;
			}
			else if(family == "swiss")
			{
				return Styles.GenericFontFamily.Swiss;
			}
			else if(family == "modern")
			{
				return Styles.GenericFontFamily.Modern;
			}
			else if(family == "decorative")
			{
				return Styles.GenericFontFamily.Decorative;
			}
			else if(family == "script")
			{
				return Styles.GenericFontFamily.Script;
			}
			else if(family == "system")
			{
				return Styles.GenericFontFamily.System;
			}
			else if(family == "none")
			{
				return Styles.GenericFontFamily.None;
			}
			else
			{
				return Styles.GenericFontFamily.NotSet;
			}
		}

		/// <summary>
		/// Members are tested in the same order as in the string overload, and anything else,
		/// NotSet included, yields "none".
		/// </summary>
		internal static string ParseGenericFontFamily(Styles.GenericFontFamily family)
		{
			if(family == Styles.GenericFontFamily.Roman)
			{
				return "roman";
			}
			else if(family == Styles.GenericFontFamily.Swiss)
			{
				return "swiss";
			}
			else if(family == Styles.GenericFontFamily.Modern)
			{
				return "modern";
			}
			else if(family == Styles.GenericFontFamily.Decorative)
			{
				return "decorative";
			}
			else if(family == Styles.GenericFontFamily.Script)
			{
				return "script";
			}
			else if(family == Styles.GenericFontFamily.System)
			{
				return "system";
			}
			else
			{
				return "none";
			}
		}

		/// <summary>
		/// The table families carry a "table-" prefix in the string but short enum names:
		/// "table-column" -&gt; Column, "table-row" -&gt; Row and "table-cell" -&gt; Cell.
		/// "table-page" keeps the longer TablePage name. No prefix is parsed; each string must
		/// match in full, so "table" alone returns Table.
		/// </summary>
		internal static Styles.StyleFamily ParseStyleFamily(string family)
		{
			if(family == "paragraph")
			{
				return Styles.StyleFamily.Paragraph;
			}
			else if(family == "text")
			{
				return Styles.StyleFamily.Text;
			}
			else if(family == "section")
			{
				return Styles.StyleFamily.Section;
			}
			else if(family == "table")
			{
				return Styles.StyleFamily.Table;
			}
			else if(family == "table-column")
			{
				return Styles.StyleFamily.Column;
			}
			else if(family == "table-row")
			{
				return Styles.StyleFamily.Row;
			}
			else if(family == "table-cell")
			{
				return Styles.StyleFamily.Cell;
			}
			else if(family == "table-page")
			{
				return Styles.StyleFamily.TablePage;
			}
			else if(family == "chart")
			{
				return Styles.StyleFamily.Chart;
			}
			else if(family == "default")
			{
				return Styles.StyleFamily.Default;
			}
			else if(family == "drawing-page")
			{
				return Styles.StyleFamily.DrawingPage;
			}
			else if(family == "graphic")
			{
				return Styles.StyleFamily.Graphic;
			}
			else if(family == "presentation")
			{
				return Styles.StyleFamily.Presentation;
			}
			else if(family == "control")
			{
				return Styles.StyleFamily.Control;
			}
			else if(family == "ruby")
			{
				return Styles.StyleFamily.Ruby;
			}
			else if(family == "none")
			{
				return Styles.StyleFamily.None;
			}
			else
			{
				return Styles.StyleFamily.NotSet;
			}
		}

		/// <summary>
		/// Mirrors the string overload member for member, so ParseStyleFamily(ParseStyleFamily(x))
		/// equals x for every named family except None and NotSet. Those two both come out as
		/// "none", which reads back as None.
		/// </summary>
		internal static string ParseStyleFamily(Styles.StyleFamily family)
		{
			if(family == Styles.StyleFamily.Paragraph)
			{
				return "paragraph";
			}
			else if(family == Styles.StyleFamily.Text)
			{
				return "text";
			}
			else if(family == Styles.StyleFamily.Section)
			{
				return "section";
			}
			else if(family == Styles.StyleFamily.Table)
			{
				return "table";
			}
			else if(family == Styles.StyleFamily.Column)
			{
				return "table-column";
			}
			else if(family == Styles.StyleFamily.Row)
			{
				return "table-row";
			}
			else if(family == Styles.StyleFamily.Cell)
			{
				return "table-cell";
			}
			else if(family == Styles.StyleFamily.TablePage)
			{
				return "table-page";
			}
			else if(family == Styles.StyleFamily.Chart)
			{
				return "chart";
			}
			else if(family == Styles.StyleFamily.Default)
			{
				return "default";
			}
			else if(family == Styles.StyleFamily.DrawingPage)
			{
				return "drawing-page";
			}
			else if(family == Styles.StyleFamily.Graphic)
			{
				return "graphic";
			}
			else if(family == Styles.StyleFamily.Presentation)
			{
				return "presentation";
			}
			else if(family == Styles.StyleFamily.Control)
			{
				return "control";
			}
			else if(family == Styles.StyleFamily.Ruby)
			{
				return "ruby";
			}
			else
			{
				return "none";
			}
		}
	}
}
