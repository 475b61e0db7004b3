/*
 * Converts between the text tokens used as attribute values in Word markup and the library's enum
 * values for theme fonts, math fractions and scripts, spacing, justification, delimiters, font
 * hints, emphasis marks, info text, document grids, text effects and combine brackets. Each Parse
 * method tests the input against its known tokens in a fixed order, using exact, case-sensitive
 * ordinal equality, and returns the enum's None member when nothing matches, including for null.
 * Each ToString method maps the listed members back to their tokens and returns an empty string
 * for None or any other value. The methods are static, keep no state and do not call one another,
 * so they can be used in any order.
 */
using Independentsoft.Office.Word;
using Independentsoft.Office.Word.Fields;
using Independentsoft.Office.Word.Fonts;
using Independentsoft.Office.Word.Math;
using Independentsoft.Office.Word.Sections;

internal partial class WordEnumConverter
{
	/// <summary>
	/// Walks a nested if/else chain over the eight major and minor tokens and stops at the first
	/// match. The "Bidi" tokens give the ComplexScript members and the "HAnsi" tokens give the
	/// HighAnsi members. Because the comparison is case-sensitive, "MajorAscii" falls through to
	/// None just like an unknown token.
	/// </summary>
	internal static ThemeFont ParseThemeFont(string value)
	{
		bool flag = value == "majorAscii";
		// Every branch below assigns result exactly once, so the single return at the end always
		// has a value.
		ThemeFont result;
		if (!flag)
		{
			bool flag2 = value == "majorBidi";
			if (!flag2)
			{
				bool flag3 = value == "majorEastAsia";
				if (!flag3)
				{
					bool flag4 = value == "majorHAnsi";
					if (!flag4)
					{
						bool flag5 = value == "minorAscii";
						if (!flag5)
						{
							bool flag6 = value == "minorBidi";
							if (!flag6)
							{
								bool flag7 = value == "minorEastAsia";
								if (!flag7)
								{
									bool flag8 = value == "minorHAnsi";
									if (flag8)
									{
										result = ThemeFont.MinorHighAnsi;
									}
									else
									{
										// Reached for null, an empty string, or any token not
										// listed above. A missing or unrecognized attribute
										// therefore becomes None rather than throwing.
										result = ThemeFont.None;
									}
								}
								else
								{
									result = ThemeFont.MinorEastAsia;
								}
							}
							else
							{
								result = ThemeFont.MinorComplexScript;
							}
						}
						else
						{
							result = ThemeFont.MinorAscii;
						}
					}
					else
					{
						result = ThemeFont.MajorHighAnsi;
					}
				}
				else
				{
					result = ThemeFont.MajorEastAsia;
				}
			}
			else
			{
				result = ThemeFont.MajorComplexScript;
			}
		}
		else
		{
			result = ThemeFont.MajorAscii;
		}
		return result;
	}

	/// <summary>
	/// Maps the four fraction tokens: "bar", "lin" (Linear), "noBar" and "skw" (Skewed). For
	/// example, "linear" fails all four comparisons and yields FractionType.None.
	/// </summary>
	internal static FractionType ParseFractionType(string value)
	{
		bool flag = value == "bar";
		FractionType result;
		if (!flag)
		{
			bool flag2 = value == "lin";
			if (!flag2)
			{
				bool flag3 = value == "noBar";
				if (!flag3)
				{
					bool flag4 = value == "skw";
					if (flag4)
					{
						result = FractionType.Skewed;
					}
					else
					{
						result = FractionType.None;
					}
				}
				else
				{
					result = FractionType.NoBar;
				}
			}
			else
			{
				result = FractionType.Linear;
			}
		}
		else
		{
			result = FractionType.Bar;
		}
		return result;
	}

