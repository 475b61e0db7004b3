/*
 * Converts between the library's enum values and the short lower-camel-case tokens used as text,
 * in two directions and for two different types. ToString turns PresetColorValue values into color
 * tokens, and ToTextAutoNumberScheme turns number-scheme tokens into TextAutoNumberScheme values.
 * Both methods are static switches that keep no state, so they can be called in any order. Neither
 * throws on unrecognised input: the color writer falls back to the token "none" and the scheme
 * reader falls back to TextAutoNumberScheme.None, so callers must treat those results as "no
 * match" rather than expect an error.
 */
using System.Security;
using System.Security.Permissions;

namespace Independentsoft.Office.Drawing
{
    internal partial class StringHelper
    {        
        /// <summary>
        /// Turns a preset color into the token written out for it. Each listed case returns a fixed
        /// literal, so the result does not depend on culture or on the enum's numeric values. A
        /// member added to PresetColorValue without a case here is written as "none" rather than
        /// failing at compile time.
        /// </summary>
        internal static string ToString(PresetColorValue value)
        {
            // The switch is over enum constants, so matching is by value. Two enum members sharing
            // one underlying number could not both be listed here, because C# rejects duplicate
            // case labels.
            switch (value)
            {
                // Tokens are the enum member name with its first letter lowered, e.g. AliceBlue
                // becomes "aliceBlue". The Dark, Light and Medium families further down are the
                // exceptions, where the first word of the token is shortened.
                case PresetColorValue.AliceBlue:                    
                    return "aliceBlue";

                case PresetColorValue.AntiqueWhite:                     
                    return "antiqueWhite";

                // Aqua and Cyan, and likewise Fuchsia and Magenta, are distinct members here, each
                // written with its own token; the method does not fold one name onto the other.
                case PresetColorValue.Aqua:                    
                    return "aqua";

                case PresetColorValue.Aquamarine:                
                    return "aquamarine";

                case PresetColorValue.Azure:                
                    return "azure";

                case PresetColorValue.Beige:                
                    return "beige";

                case PresetColorValue.Bisque:                
                    return "bisque";

                case PresetColorValue.Black:                
                    return "black";

                case PresetColorValue.BlanchedAlmond:                
                    return "blanchedAlmond";

                case PresetColorValue.Blue:                
                    return "blue";

                case PresetColorValue.BlueViolet:                
                    return "blueViolet";

                case PresetColorValue.Brown:                
                    return "brown";

                case PresetColorValue.BurlyWood:                
                    return "burlyWood";

                case PresetColorValue.CadetBlue:                
                    return "cadetBlue";

                case PresetColorValue.Chartreuse:                
                    return "chartreuse";

                case PresetColorValue.Chocolate:                
                    return "chocolate";

                case PresetColorValue.Coral:                
                    return "coral";

                case PresetColorValue.CornflowerBlue:                
                    return "cornflowerBlue";

                case PresetColorValue.Cornsilk:                
                    return "cornsilk";

                case PresetColorValue.Crimson:                                
                    return "crimson";

                case PresetColorValue.Cyan:                 
                    return "cyan";

                case PresetColorValue.DeepPink:                
                    return "deepPink";

                case PresetColorValue.DeepSkyBlue:                
                    return "deepSkyBlue";

                // DimGray keeps its full word "dim"; only members whose names start with Dark take
                // the "dk" prefix.
                case PresetColorValue.DimGray:                
                    return "dimGray";

                // Every member whose name starts with Dark is written with "dk" instead of "dark",
                // e.g. DarkBlue → "dkBlue" and DarkSlateGray → "dkSlateGray". Code that compares
                // against these tokens must expect the short form, since "darkBlue" appears
                // nowhere in this table.
                case PresetColorValue.DarkBlue:                
                    return "dkBlue";

                case PresetColorValue.DarkCyan:                
                    return "dkCyan";

                case PresetColorValue.DarkGoldenrod:                
                    return "dkGoldenrod";

                case PresetColorValue.DarkGray:
                    return "dkGray";

                case PresetColorValue.DarkGreen:                
                    return "dkGreen";

                case PresetColorValue.DarkKhaki:                
                    return "dkKhaki";

                case PresetColorValue.DarkMagenta:                
                    return "dkMagenta";

                case PresetColorValue.DarkOliveGreen:                
                    return "dkOliveGreen";

                case PresetColorValue.DarkOrange:                
                    return "dkOrange";

                case PresetColorValue.DarkOrchid:                
                    return "dkOrchid";

                case PresetColorValue.DarkRed:                
                    return "dkRed";

                case PresetColorValue.DarkSalmon:                
                    return "dkSalmon";

                case PresetColorValue.DarkSeaGreen:                
                    return "dkSeaGreen";

                case PresetColorValue.DarkSlateBlue:                
                    return "dkSlateBlue";

                case PresetColorValue.DarkSlateGray:                
                    return "dkSlateGray";

                case PresetColorValue.DarkTurquoise:                
                    return "dkTurquoise";

                case PresetColorValue.DarkViolet:                
                    return "dkViolet";

                case PresetColorValue.DodgerBlue:                
                    return "dodgerBlue";

                case PresetColorValue.Firebrick:                
                    return "firebrick";

                case PresetColorValue.FloralWhite:                
                    return "floralWhite";

                case PresetColorValue.ForestGreen:                
                    return "forestGreen";

                case PresetColorValue.Fuchsia:                
                    return "fuchsia";

                case PresetColorValue.Gainsboro:                
                    return "gainsboro";

                case PresetColorValue.GhostWhite:                
                    return "ghostWhite";

                case PresetColorValue.Gold:                
                    return "gold";

                case PresetColorValue.Goldenrod:                
                    return "goldenrod";

                // Gray is spelled with an "a" in every token of this table, including "dimGray",
                // "dkGray", "ltGray" and "slateGray", so this method never produces a token
                // spelled "grey".
                case PresetColorValue.Gray:                
                    return "gray";

                case PresetColorValue.Green:                
                    return "green";

                case PresetColorValue.GreenYellow:                
                    return "greenYellow";

                case PresetColorValue.Honeydew:                
                    return "honeydew";

                case PresetColorValue.HotPink:                
                    return "hotPink";

                case PresetColorValue.IndianRed:                
                    return "indianRed";

                case PresetColorValue.Indigo:                
                    return "indigo";

                case PresetColorValue.Ivory:                
                    return "ivory";

                case PresetColorValue.Khaki:                                
                    return "khaki";

                case PresetColorValue.Lavender:                
                    return "lavender";

                case PresetColorValue.LavenderBlush:                
                    return "lavenderBlush";

                case PresetColorValue.LawnGreen:                
                    return "lawnGreen";

                case PresetColorValue.LemonChiffon:                
                    return "lemonChiffon";

                case PresetColorValue.Lime:                
                    return "lime";

                case PresetColorValue.LimeGreen:                
                    return "limeGreen";

                case PresetColorValue.Linen:                
                    return "linen";

                // Light members likewise shorten to "lt": LightBlue → "ltBlue" and
                // LightGoldenrodYellow → "ltGoldenrodYellow". Only the first word is shortened;
                // the rest of the name keeps its casing.
                case PresetColorValue.LightBlue:                
                    return "ltBlue";

                case PresetColorValue.LightCoral:                
                    return "ltCoral";

                case PresetColorValue.LightCyan:                
                    return "ltCyan";

                case PresetColorValue.LightGoldenrodYellow:                
                    return "ltGoldenrodYellow";

                case PresetColorValue.LightGray:                
                    return "ltGray";

                case PresetColorValue.LightGreen:                
                    return "ltGreen";

                case PresetColorValue.LightPink:                
                    return "ltPink";

                case PresetColorValue.LightSalmon:                
                    return "ltSalmon";

                case PresetColorValue.LightSeaGreen:                
                    return "ltSeaGreen";

                case PresetColorValue.LightSkyBlue:                
                    return "ltSkyBlue";

                case PresetColorValue.LightSlateGray:                
                    return "ltSlateGray";

                case PresetColorValue.LightSteelBlue:                
                    return "ltSteelBlue";

                case PresetColorValue.LightYellow:                
                    return "ltYellow";

                case PresetColorValue.Magenta:                
                    return "magenta";

                case PresetColorValue.Maroon:                
                    return "maroon";

                // Medium members are written with "med", e.g. MediumVioletRed → "medVioletRed".
                // Names that only begin with a similar word, such as MidnightBlue or MintCream
                // just below, keep their full spelling.
                case PresetColorValue.MediumAquamarine:                
                    return "medAquamarine";

                case PresetColorValue.MediumBlue:                
                    return "medBlue";

                case PresetColorValue.MediumOrchid:                
                    return "medOrchid";

                case PresetColorValue.MediumPurple:                
                    return "medPurple";

                case PresetColorValue.MediumSeaGreen:                
                    return "medSeaGreen";

                case PresetColorValue.MediumSlateBlue:                
                    return "medSlateBlue";

                case PresetColorValue.MediumSpringGreen:                
                    return "medSpringGreen";

                case PresetColorValue.MediumTurquoise:                
                    return "medTurquoise";

                case PresetColorValue.MediumVioletRed:                
                    return "medVioletRed";

                case PresetColorValue.MidnightBlue:                
                    return "midnightBlue";

                case PresetColorValue.MintCream:                
                    return "mintCream";

                case PresetColorValue.MistyRose:                
                    return "mistyRose";

                case PresetColorValue.Moccasin:                
                    return "moccasin";

                case PresetColorValue.NavajoWhite:                
                    return "navajoWhite";

                case PresetColorValue.Navy:                
                    return "navy";

                case PresetColorValue.OldLace:                
                    return "oldLace";

                case PresetColorValue.Olive:                
                    return "olive";

                case PresetColorValue.OliveDrab:                
                    return "oliveDrab";

                case PresetColorValue.Orange:                
                    return "orange";

                case PresetColorValue.OrangeRed:                
                    return "orangeRed";

                case PresetColorValue.Orchid:                
                    return "orchid";

                // Pale members are not abbreviated: PaleGoldenrod stays "paleGoldenrod". The
                // prefix shortening applies to Dark, Light and Medium only.
                case PresetColorValue.PaleGoldenrod:                
                    return "paleGoldenrod";

                case PresetColorValue.PaleGreen:                
                    return "paleGreen";

                case PresetColorValue.PaleTurquoise:                
                    return "paleTurquoise";

                case PresetColorValue.PaleVioletRed:                
                    return "paleVioletRed";

                case PresetColorValue.PapayaWhip:                
                    return "papayaWhip";

                case PresetColorValue.PeachPuff:                
                    return "peachPuff";

                case PresetColorValue.Peru:                
                    return "peru";

                case PresetColorValue.Pink:                
                    return "pink";

                case PresetColorValue.Plum:                
                    return "plum";

                case PresetColorValue.PowderBlue:                
                    return "powderBlue";

                case PresetColorValue.Purple:                
                    return "purple";

                case PresetColorValue.Red:                
                    return "red";

                case PresetColorValue.RosyBrown:                
                    return "rosyBrown";

                case PresetColorValue.RoyalBlue:                
                    return "royalBlue";

                case PresetColorValue.SaddleBrown:                
                    return "saddleBrown";

                case PresetColorValue.Salmon:                
                    return "salmon";

                case PresetColorValue.SandyBrown:                
                    return "sandyBrown";

                case PresetColorValue.SeaGreen:                
                    return "seaGreen";

                case PresetColorValue.SeaShell:                
                    return "seaShell";

                case PresetColorValue.Sienna:                
                    return "sienna";

                case PresetColorValue.Silver:                
                    return "silver";

                case PresetColorValue.SkyBlue:                
                    return "skyBlue";

                case PresetColorValue.SlateBlue:                
                    return "slateBlue";

                case PresetColorValue.SlateGray:                
                    return "slateGray";

                case PresetColorValue.Snow:                
                    return "snow";

                case PresetColorValue.SpringGreen:                
                    return "springGreen";

                case PresetColorValue.SteelBlue:                
                    return "steelBlue";

                case PresetColorValue.Tan:                
                    return "tan";

                case PresetColorValue.Teal:                
                    return "teal";

                case PresetColorValue.Thistle:                
                    return "thistle";

                case PresetColorValue.Tomato:                
                    return "tomato";

                case PresetColorValue.Turquoise:                
                    return "turquoise";

                case PresetColorValue.Violet:                
                    return "violet";

                case PresetColorValue.Wheat:                
                    return "wheat";

                case PresetColorValue.White:                
                    return "white";

                case PresetColorValue.WhiteSmoke:                
                    return "whiteSmoke";

                case PresetColorValue.Yellow:                
                    return "yellow";

                case PresetColorValue.YellowGreen:                
                    return "yellowGreen";

                // Reached by any value without a case above, including a number cast to
                // PresetColorValue that matches no listed member. The literal "none" is returned
                // instead of throwing, so callers always receive a string and must check for
                // "none" themselves if an unknown input matters.
                default:
                    return "none";                    
            }
        }

