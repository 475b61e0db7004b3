/*
 * Turns inline CSS style text into Word run formatting, and writes the document out as a file, a
 * caller's stream, a new stream or a byte array. ParseInlineCss splits a style string with
 * ParseStyleProperties and records the properties it recognises in an InlineCss, converting font
 * sizes at once through ConvertFontSize. Convert then copies that InlineCss onto a Run, resolving
 * colours through ConvertTextColor, which accepts hex, rgb()/rgba() or named colours. Background
 * colours are further reduced by ConvertHighlightColor to one of a few fixed highlight colours.
 * Every save path hands its stream to Zip, so the Save overloads, GetStream and GetBytes differ
 * only in where the bytes go and who disposes the stream.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents a Word document.
    /// </summary>
    public partial class WordDocument : OfficeDocument
    {
        /// <summary>
        /// Applies an InlineCss that ParseInlineCss has filled onto a run. Each property is set
        /// only when the CSS supplied it, so whatever the run already had stays for everything
        /// else, and no flag here ever turns a setting off.
        /// </summary>
        private void Convert(Run run, InlineCss inlineCss)
        {
            if (inlineCss.Bold)
            {
                run.Bold = ExtendedBoolean.True;
            }

            if (inlineCss.Underline)
            {
                // Any CSS underline becomes a single underline, since InlineCss only records that
                // one was asked for, not its style.
                run.Underline = new Underline(UnderlinePattern.Single);
            }

            if (inlineCss.Strikethrough)
            {
                run.SingleStrikethrough = ExtendedBoolean.True;
            }

            // The colour string is kept raw by ParseInlineCss and resolved only here, so an
            // unrecognised value such as "currentcolor" gives null and the run's colour is left
            // alone.
            if (!string.IsNullOrEmpty(inlineCss.Color))
            {
                string textColor = ConvertTextColor(inlineCss.Color);

                if (!string.IsNullOrEmpty(textColor))
                {
                    run.Color = new RunContentColor(textColor);
                }
            }

            // The background goes through the same parser as text colour, so "yellow", "#ff0" and
            // "rgb(255,255,0)" all reach ConvertHighlightColor as "FFFF00".
            if (!string.IsNullOrEmpty(inlineCss.BackgroundColor))
            {
                string backgroundColor = ConvertTextColor(inlineCss.BackgroundColor);

                if (!string.IsNullOrEmpty(backgroundColor))
                {
                    // This is assigned whenever a hex value was found, so a background that
                    // matches no highlight band writes HighlightColor.None onto the run.
                    run.HighlightColor = ConvertHighlightColor(backgroundColor);
                }
            }

            if (!string.IsNullOrEmpty(inlineCss.FontName))
            {
                // Only quote characters at the two ends are stripped, so "'Times New Roman'"
                // becomes Times New Roman, while a font list such as "Arial, sans-serif" is stored
                // whole as one name.
                run.AsciiFont = inlineCss.FontName.Trim(new char[] { '\'', '"' });
            }

            // FontSize is already in the unit ConvertFontSize produces, and 0 means the size was
            // missing or did not parse, so the run keeps its size.
            if (inlineCss.FontSize > 0)
            {
                run.FontSize = inlineCss.FontSize;
            }

            if (inlineCss.Italic)
            {
                run.Italic = ExtendedBoolean.True;
            }

            // ParseInlineCss lowercases vertical-align, so "SUPER" also matches here; any other
            // value, such as "middle", leaves the alignment unchanged.
            if (inlineCss.VerticalAlign == "super")
            {
                run.VerticalAlignment = VerticalAlignment.Superscript;
            }
            else if (inlineCss.VerticalAlign == "sub")
            {
                run.VerticalAlignment = VerticalAlignment.Subscript;
            }
        }

        /// <summary>
        /// Fills the given InlineCss from a style attribute value. Properties it does not list are
        /// ignored, and flags are only ever set to true, so one InlineCss can gather declarations
        /// from several calls.
        /// </summary>
        private void ParseInlineCss(string style, InlineCss inlineCss)
        {
            // The dictionary already holds one entry per exact key, with later duplicates in the
            // string replacing earlier ones.
            using (Dictionary<string, string>.Enumerator enumerator = ParseStyleProperties(style).GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<string, string> keyValue = enumerator.Current;

                    // Property names are matched in lower case, so "Font-Weight" and "font-weight"
                    // are treated alike; values are compared as written except for vertical-align.
                    string propertyName = keyValue.Key.ToLower();
                    string propertyValue = keyValue.Value;

                    switch (propertyName)
                    {
                        case "font-weight":
                            {
                                // Only the keywords "bold" and "bolder" and numeric weights are
                                // recognised; "normal" or "lighter" leave Bold as it was rather
                                // than clearing it.
                                if (propertyValue == "bold")
                                {
                                    inlineCss.Bold = true;
                                }
                                else if (propertyValue == "bolder")
                                {
                                    inlineCss.Bold = true;
                                }
                                else
                                {
                                    int fontWeightNumber;

                                    if (int.TryParse(propertyValue, out fontWeightNumber))
                                    {
                                        // CSS numeric weights of 600 and above count as bold, so
                                        // "700" sets Bold and "500" does not. A non-number such as
                                        // "600px" fails to parse and is ignored.
                                        if (fontWeightNumber >= 600)
                                        {
                                            inlineCss.Bold = true;
                                        }
                                    }
                                }
                                break;
                            }
                        case "font-style":
                            {
                                if (propertyValue == "italic")
                                {
                                    inlineCss.Italic = true;
                                }
                                break;
                            }
                        case "text-decoration":
                            {
                                // Substring checks let one declaration such as "underline
                                // line-through" set both flags at once.
                                if (propertyValue.Contains("underline"))
                                {
                                    inlineCss.Underline = true;
                                }

                                if (propertyValue.Contains("line-through"))
                                {
                                    inlineCss.Strikethrough = true;
                                }
                                break;
                            }
                        case "color":
                            {
                                // Stored unconverted; Convert resolves it later through
                                // ConvertTextColor.
                                inlineCss.Color = propertyValue;
                                break;
                            }
                        case "background-color":
                            {
                                inlineCss.BackgroundColor = propertyValue;
                                break;
                            }
                        case "font-family":
                            {
                                inlineCss.FontName = propertyValue;
                                break;
                            }
                        case "font-size":
                            {
                                // The size is converted here rather than in Convert, so InlineCss
                                // holds a number and 0 stands for a size that was absent or could
                                // not be read.
                                inlineCss.FontSize = ConvertFontSize(propertyValue);
                                break;
                            }
                        case "vertical-align":
                            {
                                // Lowercased so the exact "super" and "sub" checks in Convert
                                // accept any casing.
                                inlineCss.VerticalAlign = propertyValue.ToLower();
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Splits a CSS declaration list such as "color: red; font-size: 12pt" into name/value
        /// pairs, trimming both sides. Returns an empty dictionary for null or empty input, never
        /// null.
        /// </summary>
        private Dictionary<string, string> ParseStyleProperties(string style)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();

            if (string.IsNullOrEmpty(style))
            {
                return dictionary;
            }

            // Splitting on every ';' means a semicolon inside a quoted value would cut that
            // declaration in two.
            string[] arrayPairs = style.Split(';');

            foreach (string pair in arrayPairs)
            {
                // Skips the empty piece left by a trailing ';' and pieces that are only
                // whitespace.
                if (string.IsNullOrWhiteSpace(pair))
                {
                    continue;
                }

                int index = pair.IndexOf(':');
                // A piece with no colon, or one starting with a colon such as ":red", has no
                // property name and is skipped.
                if (index <= 0)
                {
                    continue;
                }

                // Only the first colon separates name from value, so "background: url(a:b)" keeps
                // "url(a:b)" as the whole value.
                string key = pair.Substring(0, index).Trim();
                string value = pair.Substring(index + 1).Trim();

                // The indexer overwrites rather than throwing, so with "color:red;color:blue" the
                // later "blue" wins. Keys keep their casing here, so "Color" and "color" are
                // separate entries.
                dictionary[key] = value;
            }

            return dictionary;
        }

        /// <summary>
        /// Turns a CSS colour into six uppercase hex digits without '#', or null when the form is
        /// not recognised. Input is trimmed and lowercased first, so "  #AbC " and "#abc" give the
        /// same result.
        /// </summary>
        private string ConvertTextColor(string color)
        {
            if (string.IsNullOrEmpty(color))
            {
                return null;
            }

            string text = color.Trim().ToLower();

            if (text.StartsWith("#"))
            {
                text = text.Substring(1);

                // Six digits are returned as given after uppercasing; they are not checked to be
                // hex here.
                if (text.Length == 6)
                {
                    return text.ToUpper();
                }

                // A three-digit short form has each digit doubled, so "#f0a" becomes "FF00AA". Any
                // other length, such as the eight-digit "#ff000080", falls through to the final
                // return null.
                if (text.Length == 3)
                {
                    return string.Format("{0}{0}{1}{1}{2}{2}", text[0], text[1], text[2]).ToUpper();
                }
            }
            else if (text.StartsWith("rgb(") || text.StartsWith("rgba("))
            {
                // The numbers are read between the first '(' and the first ')'; when ')' is
                // missing, IndexOf gives -1 and the end > start check rejects the value.
                int start = text.IndexOf('(');
                int end = text.IndexOf(')');

                if (end > start)
                {
                    // Each part is trimmed before parsing, so spaces after the commas do no harm.
                    string[] parts = text.Substring(start + 1, end - start - 1).Split(',');

                    // Parts after the third are ignored, so the alpha in "rgba(255, 0, 0, 0.5)" is
                    // dropped and the result is "FF0000".
                    if (parts.Length >= 3)
                    {
                        // A percentage or decimal component such as "50%" or "12.5" fails to
                        // parse and returns null. Values are
                        // not clamped, so 300 is formatted as "12C" and the result is longer than
                        // six digits.
                        int r, g, b;
                        if (!int.TryParse(parts[0].Trim(), out r) || !int.TryParse(parts[1].Trim(), out g) || !int.TryParse(parts[2].Trim(), out b))
                        {
                            return null;
                        }

                        // X2 writes each channel as two uppercase hex digits, so rgb(255, 128, 0)
                        // becomes "FF8000".
                        return string.Format("{0:X2}{1:X2}{2:X2}", r, g, b);
                    }
                }
            }
            else
            {
                // Anything that is neither hex nor rgb() is tried as a colour keyword; the text is
                // already lowercased, so "Red" matches too.
                return ConvertNamedColorsToHexCode(text);
            }

            // Reached by a hex value of the wrong length or an rgb() form that fails the checks
            // above.
            return null;
        }

        /// <summary>
        /// Looks up a CSS colour keyword and returns its six-digit uppercase hex value, or null for
        /// an unknown name. Matching is exact and case-sensitive, so callers must lowercase and
        /// trim first, as ConvertTextColor does.
        /// </summary>
        private string ConvertNamedColorsToHexCode(string text)
        {
            // Aliases give the same value, for example aqua and cyan, fuchsia and magenta, and
            // both the gray and grey spellings.
            switch (text)
            {
                case "aliceblue":
                    {
                        return "F0F8FF";
                    }
                case "antiquewhite":
                    {
                        return "FAEBD7";
                    }
                case "aqua":
                    {
                        return "00FFFF";
                    }
                case "aquamarine":
                    {
                        return "7FFFD4";
                    }
                case "azure":
                    {
                        return "F0FFFF";
                    }
                case "beige":
                    {
                        return "F5F5DC";
                    }
                case "bisque":
                    {
                        return "FFE4C4";
                    }
                case "black":
                    {
                        return "000000";
                    }
                case "blanchedalmond":
                    {
                        return "FFEBCD";
                    }
                case "blue":
                    {
                        return "0000FF";
                    }
                case "blueviolet":
                    {
                        return "8A2BE2";
                    }
                case "brown":
                    {
                        return "A52A2A";
                    }
                case "burlywood":
                    {
                        return "DEB887";
                    }
                case "cadetblue":
                    {
                        return "5F9EA0";
                    }
                case "chartreuse":
                    {
                        return "7FFF00";
                    }
                case "chocolate":
                    {
                        return "D2691E";
                    }
                case "coral":
                    {
                        return "FF7F50";
                    }
                case "cornflowerblue":
                    {
                        return "6495ED";
                    }
                case "cornsilk":
                    {
                        return "FFF8DC";
                    }
                case "crimson":
                    {
                        return "DC143C";
                    }
                case "cyan":
                    {
                        return "00FFFF";
                    }
                case "darkblue":
                    {
                        return "00008B";
                    }
                case "darkcyan":
                    {
                        return "008B8B";
                    }
                case "darkgoldenrod":
                    {
                        return "B8860B";
                    }
                case "darkgray":
                    {
                        return "A9A9A9";
                    }
                case "darkgrey":
                    {
                        return "A9A9A9";
                    }
                case "darkgreen":
                    {
                        return "006400";
                    }
                case "darkkhaki":
                    {
                        return "BDB76B";
                    }
                case "darkmagenta":
                    {
                        return "8B008B";
                    }
                case "darkolivegreen":
                    {
                        return "556B2F";
                    }
                case "darkorange":
                    {
                        return "FF8C00";
                    }
                case "darkorchid":
                    {
                        return "9932CC";
                    }
                case "darkred":
                    {
                        return "8B0000";
                    }
                case "darksalmon":
                    {
                        return "E9967A";
                    }
                case "darkseagreen":
                    {
                        return "8FBC8F";
                    }
                case "darkslateblue":
                    {
                        return "483D8B";
                    }
                case "darkslategray":
                    {
                        return "2F4F4F";
                    }
                case "darkslategrey":
                    {
                        return "2F4F4F";
                    }
                case "darkturquoise":
                    {
                        return "00CED1";
                    }
                case "darkviolet":
                    {
                        return "9400D3";
                    }
                case "deeppink":
                    {
                        return "FF1493";
                    }
                case "deepskyblue":
                    {
                        return "00BFFF";
                    }
                case "dimgray":
                    {
                        return "696969";
                    }
                case "dimgrey":
                    {
                        return "696969";
                    }
                case "dodgerblue":
                    {
                        return "1E90FF";
                    }
                case "firebrick":
                    {
                        return "B22222";
                    }
                case "floralwhite":
                    {
                        return "FFFAF0";
                    }
                case "forestgreen":
                    {
                        return "228B22";
                    }
                case "fuchsia":
                    {
                        return "FF00FF";
                    }
                case "gainsboro":
                    {
                        return "DCDCDC";
                    }
                case "ghostwhite":
                    {
                        return "F8F8FF";
                    }
                case "gold":
                    {
                        return "FFD700";
                    }
                case "goldenrod":
                    {
                        return "DAA520";
                    }
                case "gray":
                    {
                        return "808080";
                    }
                case "grey":
                    {
                        return "808080";
                    }
                case "green":
                    {
                        return "008000";
                    }
                case "greenyellow":
                    {
                        return "ADFF2F";
                    }
                case "honeydew":
                    {
                        return "F0FFF0";
                    }
                case "hotpink":
                    {
                        return "FF69B4";
                    }
                case "indianred":
                    {
                        return "CD5C5C";
                    }
                case "indigo":
                    {
                        return "4B0082";
                    }
                case "ivory":
                    {
                        return "FFFFF0";
                    }
                case "khaki":
                    {
                        return "F0E68C";
                    }
                case "lavender":
                    {
                        return "E6E6FA";
                    }
                case "lavenderblush":
                    {
                        return "FFF0F5";
                    }
                case "lawngreen":
                    {
                        return "7CFC00";
                    }
                case "lemonchiffon":
                    {
                        return "FFFACD";
                    }
                case "lightblue":
                    {
                        return "ADD8E6";
                    }
                case "lightcoral":
                    {
                        return "F08080";
                    }
                case "lightcyan":
                    {
                        return "E0FFFF";
                    }
                case "lightgoldenrodyellow":
                    {
                        return "FAFAD2";
                    }
                case "lightgray":
                    {
                        return "D3D3D3";
                    }
                case "lightgrey":
                    {
                        return "D3D3D3";
                    }
                case "lightgreen":
                    {
                        return "90EE90";
                    }
                case "lightpink":
                    {
                        return "FFB6C1";
                    }
                case "lightsalmon":
                    {
                        return "FFA07A";
                    }
                case "lightseagreen":
                    {
                        return "20B2AA";
                    }
                case "lightskyblue":
                    {
                        return "87CEFA";
                    }
                case "lightslategray":
                    {
                        return "778899";
                    }
                case "lightslategrey":
                    {
                        return "778899";
                    }
                case "lightsteelblue":
                    {
                        return "B0C4DE";
                    }
                case "lightyellow":
                    {
                        return "FFFFE0";
                    }
                case "lime":
                    {
                        return "00FF00";
                    }
                case "limegreen":
                    {
                        return "32CD32";
                    }
                case "linen":
                    {
                        return "FAF0E6";
                    }
                case "magenta":
                    {
                        return "FF00FF";
                    }
                case "maroon":
                    {
                        return "800000";
                    }
                case "mediumaquamarine":
                    {
                        return "66CDAA";
                    }
                case "mediumblue":
                    {
                        return "0000CD";
                    }
                case "mediumorchid":
                    {
                        return "BA55D3";
                    }
                case "mediumpurple":
                    {
                        return "9370DB";
                    }
                case "mediumseagreen":
                    {
                        return "3CB371";
                    }
                case "mediumslateblue":
                    {
                        return "7B68EE";
                    }
                case "mediumspringgreen":
                    {
                        return "00FA9A";
                    }
                case "mediumturquoise":
                    {
                        return "48D1CC";
                    }
                case "mediumvioletred":
                    {
                        return "C71585";
                    }
                case "midnightblue":
                    {
                        return "191970";
                    }
                case "mintcream":
                    {
                        return "F5FFFA";
                    }
                case "mistyrose":
                    {
                        return "FFE4E1";
                    }
                case "moccasin":
                    {
                        return "FFE4B5";
                    }
                case "navajowhite":
                    {
                        return "FFDEAD";
                    }
                case "navy":
                    {
                        return "000080";
                    }
                case "oldlace":
                    {
                        return "FDF5E6";
                    }
                case "olive":
                    {
                        return "808000";
                    }
                case "olivedrab":
                    {
                        return "6B8E23";
                    }
                case "orange":
                    {
                        return "FFA500";
                    }
                case "orangered":
                    {
                        return "FF4500";
                    }
                case "orchid":
                    {
                        return "DA70D6";
                    }
                case "palegoldenrod":
                    {
                        return "EEE8AA";
                    }
                case "palegreen":
                    {
                        return "98FB98";
                    }
                case "paleturquoise":
                    {
                        return "AFEEEE";
                    }
                case "palevioletred":
                    {
                        return "DB7093";
                    }
                case "papayawhip":
                    {
                        return "FFEFD5";
                    }
                case "peachpuff":
                    {
                        return "FFDAB9";
                    }
                case "peru":
                    {
                        return "CD853F";
                    }
                case "pink":
                    {
                        return "FFC0CB";
                    }
                case "plum":
                    {
                        return "DDA0DD";
                    }
                case "powderblue":
                    {
                        return "B0E0E6";
                    }
                case "purple":
                    {
                        return "800080";
                    }
                case "red":
                    {
                        return "FF0000";
                    }
                case "rosybrown":
                    {
                        return "BC8F8F";
                    }
                case "royalblue":
                    {
                        return "4169E1";
                    }
                case "saddlebrown":
                    {
                        return "8B4513";
                    }
                case "salmon":
                    {
                        return "FA8072";
                    }
                case "sandybrown":
                    {
                        return "F4A460";
                    }
                case "seagreen":
                    {
                        return "2E8B57";
                    }
                case "seashell":
                    {
                        return "FFF5EE";
                    }
                case "sienna":
                    {
                        return "A0522D";
                    }
                case "silver":
                    {
                        return "C0C0C0";
                    }
                case "skyblue":
                    {
                        return "87CEEB";
                    }
                case "slateblue":
                    {
                        return "6A5ACD";
                    }
                case "slategray":
                    {
                        return "708090";
                    }
                case "slategrey":
                    {
                        return "708090";
                    }
                case "snow":
                    {
                        return "FFFAFA";
                    }
                case "springgreen":
                    {
                        return "00FF7F";
                    }
                case "steelblue":
                    {
                        return "4682B4";
                    }
                case "tan":
                    {
                        return "D2B48C";
                    }
                case "teal":
                    {
                        return "008080";
                    }
                case "thistle":
                    {
                        return "D8BFD8";
                    }
                case "tomato":
                    {
                        return "FF6347";
                    }
                case "turquoise":
                    {
                        return "40E0D0";
                    }
                case "violet":
                    {
                        return "EE82EE";
                    }
                case "wheat":
                    {
                        return "F5DEB3";
                    }
                case "white":
                    {
                        return "FFFFFF";
                    }
                case "whitesmoke":
                    {
                        return "F5F5F5";
                    }
                case "yellow":
                    {
                        return "FFFF00";
                    }
                case "yellowgreen":
                    {
                        return "9ACD32";
                    }
            }

            // Unknown names, including keywords such as "transparent", give null, and Convert then
            // leaves the run unchanged.
            return null;
        }

        /// <summary>
        /// Reduces a six-digit hex colour to one of six highlight colours by testing each channel
        /// against the bands below 100 and above 200. The six conditions never overlap, so their
        /// order does not change the result.
        /// </summary>
        private HighlightColor ConvertHighlightColor(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                // Any other length gives None; this includes the longer strings ConvertTextColor
                // can produce from rgb() values above 255.
                if (text.Length == 6)
                {
                    // Each pair of digits is read as a base-16 byte, so "FFA500" gives red 255,
                    // green 165, blue 0.
                    int red = System.Convert.ToInt32(text.Substring(0, 2), 16);
                    int green = System.Convert.ToInt32(text.Substring(2, 2), 16);
                    int blue = System.Convert.ToInt32(text.Substring(4, 2), 16);

                    // For example, "FFFF00" passes this test and gives Yellow. "FFA500" fails
                    // every test because its green of 165 lies between the bands, so it ends as
                    // None.
                    if (red > 200 && green > 200 && blue < 100)
                    {
                        return HighlightColor.Yellow;
                    }

                    if (red < 100 && green > 200 && blue < 100)
                    {
                        return HighlightColor.Green;
                    }

                    if (red < 100 && green > 200 && blue > 200)
                    {
                        return HighlightColor.Cyan;
                    }

                    if (red > 200 && green < 100 && blue > 200)
                    {
                        return HighlightColor.Magenta;
                    }

                    if (red < 100 && green < 100 && blue > 200)
                    {
                        return HighlightColor.Blue;
                    }

                    if (red > 200 && green < 100 && blue < 100)
                    {
                        return HighlightColor.Red;
                    }
                }
            }

            // Reached by a null, empty or wrong-length input, and by colours with any channel from
            // 100 to 200, or with channel patterns no branch lists. White "FFFFFF" and black
            // "000000" both end here.
            return HighlightColor.None;
        }

        /// <summary>
        /// Converts a CSS font-size string into the integer stored on the run. Units are matched
        /// case-insensitively after trimming, and a number that fails to parse gives 0, which
        /// Convert treats as no size.
        /// </summary>
        private int ConvertFontSize(string size)
        {
            if (string.IsNullOrEmpty(size))
            {
                return 0;
            }

            // Lowercasing means "12PT" is handled as "12pt". A keyword such as "large" or a
            // percentage such as "120%" reaches the unitless parse at the end, fails, and gives 0.
            string text = size.ToLower().Trim();

            if (text.EndsWith("pt"))
            {
                // The TryParse result is ignored on purpose: on failure the out value is 0, so the
                // method returns 0.
                double.TryParse(text.Substring(0, text.Length - 2), out double points);

                // Converts points to half-points, so 12pt becomes 24. If the number
                // fails to parse, points stays 0, the result is 0, and Convert then ignores the
                // size.
                return (int)(points * 2);
            }

            if (text.EndsWith("px"))
            {
                // The cast truncates, so "11px" gives 16.5, which becomes 16.
                double.TryParse(text.Substring(0, text.Length - 2), out double pixels);

                // Each pixel gives 1.5 units of the same half-point scale as the pt
                // branch, so 16px becomes 24 (12pt).
                return (int)(pixels * 1.5);
            }

            if (text.EndsWith("em"))
            {
                double.TryParse(text.Substring(0, text.Length - 2), out double ems);

                // One em is taken as 11 points and then doubled as in the pt branch, so "1.5em"
                // gives 1.5 × 11 × 2 = 33.
                return (int)(ems * 11 * 2);
            }

            if (text.EndsWith("in"))
            {
                double.TryParse(text.Substring(0, text.Length - 2), out double inches);

                return (int)(inches * 1440);
            }

            // A value with no recognised unit is used as it stands, so "24" gives 24 and "12.7" is
            // truncated to 12.
            double.TryParse(text, out double number);

            return (int)number;
        }

        /// <summary>
        /// Maps the HTML font element's size attribute, 1 to 7, onto the half-point scale, so 3
        /// gives 24 (12pt) and 7 gives 72 (36pt). Text that does not parse as an integer, and any
        /// number outside 1 to 7, also gives 24.
        /// </summary>
        private int GetDefaultFontSizeFromHtml(string size)
        {
            // int.TryParse accepts a leading sign, so a relative size such as "+2" is read as 2
            // and gives 20.
            if (int.TryParse(size, out int number))
            {
                switch (number)
                {
                    case 1:
                        {
                            return 16;
                        }
                    case 2:
                        {
                            return 20;
                        }
                    case 3:
                        {
                            return 24;
                        }
                    case 4:
                        {
                            return 28;
                        }
                    case 5:
                        {
                            return 36;
                        }
                    case 6:
                        {
                            return 48;
                        }
                    case 7:
                        {
                            return 72;
                        }
                    default:
                        {
                            return 24;
                        }
                }
            }
            return 24;
        }

        /// <summary>
        /// Saves the document to a file.
        /// </summary>
        /// <param name="file">The path to save the document to.</param>
        public override void Save(string file)
        {
            // Without the flag, the two-argument overload opens the file with FileMode.CreateNew.
            this.Save(file, false);
        }

        /// <summary>
        /// Saves the document to a file.
        /// </summary>
        /// <param name="file">The path to save the document to.</param>
        /// <param name="overwrite">Overwrite existing file.</param>
        public override void Save(string file, bool overwrite)
        {
            // CreateNew makes FileStream throw an IOException if the file already exists, so by
            // default an existing document is never replaced.
            FileMode fileMode = FileMode.CreateNew;

            if (overwrite)
            {
                // Create truncates an existing file, so the new package fully replaces the old
                // content rather than being written over the start of it.
                fileMode = FileMode.Create;
            }

            // The using block closes the file after Zip, including when Zip throws; in that case a
            // partly written file can be left on disk.
            using (FileStream fileStream = new FileStream(file, fileMode, FileAccess.Write))
            {
                Zip(fileStream);
            }
        }

        /// <summary>
        /// Saves the document to a stream.
        /// </summary>
        /// <param name="stream">The stream to save the document to.</param>
        public override void Save(Stream stream)
        {
            // The caller owns the stream; it is written to but not closed or disposed here.
            Zip(stream);
        }

        /// <summary>
        /// Gets the document as a Stream object.
        /// </summary>
        /// <returns>The stream containing the document.</returns>
        public override Stream GetStream()
        {
            // This stream is not disposed here; it, or whatever Zip returns for it, belongs to the
            // caller from here on.
            MemoryStream memoryStream = new MemoryStream();

            return Zip(memoryStream);
        }

        /// <summary>
        /// Gets the document as a byte array.
        /// </summary>
        /// <returns>The byte array containing the document.</returns>
        public override byte[] GetBytes()
        {
            byte[] bytes = null;

            using (MemoryStream memoryStream = new MemoryStream())
            {
                Zip(memoryStream);

                // The array is sized from the stream's Position after Zip returns, not from its
                // Length, so only the bytes up to that point are copied.
                bytes = new byte[memoryStream.Position];

                // ToArray returns a copy of the stream's contents, and Array.Copy then takes the
                // first bytes.Length bytes of that copy.
                Array.Copy(memoryStream.ToArray(), 0, bytes, 0, bytes.Length);
            }

            // The MemoryStream has already been disposed by the using block, but the returned
            // array is a separate copy and stays valid.
            return bytes;
        }
    }
}