	/// <summary>
	/// Inverse of ParseFractionType for the same four members, so parsing the output gives back the
	/// input for each of them. None maps to string.Empty, which parses back to None.
	/// </summary>
	internal static string FractionTypeToString(FractionType value)
	{
		bool flag = value == FractionType.Bar;
		string result;
		if (flag)
		{
			result = "bar";
		}
		else
		{
			bool flag2 = value == FractionType.Linear;
			if (flag2)
			{
				result = "lin";
			}
			else
			{
				bool flag3 = value == FractionType.NoBar;
				if (flag3)
				{
					result = "noBar";
				}
				else
				{
					bool flag4 = value == FractionType.Skewed;
					if (flag4)
					{
						result = "skw";
					}
					else
					{
						result = string.Empty;
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Tokens are hyphenated lowercase words compared exactly. "double-struck" gives DoubleStruck,
	/// while "doubleStruck" or "double struck" gives Script.None.
	/// </summary>
	internal static Script ParseScript(string value)
	{
		bool flag = value == "double-struck";
		Script result;
		if (!flag)
		{
			bool flag2 = value == "fraktur";
			if (!flag2)
			{
				bool flag3 = value == "monospace";
				if (!flag3)
				{
					bool flag4 = value == "roman";
					if (!flag4)
					{
						bool flag5 = value == "sans-serif";
						if (!flag5)
						{
							bool flag6 = value == "script";
							if (flag6)
							{
								result = Script.Script;
							}
							else
							{
								result = Script.None;
							}
						}
						else
						{
							result = Script.SansSerif;
						}
					}
					else
					{
						result = Script.Roman;
					}
				}
				else
				{
					result = Script.Monospace;
				}
			}
			else
			{
				result = Script.Fraktur;
			}
		}
		else
		{
			result = Script.DoubleStruck;
		}
		return result;
	}

	/// <summary>
	/// Emits the same six tokens that ParseScript accepts, so every named member round-trips. None
	/// and unlisted values become an empty string.
	/// </summary>
	internal static string ScriptToString(Script value)
	{
		bool flag = value == Script.DoubleStruck;
		string result;
		if (flag)
		{
			result = "double-struck";
		}
		else
		{
			bool flag2 = value == Script.Fraktur;
			if (flag2)
			{
				result = "fraktur";
			}
			else
			{
				bool flag3 = value == Script.Monospace;
				if (flag3)
				{
					result = "monospace";
				}
				else
				{
					bool flag4 = value == Script.Roman;
					if (flag4)
					{
						result = "roman";
					}
					else
					{
						bool flag5 = value == Script.SansSerif;
						if (flag5)
						{
							result = "sans-serif";
						}
						else
						{
							bool flag6 = value == Script.Script;
							if (flag6)
							{
								result = "script";
							}
							else
							{
								result = string.Empty;
							}
						}
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// The numeric tokens are matched as text and never parsed as numbers. "1.5" gives OneAndHalf,
	/// but "1.50", "2.0" or " 1" fail every comparison and yield SpacingRule.None.
	/// </summary>
	internal static SpacingRule ParseSpacingRule(string value)
	{
		bool flag = value == "1";
		SpacingRule result;
		if (!flag)
		{
			bool flag2 = value == "1.5";
			if (!flag2)
			{
				bool flag3 = value == "2";
				if (!flag3)
				{
					bool flag4 = value == "exact";
					if (!flag4)
					{
						bool flag5 = value == "atLeast";
						if (flag5)
						{
							result = SpacingRule.Multiple;
						}
						else
						{
							result = SpacingRule.None;
						}
					}
					else
					{
						result = SpacingRule.Exactly;
					}
				}
				else
				{
					result = SpacingRule.Two;
				}
			}
			else
			{
				result = SpacingRule.OneAndHalf;
			}
		}
		else
		{
			result = SpacingRule.One;
		}
		return result;
	}

	/// <summary>
	/// Each of the five named members has a matching branch in ParseSpacingRule, so parsing this
	/// output returns the original member. Change a token on both sides together to keep that
	/// pairing.
	/// </summary>
	internal static string SpacingRuleToString(SpacingRule value)
	{
		bool flag = value == SpacingRule.One;
		string result;
		if (flag)
		{
			result = "1";
		}
		else
		{
			bool flag2 = value == SpacingRule.OneAndHalf;
			if (flag2)
			{
				result = "1.5";
			}
			else
			{
				bool flag3 = value == SpacingRule.Two;
				if (flag3)
				{
					result = "2";
				}
				else
				{
					bool flag4 = value == SpacingRule.Exactly;
					if (flag4)
					{
						result = "exact";
					}
					else
					{
						bool flag5 = value == SpacingRule.Multiple;
						if (flag5)
						{
							result = "atLeast";
						}
						else
						{
							result = string.Empty;
						}
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Accepts only "left", "center" and "right". Other alignment words, such as "both", yield
	/// HorizontalJustification.None.
	/// </summary>
	internal static HorizontalJustification ParseHorizontalJustification(string value)
	{
		bool flag = value == "left";
		HorizontalJustification result;
		if (!flag)
		{
			bool flag2 = value == "center";
			if (!flag2)
			{
				bool flag3 = value == "right";
				if (flag3)
				{
					result = HorizontalJustification.Right;
				}
				else
				{
					result = HorizontalJustification.None;
				}
			}
			else
			{
				result = HorizontalJustification.Center;
			}
		}
		else
		{
			result = HorizontalJustification.Left;
		}
		return result;
	}

	/// <summary>
	/// Reverse of ParseHorizontalJustification. A None value serializes as string.Empty rather than
	/// a token.
	/// </summary>
	internal static string HorizontalJustificationToString(HorizontalJustification value)
	{
		bool flag = value == HorizontalJustification.Left;
		string result;
		if (flag)
		{
			result = "left";
		}
		else
		{
			bool flag2 = value == HorizontalJustification.Center;
			if (flag2)
			{
				result = "center";
			}
			else
			{
				bool flag3 = value == HorizontalJustification.Right;
				if (flag3)
				{
					result = "right";
				}
				else
				{
					result = string.Empty;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// "center" is also accepted by ParseHorizontalJustification; which enum it becomes depends
	/// only on which method the caller picks.
	/// </summary>
	internal static VerticalJustification ParseVerticalJustification(string value)
	{
		bool flag = value == "top";
		VerticalJustification result;
		if (!flag)
		{
			bool flag2 = value == "center";
			if (!flag2)
			{
				bool flag3 = value == "bottom";
				if (flag3)
				{
					result = VerticalJustification.Bottom;
				}
				else
				{
					result = VerticalJustification.None;
				}
			}
			else
			{
				result = VerticalJustification.Center;
			}
		}
		else
		{
			result = VerticalJustification.Top;
		}
		return result;
	}

	/// <summary>
	/// Produces "top", "center" or "bottom" for the three named members, and an empty string for
	/// anything else.
	/// </summary>
	internal static string VerticalJustificationToString(VerticalJustification value)
	{
		bool flag = value == VerticalJustification.Top;
		string result;
		if (flag)
		{
			result = "top";
		}
		else
		{
			bool flag2 = value == VerticalJustification.Center;
			if (flag2)
			{
				result = "center";
			}
			else
			{
				bool flag3 = value == VerticalJustification.Bottom;
				if (flag3)
				{
					result = "bottom";
				}
				else
				{
					result = string.Empty;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Only two shape tokens are recognized. Any other string, including differently cased ones
	/// like "Centered", yields DelimiterShape.None.
	/// </summary>
	internal static DelimiterShape ParseDelimiterShape(string value)
	{
		bool flag = value == "centered";
		DelimiterShape result;
		if (!flag)
		{
			bool flag2 = value == "match";
			if (flag2)
			{
				result = DelimiterShape.Match;
			}
			else
			{
				result = DelimiterShape.None;
			}
		}
		else
		{
			result = DelimiterShape.Centered;
		}
		return result;
	}

	/// <summary>
	/// Mirror of ParseDelimiterShape. Centered and Match round-trip, and None becomes string.Empty.
	/// </summary>
	internal static string DelimiterShapeToString(DelimiterShape value)
	{
		bool flag = value == DelimiterShape.Centered;
		string result;
		if (flag)
		{
			result = "centered";
		}
		else
		{
			bool flag2 = value == DelimiterShape.Match;
			if (flag2)
			{
				result = "match";
			}
			else
			{
				result = string.Empty;
			}
		}
		return result;
	}

	/// <summary>
	/// "cs" maps to ComplexScript and "default" maps to HighAnsi. The token "default" is therefore
	/// a real hint value, distinct from the None returned for unmatched input.
	/// </summary>
	internal static FontTypeHint ParseFontTypeHint(string value)
	{
		bool flag = value == "cs";
		FontTypeHint result;
		if (!flag)
		{
			bool flag2 = value == "eastAsia";
			if (!flag2)
			{
				bool flag3 = value == "default";
				if (flag3)
				{
					result = FontTypeHint.HighAnsi;
				}
				else
				{
					result = FontTypeHint.None;
				}
			}
			else
			{
				result = FontTypeHint.EastAsia;
			}
		}
		else
		{
			result = FontTypeHint.ComplexScript;
		}
		return result;
	}

	/// <summary>
	/// HighAnsi is written as "default", which ParseFontTypeHint turns back into HighAnsi, so all
	/// three named hints round-trip.
	/// </summary>
	internal static string FontTypeHintToString(FontTypeHint value)
	{
		bool flag = value == FontTypeHint.ComplexScript;
		string result;
		if (flag)
		{
			result = "cs";
		}
		else
		{
			bool flag2 = value == FontTypeHint.EastAsia;
			if (flag2)
			{
				result = "eastAsia";
			}
			else
			{
				bool flag3 = value == FontTypeHint.HighAnsi;
				if (flag3)
				{
					result = "default";
				}
				else
				{
					result = string.Empty;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// The four emphasis tokens are written exactly as ParseEmphasisMarkType expects them,
	/// including the camel-cased "underDot". None and unlisted values give an empty string.
	/// </summary>
	internal static string EmphasisMarkTypeToString(EmphasisMarkType value)
	{
		bool flag = value == EmphasisMarkType.Dot;
		string result;
		if (flag)
		{
			result = "dot";
		}
		else
		{
			bool flag2 = value == EmphasisMarkType.Comma;
			if (flag2)
			{
				result = "comma";
			}
			else
			{
				bool flag3 = value == EmphasisMarkType.Circle;
				if (flag3)
				{
					result = "circle";
				}
				else
				{
					bool flag4 = value == EmphasisMarkType.UnderDot;
					if (flag4)
					{
						result = "underDot";
					}
					else
					{
						result = string.Empty;
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Checks "dot", "comma", "circle" and "underDot" in turn. "underdot" in lowercase does not
	/// match and gives EmphasisMarkType.None.
	/// </summary>
	internal static EmphasisMarkType ParseEmphasisMarkType(string value)
	{
		bool flag = value == "dot";
		EmphasisMarkType result;
		if (!flag)
		{
			bool flag2 = value == "comma";
			if (!flag2)
			{
				bool flag3 = value == "circle";
				if (!flag3)
				{
					bool flag4 = value == "underDot";
					if (flag4)
					{
						result = EmphasisMarkType.UnderDot;
					}
					else
					{
						result = EmphasisMarkType.None;
					}
				}
				else
				{
					result = EmphasisMarkType.Circle;
				}
			}
			else
			{
				result = EmphasisMarkType.Comma;
			}
		}
		else
		{
			result = EmphasisMarkType.Dot;
		}
		return result;
	}

	/// <summary>
	/// "autoText" gives AutoText and "text" gives LiteralText. Every other value, null included,
	/// gives InfoTextType.None.
	/// </summary>
	internal static InfoTextType ParseInfoTextType(string value)
	{
		bool flag = value == "autoText";
		InfoTextType result;
		if (!flag)
		{
			bool flag2 = value == "text";
			if (flag2)
			{
				result = InfoTextType.LiteralText;
			}
			else
			{
				result = InfoTextType.None;
			}
		}
		else
		{
			result = InfoTextType.AutoText;
		}
		return result;
	}

	/// <summary>
	/// LiteralText serializes as the plain token "text", which ParseInfoTextType maps back to
	/// LiteralText.
	/// </summary>
	internal static string InfoTextTypeToString(InfoTextType value)
	{
		bool flag = value == InfoTextType.AutoText;
		string result;
		if (flag)
		{
			result = "autoText";
		}
		else
		{
			bool flag2 = value == InfoTextType.LiteralText;
			if (flag2)
			{
				result = "text";
			}
			else
			{
				result = string.Empty;
			}
		}
		return result;
	}

	/// <summary>
	/// "default" maps to DocumentGridType.Default, which is a separate member from the None used
	/// for unmatched input. For example, "default" gives Default, while "" gives None.
	/// </summary>
	internal static DocumentGridType ParseDocumentGridType(string value)
	{
		bool flag = value == "default";
		DocumentGridType result;
		if (!flag)
		{
			bool flag2 = value == "lines";
			if (!flag2)
			{
				bool flag3 = value == "linesAndChars";
				if (!flag3)
				{
					bool flag4 = value == "snapToChars";
					if (flag4)
					{
						result = DocumentGridType.Character;
					}
					else
					{
						result = DocumentGridType.None;
					}
				}
				else
				{
					result = DocumentGridType.LineAndCharacter;
				}
			}
			else
			{
				result = DocumentGridType.Line;
			}
		}
		else
		{
			result = DocumentGridType.Default;
		}
		return result;
	}

	/// <summary>
	/// Default is written as "default" and Character as "snapToChars". Only None and unlisted
	/// values produce an empty string, so the four named grid types survive a round trip through
	/// ParseDocumentGridType.
	/// </summary>
	internal static string DocumentGridTypeToString(DocumentGridType value)
	{
		bool flag = value == DocumentGridType.Default;
		string result;
		if (flag)
		{
			result = "default";
		}
		else
		{
			bool flag2 = value == DocumentGridType.Line;
			if (flag2)
			{
				result = "lines";
			}
			else
			{
				bool flag3 = value == DocumentGridType.LineAndCharacter;
				if (flag3)
				{
					result = "linesAndChars";
				}
				else
				{
					bool flag4 = value == DocumentGridType.Character;
					if (flag4)
					{
						result = "snapToChars";
					}
					else
					{
						result = string.Empty;
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// The tokens here do not simply repeat the member names. Each branch is paired with a branch
	/// in ParseTextEffect, so a token changed on one side without the other stops that member from
	/// round-tripping.
	/// </summary>
	internal static string TextEffectToString(TextEffect value)
	{
		bool flag = value == TextEffect.BlackDashedLine;
		string result;
		if (flag)
		{
			result = "blackDashed";
		}
		else
		{
			bool flag2 = value == TextEffect.Lights;
			if (flag2)
			{
				result = "lights";
			}
			else
			{
				bool flag3 = value == TextEffect.BlinkingBackground;
				if (flag3)
				{
					result = "blinkBackground";
				}
				else
				{
					bool flag4 = value == TextEffect.MarchingRedAnts;
					if (flag4)
					{
						result = "antsRed";
					}
					else
					{
						bool flag5 = value == TextEffect.Shimmer;
						if (flag5)
						{
							result = "sparkle";
						}
						else
						{
							bool flag6 = value == TextEffect.SparklingLights;
							if (flag6)
							{
								result = "shimmer";
							}
							else
							{
								result = string.Empty;
							}
						}
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Six animated-text tokens are tested in order, and anything else yields TextEffect.None. Keep
	/// the branches consistent with TextEffectToString.
	/// </summary>
	internal static TextEffect ParseTextEffect(string value)
	{
		bool flag = value == "blackDashed";
		TextEffect result;
		if (!flag)
		{
			bool flag2 = value == "lights";
			if (!flag2)
			{
				bool flag3 = value == "blinkBackground";
				if (!flag3)
				{
					bool flag4 = value == "antsRed";
					if (!flag4)
					{
						bool flag5 = value == "sparkle";
						if (!flag5)
						{
							bool flag6 = value == "shimmer";
							if (flag6)
							{
								result = TextEffect.SparklingLights;
							}
							else
							{
								result = TextEffect.None;
							}
						}
						else
						{
							result = TextEffect.Shimmer;
						}
					}
					else
					{
						result = TextEffect.MarchingRedAnts;
					}
				}
				else
				{
					result = TextEffect.BlinkingBackground;
				}
			}
			else
			{
				result = TextEffect.Lights;
			}
		}
		else
		{
			result = TextEffect.BlackDashedLine;
		}
		return result;
	}

	/// <summary>
	/// Writes one lowercase word per bracket kind. None and unlisted values give string.Empty,
	/// which CombineBrackets parsing turns back into None.
	/// </summary>
	internal static string CombineBracketsToString(CombineBrackets value)
	{
		bool flag = value == CombineBrackets.Angle;
		string result;
		if (flag)
		{
			result = "angle";
		}
		else
		{
			bool flag2 = value == CombineBrackets.Curly;
			if (flag2)
			{
				result = "curly";
			}
			else
			{
				bool flag3 = value == CombineBrackets.Round;
				if (flag3)
				{
					result = "round";
				}
				else
				{
					bool flag4 = value == CombineBrackets.Square;
					if (flag4)
					{
						result = "square";
					}
					else
					{
						result = string.Empty;
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Accepts "angle", "curly", "round" and "square" exactly. For example, "Square" fails the
	/// case-sensitive test and yields CombineBrackets.None.
	/// </summary>
	internal static CombineBrackets ParseCombineBrackets(string value)
	{
		bool flag = value == "angle";
		CombineBrackets result;
		if (!flag)
		{
			bool flag2 = value == "curly";
			if (!flag2)
			{
				bool flag3 = value == "round";
				if (!flag3)
				{
					bool flag4 = value == "square";
					if (flag4)
					{
						result = CombineBrackets.Square;
					}
					else
					{
						result = CombineBrackets.None;
					}
				}
				else
				{
					result = CombineBrackets.Round;
				}
			}
			else
			{
				result = CombineBrackets.Curly;
			}
		}
		else
		{
			result = CombineBrackets.Angle;
		}
		return result;
	}
}