        /// <summary>
        /// Parses an auto-number scheme token into TextAutoNumberScheme. It is not the inverse of
        /// ToString above, which handles a different type. Each string case maps to exactly one
        /// member, and anything else, including null or an empty string, yields
        /// TextAutoNumberScheme.None. A C# switch on a null string goes to the default branch, so
        /// no null check is needed before the call.
        /// </summary>
        internal static TextAutoNumberScheme ToTextAutoNumberScheme(string value)
        {
            // String cases compare ordinally and are case-sensitive. "AlphaLcPeriod", or
            // "alphaLcPeriod" with a leading space, does not match and falls through to None, so
            // callers must pass the token exactly as read.
            switch (value)
            {
                // Tokens combine a numeral family with a punctuation style. "Lc" becomes LowCase,
                // "Uc" becomes UpperCase, "ParenBoth" becomes BothParentheses, "ParenR" becomes
                // RightParenthesis and "Period" stays Period. For example, "alphaLcParenR" →
                // AlphaLowCaseRightParenthesis.
                case "alphaLcParenBoth":
                    return TextAutoNumberScheme.AlphaLowCaseBothParentheses;

                case "alphaLcParenR":
                    return TextAutoNumberScheme.AlphaLowCaseRightParenthesis;

                case "alphaLcPeriod":
                    return TextAutoNumberScheme.AlphaLowCasePeriod;

                case "alphaUcParenBoth":
                    return TextAutoNumberScheme.AlphaUpperCaseBothParentheses;

                case "alphaUcParenR":
                    return TextAutoNumberScheme.AlphaUpperCaseRightParenthesis;

                case "alphaUcPeriod":
                    return TextAutoNumberScheme.AlphaUpperCasePeriod;

                // In arabic1Minus and arabic2Minus the digit is carried unchanged into
                // Arabic1Minus and Arabic2Minus. It is part of the name and is not a number the
                // method uses.
                case "arabic1Minus":
                    return TextAutoNumberScheme.Arabic1Minus;

                case "arabic2Minus":
                    return TextAutoNumberScheme.Arabic2Minus;

                // "Db" in a token becomes DoubleByte in the enum name, e.g. "arabicDbPeriod" →
                // ArabicDoubleBytePeriod and "circleNumDbPlain" → CircleDoubleBytePlain. "Plain"
                // maps to a member ending in Plain, with no punctuation word.
                case "arabicDbPeriod":
                    return TextAutoNumberScheme.ArabicDoubleBytePeriod;

                case "arabicDbPlain":
                    return TextAutoNumberScheme.ArabicDoubleBytePlain;

                case "arabicParenBoth":
                    return TextAutoNumberScheme.ArabicBothParentheses;

                case "arabicParenR":
                    return TextAutoNumberScheme.ArabicRightParenthesis;

                case "arabicPeriod":
                    return TextAutoNumberScheme.ArabicPeriod;

                case "arabicPlain":
                    return TextAutoNumberScheme.ArabicPlain;

                case "circleNumDbPlain":
                    return TextAutoNumberScheme.CircleDoubleBytePlain;

                // "Wd" becomes Wingdings, giving CircleWingdingsBlackPlain and
                // CircleWingdingsWhitePlain. The "Num" in the circle tokens has no counterpart in
                // these enum names.
                case "circleNumWdBlackPlain":
                    return TextAutoNumberScheme.CircleWingdingsBlackPlain;

                case "circleNumWdWhitePlain":
                    return TextAutoNumberScheme.CircleWingdingsWhitePlain;

                // The ea1 tokens carry a language code after the prefix: "Chs" maps to
                // SimplifiedChinese and "Cht" to TraditionalChinese. The ea1 prefix itself is
                // dropped from the enum name.
                case "ea1ChsPeriod":
                    return TextAutoNumberScheme.SimplifiedChinesePeriod;

                case "ea1ChsPlain":
                    return TextAutoNumberScheme.SimplifiedChinesePlain;

                case "ea1ChtPeriod":
                    return TextAutoNumberScheme.TraditionalChinesePeriod;

                case "ea1ChtPlain":
                    return TextAutoNumberScheme.TraditionalChinesePlain;

                // "ea1JpnChsDbPeriod" maps to JapaneseDoubleBytePeriod even though the token also
                // contains "Chs". That segment is not carried into the member name, so this case
                // does not follow the pattern of the neighbouring ea1 cases and has to stay
                // spelled out.
                case "ea1JpnChsDbPeriod":
                    return TextAutoNumberScheme.JapaneseDoubleBytePeriod;

                case "ea1JpnKorPeriod":
                    return TextAutoNumberScheme.JapaneseKoreanPeriod;

                case "ea1JpnKorPlain":
                    return TextAutoNumberScheme.JapaneseKoreanPlain;

                // hebrew2Minus is the only Hebrew token in this switch, so any other Hebrew-style
                // token ends in None.
                case "hebrew2Minus":
                    return TextAutoNumberScheme.Hebrew2Minus;

                // "hindiAlpha1Period" and "hindiAlphaPeriod" are separate cases. The digit is
                // matched literally, so each token must appear exactly as written to select its
                // member.
                case "hindiAlpha1Period":
                    return TextAutoNumberScheme.HindiAlpha1Period;

                case "hindiAlphaPeriod":
                    return TextAutoNumberScheme.HindiAlphaPeriod;

                // "Num" becomes Numerical for both Hindi and Thai, e.g. "hindiNumParenR" →
                // HindiNumericalRightParenthesis and "thaiNumPeriod" → ThaiNumericalPeriod.
                case "hindiNumParenR":
                    return TextAutoNumberScheme.HindiNumericalRightParenthesis;

                case "hindiNumPeriod":
                    return TextAutoNumberScheme.HindiNumericalPeriod;

                // Roman tokens follow the same Lc/Uc and punctuation pattern as the alpha tokens,
                // e.g. "romanUcParenBoth" → RomanUpperCaseBothParentheses. No roman token ends in
                // Plain.
                case "romanLcParenBoth":
                    return TextAutoNumberScheme.RomanLowCaseBothParentheses;

                case "romanLcParenR":
                    return TextAutoNumberScheme.RomanLowCaseRightParenthesis;

                case "romanLcPeriod":
                    return TextAutoNumberScheme.RomanLowCasePeriod;

                case "romanUcParenBoth":
                    return TextAutoNumberScheme.RomanUpperCaseBothParentheses;

                case "romanUcParenR":
                    return TextAutoNumberScheme.RomanUpperCaseRightParenthesis;

                case "romanUcPeriod":
                    return TextAutoNumberScheme.RomanUpperCasePeriod;

                // Thai alphabetic tokens keep "Alpha" unchanged, so "thaiAlphaPeriod" →
                // ThaiAlphaPeriod, while the Thai numeric tokens below expand "Num".
                case "thaiAlphaParenBoth":
                    return TextAutoNumberScheme.ThaiAlphaBothParentheses;

                case "thaiAlphaParenR":
                    return TextAutoNumberScheme.ThaiAlphaRightParenthesis;

                case "thaiAlphaPeriod":
                    return TextAutoNumberScheme.ThaiAlphaPeriod;

                case "thaiNumParenBoth":
                    return TextAutoNumberScheme.ThaiNumericalBothParentheses;

                case "thaiNumParenR":
                    return TextAutoNumberScheme.ThaiNumericalRightParenthesis;

                case "thaiNumPeriod":
                    return TextAutoNumberScheme.ThaiNumericalPeriod;

                // Any token not listed above, for example "romanLcPlain" or "arabicPeriodX",
                // returns None. None is therefore returned both for null and for unknown text, and
                // the return value alone does not tell them apart.
                default:
                    return TextAutoNumberScheme.None;
            }
        }
    }
}
