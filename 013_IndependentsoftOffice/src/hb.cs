/*
 * Converts strings to six drawing enums and back: theme color reference, rectangle alignment, text
 * tab alignment, blend mode, black-and-white mode and preset material. Each enum has a Parse and
 * Format pair built on the same jv.vtr keys, so the two directions mirror each other. Parse
 * compares its input to keyed strings in a fixed order, returns the member of the first match and
 * otherwise returns None. Format tests the value against each named member in that same order and
 * returns its keyed string, falling back to the key 53194 string, which every Format method
 * shares. Keys 146247, 82450 and 32593 serve both alignment enums.
 */
using Independentsoft.Office.Drawing;
using System;

internal partial class hb {
    /// <summary>
    /// Returns the ThemeColorReference whose key string equals value. The C# string == comparison
    /// is ordinal and case-sensitive, so a value that differs only in case or has extra whitespace
    /// matches nothing. For example, a value equal to the key 12496 string fails the first check,
    /// matches the second and returns Accent2. Checks run from top to bottom, so if two keys ever
    /// yield the same string, the earlier member wins.
    /// </summary>
    internal static Independentsoft.Office.Drawing.ThemeColorReference ParseThemeColorReference(string value) {
        if (value == jv.vtr(12504)) {
            return Independentsoft.Office.Drawing.ThemeColorReference.Accent1;
        }
        if (value == jv.vtr(12496)) {
            return Independentsoft.Office.Drawing.ThemeColorReference.Accent2;
        }
        if (value == jv.vtr(12456)) {
            return Independentsoft.Office.Drawing.ThemeColorReference.Accent3;
        }
        if (value == jv.vtr(12448)) {
            return Independentsoft.Office.Drawing.ThemeColorReference.Accent4;
        }
        if (value == jv.vtr(12472)) {
            return Independentsoft.Office.Drawing.ThemeColorReference.Accent5;
        }
        if (value == jv.vtr(12464)) {
            return Independentsoft.Office.Drawing.ThemeColorReference.Accent6;
        }
        if (value == jv.vtr(141534)) {
            return Independentsoft.Office.Drawing.ThemeColorReference.Dark1;
        }
        if (value == jv.vtr(141522)) {
            return Independentsoft.Office.Drawing.ThemeColorReference.Dark2;
        }
        if (value == jv.vtr(101261)) {
            return Independentsoft.Office.Drawing.ThemeColorReference.FollowedHyperlink;
        }
        if (value == jv.vtr(101252)) {
            return Independentsoft.Office.Drawing.ThemeColorReference.Hyperlink;
        }
        if (value == jv.vtr(141526)) {
            return Independentsoft.Office.Drawing.ThemeColorReference.Light1;
        }
        if (value == jv.vtr(141482)) {
            return Independentsoft.Office.Drawing.ThemeColorReference.Light2;
        }
        // Unmatched input returns None instead of throwing, so a caller that must reject unknown
        // strings has to test the result for None itself.
        return Independentsoft.Office.Drawing.ThemeColorReference.None;
    }
    /// <summary>
    /// Reverses ParseThemeColorReference: each branch returns the key that the parse method maps to
    /// the same member. Dark2, for example, formats with key 141522, and that string parses back to
    /// Dark2 unless an earlier key in the parse order yields the same string. The enum values are
    /// compared one by one, so two members sharing an underlying value would both take the first
    /// matching branch.
    /// </summary>
    internal static string FormatThemeColorReference(Independentsoft.Office.Drawing.ThemeColorReference value) {
        if (value == Independentsoft.Office.Drawing.ThemeColorReference.Accent1) {
            return jv.vtr(12504);
        }
        if (value == Independentsoft.Office.Drawing.ThemeColorReference.Accent2) {
            return jv.vtr(12496);
        }
        if (value == Independentsoft.Office.Drawing.ThemeColorReference.Accent3) {
            return jv.vtr(12456);
        }
        if (value == Independentsoft.Office.Drawing.ThemeColorReference.Accent4) {
            return jv.vtr(12448);
        }
        if (value == Independentsoft.Office.Drawing.ThemeColorReference.Accent5) {
            return jv.vtr(12472);
        }
        if (value == Independentsoft.Office.Drawing.ThemeColorReference.Accent6) {
            return jv.vtr(12464);
        }
        if (value == Independentsoft.Office.Drawing.ThemeColorReference.Dark1) {
            return jv.vtr(141534);
        }
        if (value == Independentsoft.Office.Drawing.ThemeColorReference.Dark2) {
            return jv.vtr(141522);
        }
        if (value == Independentsoft.Office.Drawing.ThemeColorReference.FollowedHyperlink) {
            return jv.vtr(101261);
        }
        if (value == Independentsoft.Office.Drawing.ThemeColorReference.Hyperlink) {
            return jv.vtr(101252);
        }
        if (value == Independentsoft.Office.Drawing.ThemeColorReference.Light1) {
            return jv.vtr(141526);
        }
        if (value == Independentsoft.Office.Drawing.ThemeColorReference.Light2) {
            return jv.vtr(141482);
        }
        // None, and any integer cast to the enum that names no tested member, formats to the
        // shared key 53194 string. A member added to the enum without a branch here lands on this
        // fallback without any error.
        return jv.vtr(53194);
    }
    /// <summary>
    /// Tests nine named positions. Center, Left and Right use keys 146247, 82450 and 32593, the
    /// same keys ParseTextTabAlignmentType uses for its members of those names. Changing one of
    /// those keys therefore changes the strings of both enums.
    /// </summary>
    internal static Independentsoft.Office.Drawing.RectangleAlignment ParseRectangleAlignment(string value) {
        if (value == jv.vtr(20729)) {
            return Independentsoft.Office.Drawing.RectangleAlignment.Bottom;
        }
        if (value == jv.vtr(146242)) {
            return Independentsoft.Office.Drawing.RectangleAlignment.BottomLeft;
        }
        if (value == jv.vtr(21496)) {
            return Independentsoft.Office.Drawing.RectangleAlignment.BottomRight;
        }
        if (value == jv.vtr(146247)) {
            return Independentsoft.Office.Drawing.RectangleAlignment.Center;
        }
        if (value == jv.vtr(82450)) {
            return Independentsoft.Office.Drawing.RectangleAlignment.Left;
        }
        if (value == jv.vtr(32593)) {
            return Independentsoft.Office.Drawing.RectangleAlignment.Right;
        }
        if (value == jv.vtr(21487)) {
            return Independentsoft.Office.Drawing.RectangleAlignment.Top;
        }
        if (value == jv.vtr(146267)) {
            return Independentsoft.Office.Drawing.RectangleAlignment.TopLeft;
        }
        if (value == jv.vtr(4492)) {
            return Independentsoft.Office.Drawing.RectangleAlignment.TopRight;
        }
        // A string that matches none of the nine positions gives None, with no exception.
        return Independentsoft.Office.Drawing.RectangleAlignment.None;
    }
    /// <summary>
    /// Branch order and keys match ParseRectangleAlignment exactly. When adding or renaming a
    /// position, edit both methods with the same key, or round trips break. For example, TopRight
    /// formats with key 4492 and parses back from that key's string.
    /// </summary>
    internal static string FormatRectangleAlignment(Independentsoft.Office.Drawing.RectangleAlignment value) {
        if (value == Independentsoft.Office.Drawing.RectangleAlignment.Bottom) {
            return jv.vtr(20729);
        }
        if (value == Independentsoft.Office.Drawing.RectangleAlignment.BottomLeft) {
            return jv.vtr(146242);
        }
        if (value == Independentsoft.Office.Drawing.RectangleAlignment.BottomRight) {
            return jv.vtr(21496);
        }
        if (value == Independentsoft.Office.Drawing.RectangleAlignment.Center) {
            return jv.vtr(146247);
        }
        if (value == Independentsoft.Office.Drawing.RectangleAlignment.Left) {
            return jv.vtr(82450);
        }
        if (value == Independentsoft.Office.Drawing.RectangleAlignment.Right) {
            return jv.vtr(32593);
        }
        if (value == Independentsoft.Office.Drawing.RectangleAlignment.Top) {
            return jv.vtr(21487);
        }
        if (value == Independentsoft.Office.Drawing.RectangleAlignment.TopLeft) {
            return jv.vtr(146267);
        }
        if (value == Independentsoft.Office.Drawing.RectangleAlignment.TopRight) {
            return jv.vtr(4492);
        }
        // None and any unnamed value fall back to the key 53194 string shared with the other
        // Format methods.
        return jv.vtr(53194);
    }
    /// <summary>
    /// Recognizes only four tab alignments. Decimal (key 146264) is the only one whose key is not
    /// also used by the rectangle alignment pair.
    /// </summary>
    internal static Independentsoft.Office.Drawing.TextTabAlignmentType ParseTextTabAlignmentType(string value) {
        if (value == jv.vtr(146247)) {
            return Independentsoft.Office.Drawing.TextTabAlignmentType.Center;
        }
        if (value == jv.vtr(146264)) {
            return Independentsoft.Office.Drawing.TextTabAlignmentType.Decimal;
        }
        if (value == jv.vtr(82450)) {
            return Independentsoft.Office.Drawing.TextTabAlignmentType.Left;
        }
        if (value == jv.vtr(32593)) {
            return Independentsoft.Office.Drawing.TextTabAlignmentType.Right;
        }
        // Any input other than the four tested strings returns None.
        return Independentsoft.Office.Drawing.TextTabAlignmentType.None;
    }
    /// <summary>
    /// Mirrors ParseTextTabAlignmentType with the same four keys, so for example Decimal formats
    /// with key 146264 and parses back to Decimal.
    /// </summary>
    internal static string FormatTextTabAlignmentType(Independentsoft.Office.Drawing.TextTabAlignmentType value) {
        if (value == Independentsoft.Office.Drawing.TextTabAlignmentType.Center) {
            return jv.vtr(146247);
        }
        if (value == Independentsoft.Office.Drawing.TextTabAlignmentType.Decimal) {
            return jv.vtr(146264);
        }
        if (value == Independentsoft.Office.Drawing.TextTabAlignmentType.Left) {
            return jv.vtr(82450);
        }
        if (value == Independentsoft.Office.Drawing.TextTabAlignmentType.Right) {
            return jv.vtr(32593);
        }
        // None and any value outside the four named alignments fall back to the shared key 53194
        // string.
        return jv.vtr(53194);
    }
    /// <summary>
    /// Recognizes five blend modes by exact, case-sensitive match, testing Darken first and Screen
    /// last. The first key that equals value decides the result.
    /// </summary>
    internal static Independentsoft.Office.Drawing.BlendMode ParseBlendMode(string value) {
        if (value == jv.vtr(146268)) {
            return Independentsoft.Office.Drawing.BlendMode.Darken;
        }
        if (value == jv.vtr(146261)) {
            return Independentsoft.Office.Drawing.BlendMode.Lighten;
        }
        if (value == jv.vtr(148375)) {
            return Independentsoft.Office.Drawing.BlendMode.Multiply;
        }
        if (value == jv.vtr(146221)) {
            return Independentsoft.Office.Drawing.BlendMode.Overlay;
        }
        if (value == jv.vtr(146208)) {
            return Independentsoft.Office.Drawing.BlendMode.Screen;
        }
        // An unrecognized blend mode string becomes None rather than an error.
        return Independentsoft.Office.Drawing.BlendMode.None;
    }
    /// <summary>
    /// Each branch returns the same key that ParseBlendMode tests for that member, which keeps
    /// parse and format symmetric. Multiply, for example, uses key 148375 in both methods.
    /// </summary>
    internal static string FormatBlendMode(Independentsoft.Office.Drawing.BlendMode value) {
        if (value == Independentsoft.Office.Drawing.BlendMode.Darken) {
            return jv.vtr(146268);
        }
        if (value == Independentsoft.Office.Drawing.BlendMode.Lighten) {
            return jv.vtr(146261);
        }
        if (value == Independentsoft.Office.Drawing.BlendMode.Multiply) {
            return jv.vtr(148375);
        }
        if (value == Independentsoft.Office.Drawing.BlendMode.Overlay) {
            return jv.vtr(146221);
        }
        if (value == Independentsoft.Office.Drawing.BlendMode.Screen) {
            return jv.vtr(146208);
        }
        // None and unnamed values format to the shared key 53194 string.
        return jv.vtr(53194);
    }
    /// <summary>
    /// Tests eleven modes. Compound modes such as BlackGray (146233) and GrayWhite (146188) have
    /// keys of their own, separate from those of Black and Gray, so a value must equal a whole key
    /// string to match. A value equal to the key 146194 string, for example, passes ten failed
    /// checks and returns LightGray at the tenth test.
    /// </summary>
    internal static Independentsoft.Office.Drawing.BlackWhiteMode ParseBlackWhiteMode(string value) {
        if (value == jv.vtr(32491)) {
            return Independentsoft.Office.Drawing.BlackWhiteMode.Auto;
        }
        if (value == jv.vtr(60999)) {
            return Independentsoft.Office.Drawing.BlackWhiteMode.Black;
        }
        if (value == jv.vtr(146233)) {
            return Independentsoft.Office.Drawing.BlackWhiteMode.BlackGray;
        }
        if (value == jv.vtr(146231)) {
            return Independentsoft.Office.Drawing.BlackWhiteMode.BlackWhite;
        }
        if (value == jv.vtr(148927)) {
            return Independentsoft.Office.Drawing.BlackWhiteMode.Color;
        }
        if (value == jv.vtr(60985)) {
            return Independentsoft.Office.Drawing.BlackWhiteMode.Gray;
        }
        if (value == jv.vtr(146188)) {
            return Independentsoft.Office.Drawing.BlackWhiteMode.GrayWhite;
        }
        if (value == jv.vtr(48441)) {
            return Independentsoft.Office.Drawing.BlackWhiteMode.Hidden;
        }
        if (value == jv.vtr(146202)) {
            return Independentsoft.Office.Drawing.BlackWhiteMode.InverseGray;
        }
        if (value == jv.vtr(146194)) {
            return Independentsoft.Office.Drawing.BlackWhiteMode.LightGray;
        }
        if (value == jv.vtr(61017)) {
            return Independentsoft.Office.Drawing.BlackWhiteMode.White;
        }
        // Input that matches none of the eleven strings gives None.
        return Independentsoft.Office.Drawing.BlackWhiteMode.None;
    }
    /// <summary>
    /// Uses the same member order and keys as ParseBlackWhiteMode, e.g. Hidden formats with key
    /// 48441. A new mode needs a branch in both methods with one shared key.
    /// </summary>
    internal static string FormatBlackWhiteMode(Independentsoft.Office.Drawing.BlackWhiteMode value) {
        if (value == Independentsoft.Office.Drawing.BlackWhiteMode.Auto) {
            return jv.vtr(32491);
        }
        if (value == Independentsoft.Office.Drawing.BlackWhiteMode.Black) {
            return jv.vtr(60999);
        }
        if (value == Independentsoft.Office.Drawing.BlackWhiteMode.BlackGray) {
            return jv.vtr(146233);
        }
        if (value == Independentsoft.Office.Drawing.BlackWhiteMode.BlackWhite) {
            return jv.vtr(146231);
        }
        if (value == Independentsoft.Office.Drawing.BlackWhiteMode.Color) {
            return jv.vtr(148927);
        }
        if (value == Independentsoft.Office.Drawing.BlackWhiteMode.Gray) {
            return jv.vtr(60985);
        }
        if (value == Independentsoft.Office.Drawing.BlackWhiteMode.GrayWhite) {
            return jv.vtr(146188);
        }
        if (value == Independentsoft.Office.Drawing.BlackWhiteMode.Hidden) {
            return jv.vtr(48441);
        }
        if (value == Independentsoft.Office.Drawing.BlackWhiteMode.InverseGray) {
            return jv.vtr(146202);
        }
        if (value == Independentsoft.Office.Drawing.BlackWhiteMode.LightGray) {
            return jv.vtr(146194);
        }
        if (value == Independentsoft.Office.Drawing.BlackWhiteMode.White) {
            return jv.vtr(61017);
        }
        // None and any value not named above format to the shared key 53194 string.
        return jv.vtr(53194);
    }
    /// <summary>
    /// Tests fifteen materials in member-name order. The four Legacy members each have their own
    /// key. Worked case: a value equal to the key 145549 string fails the checks for Clear through
    /// SoftEdge, matches the thirteenth test and returns SoftMetal, provided no earlier key yields
    /// the same string.
    /// </summary>
    internal static Independentsoft.Office.Drawing.PresetMaterialType ParsePresetMaterialType(string value) {
        if (value == jv.vtr(21501)) {
            return Independentsoft.Office.Drawing.PresetMaterialType.Clear;
        }
        if (value == jv.vtr(145643)) {
            return Independentsoft.Office.Drawing.PresetMaterialType.DarkEdge;
        }
        if (value == jv.vtr(145644)) {
            return Independentsoft.Office.Drawing.PresetMaterialType.Flat;
        }
        if (value == jv.vtr(145639)) {
            return Independentsoft.Office.Drawing.PresetMaterialType.LegacyMatte;
        }
        if (value == jv.vtr(145651)) {
            return Independentsoft.Office.Drawing.PresetMaterialType.LegacyMetal;
        }
        if (value == jv.vtr(145615)) {
            return Independentsoft.Office.Drawing.PresetMaterialType.LegacyPlastic;
        }
        if (value == jv.vtr(145625)) {
            return Independentsoft.Office.Drawing.PresetMaterialType.LegacyWireframe;
        }
        if (value == jv.vtr(145577)) {
            return Independentsoft.Office.Drawing.PresetMaterialType.Matte;
        }
        if (value == jv.vtr(145571)) {
            return Independentsoft.Office.Drawing.PresetMaterialType.Metal;
        }
        if (value == jv.vtr(145573)) {
            return Independentsoft.Office.Drawing.PresetMaterialType.Plastic;
        }
        if (value == jv.vtr(145597)) {
            return Independentsoft.Office.Drawing.PresetMaterialType.Powder;
        }
        if (value == jv.vtr(145590)) {
            return Independentsoft.Office.Drawing.PresetMaterialType.SoftEdge;
        }
        if (value == jv.vtr(145549)) {
            return Independentsoft.Office.Drawing.PresetMaterialType.SoftMetal;
        }
        if (value == jv.vtr(145563)) {
            return Independentsoft.Office.Drawing.PresetMaterialType.TranslucentPowder;
        }
        if (value == jv.vtr(145513)) {
            return Independentsoft.Office.Drawing.PresetMaterialType.WarmMatte;
        }
        // Strings outside the fifteen keys, including differently cased ones, give None.
        return Independentsoft.Office.Drawing.PresetMaterialType.None;
    }
    /// <summary>
    /// Reverses ParsePresetMaterialType branch for branch. TranslucentPowder, for example, returns
    /// key 145563, the key the parse method maps back to TranslucentPowder.
    /// </summary>
    internal static string FormatPresetMaterialType(Independentsoft.Office.Drawing.PresetMaterialType value) {
        if (value == Independentsoft.Office.Drawing.PresetMaterialType.Clear) {
            return jv.vtr(21501);
        }
        if (value == Independentsoft.Office.Drawing.PresetMaterialType.DarkEdge) {
            return jv.vtr(145643);
        }
        if (value == Independentsoft.Office.Drawing.PresetMaterialType.Flat) {
            return jv.vtr(145644);
        }
        if (value == Independentsoft.Office.Drawing.PresetMaterialType.LegacyMatte) {
            return jv.vtr(145639);
        }
        if (value == Independentsoft.Office.Drawing.PresetMaterialType.LegacyMetal) {
            return jv.vtr(145651);
        }
        if (value == Independentsoft.Office.Drawing.PresetMaterialType.LegacyPlastic) {
            return jv.vtr(145615);
        }
        if (value == Independentsoft.Office.Drawing.PresetMaterialType.LegacyWireframe) {
            return jv.vtr(145625);
        }
        if (value == Independentsoft.Office.Drawing.PresetMaterialType.Matte) {
            return jv.vtr(145577);
        }
        if (value == Independentsoft.Office.Drawing.PresetMaterialType.Metal) {
            return jv.vtr(145571);
        }
        if (value == Independentsoft.Office.Drawing.PresetMaterialType.Plastic) {
            return jv.vtr(145573);
        }
        if (value == Independentsoft.Office.Drawing.PresetMaterialType.Powder) {
            return jv.vtr(145597);
        }
        if (value == Independentsoft.Office.Drawing.PresetMaterialType.SoftEdge) {
            return jv.vtr(145590);
        }
        if (value == Independentsoft.Office.Drawing.PresetMaterialType.SoftMetal) {
            return jv.vtr(145549);
        }
        if (value == Independentsoft.Office.Drawing.PresetMaterialType.TranslucentPowder) {
            return jv.vtr(145563);
        }
        if (value == Independentsoft.Office.Drawing.PresetMaterialType.WarmMatte) {
            return jv.vtr(145513);
        }
        // None and any value cast from an integer with no named member here format to the shared
        // key 53194 string.
        return jv.vtr(53194);
    }
}
