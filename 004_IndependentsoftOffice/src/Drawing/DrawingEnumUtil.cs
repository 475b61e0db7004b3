/*
 * Converts between the short text tokens used in drawing markup attributes and the library's
 * drawing enums, in both directions. Each enum gets two overloads that share one name. The string
 * overload runs an if/else chain of exact, case-sensitive comparisons and falls back to the enum's
 * None member when nothing matches. The enum overload runs the mirror chain and falls back to the
 * literal "none". Every writer chain pairs tokens and members just as its reader does, so a
 * recognized token that is read and then written comes back unchanged. The class keeps no state,
 * so calls need no particular order, and a separate helper reads boolean attribute text.
 */
using System;

namespace Independentsoft.Office.Drawing
{
    internal class DrawingEnumUtil
    {
        /// <summary>
        /// The private constructor stops the type from being instantiated from outside. Every other
        /// member is static, so callers always go through the type name.
        /// </summary>
        private DrawingEnumUtil()
        {

        }

        /// <summary>
        /// Reads a boolean attribute by exact match against two truthy spellings, and returns false
        /// for anything else. "1" and "true" give true. "True", "TRUE", " 1", "yes", "0", "false",
        /// the empty string and null all give false, because string == compares ordinally and
        /// returns false for a null operand instead of throwing.
        /// </summary>
        internal static bool ParseBoolean(string booleanString)
        {
            // Both the numeric and the word spelling count as true, so documents that use either
            // form read the same. Case and surrounding whitespace are not normalized first.
            if (booleanString == "1" || booleanString == "true")
            {
                return true;
            }

            // Reaching here covers an explicit false, a misspelling and a missing value alike. A
            // caller that needs to tell "attribute absent" from "attribute false" has to look at
            // the raw string before calling this.
            return false;
        }

        /// <summary>
        /// Maps a preset shadow token to its PresetShadowValue by testing tokens one after another,
        /// and returns on the first exact, case-sensitive match. No token is listed twice, so
        /// branch order affects only how many comparisons run, not which member comes back. For
        /// example, "shdw5" passes the "shdw1" through "shdw4" tests (and the two-digit ones
        /// between them) before it matches and returns BottomLeftDrop.
        /// </summary>
        internal static PresetShadowValue ParsePresetShadowValue(string shadow)
        {
            // The chain follows plain string order, so "shdw1" is followed by "shdw10" to "shdw19"
            // before "shdw2". Whole-string equality keeps "shdw1" from ever catching "shdw10", and
            // a padded form such as "shdw01" matches no branch.
            if (shadow == "shdw1")
            {
                // "shdw1" maps to TopLeftDrop. The writer overload sends TopLeftDrop back to
                // exactly this token.
                return PresetShadowValue.TopLeftDrop;
            }
            else if (shadow == "shdw10")
            {
                // "shdw10" is tested right after "shdw1". Because the comparison is whole-string
                // equality, neither token can shadow the other, whatever order they are listed in.
                return PresetShadowValue.TopLeftLargeDrop;
            }
            else if (shadow == "shdw11")
            {
                return PresetShadowValue.BackLeftLongPerspective;
            }
            else if (shadow == "shdw12")
            {
                return PresetShadowValue.BackRightLongPerspective;
            }
            else if (shadow == "shdw13")
            {
                return PresetShadowValue.TopLeftDoubleDrop;
            }
            else if (shadow == "shdw14")
            {
                return PresetShadowValue.BottomRightSmallDrop;
            }
            else if (shadow == "shdw15")
            {
                return PresetShadowValue.FrontLeftLongPerspective;
            }
            else if (shadow == "shdw16")
            {
                return PresetShadowValue.FrontRightLongPerspective;
            }
            else if (shadow == "shdw17")
            {
                // "shdw17" and "shdw18" map to the two box members, OuterBox3D and InnerBox3D,
                // which sit among the perspective and drop members.
                return PresetShadowValue.OuterBox3D;
            }
            else if (shadow == "shdw18")
            {
                return PresetShadowValue.InnerBox3D;
            }
            else if (shadow == "shdw19")
            {
                return PresetShadowValue.BackCenterPerspective;
            }
            else if (shadow == "shdw2")
            {
                return PresetShadowValue.TopRightDrop;
            }
            else if (shadow == "shdw20")
            {
                // "shdw20" is the highest suffix the chain knows. "shdw21" or anything above it
                // finds no branch and falls through to None.
                return PresetShadowValue.FrontBottom;
            }
            else if (shadow == "shdw3")
            {
                return PresetShadowValue.BackLeftPerspective;
            }
            else if (shadow == "shdw4")
            {
                return PresetShadowValue.BackRightPerspective;
            }
            else if (shadow == "shdw5")
            {
                return PresetShadowValue.BottomLeftDrop;
            }
            else if (shadow == "shdw6")
            {
                return PresetShadowValue.BottomRightDrop;
            }
            else if (shadow == "shdw7")
            {
                return PresetShadowValue.FrontLeftPerspective;
            }
            else if (shadow == "shdw8")
            {
                return PresetShadowValue.FrontRightPerspective;
            }
            else if (shadow == "shdw9")
            {
                // "shdw9" is the last branch tested. An input that reaches past it has been
                // compared against every shadow token.
                return PresetShadowValue.TopLeftSmallDrop;
            }
            
            // Unknown text, the empty string and null all end here. The writer below turns None
            // into "none", so an unrecognized token read in is later written as "none" and not as
            // its original text.
            return PresetShadowValue.None;
        }

        /// <summary>
        /// Writes a PresetShadowValue back as its token, testing members in the same order and with
        /// the same pairs as the reader. For example, BottomRightSmallDrop returns "shdw14", and
        /// reading "shdw14" gives BottomRightSmallDrop again.
        /// </summary>
        internal static string ParsePresetShadowValue(PresetShadowValue shadow)
        {
            // Only == tests on the enum are used, so a value cast from an integer that equals no
            // listed member passes every branch and falls through to the default.
            if (shadow == PresetShadowValue.TopLeftDrop)
            {
                return "shdw1";
            }
            else if (shadow == PresetShadowValue.TopLeftLargeDrop)
            {
                return "shdw10";
            }
            else if (shadow == PresetShadowValue.BackLeftLongPerspective)
            {
                return "shdw11";
            }
            else if (shadow == PresetShadowValue.BackRightLongPerspective)
            {
                return "shdw12";
            }
            else if (shadow == PresetShadowValue.TopLeftDoubleDrop)
            {
                return "shdw13";
            }
            else if (shadow == PresetShadowValue.BottomRightSmallDrop)
            {
                return "shdw14";
            }
            else if (shadow == PresetShadowValue.FrontLeftLongPerspective)
            {
                return "shdw15";
            }
            else if (shadow == PresetShadowValue.FrontRightLongPerspective)
            {
                return "shdw16";
            }
            else if (shadow == PresetShadowValue.OuterBox3D)
            {
                return "shdw17";
            }
            else if (shadow == PresetShadowValue.InnerBox3D)
            {
                return "shdw18";
            }
            else if (shadow == PresetShadowValue.BackCenterPerspective)
            {
                return "shdw19";
            }
            else if (shadow == PresetShadowValue.TopRightDrop)
            {
                // TopRightDrop writes "shdw2", the reverse of the reader's "shdw2" branch. The
                // writer adds no ordinal logic of its own; each pair is spelled out.
                return "shdw2";
            }
            else if (shadow == PresetShadowValue.FrontBottom)
            {
                // FrontBottom writes "shdw20", the highest token the chain produces.
                return "shdw20";
            }
            else if (shadow == PresetShadowValue.BackLeftPerspective)
            {
                return "shdw3";
            }
            else if (shadow == PresetShadowValue.BackRightPerspective)
            {
                return "shdw4";
            }
            else if (shadow == PresetShadowValue.BottomLeftDrop)
            {
                return "shdw5";
            }
            else if (shadow == PresetShadowValue.BottomRightDrop)
            {
                return "shdw6";
            }
            else if (shadow == PresetShadowValue.FrontLeftPerspective)
            {
                return "shdw7";
            }
            else if (shadow == PresetShadowValue.FrontRightPerspective)
            {
                return "shdw8";
            }
            else if (shadow == PresetShadowValue.TopLeftSmallDrop)
            {
                return "shdw9";
            }

            // Any value with no branch, None included, becomes "none". Reading "none" matches no
            // shadow token and gives None, so None survives a write-then-read cycle unchanged.
            return "none";
        }

        /// <summary>
        /// Maps a system color token to its SystemColorValue through an exact, case-sensitive
        /// if/else chain. A miss, including null, gives None. Camel-cased tokens must match letter
        /// for letter: "activeBorder" works, while "ActiveBorder" or "activeborder" gives None.
        /// </summary>
        internal static SystemColorValue ParseSystemColorValue(string color)
        {
            // "3dDkShadow" and "3dLight" begin with a digit but are compared like any other
            // string. They produce Dark3D and Light3D, whose names put the digit part last.
            if (color == "3dDkShadow")
            {
                return SystemColorValue.Dark3D;
            }
            else if (color == "3dLight")
            {
                return SystemColorValue.Light3D;
            }
            else if (color == "activeBorder")
            {
                return SystemColorValue.ActiveBorder;
            }
            else if (color == "activeCaption")
            {
                return SystemColorValue.ActiveCaption;
            }
            else if (color == "appWorkspace")
            {
                // "appWorkspace" is abbreviated in the token but spelled out in the member
                // ApplicationWorkspace. "applicationWorkspace" would not match.
                return SystemColorValue.ApplicationWorkspace;
            }
            else if (color == "background")
            {
                return SystemColorValue.Background;
            }
            else if (color == "btnFace")
            {
                // The "btn" prefix in "btnFace", "btnHighlight", "btnShadow" and "btnText" stands
                // for the Button members. The full word in the token ("buttonFace") matches
                // nothing.
                return SystemColorValue.ButtonFace;
            }
            else if (color == "btnHighlight")
            {
                return SystemColorValue.ButtonHighlight;
            }
            else if (color == "btnShadow")
            {
                return SystemColorValue.ButtonShadow;
            }
            else if (color == "btnText")
            {
                return SystemColorValue.ButtonText;
            }
            else if (color == "captionText")
            {
                return SystemColorValue.CaptionText;
            }
            else if (color == "gradientActiveCaption")
            {
                // "gradientActiveCaption" and "gradientInactiveCaption" are full-string tests.
                // They are not caught by the earlier "activeCaption" branch, because equality is
                // not a prefix or suffix check.
                return SystemColorValue.GradientActiveCaption;
            }
            else if (color == "gradientInactiveCaption")
            {
                return SystemColorValue.GradientInactiveCaption;
            }
            else if (color == "grayText")
            {
                return SystemColorValue.GrayText;
            }
            else if (color == "highlight")
            {
                return SystemColorValue.Highlight;
            }
            else if (color == "highlightText")
            {
                return SystemColorValue.HighlightText;
            }
            else if (color == "hotLight")
            {
                return SystemColorValue.HotLight;
            }
            else if (color == "inactiveBorder")
            {
                return SystemColorValue.InactiveBorder;
            }
            else if (color == "inactiveCaption")
            {
                return SystemColorValue.InactiveCaption;
            }
            else if (color == "inactiveCaptionText")
            {
                return SystemColorValue.InactiveCaptionText;
            }
            else if (color == "infoBk")
            {
                // "infoBk" gives InfoBack. The longer spelling "infoBack" matches no branch and
                // gives None.
                return SystemColorValue.InfoBack;
            }
            else if (color == "infoText")
            {
                return SystemColorValue.InfoText;
            }
            else if (color == "menu")
            {
                return SystemColorValue.Menu;
            }
            else if (color == "menuBar")
            {
                // "menu", "menuBar", "menuHighlight" and "menuText" are separate whole-string
                // tests. "menu" matches only the bare token, never the longer ones.
                return SystemColorValue.MenuBar;
            }
            else if (color == "menuHighlight")
            {
                return SystemColorValue.MenuHighlight;
            }
            else if (color == "menuText")
            {
                return SystemColorValue.MenuText;
            }
            else if (color == "scrollBar")
            {
                return SystemColorValue.ScrollBar;
            }
            else if (color == "window")
            {
                // "window", "windowFrame" and "windowText" are told apart the same way: exact
                // equality, with no prefix matching.
                return SystemColorValue.Window;
            }
            else if (color == "windowFrame")
            {
                return SystemColorValue.WindowFrame;
            }
            else if (color == "windowText")
            {
                return SystemColorValue.WindowText;
            }

            // Any other token, the empty string or null lands on None. The writer turns None into
            // "none", so unknown system colors are not preserved on output.
            return SystemColorValue.None;
        }

        /// <summary>
        /// Writes a SystemColorValue as its token with the same member-to-token pairs as the
        /// reader. For example, Dark3D returns "3dDkShadow", and reading that token returns Dark3D.
        /// </summary>
        internal static string ParseSystemColorValue(SystemColorValue color)
        {
            if (color == SystemColorValue.Dark3D)
            {
                return "3dDkShadow";
            }
            else if (color == SystemColorValue.Light3D)
            {
                return "3dLight";
            }
            else if (color == SystemColorValue.ActiveBorder)
            {
                return "activeBorder";
            }
            else if (color == SystemColorValue.ActiveCaption)
            {
                return "activeCaption";
            }
            else if (color == SystemColorValue.ApplicationWorkspace)
            {
                return "appWorkspace";
            }
            else if (color == SystemColorValue.Background)
            {
                return "background";
            }
            else if (color == SystemColorValue.ButtonFace)
            {
                return "btnFace";
            }
            else if (color == SystemColorValue.ButtonHighlight)
            {
                return "btnHighlight";
            }
            else if (color == SystemColorValue.ButtonShadow)
            {
                return "btnShadow";
            }
            else if (color == SystemColorValue.ButtonText)
            {
                return "btnText";
            }
            else if (color == SystemColorValue.CaptionText)
            {
                return "captionText";
            }
            else if (color == SystemColorValue.GradientActiveCaption)
            {
                return "gradientActiveCaption";
            }
            else if (color == SystemColorValue.GradientInactiveCaption)
            {
                return "gradientInactiveCaption";
            }
            else if (color == SystemColorValue.GrayText)
            {
                return "grayText";
            }
            else if (color == SystemColorValue.Highlight)
            {
                return "highlight";
            }
            else if (color == SystemColorValue.HighlightText)
            {
                return "highlightText";
            }
            else if (color == SystemColorValue.HotLight)
            {
                return "hotLight";
            }
            else if (color == SystemColorValue.InactiveBorder)
            {
                return "inactiveBorder";
            }
            else if (color == SystemColorValue.InactiveCaption)
            {
                return "inactiveCaption";
            }
            else if (color == SystemColorValue.InactiveCaptionText)
            {
                return "inactiveCaptionText";
            }
            else if (color == SystemColorValue.InfoBack)
            {
                // InfoBack writes the abbreviated "infoBk", matching what the reader accepts for
                // that member.
                return "infoBk";
            }
            else if (color == SystemColorValue.InfoText)
            {
                return "infoText";
            }
            else if (color == SystemColorValue.Menu)
            {
                return "menu";
            }
            else if (color == SystemColorValue.MenuBar)
            {
                return "menuBar";
            }
            else if (color == SystemColorValue.MenuHighlight)
            {
                return "menuHighlight";
            }
            else if (color == SystemColorValue.MenuText)
            {
                return "menuText";
            }
            else if (color == SystemColorValue.ScrollBar)
            {
                return "scrollBar";
            }
            else if (color == SystemColorValue.Window)
            {
                return "window";
            }
            else if (color == SystemColorValue.WindowFrame)
            {
                return "windowFrame";
            }
            else if (color == SystemColorValue.WindowText)
            {
                return "windowText";
            }

            // Unmatched values, None among them, write as "none". The reader has no "none" branch,
            // so that text reads back as None.
            return "none";
        }

        /// <summary>
        /// Maps a scheme color token to SchemeColorValue with an exact, case-sensitive chain and a
        /// None fallback. Several tokens here are short forms, such as "bg1", "dk2", "lt1", "tx2",
        /// "hlink" and "folHlink", and the long forms of those names are not accepted.
        /// </summary>
        internal static SchemeColorValue ParseSchemeColorValue(string color)
        {
            if (color == "accent1")
            {
                // The accent tokens "accent1" to "accent6" map straight to Accent1 to Accent6.
                // "accent7" or "Accent1" gives None.
                return SchemeColorValue.Accent1;
            }
            else if (color == "accent2")
            {
                return SchemeColorValue.Accent2;
            }
            else if (color == "accent3")
            {
                return SchemeColorValue.Accent3;
            }
            else if (color == "accent4")
            {
                return SchemeColorValue.Accent4;
            }
            else if (color == "accent5")
            {
                return SchemeColorValue.Accent5;
            }
            else if (color == "accent6")
            {
                return SchemeColorValue.Accent6;
            }
            else if (color == "bg1")
            {
                // "bg1", "bg2", "tx1" and "tx2" are accepted here but have no branch in
                // ParseThemeColorReference, which returns None for the same text.
                return SchemeColorValue.Background1;
            }
            else if (color == "bg2")
            {
                return SchemeColorValue.Background2;
            }
            else if (color == "dk1")
            {
                return SchemeColorValue.Dark1;
            }
            else if (color == "dk2")
            {
                return SchemeColorValue.Dark2;
            }
            else if (color == "folHlink")
            {
                // "folHlink" gives FollowedHyperlink. It is tested before "hlink", but since
                // equality is whole-string the order does not matter.
                return SchemeColorValue.FollowedHyperlink;
            }
            else if (color == "hlink")
            {
                return SchemeColorValue.Hyperlink;
            }
            else if (color == "lt1")
            {
                return SchemeColorValue.Light1;
            }
            else if (color == "lt2")
            {
                return SchemeColorValue.Light2;
            }
            else if (color == "phClr")
            {
                // "phClr" gives the member named Style, and Style writes back as "phClr". The
                // reader for theme references has no such branch.
                return SchemeColorValue.Style;
            }
            else if (color == "tx1")
            {
                return SchemeColorValue.Text1;
            }
            else if (color == "tx2")
            {
                return SchemeColorValue.Text2;
            }

            // Unknown text, the empty string and null give None. Writing None yields "none", which
            // reads back as None.
            return SchemeColorValue.None;
        }

        /// <summary>
        /// Writes a SchemeColorValue as its token using the reader's pairs in the same order. For
        /// example, Background2 gives "bg2" and Style gives "phClr".
        /// </summary>
        internal static string ParseSchemeColorValue(SchemeColorValue color)
        {
            if (color == SchemeColorValue.Accent1)
            {
                return "accent1";
            }
            else if (color == SchemeColorValue.Accent2)
            {
                return "accent2";
            }
            else if (color == SchemeColorValue.Accent3)
            {
                return "accent3";
            }
            else if (color == SchemeColorValue.Accent4)
            {
                return "accent4";
            }
            else if (color == SchemeColorValue.Accent5)
            {
                return "accent5";
            }
            else if (color == SchemeColorValue.Accent6)
            {
                return "accent6";
            }
            else if (color == SchemeColorValue.Background1)
            {
                return "bg1";
            }
            else if (color == SchemeColorValue.Background2)
            {
                return "bg2";
            }
            else if (color == SchemeColorValue.Dark1)
            {
                return "dk1";
            }
            else if (color == SchemeColorValue.Dark2)
            {
                return "dk2";
            }
            else if (color == SchemeColorValue.FollowedHyperlink)
            {
                return "folHlink";
            }
            else if (color == SchemeColorValue.Hyperlink)
            {
                return "hlink";
            }
            else if (color == SchemeColorValue.Light1)
            {
                return "lt1";
            }
            else if (color == SchemeColorValue.Light2)
            {
                return "lt2";
            }
            else if (color == SchemeColorValue.Style)
            {
                // Style is written as "phClr", the one scheme token whose member name is not a
                // spelled-out form of the token.
                return "phClr";
            }
            else if (color == SchemeColorValue.Text1)
            {
                return "tx1";
            }
            else if (color == SchemeColorValue.Text2)
            {
                return "tx2";
            }

            // Values without a branch, including None, become "none".
            return "none";
        }

        /// <summary>
        /// Maps a theme color reference token to ThemeColorReference. It accepts only the six
        /// accents, "dk1", "dk2", "lt1", "lt2", "hlink" and "folHlink". Tokens that
        /// ParseSchemeColorValue also accepts, such as "bg1", "tx1" or "phClr", fall through to
        /// None here, so the two readers are not interchangeable for the same text.
        /// </summary>
        internal static ThemeColorReference ParseThemeColorReference(string reference)
        {
            if (reference == "accent1")
            {
                return ThemeColorReference.Accent1;
            }
            else if (reference == "accent2")
            {
                return ThemeColorReference.Accent2;
            }
            else if (reference == "accent3")
            {
                return ThemeColorReference.Accent3;
            }
            else if (reference == "accent4")
            {
                return ThemeColorReference.Accent4;
            }
            else if (reference == "accent5")
            {
                return ThemeColorReference.Accent5;
            }
            else if (reference == "accent6")
            {
                return ThemeColorReference.Accent6;
            }
            else if (reference == "dk1")
            {
                // "dk1" and "dk2" produce Dark1 and Dark2. The writer sends those members back to
                // the same short tokens.
                return ThemeColorReference.Dark1;
            }
            else if (reference == "dk2")
            {
                return ThemeColorReference.Dark2;
            }
            else if (reference == "folHlink")
            {
                return ThemeColorReference.FollowedHyperlink;
            }
            else if (reference == "hlink")
            {
                return ThemeColorReference.Hyperlink;
            }
            else if (reference == "lt1")
            {
                return ThemeColorReference.Light1;
            }
            else if (reference == "lt2")
            {
                return ThemeColorReference.Light2;
            }

            // Any token outside the twelve listed, null and the empty string included, returns
            // None.
            return ThemeColorReference.None;
        }

        /// <summary>
        /// Writes a ThemeColorReference as its token with the reader's pairs. For example,
        /// FollowedHyperlink gives "folHlink", and reading "folHlink" returns FollowedHyperlink.
        /// </summary>
        internal static string ParseThemeColorReference(ThemeColorReference reference)
        {
            if (reference == ThemeColorReference.Accent1)
            {
                return "accent1";
            }
            else if (reference == ThemeColorReference.Accent2)
            {
                return "accent2";
            }
            else if (reference == ThemeColorReference.Accent3)
            {
                return "accent3";
            }
            else if (reference == ThemeColorReference.Accent4)
            {
                return "accent4";
            }
            else if (reference == ThemeColorReference.Accent5)
            {
                return "accent5";
            }
            else if (reference == ThemeColorReference.Accent6)
            {
                return "accent6";
            }
            else if (reference == ThemeColorReference.Dark1)
            {
                return "dk1";
            }
            else if (reference == ThemeColorReference.Dark2)
            {
                return "dk2";
            }
            else if (reference == ThemeColorReference.FollowedHyperlink)
            {
                return "folHlink";
            }
            else if (reference == ThemeColorReference.Hyperlink)
            {
                return "hlink";
            }
            else if (reference == ThemeColorReference.Light1)
            {
                return "lt1";
            }
            else if (reference == ThemeColorReference.Light2)
            {
                return "lt2";
            }

            // None, or any value without a branch, is written as "none". That text matches no
            // reader branch and reads back as None.
            return "none";
        }

        /// <summary>
        /// Maps a rectangle alignment token to RectangleAlignment. The tokens are lower-case
        /// compass abbreviations ("t", "b", "l", "r" and their two-letter corners) plus "ctr".
        /// Variants such as "c", "center", "TL" or "lt" match nothing and give None.
        /// </summary>
        internal static RectangleAlignment ParseRectangleAlignment(string alignment)
        {
            if (alignment == "b")
            {
                // Single-letter "b" is a separate whole-string test from "bl" and "br", so the
                // order among these branches does not change the result.
                return RectangleAlignment.Bottom;
            }
            else if (alignment == "bl")
            {
                return RectangleAlignment.BottomLeft;
            }
            else if (alignment == "br")
            {
                return RectangleAlignment.BottomRight;
            }
            else if (alignment == "ctr")
            {
                // "ctr" is also the center token in ParseTextTabAlignmentType,
                // ParseTextFontAlignmentType, ParseTextAlignmentType, ParsePenAlignmentType and
                // ParseTextAnchoringType. The caller has to pick the reader that fits the
                // attribute being read.
                return RectangleAlignment.Center;
            }
            else if (alignment == "l")
            {
                return RectangleAlignment.Left;
            }
            else if (alignment == "r")
            {
                return RectangleAlignment.Right;
            }
            else if (alignment == "t")
            {
                return RectangleAlignment.Top;
            }
            else if (alignment == "tl")
            {
                // Corner tokens put the vertical letter first: "tl" is TopLeft, and "lt" matches
                // no branch.
                return RectangleAlignment.TopLeft;
            }
            else if (alignment == "tr")
            {
                return RectangleAlignment.TopRight;
            }

            // Anything not listed gives None. ParseLightRigDirection recognizes the same compass
            // tokens except "ctr", so "ctr" read there gives that enum's None.
            return RectangleAlignment.None;
        }

        /// <summary>
        /// Writes a RectangleAlignment as its token using the reader's pairs. For example,
        /// BottomRight gives "br", and reading "br" returns BottomRight.
        /// </summary>
        internal static string ParseRectangleAlignment(RectangleAlignment alignment)
        {
            if (alignment == RectangleAlignment.Bottom)
            {
                return "b";
            }
            else if (alignment == RectangleAlignment.BottomLeft)
            {
                return "bl";
            }
            else if (alignment == RectangleAlignment.BottomRight)
            {
                return "br";
            }
            else if (alignment == RectangleAlignment.Center)
            {
                // Center writes "ctr", the only token in this pair that is not a compass letter
                // combination.
                return "ctr";
            }
            else if (alignment == RectangleAlignment.Left)
            {
                return "l";
            }
            else if (alignment == RectangleAlignment.Right)
            {
                return "r";
            }
            else if (alignment == RectangleAlignment.Top)
            {
                return "t";
            }
            else if (alignment == RectangleAlignment.TopLeft)
            {
                return "tl";
            }
            else if (alignment == RectangleAlignment.TopRight)
            {
                return "tr";
            }

            // None and any unmatched value write as "none", which the reader turns back into None.
            return "none";
        }

        /// <summary>
        /// Maps a tab stop alignment token to TextTabAlignmentType. "ctr", "dec", "l" and "r" are
        /// recognized, and anything else, including "c" or "decimal", gives None.
        /// </summary>
        internal static TextTabAlignmentType ParseTextTabAlignmentType(string type)
        {
            if (type == "ctr")
            {
                return TextTabAlignmentType.Center;
            }
            else if (type == "dec")
            {
                // "dec" gives Decimal. It has no counterpart in the other alignment readers in
                // this class.
                return TextTabAlignmentType.Decimal;
            }
            else if (type == "l")
            {
                return TextTabAlignmentType.Left;
            }
            else if (type == "r")
            {
                return TextTabAlignmentType.Right;
            }

            // A miss, null or the empty string gives None.
            return TextTabAlignmentType.None;
        }

        /// <summary>
        /// Writes a TextTabAlignmentType using the reader's pairs. For example, Decimal gives
        /// "dec", which reads back as Decimal.
        /// </summary>
        internal static string ParseTextTabAlignmentType(TextTabAlignmentType type)
        {
            if (type == TextTabAlignmentType.Center)
            {
                return "ctr";
            }
            else if (type == TextTabAlignmentType.Decimal)
            {
                return "dec";
            }
            else if (type == TextTabAlignmentType.Left)
            {
                return "l";
            }
            else if (type == TextTabAlignmentType.Right)
            {
                return "r";
            }

            // Unmatched values, None among them, write as "none".
            return "none";
        }

        /// <summary>
        /// Maps a blend mode token to BlendMode. Two tokens are short forms: "mult" gives Multiply
        /// and "over" gives Overlay, so the spelled-out words "multiply" and "overlay" fall through
        /// to None.
        /// </summary>
        internal static BlendMode ParseBlendMode(string mode)
        {
            if (mode == "darken")
            {
                return BlendMode.Darken;
            }
            else if (mode == "lighten")
            {
                return BlendMode.Lighten;
            }
            else if (mode == "mult")
            {
                // "mult" is the only spelling accepted for Multiply, and the writer produces the
                // same short form.
                return BlendMode.Multiply;
            }
            else if (mode == "over")
            {
                // "over" gives Overlay. It is whole-string equality, so "overlay" does not match.
                return BlendMode.Overlay;
            }
            else if (mode == "screen")
            {
                return BlendMode.Screen;
            }

            // Anything else returns None, including an explicit "none", because no branch lists
            // that token.
            return BlendMode.None;
        }

        /// <summary>
        /// Writes a BlendMode as its token. Multiply gives "mult" and Overlay gives "over",
        /// mirroring the reader so each token comes back unchanged after a read-write cycle.
        /// </summary>
        internal static string ParseBlendMode(BlendMode mode)
        {
            if (mode == BlendMode.Darken)
            {
                return "darken";
            }
            else if (mode == BlendMode.Lighten)
            {
                return "lighten";
            }
            else if (mode == BlendMode.Multiply)
            {
                return "mult";
            }
            else if (mode == BlendMode.Overlay)
            {
                return "over";
            }
            else if (mode == BlendMode.Screen)
            {
                return "screen";
            }

            // None, or any value without a branch, becomes "none".
            return "none";
        }

        /// <summary>
        /// Maps a black-and-white rendering token to BlackWhiteMode with exact, case-sensitive
        /// tests. Note the short forms: "clr" gives Color, "invGray" gives InverseGray and "ltGray"
        /// gives LightGray. Long spellings such as "color" give None.
        /// </summary>
        internal static BlackWhiteMode ParseBlackWhiteMode(string mode)
        {
            if (mode == "auto")
            {
                return BlackWhiteMode.Auto;
            }
            else if (mode == "black")
            {
                return BlackWhiteMode.Black;
            }
            else if (mode == "blackGray")
            {
                // "black", "blackGray" and "blackWhite" are distinct whole-string tests. "black"
                // matches only the bare token.
                return BlackWhiteMode.BlackGray;
            }
            else if (mode == "blackWhite")
            {
                return BlackWhiteMode.BlackWhite;
            }
            else if (mode == "clr")
            {
                // "clr" is the only token accepted for Color. "color" has no branch.
                return BlackWhiteMode.Color;
            }
            else if (mode == "gray")
            {
                // "gray" and "grayWhite" are told apart by full equality, so the shorter token
                // never swallows the longer one.
                return BlackWhiteMode.Gray;
            }
            else if (mode == "grayWhite")
            {
                return BlackWhiteMode.GrayWhite;
            }
            else if (mode == "hidden")
            {
                return BlackWhiteMode.Hidden;
            }
            else if (mode == "invGray")
            {
                // "invGray" gives InverseGray and "ltGray" gives LightGray. The camel-case must
                // match exactly.
                return BlackWhiteMode.InverseGray;
            }
            else if (mode == "ltGray")
            {
                return BlackWhiteMode.LightGray;
            }
            else if (mode == "white")
            {
                return BlackWhiteMode.White;
            }

            // An unknown token, the empty string or null returns None. "hidden" has its own branch
            // and member, separate from None.
            return BlackWhiteMode.None;
        }

        /// <summary>
        /// Writes a BlackWhiteMode as its token with the reader's pairs. For example, Color writes
        /// "clr" and InverseGray writes "invGray", both of which read back to the same member.
        /// </summary>
        internal static string ParseBlackWhiteMode(BlackWhiteMode mode)
        {
            if (mode == BlackWhiteMode.Auto)
            {
                return "auto";
            }
            else if (mode == BlackWhiteMode.Black)
            {
                return "black";
            }
            else if (mode == BlackWhiteMode.BlackGray)
            {
                return "blackGray";
            }
            else if (mode == BlackWhiteMode.BlackWhite)
            {
                return "blackWhite";
            }
            else if (mode == BlackWhiteMode.Color)
            {
                return "clr";
            }
            else if (mode == BlackWhiteMode.Gray)
            {
                return "gray";
            }
            else if (mode == BlackWhiteMode.GrayWhite)
            {
                return "grayWhite";
            }
            else if (mode == BlackWhiteMode.Hidden)
            {
                // Hidden writes "hidden", which reads back as Hidden, not as None.
                return "hidden";
            }
            else if (mode == BlackWhiteMode.InverseGray)
            {
                return "invGray";
            }
            else if (mode == BlackWhiteMode.LightGray)
            {
                return "ltGray";
            }
            else if (mode == BlackWhiteMode.White)
            {
                return "white";
            }

            // Values with no branch, None included, write as "none". The reader has no "none"
            // branch, so that text becomes None again.
            return "none";
        }

        /// <summary>
        /// Maps a preset material token to PresetMaterialType with exact, case-sensitive equality.
        /// "dkEdge" gives DarkEdge, the "legacy" tokens give the Legacy members, and any other
        /// text, null included, gives None.
        /// </summary>
        internal static PresetMaterialType ParsePresetMaterialType(string type)
        {
            if (type == "clear")
            {
                return PresetMaterialType.Clear;
            }
            else if (type == "dkEdge")
            {
                // "dkEdge" is the short form for DarkEdge. "darkEdge" matches no branch.
                return PresetMaterialType.DarkEdge;
            }
            else if (type == "flat")
            {
                return PresetMaterialType.Flat;
            }
            else if (type == "legacyMatte")
            {
                // The four "legacy…" tokens are tested separately from "matte", "metal" and
                // "plastic". "legacyMatte" and "matte" are different strings, so each reaches only
                // its own branch.
                return PresetMaterialType.LegacyMatte;
            }
            else if (type == "legacyMetal")
            {
                return PresetMaterialType.LegacyMetal;
            }
            else if (type == "legacyPlastic")
            {
                return PresetMaterialType.LegacyPlastic;
            }
            else if (type == "legacyWireframe")
            {
                return PresetMaterialType.LegacyWireframe;
            }
            else if (type == "matte")
            {
                return PresetMaterialType.Matte;
            }
            else if (type == "metal")
            {
                return PresetMaterialType.Metal;
            }
            else if (type == "plastic")
            {
                return PresetMaterialType.Plastic;
            }
            else if (type == "powder")
            {
                return PresetMaterialType.Powder;
            }
            else if (type == "softEdge")
            {
                return PresetMaterialType.SoftEdge;
            }
            else if (type == "softmetal")
            {
                // This token is all lower-case, "softmetal", unlike camel-cased neighbors such as
                // "softEdge". Case-sensitive equality means "softMetal" finds no branch and gives
                // None. The writer emits the same lower-case form, so output reads back unchanged.
                return PresetMaterialType.SoftMetal;
            }
            else if (type == "translucentPowder")
            {
                return PresetMaterialType.TranslucentPowder;
            }
            else if (type == "warmMatte")
            {
                return PresetMaterialType.WarmMatte;
            }

            // Any unlisted token lands on None.
            return PresetMaterialType.None;
        }

        /// <summary>
        /// Writes a PresetMaterialType as its token. For example, SoftMetal writes "softmetal" and
        /// DarkEdge writes "dkEdge", matching exactly what the reader accepts.
        /// </summary>
        internal static string ParsePresetMaterialType(PresetMaterialType type)
        {
            if (type == PresetMaterialType.Clear)
            {
                return "clear";
            }
            else if (type == PresetMaterialType.DarkEdge)
            {
                return "dkEdge";
            }
            else if (type == PresetMaterialType.Flat)
            {
                return "flat";
            }
            else if (type == PresetMaterialType.LegacyMatte)
            {
                return "legacyMatte";
            }
            else if (type == PresetMaterialType.LegacyMetal)
            {
                return "legacyMetal";
            }
            else if (type == PresetMaterialType.LegacyPlastic)
            {
                return "legacyPlastic";
            }
            else if (type == PresetMaterialType.LegacyWireframe)
            {
                return "legacyWireframe";
            }
            else if (type == PresetMaterialType.Matte)
            {
                return "matte";
            }
            else if (type == PresetMaterialType.Metal)
            {
                return "metal";
            }
            else if (type == PresetMaterialType.Plastic)
            {
                return "plastic";
            }
            else if (type == PresetMaterialType.Powder)
            {
                return "powder";
            }
            else if (type == PresetMaterialType.SoftEdge)
            {
                return "softEdge";
            }
            else if (type == PresetMaterialType.SoftMetal)
            {
                // SoftMetal is written in the all-lower-case form the reader expects.
                return "softmetal";
            }
            else if (type == PresetMaterialType.TranslucentPowder)
            {
                return "translucentPowder";
            }
            else if (type == PresetMaterialType.WarmMatte)
            {
                return "warmMatte";
            }

            // None and unmatched values write as "none", which reads back as None.
            return "none";
        }

        /// <summary>
        /// Maps an underline style token to TextUnderlineType. Tokens put modifiers after the base
        /// style ("dashLongHeavy"), while member names put Heavy first (HeavyLongDashed). "sng" and
        /// "dbl" stand for Single and Double, and anything unmatched gives None.
        /// </summary>
        internal static TextUnderlineType ParseTextUnderlineType(string type)
        {
            if (type == "dash")
            {
                // "dash", "dashHeavy", "dashLong" and "dashLongHeavy" are separate whole-string
                // tests, so each maps to its own member whatever the branch order.
                return TextUnderlineType.Dashed;
            }
            else if (type == "dashHeavy")
            {
                return TextUnderlineType.HeavyDashed;
            }
            else if (type == "dashLong")
            {
                return TextUnderlineType.LongDashed;
            }
            else if (type == "dashLongHeavy")
            {
                return TextUnderlineType.HeavyLongDashed;
            }
            else if (type == "dbl")
            {
                // "dbl" gives Double. The same token gives CompoundLineType.Double in
                // ParseCompoundLineType, so the caller decides which reader applies.
                return TextUnderlineType.Double;
            }
            else if (type == "dotDash")
            {
                return TextUnderlineType.DotDash;
            }
            else if (type == "dotDashHeavy")
            {
                return TextUnderlineType.HeavyDotDash;
            }
            else if (type == "dotDotDash")
            {
                return TextUnderlineType.DotDotDash;
            }
            else if (type == "dotDotDashHeavy")
            {
                // "dotDotDashHeavy" gives HeavyDotDotDash. The member name moves Heavy to the
                // front but keeps the dot-dot-dash order.
                return TextUnderlineType.HeavyDotDotDash;
            }
            else if (type == "dotted")
            {
                return TextUnderlineType.Dotted;
            }
            else if (type == "dottedHeavy")
            {
                return TextUnderlineType.HeavyDotted;
            }
            else if (type == "heavy")
            {
                return TextUnderlineType.Heavy;
            }
            else if (type == "sng")
            {
                // "sng" is the short token for Single. ParseCompoundLineType reads the same text
                // as its own Single member.
                return TextUnderlineType.Single;
            }
            else if (type == "wavy")
            {
                return TextUnderlineType.Wavy;
            }
            else if (type == "wavyDbl")
            {
                // "wavyDbl" gives DoubleWavy, again with the modifier reordered in the member
                // name.
                return TextUnderlineType.DoubleWavy;
            }
            else if (type == "wavyHeavy")
            {
                return TextUnderlineType.HeavyWavy;
            }
            else if (type == "words")
            {
                // "words" gives Words, a separate member from None.
                return TextUnderlineType.Words;
            }

            // Unknown text gives None, and so does the literal "none", because it has no branch.
            // On read, a missing style and an explicit "none" cannot be told apart.
            return TextUnderlineType.None;
        }

        /// <summary>
        /// Writes a TextUnderlineType as its token using the reader's pairs. For example,
        /// HeavyLongDashed gives "dashLongHeavy", and reading that token returns HeavyLongDashed.
        /// </summary>
        internal static string ParseTextUnderlineType(TextUnderlineType type)
        {
            if (type == TextUnderlineType.Dashed)
            {
                return "dash";
            }
            else if (type == TextUnderlineType.HeavyDashed)
            {
                return "dashHeavy";
            }
            else if (type == TextUnderlineType.LongDashed)
            {
                return "dashLong";
            }
            else if (type == TextUnderlineType.HeavyLongDashed)
            {
                return "dashLongHeavy";
            }
            else if (type == TextUnderlineType.Double)
            {
                return "dbl";
            }
            else if (type == TextUnderlineType.DotDash)
            {
                return "dotDash";
            }
            else if (type == TextUnderlineType.HeavyDotDash)
            {
                return "dotDashHeavy";
            }
            else if (type == TextUnderlineType.DotDotDash)
            {
                return "dotDotDash";
            }
            else if (type == TextUnderlineType.HeavyDotDotDash)
            {
                return "dotDotDashHeavy";
            }
            else if (type == TextUnderlineType.Dotted)
            {
                return "dotted";
            }
            else if (type == TextUnderlineType.HeavyDotted)
            {
                return "dottedHeavy";
            }
            else if (type == TextUnderlineType.Heavy)
            {
                return "heavy";
            }
            else if (type == TextUnderlineType.Single)
            {
                // Single writes "sng", the short form the reader accepts.
                return "sng";
            }
            else if (type == TextUnderlineType.Wavy)
            {
                return "wavy";
            }
            else if (type == TextUnderlineType.DoubleWavy)
            {
                return "wavyDbl";
            }
            else if (type == TextUnderlineType.HeavyWavy)
            {
                return "wavyHeavy";
            }
            else if (type == TextUnderlineType.Words)
            {
                return "words";
            }

            // None and any value without a branch write as "none". The reader maps that back to
            // None.
            return "none";
        }

        /// <summary>
        /// Maps a preset camera token to PresetCameraType through a long if/else chain of exact,
        /// case-sensitive comparisons. A match returns at once, but an unknown token is compared
        /// against every camera token before the None fallback. Member names copy the tokens with
        /// the first letter raised, e.g. "obliqueTopLeft" gives ObliqueTopLeft.
        /// </summary>
        internal static PresetCameraType ParsePresetCameraType(string type)
        {
            if (type == "isometricBottomDown")
            {
                // Isometric tokens come first. Each is tested for full equality, so "isometricTop"
                // or "isometricTopDown " (with trailing space) matches nothing.
                return PresetCameraType.IsometricBottomDown;
            }
            else if (type == "isometricBottomUp")
            {
                return PresetCameraType.IsometricBottomUp;
            }
            else if (type == "isometricLeftDown")
            {
                return PresetCameraType.IsometricLeftDown;
            }
            else if (type == "isometricLeftUp")
            {
                return PresetCameraType.IsometricLeftUp;
            }
            else if (type == "isometricOffAxis1Left")
            {
                // The off-axis tokens carry a digit between "OffAxis" and the direction.
                // "isometricOffAxis1Left" and "isometricOffAxis2Left" are different strings and
                // map to different members.
                return PresetCameraType.IsometricOffAxis1Left;
            }
            else if (type == "isometricOffAxis1Right")
            {
                return PresetCameraType.IsometricOffAxis1Right;
            }
            else if (type == "isometricOffAxis1Top")
            {
                return PresetCameraType.IsometricOffAxis1Top;
            }
            else if (type == "isometricOffAxis2Left")
            {
                return PresetCameraType.IsometricOffAxis2Left;
            }
            else if (type == "isometricOffAxis2Right")
            {
                return PresetCameraType.IsometricOffAxis2Right;
            }
            else if (type == "isometricOffAxis2Top")
            {
                return PresetCameraType.IsometricOffAxis2Top;
            }
            else if (type == "isometricOffAxis3Bottom")
            {
                return PresetCameraType.IsometricOffAxis3Bottom;
            }
            else if (type == "isometricOffAxis3Left")
            {
                return PresetCameraType.IsometricOffAxis3Left;
            }
            else if (type == "isometricOffAxis3Right")
            {
                return PresetCameraType.IsometricOffAxis3Right;
            }
            else if (type == "isometricOffAxis4Bottom")
            {
                return PresetCameraType.IsometricOffAxis4Bottom;
            }
            else if (type == "isometricOffAxis4Left")
            {
                return PresetCameraType.IsometricOffAxis4Left;
            }
            else if (type == "isometricOffAxis4Right")
            {
                return PresetCameraType.IsometricOffAxis4Right;
            }
            else if (type == "isometricRightDown")
            {
                return PresetCameraType.IsometricRightDown;
            }
            else if (type == "isometricRightUp")
            {
                return PresetCameraType.IsometricRightUp;
            }
            else if (type == "isometricTopDown")
            {
                return PresetCameraType.IsometricTopDown;
            }
            else if (type == "isometricTopUp")
            {
                return PresetCameraType.IsometricTopUp;
            }
            else if (type == "legacyObliqueBottom")
            {
                // The "legacy" tokens form their own group and are separate strings from the
                // non-legacy oblique and perspective tokens. For example, "legacyObliqueTop" and
                // "obliqueTop" give different members.
                return PresetCameraType.LegacyObliqueBottom;
            }
            else if (type == "legacyObliqueBottomLeft")
            {
                return PresetCameraType.LegacyObliqueBottomLeft;
            }
            else if (type == "legacyObliqueBottomRight")
            {
                return PresetCameraType.LegacyObliqueBottomRight;
            }
            else if (type == "legacyObliqueFront")
            {
                // "legacyObliqueFront" has no non-legacy oblique counterpart in this chain.
                // "obliqueFront" falls through to None.
                return PresetCameraType.LegacyObliqueFront;
            }
            else if (type == "legacyObliqueLeft")
            {
                return PresetCameraType.LegacyObliqueLeft;
            }
            else if (type == "legacyObliqueRight")
            {
                return PresetCameraType.LegacyObliqueRight;
            }
            else if (type == "legacyObliqueTop")
            {
                return PresetCameraType.LegacyObliqueTop;
            }
            else if (type == "legacyObliqueTopLeft")
            {
                return PresetCameraType.LegacyObliqueTopLeft;
            }
            else if (type == "legacyObliqueTopRight")
            {
                return PresetCameraType.LegacyObliqueTopRight;
            }
            else if (type == "legacyPerspectiveBottom")
            {
                return PresetCameraType.LegacyPerspectiveBottom;
            }
            else if (type == "legacyPerspectiveBottomLeft")
            {
                return PresetCameraType.LegacyPerspectiveBottomLeft;
            }
            else if (type == "legacyPerspectiveBottomRight")
            {
                return PresetCameraType.LegacyPerspectiveBottomRight;
            }
            else if (type == "legacyPerspectiveFront")
            {
                return PresetCameraType.LegacyPerspectiveFront;
            }
            else if (type == "legacyPerspectiveLeft")
            {
                return PresetCameraType.LegacyPerspectiveLeft;
            }
            else if (type == "legacyPerspectiveRight")
            {
                return PresetCameraType.LegacyPerspectiveRight;
            }
            else if (type == "legacyPerspectiveTop")
            {
                return PresetCameraType.LegacyPerspectiveTop;
            }
            else if (type == "legacyPerspectiveTopLeft")
            {
                return PresetCameraType.LegacyPerspectiveTopLeft;
            }
            else if (type == "legacyPerspectiveTopRight")
            {
                return PresetCameraType.LegacyPerspectiveTopRight;
            }
            else if (type == "obliqueBottom")
            {
                return PresetCameraType.ObliqueBottom;
            }
            else if (type == "obliqueBottomLeft")
            {
                return PresetCameraType.ObliqueBottomLeft;
            }
            else if (type == "obliqueBottomRight")
            {
                return PresetCameraType.ObliqueBottomRight;
            }
            else if (type == "obliqueLeft")
            {
                return PresetCameraType.ObliqueLeft;
            }
            else if (type == "obliqueRight")
            {
                return PresetCameraType.ObliqueRight;
            }
            else if (type == "obliqueTop")
            {
                return PresetCameraType.ObliqueTop;
            }
            else if (type == "obliqueTopLeft")
            {
                return PresetCameraType.ObliqueTopLeft;
            }
            else if (type == "obliqueTopRight")
            {
                return PresetCameraType.ObliqueTopRight;
            }
            else if (type == "orthographicFront")
            {
                // "orthographicFront" is the only orthographic token, and it gives
                // OrthographicFront.
                return PresetCameraType.OrthographicFront;
            }
            else if (type == "perspectiveAbove")
            {
                return PresetCameraType.PerspectiveAbove;
            }
            else if (type == "perspectiveAboveLeftFacing")
            {
                return PresetCameraType.PerspectiveAboveLeftFacing;
            }
            else if (type == "perspectiveAboveRightFacing")
            {
                return PresetCameraType.PerspectiveAboveRightFacing;
            }
            else if (type == "perspectiveBelow")
            {
                return PresetCameraType.PerspectiveBelow;
            }
            else if (type == "perspectiveContrastingLeftFacing")
            {
                return PresetCameraType.PerspectiveContrastingLeftFacing;
            }
            else if (type == "perspectiveContrastingRightFacing")
            {
                return PresetCameraType.PerspectiveContrastingRightFacing;
            }
            else if (type == "perspectiveFront")
            {
                return PresetCameraType.PerspectiveFront;
            }
            else if (type == "perspectiveHeroicExtremeLeftFacing")
            {
                // The "Extreme" heroic tokens are whole strings in their own right and do not
                // match the shorter "perspectiveHeroicLeftFacing" branch, or the reverse.
                return PresetCameraType.PerspectiveHeroicExtremeLeftFacing;
            }
            else if (type == "perspectiveHeroicExtremeRightFacing")
            {
                return PresetCameraType.PerspectiveHeroicExtremeRightFacing;
            }
            else if (type == "perspectiveHeroicLeftFacing")
            {
                return PresetCameraType.PerspectiveHeroicLeftFacing;
            }
            else if (type == "perspectiveHeroicRightFacing")
            {
                return PresetCameraType.PerspectiveHeroicRightFacing;
            }
            else if (type == "perspectiveLeft")
            {
                return PresetCameraType.PerspectiveLeft;
            }
            else if (type == "perspectiveRelaxed")
            {
                // "perspectiveRelaxed" and "perspectiveRelaxedModerately" are distinguished by
                // full equality, not by prefix.
                return PresetCameraType.PerspectiveRelaxed;
            }
            else if (type == "perspectiveRelaxedModerately")
            {
                return PresetCameraType.PerspectiveRelaxedModerately;
            }
            else if (type == "perspectiveRight")
            {
                return PresetCameraType.PerspectiveRight;
            }

            // Anything not listed, including null and the empty string, returns None after every
            // comparison above has failed.
            return PresetCameraType.None;
        }

        /// <summary>
        /// Writes a PresetCameraType as its token using the reader's pairs in the same order. For
        /// example, PerspectiveHeroicExtremeLeftFacing gives "perspectiveHeroicExtremeLeftFacing",
        /// which reads back to the same member.
        /// </summary>
        internal static string ParsePresetCameraType(PresetCameraType type)
        {
            if (type == PresetCameraType.IsometricBottomDown)
            {
                return "isometricBottomDown";
            }
            else if (type == PresetCameraType.IsometricBottomUp)
            {
                return "isometricBottomUp";
            }
            else if (type == PresetCameraType.IsometricLeftDown)
            {
                return "isometricLeftDown";
            }
            else if (type == PresetCameraType.IsometricLeftUp)
            {
                return "isometricLeftUp";
            }
            else if (type == PresetCameraType.IsometricOffAxis1Left)
            {
                return "isometricOffAxis1Left";
            }
            else if (type == PresetCameraType.IsometricOffAxis1Right)
            {
                return "isometricOffAxis1Right";
            }
            else if (type == PresetCameraType.IsometricOffAxis1Top)
            {
                return "isometricOffAxis1Top";
            }
            else if (type == PresetCameraType.IsometricOffAxis2Left)
            {
                return "isometricOffAxis2Left";
            }
            else if (type == PresetCameraType.IsometricOffAxis2Right)
            {
                return "isometricOffAxis2Right";
            }
            else if (type == PresetCameraType.IsometricOffAxis2Top)
            {
                return "isometricOffAxis2Top";
            }
            else if (type == PresetCameraType.IsometricOffAxis3Bottom)
            {
                return "isometricOffAxis3Bottom";
            }
            else if (type == PresetCameraType.IsometricOffAxis3Left)
            {
                return "isometricOffAxis3Left";
            }
            else if (type == PresetCameraType.IsometricOffAxis3Right)
            {
                return "isometricOffAxis3Right";
            }
            else if (type == PresetCameraType.IsometricOffAxis4Bottom)
            {
                return "isometricOffAxis4Bottom";
            }
            else if (type == PresetCameraType.IsometricOffAxis4Left)
            {
                return "isometricOffAxis4Left";
            }
            else if (type == PresetCameraType.IsometricOffAxis4Right)
            {
                return "isometricOffAxis4Right";
            }
            else if (type == PresetCameraType.IsometricRightDown)
            {
                return "isometricRightDown";
            }
            else if (type == PresetCameraType.IsometricRightUp)
            {
                return "isometricRightUp";
            }
            else if (type == PresetCameraType.IsometricTopDown)
            {
                return "isometricTopDown";
            }
            else if (type == PresetCameraType.IsometricTopUp)
            {
                return "isometricTopUp";
            }
            else if (type == PresetCameraType.LegacyObliqueBottom)
            {
                // Legacy members write their "legacy…" tokens, so legacy and non-legacy cameras
                // stay distinct on output.
                return "legacyObliqueBottom";
            }
            else if (type == PresetCameraType.LegacyObliqueBottomLeft)
            {
                return "legacyObliqueBottomLeft";
            }
            else if (type == PresetCameraType.LegacyObliqueBottomRight)
            {
                return "legacyObliqueBottomRight";
            }
            else if (type == PresetCameraType.LegacyObliqueFront)
            {
                return "legacyObliqueFront";
            }
            else if (type == PresetCameraType.LegacyObliqueLeft)
            {
                return "legacyObliqueLeft";
            }
            else if (type == PresetCameraType.LegacyObliqueRight)
            {
                return "legacyObliqueRight";
            }
            else if (type == PresetCameraType.LegacyObliqueTop)
            {
                return "legacyObliqueTop";
            }
            else if (type == PresetCameraType.LegacyObliqueTopLeft)
            {
                return "legacyObliqueTopLeft";
            }
            else if (type == PresetCameraType.LegacyObliqueTopRight)
            {
                return "legacyObliqueTopRight";
            }
            else if (type == PresetCameraType.LegacyPerspectiveBottom)
            {
                return "legacyPerspectiveBottom";
            }
            else if (type == PresetCameraType.LegacyPerspectiveBottomLeft)
            {
                return "legacyPerspectiveBottomLeft";
            }
            else if (type == PresetCameraType.LegacyPerspectiveBottomRight)
            {
                return "legacyPerspectiveBottomRight";
            }
            else if (type == PresetCameraType.LegacyPerspectiveFront)
            {
                return "legacyPerspectiveFront";
            }
            else if (type == PresetCameraType.LegacyPerspectiveLeft)
            {
                return "legacyPerspectiveLeft";
            }
            else if (type == PresetCameraType.LegacyPerspectiveRight)
            {
                return "legacyPerspectiveRight";
            }
            else if (type == PresetCameraType.LegacyPerspectiveTop)
            {
                return "legacyPerspectiveTop";
            }
            else if (type == PresetCameraType.LegacyPerspectiveTopLeft)
            {
                return "legacyPerspectiveTopLeft";
            }
            else if (type == PresetCameraType.LegacyPerspectiveTopRight)
            {
                return "legacyPerspectiveTopRight";
            }
            else if (type == PresetCameraType.ObliqueBottom)
            {
                return "obliqueBottom";
            }
            else if (type == PresetCameraType.ObliqueBottomLeft)
            {
                return "obliqueBottomLeft";
            }
            else if (type == PresetCameraType.ObliqueBottomRight)
            {
                return "obliqueBottomRight";
            }
            else if (type == PresetCameraType.ObliqueLeft)
            {
                return "obliqueLeft";
            }
            else if (type == PresetCameraType.ObliqueRight)
            {
                return "obliqueRight";
            }
            else if (type == PresetCameraType.ObliqueTop)
            {
                return "obliqueTop";
            }
            else if (type == PresetCameraType.ObliqueTopLeft)
            {
                return "obliqueTopLeft";
            }
            else if (type == PresetCameraType.ObliqueTopRight)
            {
                return "obliqueTopRight";
            }
            else if (type == PresetCameraType.OrthographicFront)
            {
                // OrthographicFront writes "orthographicFront".
                return "orthographicFront";
            }
            else if (type == PresetCameraType.PerspectiveAbove)
            {
                return "perspectiveAbove";
            }
            else if (type == PresetCameraType.PerspectiveAboveLeftFacing)
            {
                return "perspectiveAboveLeftFacing";
            }
            else if (type == PresetCameraType.PerspectiveAboveRightFacing)
            {
                return "perspectiveAboveRightFacing";
            }
            else if (type == PresetCameraType.PerspectiveBelow)
            {
                return "perspectiveBelow";
            }
            else if (type == PresetCameraType.PerspectiveContrastingLeftFacing)
            {
                return "perspectiveContrastingLeftFacing";
            }
            else if (type == PresetCameraType.PerspectiveContrastingRightFacing)
            {
                return "perspectiveContrastingRightFacing";
            }
            else if (type == PresetCameraType.PerspectiveFront)
            {
                return "perspectiveFront";
            }
            else if (type == PresetCameraType.PerspectiveHeroicExtremeLeftFacing)
            {
                return "perspectiveHeroicExtremeLeftFacing";
            }
            else if (type == PresetCameraType.PerspectiveHeroicExtremeRightFacing)
            {
                return "perspectiveHeroicExtremeRightFacing";
            }
            else if (type == PresetCameraType.PerspectiveHeroicLeftFacing)
            {
                return "perspectiveHeroicLeftFacing";
            }
            else if (type == PresetCameraType.PerspectiveHeroicRightFacing)
            {
                return "perspectiveHeroicRightFacing";
            }
            else if (type == PresetCameraType.PerspectiveLeft)
            {
                return "perspectiveLeft";
            }
            else if (type == PresetCameraType.PerspectiveRelaxed)
            {
                return "perspectiveRelaxed";
            }
            else if (type == PresetCameraType.PerspectiveRelaxedModerately)
            {
                return "perspectiveRelaxedModerately";
            }
            else if (type == PresetCameraType.PerspectiveRight)
            {
                return "perspectiveRight";
            }

            // None and values without a branch become "none", which the reader turns into None.
            return "none";
        }

        /// <summary>
        /// Maps a font alignment token to TextFontAlignmentType. "auto", "b", "base", "ctr" and "t"
        /// are recognized, and other text, null included, gives None.
        /// </summary>
        internal static TextFontAlignmentType ParseTextFontAlignmentType(string type)
        {
            if (type == "auto")
            {
                return TextFontAlignmentType.Auto;
            }
            else if (type == "b")
            {
                // "b" gives Bottom and "base" gives Baseline. They are separate whole-string
                // tests, so "b" never catches "base".
                return TextFontAlignmentType.Bottom;
            }
            else if (type == "base")
            {
                return TextFontAlignmentType.Baseline;
            }
            else if (type == "ctr")
            {
                // "ctr" here gives TextFontAlignmentType.Center. Other readers in this class map
                // the same token to their own Center members.
                return TextFontAlignmentType.Center;
            }
            else if (type == "t")
            {
                return TextFontAlignmentType.Top;
            }

            // Unlisted text returns None. "auto" has its own member and is not treated as None.
            return TextFontAlignmentType.None;
        }

        /// <summary>
        /// Writes a TextFontAlignmentType as its token with the reader's pairs. For example,
        /// Baseline gives "base", which reads back as Baseline.
        /// </summary>
        internal static string ParseTextFontAlignmentType(TextFontAlignmentType type)
        {
            if (type == TextFontAlignmentType.Auto)
            {
                return "auto";
            }
            else if (type == TextFontAlignmentType.Bottom)
            {
                return "b";
            }
            else if (type == TextFontAlignmentType.Baseline)
            {
                return "base";
            }
            else if (type == TextFontAlignmentType.Center)
            {
                return "ctr";
            }
            else if (type == TextFontAlignmentType.Top)
            {
                return "t";
            }
            
            // Values without a branch, None included, write as "none".
            return "none";
        }

        /// <summary>
        /// Maps an indent level given as a one-digit string to TextIndentLevelType. Only "0" to "8"
        /// are recognized, and they are compared as strings, not parsed as numbers. So "9", "-1",
        /// "01", " 1" and "1.0" all give None.
        /// </summary>
        internal static TextIndentLevelType ParseTextIndentLevelType(string type)
        {
            if (type == "0")
            {
                // "0" gives Level0. The string compare does not depend on culture or number
                // formatting.
                return TextIndentLevelType.Level0;
            }
            else if (type == "1")
            {
                return TextIndentLevelType.Level1;
            }
            else if (type == "2")
            {
                return TextIndentLevelType.Level2;
            }
            else if (type == "3")
            {
                return TextIndentLevelType.Level3;
            }
            else if (type == "4")
            {
                return TextIndentLevelType.Level4;
            }
            else if (type == "5")
            {
                return TextIndentLevelType.Level5;
            }
            else if (type == "6")
            {
                return TextIndentLevelType.Level6;
            }
            else if (type == "7")
            {
                return TextIndentLevelType.Level7;
            }
            else if (type == "8")
            {
                // "8" is the highest level the chain knows. Any other digit string falls through
                // to None.
                return TextIndentLevelType.Level8;
            }

            // None stands for any unmatched input, including null and the empty string.
            return TextIndentLevelType.None;
        }

        /// <summary>
        /// Writes a TextIndentLevelType as a digit string. For example, Level3 gives "3", and
        /// reading "3" gives Level3 again.
        /// </summary>
        internal static string ParseTextIndentLevelType(TextIndentLevelType type)
        {
            if (type == TextIndentLevelType.Level0)
            {
                // The digits are literal strings, not formatted from a number, so output never
                // depends on the current culture.
                return "0";
            }
            else if (type == TextIndentLevelType.Level1)
            {
                return "1";
            }
            else if (type == TextIndentLevelType.Level2)
            {
                return "2";
            }
            else if (type == TextIndentLevelType.Level3)
            {
                return "3";
            }
            else if (type == TextIndentLevelType.Level4)
            {
                return "4";
            }
            else if (type == TextIndentLevelType.Level5)
            {
                return "5";
            }
            else if (type == TextIndentLevelType.Level6)
            {
                return "6";
            }
            else if (type == TextIndentLevelType.Level7)
            {
                return "7";
            }
            else if (type == TextIndentLevelType.Level8)
            {
                return "8";
            }
            
            // None and unmatched values write the word "none" rather than a digit. The reader has
            // no branch for that word and returns None.
            return "none";
        }

        /// <summary>
        /// Maps a paragraph alignment token to TextAlignmentType. "ctr", "dist", "just", "justLow",
        /// "l", "r" and "thaiDist" are recognized, and anything else gives None.
        /// </summary>
        internal static TextAlignmentType ParseTextAlignmentType(string type)
        {
            if (type == "ctr")
            {
                return TextAlignmentType.Center;
            }
            else if (type == "dist")
            {
                // "dist" gives Distributed. It is a separate string from "thaiDist", which has its
                // own branch and member.
                return TextAlignmentType.Distributed;
            }
            else if (type == "just")
            {
                return TextAlignmentType.Justified;
            }
            else if (type == "justLow")
            {
                // "justLow" gives JustifiedLow. Whole-string equality keeps it apart from "just".
                return TextAlignmentType.JustifiedLow;
            }
            else if (type == "l")
            {
                return TextAlignmentType.Left;
            }
            else if (type == "r")
            {
                return TextAlignmentType.Right;
            }
            else if (type == "thaiDist")
            {
                return TextAlignmentType.ThaiDistributed;
            }

            // An unknown token, null or the empty string returns None.
            return TextAlignmentType.None;
        }

        /// <summary>
        /// Writes a TextAlignmentType as its token using the reader's pairs. For example,
        /// ThaiDistributed gives "thaiDist", which reads back as ThaiDistributed.
        /// </summary>
        internal static string ParseTextAlignmentType(TextAlignmentType type)
        {
            if (type == TextAlignmentType.Center)
            {
                return "ctr";
            }
            else if (type == TextAlignmentType.Distributed)
            {
                return "dist";
            }
            else if (type == TextAlignmentType.Justified)
            {
                return "just";
            }
            else if (type == TextAlignmentType.JustifiedLow)
            {
                return "justLow";
            }
            else if (type == TextAlignmentType.Left)
            {
                return "l";
            }
            else if (type == TextAlignmentType.Right)
            {
                return "r";
            }
            else if (type == TextAlignmentType.ThaiDistributed)
            {
                return "thaiDist";
            }
            
            // Values without a branch, None included, write as "none".
            return "none";
        }

        /// <summary>
        /// Maps a strikethrough token to TextStrikeType. "dblStrike", "noStrike" and "sngStrike"
        /// are recognized, and anything else gives None.
        /// </summary>
        internal static TextStrikeType ParseTextStrikeType(string type)
        {
            if (type == "dblStrike")
            {
                return TextStrikeType.DoubleStrike;
            }
            else if (type == "noStrike")
            {
                // "noStrike" gives the member NoStrike, which is separate from None. NoStrike
                // means the token said no strike, while None means nothing recognized was given.
                return TextStrikeType.NoStrike;
            }
            else if (type == "sngStrike")
            {
                return TextStrikeType.SingleStrike;
            }

            // Unknown text, null and the empty string return None, not NoStrike.
            return TextStrikeType.None;
        }

        /// <summary>
        /// Writes a TextStrikeType as its token. NoStrike and None are kept apart: NoStrike writes
        /// "noStrike" and None writes "none", and each reads back to the member it came from.
        /// </summary>
        internal static string ParseTextStrikeType(TextStrikeType type)
        {
            if (type == TextStrikeType.DoubleStrike)
            {
                return "dblStrike";
            }
            else if (type == TextStrikeType.NoStrike)
            {
                return "noStrike";
            }
            else if (type == TextStrikeType.SingleStrike)
            {
                return "sngStrike";
            }

            // Only values that match no branch reach "none".
            return "none";
        }

        /// <summary>
        /// Maps a capitalization token to TextCapsType. "all" and "small" are recognized, and other
        /// text, including "none", null or "All", gives None.
        /// </summary>
        internal static TextCapsType ParseTextCapsType(string type)
        {
            if (type == "all")
            {
                return TextCapsType.All;
            }
            else if (type == "small")
            {
                return TextCapsType.Small;
            }

            // A miss returns None, so an explicit "none" token and an unknown token look the same
            // after reading.
            return TextCapsType.None;
        }

        /// <summary>
        /// Writes a TextCapsType as its token. All gives "all" and Small gives "small", which read
        /// back to the same members.
        /// </summary>
        internal static string ParseTextCapsType(TextCapsType type)
        {
            if (type == TextCapsType.All)
            {
                return "all";
            }
            else if (type == TextCapsType.Small)
            {
                return "small";
            }

            // None, or any other value, writes as "none", which reads back as None.
            return "none";
        }

        /// <summary>
        /// Maps an effect container token to EffectContainerType. "sib" gives Sibling and "tree"
        /// gives Tree. Anything else gives None.
        /// </summary>
        internal static EffectContainerType ParseEffectContainerType(string type)
        {
            if (type == "sib")
            {
                return EffectContainerType.Sibling;
            }
            // This is a plain if rather than else if. Since the branch above returns, the behavior
            // is the same as an else-if chain.
            if (type == "tree")
            {
                return EffectContainerType.Tree;
            }

            // Unmatched input, null included, returns None.
            return EffectContainerType.None;
        }

        /// <summary>
        /// Writes an EffectContainerType as its token. Sibling writes "sib" and Tree writes "tree",
        /// mirroring the reader.
        /// </summary>
        internal static string ParseEffectContainerType(EffectContainerType type)
        {
            if (type == EffectContainerType.Sibling)
            {
                return "sib";
            }
            // As in the reader, a separate if behaves like else if because the branch above has
            // already returned.
            if (type == EffectContainerType.Tree)
            {
                return "tree";
            }

            // None and other values write as "none".
            return "none";
        }

        /// <summary>
        /// Maps a pen alignment token to PenAlignmentType. "ctr" gives Center and "in" gives Inset,
        /// and any other text gives None.
        /// </summary>
        internal static PenAlignmentType ParsePenAlignmentType(string type)
        {
            if (type == "ctr")
            {
                return PenAlignmentType.Center;
            }
            else if (type == "in")
            {
                // "in" is the only token accepted for Inset. "inset" matches nothing.
                return PenAlignmentType.Inset;
            }

            // A miss, null or the empty string returns None.
            return PenAlignmentType.None;
        }

        /// <summary>
        /// Writes a PenAlignmentType as its token. Center gives "ctr" and Inset gives "in", and
        /// each reads back to the same member.
        /// </summary>
        internal static string ParsePenAlignmentType(PenAlignmentType type)
        {
            if (type == PenAlignmentType.Center)
            {
                return "ctr";
            }
            else if (type == PenAlignmentType.Inset)
            {
                return "in";
            }

            // Values without a branch write as "none".
            return "none";
        }

        /// <summary>
        /// Maps a line cap token to LineCap. "flat", "rnd" and "sq" are recognized, so the
        /// spelled-out "round" or "square" gives None.
        /// </summary>
        internal static LineCap ParseLineCap(string cap)
        {
            if (cap == "flat")
            {
                return LineCap.Flat;
            }
            else if (cap == "rnd")
            {
                // "rnd" is the short form that gives Round.
                return LineCap.Round;
            }
            else if (cap == "sq")
            {
                return LineCap.Square;
            }

            // Any other text, null included, gives None.
            return LineCap.None;
        }

        /// <summary>
        /// Writes a LineCap as its token. Round writes "rnd" and Square writes "sq", matching the
        /// reader's short forms.
        /// </summary>
        internal static string ParseLineCap(LineCap cap)
        {
            if (cap == LineCap.Flat)
            {
                return "flat";
            }
            else if (cap == LineCap.Round)
            {
                return "rnd";
            }
            else if (cap == LineCap.Square)
            {
                return "sq";
            }

            // None and other values write as "none". The reader has no branch for that and returns
            // None.
            return "none";
        }

        /// <summary>
        /// Maps a compound line token to CompoundLineType. "dbl", "sng", "thickThin", "thinThick"
        /// and "tri" are recognized, and anything else gives None. "dbl" and "sng" are the same
        /// strings that ParseTextUnderlineType reads as its own Double and Single members.
        /// </summary>
        internal static CompoundLineType ParseCompoundLineType(string type)
        {
            if (type == "dbl")
            {
                return CompoundLineType.Double;
            }
            else if (type == "sng")
            {
                return CompoundLineType.Single;
            }
            else if (type == "thickThin")
            {
                // "thickThin" and "thinThick" differ only in word order. Each is a whole-string
                // test, so they map to ThickThinDouble and ThinThickDouble respectively.
                return CompoundLineType.ThickThinDouble;
            }
            else if (type == "thinThick")
            {
                return CompoundLineType.ThinThickDouble;
            }
            else if (type == "tri")
            {
                // "tri" gives ThinThickThinTriple, whose member name spells out the triple line's
                // thick-thin order.
                return CompoundLineType.ThinThickThinTriple;
            }

            // Unmatched text returns None.
            return CompoundLineType.None;
        }

        /// <summary>
        /// Writes a CompoundLineType as its token with the reader's pairs. For example,
        /// ThinThickThinTriple gives "tri", which reads back to the same member.
        /// </summary>
        internal static string ParseCompoundLineType(CompoundLineType type)
        {
            if (type == CompoundLineType.Double)
            {
                return "dbl";
            }
            else if (type == CompoundLineType.Single)
            {
                return "sng";
            }
            else if (type == CompoundLineType.ThickThinDouble)
            {
                return "thickThin";
            }
            else if (type == CompoundLineType.ThinThickDouble)
            {
                return "thinThick";
            }
            else if (type == CompoundLineType.ThinThickThinTriple)
            {
                return "tri";
            }

            // Values without a branch write as "none".
            return "none";
        }

        /// <summary>
        /// Maps a preset dash token to PresetLineDash. Two prefixes mark variants: "lg" gives the
        /// Large members and "sys" gives the System members, as in "lgDashDot" to LargeDashDot and
        /// "sysDot" to SystemDot. Unknown text gives None.
        /// </summary>
        internal static PresetLineDash ParsePresetLineDash(string dash)
        {
            if (dash == "dash")
            {
                // "dash", "dashDot" and "dot" are separate whole-string tests, so the shorter
                // tokens never catch the longer ones.
                return PresetLineDash.Dash;
            }
            else if (dash == "dashDot")
            {
                return PresetLineDash.DashDot;
            }
            else if (dash == "dot")
            {
                return PresetLineDash.Dot;
            }
            else if (dash == "lgDash")
            {
                // The "lg" tokens are only a prefix in the text. "largeDash" has no branch and
                // gives None.
                return PresetLineDash.LargeDash;
            }
            else if (dash == "lgDashDot")
            {
                return PresetLineDash.LargeDashDot;
            }
            else if (dash == "lgDashDotDot")
            {
                return PresetLineDash.LargeDashDotDot;
            }
            else if (dash == "solid")
            {
                // "solid" gives Solid, a real member distinct from None.
                return PresetLineDash.Solid;
            }
            else if (dash == "sysDash")
            {
                // "sysDash", "sysDashDot", "sysDashDotDot" and "sysDot" give the System members.
                // Whole-string equality keeps each one separate.
                return PresetLineDash.SystemDash;
            }
            else if (dash == "sysDashDot")
            {
                return PresetLineDash.SystemDashDot;
            }
            else if (dash == "sysDashDotDot")
            {
                return PresetLineDash.SystemDashDotDot;
            }
            else if (dash == "sysDot")
            {
                return PresetLineDash.SystemDot;
            }

            // A miss, null or the empty string returns None.
            return PresetLineDash.None;
        }

        /// <summary>
        /// Writes a PresetLineDash as its token using the reader's pairs. For example,
        /// LargeDashDotDot gives "lgDashDotDot" and SystemDot gives "sysDot".
        /// </summary>
        internal static string ParsePresetLineDash(PresetLineDash dash)
        {
            if (dash == PresetLineDash.Dash)
            {
                return "dash";
            }
            else if (dash == PresetLineDash.DashDot)
            {
                return "dashDot";
            }
            else if (dash == PresetLineDash.Dot)
            {
                return "dot";
            }
            else if (dash == PresetLineDash.LargeDash)
            {
                return "lgDash";
            }
            else if (dash == PresetLineDash.LargeDashDot)
            {
                return "lgDashDot";
            }
            else if (dash == PresetLineDash.LargeDashDotDot)
            {
                return "lgDashDotDot";
            }
            else if (dash == PresetLineDash.Solid)
            {
                return "solid";
            }
            else if (dash == PresetLineDash.SystemDash)
            {
                return "sysDash";
            }
            else if (dash == PresetLineDash.SystemDashDot)
            {
                return "sysDashDot";
            }
            else if (dash == PresetLineDash.SystemDashDotDot)
            {
                return "sysDashDotDot";
            }
            else if (dash == PresetLineDash.SystemDot)
            {
                return "sysDot";
            }

            // None and values without a branch write as "none".
            return "none";
        }

        /// <summary>
        /// Maps a font collection token to FontCollectionIndex. "major" and "minor" are recognized,
        /// and other text, including "Major" or null, gives None.
        /// </summary>
        internal static FontCollectionIndex ParseFontCollectionIndex(string index)
        {
            if (index == "major")
            {
                return FontCollectionIndex.Major;
            }
            else if (index == "minor")
            {
                return FontCollectionIndex.Minor;
            }

            // Anything else returns None.
            return FontCollectionIndex.None;
        }

        /// <summary>
        /// Writes a FontCollectionIndex as "major" or "minor", mirroring the reader.
        /// </summary>
        internal static string ParseFontCollectionIndex(FontCollectionIndex index)
        {
            if (index == FontCollectionIndex.Major)
            {
                return "major";
            }
            else if (index == FontCollectionIndex.Minor)
            {
                return "minor";
            }

            // None and unmatched values write as "none", which reads back as None.
            return "none";
        }

        /// <summary>
        /// Maps a tile flip token to TileFlipMode. "x" gives Horizontal, "y" gives Vertical and
        /// "xy" gives HorizontalAndVertical. The reversed "yx" matches no branch and gives None, as
        /// does an explicit "none".
        /// </summary>
        internal static TileFlipMode ParseTileFlipMode(string mode)
        {
            if (mode == "x")
            {
                return TileFlipMode.Horizontal;
            }
            else if (mode == "xy")
            {
                // "xy" is a whole-string test, so it is not caught by the earlier "x" branch.
                return TileFlipMode.HorizontalAndVertical;
            }
            else if (mode == "y")
            {
                return TileFlipMode.Vertical;
            }

            // Unmatched input returns None.
            return TileFlipMode.None;
        }

        /// <summary>
        /// Writes a TileFlipMode as its token. HorizontalAndVertical gives "xy", the only order the
        /// reader accepts.
        /// </summary>
        internal static string ParseTileFlipMode(TileFlipMode mode)
        {
            if (mode == TileFlipMode.Horizontal)
            {
                return "x";
            }
            else if (mode == TileFlipMode.HorizontalAndVertical)
            {
                return "xy";
            }
            else if (mode == TileFlipMode.Vertical)
            {
                return "y";
            }

            // None and other values write as "none".
            return "none";
        }

        /// <summary>
        /// Maps a path shade token to PathShadeType. "circle", "rect" and "shape" are recognized,
        /// and anything else gives None. "circle" is also a token in ParseBevelPresetType, where it
        /// gives a different enum.
        /// </summary>
        internal static PathShadeType ParsePathShadeType(string type)
        {
            if (type == "circle")
            {
                return PathShadeType.Circle;
            }
            else if (type == "rect")
            {
                // "rect" gives Rectangle. The spelled-out "rectangle" matches nothing.
                return PathShadeType.Rectangle;
            }
            else if (type == "shape")
            {
                return PathShadeType.Shape;
            }

            // A miss returns None.
            return PathShadeType.None;
        }

        /// <summary>
        /// Writes a PathShadeType as its token. Rectangle gives "rect", matching the reader.
        /// </summary>
        internal static string ParsePathShadeType(PathShadeType type)
        {
            if (type == PathShadeType.Circle)
            {
                return "circle";
            }
            else if (type == PathShadeType.Rectangle)
            {
                return "rect";
            }
            else if (type == PathShadeType.Shape)
            {
                return "shape";
            }

            // Values without a branch write as "none".
            return "none";
        }

        /// <summary>
        /// Maps a vertical overflow token to TextVerticalOverflowType. "clip", "ellipsis" and
        /// "overflow" are recognized, and any other text gives None.
        /// </summary>
        internal static TextVerticalOverflowType ParseTextVerticalOverflowType(string type)
        {
            if (type == "clip")
            {
                return TextVerticalOverflowType.Clip;
            }
            else if (type == "ellipsis")
            {
                return TextVerticalOverflowType.Ellipsis;
            }
            else if (type == "overflow")
            {
                return TextVerticalOverflowType.Overflow;
            }

            // Unknown text, null and the empty string give None.
            return TextVerticalOverflowType.None;
        }

        /// <summary>
        /// Writes a TextVerticalOverflowType as its token using the reader's pairs, so each
        /// recognized token survives a round trip.
        /// </summary>
        internal static string ParseTextVerticalOverflowType(TextVerticalOverflowType type)
        {
            if (type == TextVerticalOverflowType.Clip)
            {
                return "clip";
            }
            else if (type == TextVerticalOverflowType.Ellipsis)
            {
                return "ellipsis";
            }
            else if (type == TextVerticalOverflowType.Overflow)
            {
                return "overflow";
            }

            // None and other values write as "none".
            return "none";
        }

        /// <summary>
        /// Maps a text wrapping token to TextWrappingType. Only "square" is recognized. Every other
        /// input, including an explicit "none", falls through to None.
        /// </summary>
        internal static TextWrappingType ParseTextWrappingType(string type)
        {
            if (type == "square")
            {
                return TextWrappingType.Square;
            }

            // Because "square" is the single recognized token, None stands for both an explicit
            // "none" and any unknown or missing text.
            return TextWrappingType.None;
        }

        /// <summary>
        /// Writes a TextWrappingType as its token. Square gives "square", and every other value,
        /// None included, falls to "none".
        /// </summary>
        internal static string ParseTextWrappingType(TextWrappingType type)
        {
            if (type == TextWrappingType.Square)
            {
                return "square";
            }

            // Reading "none" back gives None, so None and "none" round-trip to each other.
            return "none";
        }

        /// <summary>
        /// Maps a horizontal overflow token to TextHorizontalOverflowType. "clip" gives Clip and
        /// "overflow" gives Overflow. Other text gives None, including "ellipsis", which only the
        /// vertical overflow reader accepts.
        /// </summary>
        internal static TextHorizontalOverflowType ParseTextHorizontalOverflowType(string type)
        {
            if (type == "clip")
            {
                return TextHorizontalOverflowType.Clip;
            }
            // A separate if works like else if here, because the branch above has already
            // returned.
            if (type == "overflow")
            {
                return TextHorizontalOverflowType.Overflow;
            }

            // Unmatched input returns None.
            return TextHorizontalOverflowType.None;
        }

        /// <summary>
        /// Writes a TextHorizontalOverflowType as its token, mirroring the reader.
        /// </summary>
        internal static string ParseTextHorizontalOverflowType(TextHorizontalOverflowType type)
        {
            if (type == TextHorizontalOverflowType.Clip)
            {
                return "clip";
            }
            // As in the reader, the plain if acts as else if since the earlier branch returned.
            if (type == TextHorizontalOverflowType.Overflow)
            {
                return "overflow";
            }

            // None and other values write as "none".
            return "none";
        }

        /// <summary>
        /// Maps a text direction token to VerticalTextType. "eaVert", "horz", "mongolianVert",
        /// "vert", "vert270", "wordArtVert" and "wordArtVertRtl" are recognized, and anything else
        /// gives None.
        /// </summary>
        internal static VerticalTextType ParseVerticalTextType(string type)
        {
            if (type == "eaVert")
            {
                // "eaVert" gives EastAsianVertical. The short prefix must match exactly.
                return VerticalTextType.EastAsianVertical;
            }
            else if (type == "horz")
            {
                return VerticalTextType.Horizontal;
            }
            else if (type == "mongolianVert")
            {
                return VerticalTextType.MongolianVertical;
            }
            else if (type == "vert")
            {
                // "vert" and "vert270" are separate whole-string tests, so "vert" never catches
                // "vert270".
                return VerticalTextType.Vertical;
            }
            else if (type == "vert270")
            {
                return VerticalTextType.Vertical270;
            }
            else if (type == "wordArtVert")
            {
                return VerticalTextType.WordArtVertical;
            }
            else if (type == "wordArtVertRtl")
            {
                // "wordArtVertRtl" gives WordArtVerticalRightToLeft. It is not caught by the
                // shorter "wordArtVert" branch.
                return VerticalTextType.WordArtVerticalRightToLeft;
            }

            // A miss, null or the empty string returns None.
            return VerticalTextType.None;
        }

        /// <summary>
        /// Writes a VerticalTextType as its token using the reader's pairs. For example,
        /// Vertical270 gives "vert270", which reads back as Vertical270.
        /// </summary>
        internal static string ParseVerticalTextType(VerticalTextType type)
        {
            if (type == VerticalTextType.EastAsianVertical)
            {
                return "eaVert";
            }
            else if (type == VerticalTextType.Horizontal)
            {
                return "horz";
            }
            else if (type == VerticalTextType.MongolianVertical)
            {
                return "mongolianVert";
            }
            else if (type == VerticalTextType.Vertical)
            {
                return "vert";
            }
            else if (type == VerticalTextType.Vertical270)
            {
                return "vert270";
            }
            else if (type == VerticalTextType.WordArtVertical)
            {
                return "wordArtVert";
            }
            else if (type == VerticalTextType.WordArtVerticalRightToLeft)
            {
                return "wordArtVertRtl";
            }

            // Values without a branch write as "none".
            return "none";
        }

        /// <summary>
        /// Maps a light rig token to LightRigType. The legacy tokens carry a digit from 1 to 4, and
        /// "threePt" and "twoPt" are short forms for ThreePoint and TwoPoint. Unknown text,
        /// including "legacyFlat5" or "threePoint", gives None.
        /// </summary>
        internal static LightRigType ParseLightRigType(string type)
        {
            if (type == "balanced")
            {
                return LightRigType.Balanced;
            }
            else if (type == "brightRoom")
            {
                return LightRigType.BrightRoom;
            }
            else if (type == "chilly")
            {
                return LightRigType.Chilly;
            }
            else if (type == "contrasting")
            {
                return LightRigType.Contrasting;
            }
            else if (type == "flat")
            {
                // "flat" here gives LightRigType.Flat. The same string is also a token in
                // ParsePresetMaterialType and ParseLineCap, each of which returns its own enum.
                return LightRigType.Flat;
            }
            else if (type == "flood")
            {
                return LightRigType.Flood;
            }
            else if (type == "freezing")
            {
                return LightRigType.Freezing;
            }
            else if (type == "glow")
            {
                return LightRigType.Glow;
            }
            else if (type == "harsh")
            {
                return LightRigType.Harsh;
            }
            else if (type == "legacyFlat1")
            {
                // The legacy families (Flat, Harsh, Normal) each have four numbered tokens. The
                // digit is part of the compared string, so only 1 to 4 match.
                return LightRigType.LegacyFlat1;
            }
            else if (type == "legacyFlat2")
            {
                return LightRigType.LegacyFlat2;
            }
            else if (type == "legacyFlat3")
            {
                return LightRigType.LegacyFlat3;
            }
            else if (type == "legacyFlat4")
            {
                return LightRigType.LegacyFlat4;
            }
            else if (type == "legacyHarsh1")
            {
                return LightRigType.LegacyHarsh1;
            }
            else if (type == "legacyHarsh2")
            {
                return LightRigType.LegacyHarsh2;
            }
            else if (type == "legacyHarsh3")
            {
                return LightRigType.LegacyHarsh3;
            }
            else if (type == "legacyHarsh4")
            {
                return LightRigType.LegacyHarsh4;
            }
            else if (type == "legacyNormal1")
            {
                return LightRigType.LegacyNormal1;
            }
            else if (type == "legacyNormal2")
            {
                return LightRigType.LegacyNormal2;
            }
            else if (type == "legacyNormal3")
            {
                return LightRigType.LegacyNormal3;
            }
            else if (type == "legacyNormal4")
            {
                return LightRigType.LegacyNormal4;
            }
            else if (type == "morning")
            {
                return LightRigType.Morning;
            }
            else if (type == "soft")
            {
                return LightRigType.Soft;
            }
            else if (type == "sunrise")
            {
                return LightRigType.Sunrise;
            }
            else if (type == "sunset")
            {
                return LightRigType.Sunset;
            }
            else if (type == "threePt")
            {
                // "threePt" gives ThreePoint and "twoPt" gives TwoPoint. The full words have no
                // branch.
                return LightRigType.ThreePoint;
            }
            else if (type == "twoPt")
            {
                return LightRigType.TwoPoint;
            }

            // A miss returns None.
            return LightRigType.None;
        }

        /// <summary>
        /// Writes a LightRigType as its token using the reader's pairs. For example, LegacyHarsh3
        /// gives "legacyHarsh3" and TwoPoint gives "twoPt".
        /// </summary>
        internal static string ParseLightRigType(LightRigType type)
        {
            if (type == LightRigType.Balanced)
            {
                return "balanced";
            }
            else if (type == LightRigType.BrightRoom)
            {
                return "brightRoom";
            }
            else if (type == LightRigType.Chilly)
            {
                return "chilly";
            }
            else if (type == LightRigType.Contrasting)
            {
                return "contrasting";
            }
            else if (type == LightRigType.Flat)
            {
                return "flat";
            }
            else if (type == LightRigType.Flood)
            {
                return "flood";
            }
            else if (type == LightRigType.Freezing)
            {
                return "freezing";
            }
            else if (type == LightRigType.Glow)
            {
                return "glow";
            }
            else if (type == LightRigType.Harsh)
            {
                return "harsh";
            }
            else if (type == LightRigType.LegacyFlat1)
            {
                return "legacyFlat1";
            }
            else if (type == LightRigType.LegacyFlat2)
            {
                return "legacyFlat2";
            }
            else if (type == LightRigType.LegacyFlat3)
            {
                return "legacyFlat3";
            }
            else if (type == LightRigType.LegacyFlat4)
            {
                return "legacyFlat4";
            }
            else if (type == LightRigType.LegacyHarsh1)
            {
                return "legacyHarsh1";
            }
            else if (type == LightRigType.LegacyHarsh2)
            {
                return "legacyHarsh2";
            }
            else if (type == LightRigType.LegacyHarsh3)
            {
                return "legacyHarsh3";
            }
            else if (type == LightRigType.LegacyHarsh4)
            {
                return "legacyHarsh4";
            }
            else if (type == LightRigType.LegacyNormal1)
            {
                return "legacyNormal1";
            }
            else if (type == LightRigType.LegacyNormal2)
            {
                return "legacyNormal2";
            }
            else if (type == LightRigType.LegacyNormal3)
            {
                return "legacyNormal3";
            }
            else if (type == LightRigType.LegacyNormal4)
            {
                return "legacyNormal4";
            }
            else if (type == LightRigType.Morning)
            {
                return "morning";
            }
            else if (type == LightRigType.Soft)
            {
                return "soft";
            }
            else if (type == LightRigType.Sunrise)
            {
                return "sunrise";
            }
            else if (type == LightRigType.Sunset)
            {
                return "sunset";
            }
            else if (type == LightRigType.ThreePoint)
            {
                return "threePt";
            }
            else if (type == LightRigType.TwoPoint)
            {
                return "twoPt";
            }

            // None and values without a branch write as "none".
            return "none";
        }

        /// <summary>
        /// Maps a light rig direction token to LightRigDirection. The eight compass tokens of
        /// ParseRectangleAlignment are recognized, without "ctr", so "ctr" read here gives None.
        /// Any other text gives None too.
        /// </summary>
        internal static LightRigDirection ParseLightRigDirection(string type)
        {
            if (type == "b")
            {
                return LightRigDirection.Bottom;
            }
            else if (type == "bl")
            {
                return LightRigDirection.BottomLeft;
            }
            else if (type == "br")
            {
                return LightRigDirection.BottomRight;
            }
            else if (type == "l")
            {
                return LightRigDirection.Left;
            }
            else if (type == "r")
            {
                return LightRigDirection.Right;
            }
            else if (type == "t")
            {
                return LightRigDirection.Top;
            }
            else if (type == "tl")
            {
                // Corner tokens put the vertical letter first: "tl" gives TopLeft, and "lt"
                // matches nothing.
                return LightRigDirection.TopLeft;
            }
            else if (type == "tr")
            {
                return LightRigDirection.TopRight;
            }

            // Unmatched input, null included, returns None.
            return LightRigDirection.None;
        }

        /// <summary>
        /// Writes a LightRigDirection as its compass token with the reader's pairs. For example,
        /// BottomLeft gives "bl".
        /// </summary>
        internal static string ParseLightRigDirection(LightRigDirection type)
        {
            if (type == LightRigDirection.Bottom)
            {
                return "b";
            }
            else if (type == LightRigDirection.BottomLeft)
            {
                return "bl";
            }
            else if (type == LightRigDirection.BottomRight)
            {
                return "br";
            }
            else if (type == LightRigDirection.Left)
            {
                return "l";
            }
            else if (type == LightRigDirection.Right)
            {
                return "r";
            }
            else if (type == LightRigDirection.Top)
            {
                return "t";
            }
            else if (type == LightRigDirection.TopLeft)
            {
                return "tl";
            }
            else if (type == LightRigDirection.TopRight)
            {
                return "tr";
            }

            // None and other values write as "none".
            return "none";
        }

        /// <summary>
        /// Maps a text anchoring token to TextAnchoringType. "b", "ctr", "dist", "just" and "t" are
        /// recognized, and anything else gives None.
        /// </summary>
        internal static TextAnchoringType ParseTextAnchoringType(string type)
        {
            if (type == "b")
            {
                return TextAnchoringType.Bottom;
            }
            else if (type == "ctr")
            {
                return TextAnchoringType.Center;
            }
            else if (type == "dist")
            {
                // "dist" and "just" are shared with ParseTextAlignmentType, which maps them to its
                // own Distributed and Justified members.
                return TextAnchoringType.Distributed;
            }
            else if (type == "just")
            {
                return TextAnchoringType.Justified;
            }
            else if (type == "t")
            {
                return TextAnchoringType.Top;
            }

            // A miss returns None.
            return TextAnchoringType.None;
        }

        /// <summary>
        /// Writes a TextAnchoringType as its token with the reader's pairs. For example,
        /// Distributed gives "dist".
        /// </summary>
        internal static string ParseTextAnchoringType(TextAnchoringType type)
        {
            if (type == TextAnchoringType.Bottom)
            {
                return "b";
            }
            else if (type == TextAnchoringType.Center)
            {
                return "ctr";
            }
            else if (type == TextAnchoringType.Distributed)
            {
                return "dist";
            }
            else if (type == TextAnchoringType.Justified)
            {
                return "just";
            }
            else if (type == TextAnchoringType.Top)
            {
                return "t";
            }

            // Values without a branch write as "none".
            return "none";
        }

        /// <summary>
        /// Maps a bevel preset token to BevelPresetType with exact, case-sensitive equality.
        /// Unknown text gives None. "circle", "cross" and "divot" are also tokens in other readers
        /// here (path shade and pattern fill), which return their own enums.
        /// </summary>
        internal static BevelPresetType ParseBevelPresetType(string type)
        {
            if (type == "angle")
            {
                return BevelPresetType.Angle;
            }
            else if (type == "artDeco")
            {
                // "artDeco" must keep its capital D. "artdeco" gives None.
                return BevelPresetType.ArtDeco;
            }
            else if (type == "circle")
            {
                return BevelPresetType.Circle;
            }
            else if (type == "convex")
            {
                return BevelPresetType.Convex;
            }
            else if (type == "coolSlant")
            {
                return BevelPresetType.CoolSlant;
            }
            else if (type == "cross")
            {
                return BevelPresetType.Cross;
            }
            else if (type == "divot")
            {
                return BevelPresetType.Divot;
            }
            else if (type == "hardEdge")
            {
                return BevelPresetType.HardEdge;
            }
            else if (type == "relaxedInset")
            {
                // "relaxedInset" gives RelaxedInset. The token must match in full.
                return BevelPresetType.RelaxedInset;
            }
            else if (type == "riblet")
            {
                return BevelPresetType.Riblet;
            }
            else if (type == "slope")
            {
                return BevelPresetType.Slope;
            }
            else if (type == "softRound")
            {
                return BevelPresetType.SoftRound;
            }

            // Unmatched input, null included, returns None.
            return BevelPresetType.None;
        }

        /// <summary>
        /// Writes a BevelPresetType as its token using the reader's pairs, so a recognized bevel
        /// token survives a read-then-write cycle unchanged.
        /// </summary>
        internal static string ParseBevelPresetType(BevelPresetType type)
        {
            if (type == BevelPresetType.Angle)
            {
                return "angle";
            }
            else if (type == BevelPresetType.ArtDeco)
            {
                return "artDeco";
            }
            else if (type == BevelPresetType.Circle)
            {
                return "circle";
            }
            else if (type == BevelPresetType.Convex)
            {
                return "convex";
            }
            else if (type == BevelPresetType.CoolSlant)
            {
                return "coolSlant";
            }
            else if (type == BevelPresetType.Cross)
            {
                return "cross";
            }
            else if (type == BevelPresetType.Divot)
            {
                return "divot";
            }
            else if (type == BevelPresetType.HardEdge)
            {
                return "hardEdge";
            }
            else if (type == BevelPresetType.RelaxedInset)
            {
                return "relaxedInset";
            }
            else if (type == BevelPresetType.Riblet)
            {
                return "riblet";
            }
            else if (type == BevelPresetType.Slope)
            {
                return "slope";
            }
            else if (type == BevelPresetType.SoftRound)
            {
                return "softRound";
            }

            // None and other values write as "none".
            return "none";
        }

        /// <summary>
        /// Maps an image compression token to BlipCompressionType. "email", "hqprint", "print" and
        /// "screen" are recognized. "hqprint" is all lower case and gives HighQualityPrinting, so
        /// "hqPrint" gives None.
        /// </summary>
        internal static BlipCompressionType ParseBlipCompressionType(string type)
        {
            if (type == "email")
            {
                return BlipCompressionType.Email;
            }
            else if (type == "hqprint")
            {
                // "hqprint" and "print" are separate whole-string tests, so "print" never catches
                // "hqprint".
                return BlipCompressionType.HighQualityPrinting;
            }
            else if (type == "print")
            {
                return BlipCompressionType.Printing;
            }
            else if (type == "screen")
            {
                return BlipCompressionType.ScreenViewing;
            }

            // A miss returns None.
            return BlipCompressionType.None;
        }

        /// <summary>
        /// Writes a BlipCompressionType as its token. HighQualityPrinting writes "hqprint", in the
        /// lower-case form the reader expects.
        /// </summary>
        internal static string ParseBlipCompressionType(BlipCompressionType type)
        {
            if (type == BlipCompressionType.Email)
            {
                return "email";
            }
            else if (type == BlipCompressionType.HighQualityPrinting)
            {
                return "hqprint";
            }
            else if (type == BlipCompressionType.Printing)
            {
                return "print";
            }
            else if (type == BlipCompressionType.ScreenViewing)
            {
                return "screen";
            }

            // Values without a branch write as "none".
            return "none";
        }

        /// <summary>
        /// Maps a line end token to LineEndType. Unlike most readers here, "none" has its own
        /// branch and gives NoEnd. Other short tokens are "stealth" for StealthArrow and "triangle"
        /// for TriangleArrowHead. Text that matches nothing, null included, gives None.
        /// </summary>
        internal static LineEndType ParseLineEndType(string type)
        {
            if (type == "arrow")
            {
                return LineEndType.ArrowHead;
            }
            else if (type == "diamond")
            {
                return LineEndType.Diamond;
            }
            else if (type == "none")
            {
                // An explicit "none" gives NoEnd, not None. None is kept for unknown or missing
                // text.
                return LineEndType.NoEnd;
            }
            else if (type == "oval")
            {
                return LineEndType.Oval;
            }
            else if (type == "stealth")
            {
                return LineEndType.StealthArrow;
            }
            else if (type == "triangle")
            {
                // "triangle" gives TriangleArrowHead here. ParseShapeType reads the same string as
                // its own Triangle member.
                return LineEndType.TriangleArrowHead;
            }

            // Only unmatched input reaches None.
            return LineEndType.None;
        }

        /// <summary>
        /// Writes a LineEndType as its token. Both NoEnd and the fallback produce "none", and the
        /// reader turns "none" into NoEnd. So NoEnd round-trips unchanged, while a None value that
        /// is written and then read comes back as NoEnd.
        /// </summary>
        internal static string ParseLineEndType(LineEndType type)
        {
            if (type == LineEndType.ArrowHead)
            {
                return "arrow";
            }
            else if (type == LineEndType.Diamond)
            {
                return "diamond";
            }
            else if (type == LineEndType.NoEnd)
            {
                // NoEnd writes "none", the same text as the fallback below.
                return "none";
            }
            else if (type == LineEndType.Oval)
            {
                return "oval";
            }
            else if (type == LineEndType.StealthArrow)
            {
                return "stealth";
            }
            else if (type == LineEndType.TriangleArrowHead)
            {
                return "triangle";
            }

            // None and other values without a branch also write "none".
            return "none";
        }

        /// <summary>
        /// Maps a line end width token to LineEndWidth. "lg", "med" and "sm" are recognized, so
        /// "large" or "small" give None. ParseLineEndLength accepts the same three strings for its
        /// own enum.
        /// </summary>
        internal static LineEndWidth ParseLineEndWidth(string width)
        {
            if (width == "lg")
            {
                return LineEndWidth.Large;
            }
            else if (width == "med")
            {
                return LineEndWidth.Medium;
            }
            else if (width == "sm")
            {
                return LineEndWidth.Small;
            }

            // A miss returns None.
            return LineEndWidth.None;
        }

        /// <summary>
        /// Writes a LineEndWidth as "lg", "med" or "sm", mirroring the reader.
        /// </summary>
        internal static string ParseLineEndWidth(LineEndWidth width)
        {
            if (width == LineEndWidth.Large)
            {
                return "lg";
            }
            else if (width == LineEndWidth.Medium)
            {
                return "med";
            }
            else if (width == LineEndWidth.Small)
            {
                return "sm";
            }

            // None and other values write as "none".
            return "none";
        }

        /// <summary>
        /// Maps a line end length token to LineEndLength using the same three strings as the width
        /// reader: "lg", "med" and "sm". Any other text gives None.
        /// </summary>
        internal static LineEndLength ParseLineEndLength(string length)
        {
            if (length == "lg")
            {
                return LineEndLength.Large;
            }
            else if (length == "med")
            {
                return LineEndLength.Medium;
            }
            else if (length == "sm")
            {
                return LineEndLength.Small;
            }

            // Unmatched input, null included, returns None.
            return LineEndLength.None;
        }

        /// <summary>
        /// Writes a LineEndLength as its token with the reader's pairs. For example, Medium gives
        /// "med".
        /// </summary>
        internal static string ParseLineEndLength(LineEndLength length)
        {
            if (length == LineEndLength.Large)
            {
                return "lg";
            }
            else if (length == LineEndLength.Medium)
            {
                return "med";
            }
            else if (length == LineEndLength.Small)
            {
                return "sm";
            }

            // Values without a branch write as "none".
            return "none";
        }

        /// <summary>
        /// Maps a preset shape token to ShapeType through the longest chain in the class, comparing
        /// with exact, case-sensitive equality. A match returns at once, but an unknown token is
        /// compared against every shape token before the None fallback. Many member names reorder
        /// or spell out the token, so the mapping cannot be guessed from the member name alone.
        /// </summary>
        internal static ShapeType ParseShapeType(string type)
        {
            if (type == "accentBorderCallout1")
            {
                // "accentBorderCallout1" gives Callout1WithBorderAndAccent. The member name moves
                // the number forward and spells out the modifiers.
                return ShapeType.Callout1WithBorderAndAccent;
            }
            else if (type == "accentBorderCallout2")
            {
                return ShapeType.Callout2WithBorderAndAccent;
            }
            else if (type == "accentBorderCallout3")
            {
                return ShapeType.Callout3WithBorderAndAccent;
            }
            else if (type == "accentCallout1")
            {
                return ShapeType.AccentCallout1;
            }
            else if (type == "accentCallout2")
            {
                return ShapeType.AccentCallout2;
            }
            else if (type == "accentCallout3")
            {
                return ShapeType.AccentCallout3;
            }
            else if (type == "actionButtonBackPrevious")
            {
                // The "actionButton…" tokens give members that drop the prefix and add "Button" at
                // the end, e.g. "actionButtonHome" gives HomeButton.
                return ShapeType.BackPreviousButton;
            }
            else if (type == "actionButtonBeginning")
            {
                return ShapeType.BeginningButton;
            }
            else if (type == "actionButtonBlank")
            {
                return ShapeType.BlankButton;
            }
            else if (type == "actionButtonDocument")
            {
                return ShapeType.DocumentButton;
            }
            else if (type == "actionButtonEnd")
            {
                return ShapeType.EndButton;
            }
            else if (type == "actionButtonForwardNext")
            {
                return ShapeType.ForwardNextButton;
            }
            else if (type == "actionButtonHelp")
            {
                return ShapeType.HelpButton;
            }
            else if (type == "actionButtonHome")
            {
                return ShapeType.HomeButton;
            }
            else if (type == "actionButtonInformation")
            {
                return ShapeType.InformationButton;
            }
            else if (type == "actionButtonMovie")
            {
                return ShapeType.MovieButton;
            }
            else if (type == "actionButtonReturn")
            {
                return ShapeType.ReturnButton;
            }
            else if (type == "actionButtonSound")
            {
                return ShapeType.SoundButton;
            }
            else if (type == "arc")
            {
                // "arc" gives CurvedArc, while "blockArc" has its own branch and gives BlockArc.
                return ShapeType.CurvedArc;
            }
            else if (type == "bentArrow")
            {
                return ShapeType.BentArrow;
            }
            else if (type == "bentConnector2")
            {
                // The numbered connector tokens ("bentConnector2" to "bentConnector5", and the
                // curved set below) are whole strings. Only those digits match, so
                // "bentConnector1" gives None.
                return ShapeType.BentConnector2;
            }
            else if (type == "bentConnector3")
            {
                return ShapeType.BentConnector3;
            }
            else if (type == "bentConnector4")
            {
                return ShapeType.BentConnector4;
            }
            else if (type == "bentConnector5")
            {
                return ShapeType.BentConnector5;
            }
            else if (type == "bentUpArrow")
            {
                return ShapeType.BentUpArrow;
            }
            else if (type == "bevel")
            {
                return ShapeType.Bevel;
            }
            else if (type == "blockArc")
            {
                return ShapeType.BlockArc;
            }
            else if (type == "borderCallout1")
            {
                // "borderCallout1" gives Callout1WithBorder, which is a different member from
                // Callout1WithBorderAndAccent and from plain Callout1.
                return ShapeType.Callout1WithBorder;
            }
            else if (type == "borderCallout2")
            {
                return ShapeType.Callout2WithBorder;
            }
            else if (type == "borderCallout3")
            {
                return ShapeType.Callout3WithBorder;
            }
            else if (type == "bracePair")
            {
                return ShapeType.BracePair;
            }
            else if (type == "bracketPair")
            {
                return ShapeType.BracketPair;
            }
            else if (type == "callout1")
            {
                return ShapeType.Callout1;
            }
            else if (type == "callout2")
            {
                return ShapeType.Callout2;
            }
            else if (type == "callout3")
            {
                return ShapeType.Callout3;
            }
            else if (type == "can")
            {
                return ShapeType.Can;
            }
            else if (type == "chartPlus")
            {
                return ShapeType.ChartPlus;
            }
            else if (type == "chartStar")
            {
                return ShapeType.ChartStar;
            }
            else if (type == "chartX")
            {
                return ShapeType.ChartX;
            }
            else if (type == "chevron")
            {
                return ShapeType.Chevron;
            }
            else if (type == "chord")
            {
                return ShapeType.Chord;
            }
            else if (type == "circularArrow")
            {
                return ShapeType.CircularArrow;
            }
            else if (type == "cloud")
            {
                return ShapeType.Cloud;
            }
            else if (type == "cloudCallout")
            {
                // Tokens ending in "Callout" give members that start with "Callout", e.g.
                // "cloudCallout" gives CalloutCloud and "downArrowCallout" gives CalloutDownArrow.
                return ShapeType.CalloutCloud;
            }
            else if (type == "corner")
            {
                return ShapeType.Corner;
            }
            else if (type == "cornerTabs")
            {
                return ShapeType.CornerTabs;
            }
            else if (type == "cube")
            {
                return ShapeType.Cube;
            }
            else if (type == "curvedConnector2")
            {
                return ShapeType.CurvedConnector2;
            }
            else if (type == "curvedConnector3")
            {
                return ShapeType.CurvedConnector3;
            }
            else if (type == "curvedConnector4")
            {
                return ShapeType.CurvedConnector4;
            }
            else if (type == "curvedConnector5")
            {
                return ShapeType.CurvedConnector5;
            }
            else if (type == "curvedDownArrow")
            {
                return ShapeType.CurvedDownArrow;
            }
            else if (type == "curvedLeftArrow")
            {
                return ShapeType.CurvedLeftArrow;
            }
            else if (type == "curvedRightArrow")
            {
                return ShapeType.CurvedRightArrow;
            }
            else if (type == "curvedUpArrow")
            {
                return ShapeType.CurvedUpArrow;
            }
            else if (type == "decagon")
            {
                return ShapeType.Decagon;
            }
            else if (type == "diagStripe")
            {
                // "diagStripe" gives DiagonalStripe. The spelled-out "diagonalStripe" has no
                // branch.
                return ShapeType.DiagonalStripe;
            }
            else if (type == "diamond")
            {
                // "diamond" gives ShapeType.Diamond. The same string gives LineEndType.Diamond in
                // ParseLineEndType.
                return ShapeType.Diamond;
            }
            else if (type == "dodecagon")
            {
                return ShapeType.Dodecagon;
            }
            else if (type == "donut")
            {
                return ShapeType.Donut;
            }
            else if (type == "doubleWave")
            {
                return ShapeType.DoubleWave;
            }
            else if (type == "downArrow")
            {
                return ShapeType.DownArrow;
            }
            else if (type == "downArrowCallout")
            {
                return ShapeType.CalloutDownArrow;
            }
            else if (type == "ellipse")
            {
                return ShapeType.Ellipse;
            }
            else if (type == "ellipseRibbon")
            {
                return ShapeType.EllipseRibbon;
            }
            else if (type == "ellipseRibbon2")
            {
                return ShapeType.EllipseRibbon2;
            }
            else if (type == "flowChartAlternateProcess")
            {
                // The "flowChart…" tokens give members with "FlowChart" moved to the end, e.g.
                // "flowChartDecision" gives DecisionFlowChart.
                return ShapeType.AlternateProcessFlowChart;
            }
            else if (type == "flowChartCollate")
            {
                return ShapeType.CollateFlowChart;
            }
            else if (type == "flowChartConnector")
            {
                return ShapeType.ConnectorFlowChart;
            }
            else if (type == "flowChartDecision")
            {
                return ShapeType.DecisionFlowChart;
            }
            else if (type == "flowChartDelay")
            {
                return ShapeType.DelayFlowChart;
            }
            else if (type == "flowChartDisplay")
            {
                return ShapeType.DisplayFlowChart;
            }
            else if (type == "flowChartDocument")
            {
                return ShapeType.DocumentFlowChart;
            }
            else if (type == "flowChartExtract")
            {
                return ShapeType.ExtractFlowChart;
            }
            else if (type == "flowChartInputOutput")
            {
                return ShapeType.InputOutputFlowChart;
            }
            else if (type == "flowChartInternalStorage")
            {
                return ShapeType.InternalStorageFlowChart;
            }
            else if (type == "flowChartMagneticDisk")
            {
                return ShapeType.MagneticDiskFlowChart;
            }
            else if (type == "flowChartMagneticDrum")
            {
                return ShapeType.MagneticDrumFlowChart;
            }
            else if (type == "flowChartMagneticTape")
            {
                return ShapeType.MagneticTapeFlowChart;
            }
            else if (type == "flowChartManualInput")
            {
                return ShapeType.ManualInputFlowChart;
            }
            else if (type == "flowChartManualOperation")
            {
                return ShapeType.ManualOperationFlowChart;
            }
            else if (type == "flowChartMerge")
            {
                return ShapeType.MergeFlowChart;
            }
            else if (type == "flowChartMultidocument")
            {
                // "flowChartMultidocument" has a lower-case d in the token, while the member is
                // MultiDocumentFlowChart. "flowChartMultiDocument" does not match.
                return ShapeType.MultiDocumentFlowChart;
            }
            else if (type == "flowChartOfflineStorage")
            {
                return ShapeType.OfflineStorageFlowChart;
            }
            else if (type == "flowChartOffpageConnector")
            {
                // "flowChartOffpageConnector" likewise has a lower-case p, mapping to
                // OffPageConnectorFlowChart.
                return ShapeType.OffPageConnectorFlowChart;
            }
            else if (type == "flowChartOnlineStorage")
            {
                return ShapeType.OnlineStorageFlowChart;
            }
            else if (type == "flowChartOr")
            {
                return ShapeType.OrFlowChart;
            }
            else if (type == "flowChartPredefinedProcess")
            {
                return ShapeType.PredefinedProcessFlowChart;
            }
            else if (type == "flowChartPreparation")
            {
                return ShapeType.PreparationFlowChart;
            }
            else if (type == "flowChartProcess")
            {
                return ShapeType.ProcessFlowChart;
            }
            else if (type == "flowChartPunchedCard")
            {
                return ShapeType.PunchedCardFlowChart;
            }
            else if (type == "flowChartPunchedTape")
            {
                return ShapeType.PunchedTapeFlowChart;
            }
            else if (type == "flowChartSort")
            {
                return ShapeType.SortFlowChart;
            }
            else if (type == "flowChartSummingJunction")
            {
                return ShapeType.SummingJunctionFlowChart;
            }
            else if (type == "flowChartTerminator")
            {
                return ShapeType.TerminatorFlowChart;
            }
            else if (type == "foldedCorner")
            {
                return ShapeType.FoldedCorner;
            }
            else if (type == "frame")
            {
                return ShapeType.Frame;
            }
            else if (type == "funnel")
            {
                return ShapeType.Funnel;
            }
            else if (type == "gear6")
            {
                return ShapeType.Gear6;
            }
            else if (type == "gear9")
            {
                return ShapeType.Gear9;
            }
            else if (type == "halfFrame")
            {
                return ShapeType.HalfFrame;
            }
            else if (type == "heart")
            {
                return ShapeType.Heart;
            }
            else if (type == "heptagon")
            {
                return ShapeType.Heptagon;
            }
            else if (type == "hexagon")
            {
                return ShapeType.Hexagon;
            }
            else if (type == "homePlate")
            {
                return ShapeType.HomePlate;
            }
            else if (type == "horizontalScroll")
            {
                return ShapeType.HorizontalScroll;
            }
            else if (type == "irregularSeal1")
            {
                return ShapeType.IrregularSeal1;
            }
            else if (type == "irregularSeal2")
            {
                return ShapeType.IrregularSeal2;
            }
            else if (type == "leftArrow")
            {
                return ShapeType.LeftArrow;
            }
            else if (type == "leftArrowCallout")
            {
                return ShapeType.CalloutLeftArrow;
            }
            else if (type == "leftBrace")
            {
                return ShapeType.LeftBrace;
            }
            else if (type == "leftBracket")
            {
                return ShapeType.LeftBracket;
            }
            else if (type == "leftCircularArrow")
            {
                return ShapeType.LeftCircularArrow;
            }
            else if (type == "leftRightArrow")
            {
                return ShapeType.LeftRightArrow;
            }
            else if (type == "leftRightArrowCallout")
            {
                return ShapeType.CalloutLeftRightArrow;
            }
            else if (type == "leftRightCircularArrow")
            {
                return ShapeType.LeftRightCircularArrow;
            }
            else if (type == "leftRightRibbon")
            {
                return ShapeType.LeftRightRibbon;
            }
            else if (type == "leftRightUpArrow")
            {
                return ShapeType.LeftRightUpArrow;
            }
            else if (type == "leftUpArrow")
            {
                return ShapeType.LeftUpArrow;
            }
            else if (type == "lightningBolt")
            {
                return ShapeType.LightningBolt;
            }
            else if (type == "line")
            {
                return ShapeType.Line;
            }
            else if (type == "lineInv")
            {
                // "lineInv" gives LineInverse, and "line" gives Line. They are separate
                // whole-string tests.
                return ShapeType.LineInverse;
            }
            else if (type == "mathDivide")
            {
                return ShapeType.MathDivide;
            }
            else if (type == "mathEqual")
            {
                return ShapeType.MathEqual;
            }
            else if (type == "mathMinus")
            {
                return ShapeType.MathMinus;
            }
            else if (type == "mathMultiply")
            {
                return ShapeType.MathMultiply;
            }
            else if (type == "mathNotEqual")
            {
                return ShapeType.MathNotEqual;
            }
            else if (type == "mathPlus")
            {
                return ShapeType.MathPlus;
            }
            else if (type == "moon")
            {
                return ShapeType.Moon;
            }
            else if (type == "nonIsoscelesTrapezoid")
            {
                return ShapeType.NonIsoscelesTrapezoid;
            }
            else if (type == "noSmoking")
            {
                return ShapeType.NoSmoking;
            }
            else if (type == "notchedRightArrow")
            {
                return ShapeType.NotchedRightArrow;
            }
            else if (type == "octagon")
            {
                return ShapeType.Octagon;
            }
            else if (type == "parallelogram")
            {
                return ShapeType.Parallelogram;
            }
            else if (type == "pentagon")
            {
                return ShapeType.Pentagon;
            }
            else if (type == "pie")
            {
                return ShapeType.Pie;
            }
            else if (type == "pieWedge")
            {
                return ShapeType.PieWedge;
            }
            else if (type == "plaque")
            {
                return ShapeType.Plaque;
            }
            else if (type == "plaqueTabs")
            {
                return ShapeType.PlaqueTabs;
            }
            else if (type == "plus")
            {
                return ShapeType.Plus;
            }
            else if (type == "quadArrow")
            {
                return ShapeType.QuadArrow;
            }
            else if (type == "quadArrowCallout")
            {
                return ShapeType.CalloutQuadArrow;
            }
            else if (type == "rect")
            {
                // "rect" gives Rectangle. The rounded and snipped variants below have their own
                // tokens.
                return ShapeType.Rectangle;
            }
            else if (type == "ribbon")
            {
                return ShapeType.Ribbon;
            }
            else if (type == "ribbon2")
            {
                return ShapeType.Ribbon2;
            }
            else if (type == "rightArrow")
            {
                return ShapeType.RightArrow;
            }
            else if (type == "rightArrowCallout")
            {
                return ShapeType.CalloutRightArrow;
            }
            else if (type == "rightBrace")
            {
                return ShapeType.RightBrace;
            }
            else if (type == "rightBracket")
            {
                return ShapeType.RightBracket;
            }
            else if (type == "round1Rect")
            {
                // The "round…Rect" and "snip…Rect" tokens put a count and a placement into the
                // member name, e.g. "round2DiagRect" gives TwoDiagonalRoundCornerRectangle and
                // "snip1Rect" gives OneSnipCornerRectangle.
                return ShapeType.OneRoundCornerRectangle;
            }
            else if (type == "round2DiagRect")
            {
                return ShapeType.TwoDiagonalRoundCornerRectangle;
            }
            else if (type == "round2SameRect")
            {
                return ShapeType.TwoSameSideRoundCornerRectangle;
            }
            else if (type == "roundRect")
            {
                // "roundRect" gives RoundCornerRectangle, separate from the numbered "round1Rect"
                // and "round2…Rect" branches.
                return ShapeType.RoundCornerRectangle;
            }
            else if (type == "rtTriangle")
            {
                // "rtTriangle" gives RightTriangle, while "triangle" further down gives Triangle.
                return ShapeType.RightTriangle;
            }
            else if (type == "smileyFace")
            {
                return ShapeType.SmileyFace;
            }
            else if (type == "snip1Rect")
            {
                return ShapeType.OneSnipCornerRectangle;
            }
            else if (type == "snip2DiagRect")
            {
                return ShapeType.TwoDiagonalSnipCornerRectangle;
            }
            else if (type == "snip2SameRect")
            {
                return ShapeType.TwoSameSideSnipCornerRectangle;
            }
            else if (type == "snipRoundRect")
            {
                // "snipRoundRect" gives OneSnipOneRoundCornerRectangle, a shape with one snipped
                // and one rounded corner.
                return ShapeType.OneSnipOneRoundCornerRectangle;
            }
            else if (type == "squareTabs")
            {
                return ShapeType.SquareTabs;
            }
            else if (type == "star10")
            {
                // The star tokens are compared as whole strings, so "star1" or "star3" match
                // nothing. Only the listed point counts give Star members.
                return ShapeType.Star10;
            }
            else if (type == "star12")
            {
                return ShapeType.Star12;
            }
            else if (type == "star16")
            {
                return ShapeType.Star16;
            }
            else if (type == "star24")
            {
                return ShapeType.Star24;
            }
            else if (type == "star32")
            {
                return ShapeType.Star32;
            }
            else if (type == "star4")
            {
                return ShapeType.Star4;
            }
            else if (type == "star5")
            {
                return ShapeType.Star5;
            }
            else if (type == "star6")
            {
                return ShapeType.Star6;
            }
            else if (type == "star7")
            {
                return ShapeType.Star7;
            }
            else if (type == "star8")
            {
                return ShapeType.Star8;
            }
            else if (type == "straightConnector1")
            {
                return ShapeType.StraightConnector1;
            }
            else if (type == "stripedRightArrow")
            {
                return ShapeType.StripedRightArrow;
            }
            else if (type == "sun")
            {
                return ShapeType.Sun;
            }
            else if (type == "swooshArrow")
            {
                return ShapeType.SwooshArrow;
            }
            else if (type == "teardrop")
            {
                return ShapeType.Teardrop;
            }
            else if (type == "trapezoid")
            {
                return ShapeType.Trapezoid;
            }
            else if (type == "triangle")
            {
                return ShapeType.Triangle;
            }
            else if (type == "upArrow")
            {
                return ShapeType.UpArrow;
            }
            else if (type == "upArrowCallout")
            {
                return ShapeType.CalloutUpArrow;
            }
            else if (type == "upDownArrow")
            {
                return ShapeType.UpDownArrow;
            }
            else if (type == "upDownArrowCallout")
            {
                return ShapeType.CalloutUpDownArrow;
            }
            else if (type == "uturnArrow")
            {
                // "uturnArrow" has a lower-case t in the token and gives UTurnArrow.
                return ShapeType.UTurnArrow;
            }
            else if (type == "verticalScroll")
            {
                return ShapeType.VerticalScroll;
            }
            else if (type == "wave")
            {
                return ShapeType.Wave;
            }
            else if (type == "wedgeEllipseCallout")
            {
                return ShapeType.CalloutWedgeEllipse;
            }
            else if (type == "wedgeRectCallout")
            {
                return ShapeType.CalloutWedgeRectangle;
            }
            else if (type == "wedgeRoundRectCallout")
            {
                return ShapeType.CalloutWedgeRoundRectangle;
            }

            // A miss, including null and the empty string, returns None after every shape
            // comparison has failed.
            return ShapeType.None;
        }

        /// <summary>
        /// Writes a ShapeType as its preset token using the reader's pairs in the same order. For
        /// example, Callout2WithBorderAndAccent gives "accentBorderCallout2", and
        /// TwoSameSideSnipCornerRectangle gives "snip2SameRect", each reading back to the same
        /// member.
        /// </summary>
        internal static string ParseShapeType(ShapeType type)
        {
            if (type == ShapeType.Callout1WithBorderAndAccent)
            {
                return "accentBorderCallout1";
            }
            else if (type == ShapeType.Callout2WithBorderAndAccent)
            {
                return "accentBorderCallout2";
            }
            else if (type == ShapeType.Callout3WithBorderAndAccent)
            {
                return "accentBorderCallout3";
            }
            else if (type == ShapeType.AccentCallout1)
            {
                return "accentCallout1";
            }
            else if (type == ShapeType.AccentCallout2)
            {
                return "accentCallout2";
            }
            else if (type == ShapeType.AccentCallout3)
            {
                return "accentCallout3";
            }
            else if (type == ShapeType.BackPreviousButton)
            {
                return "actionButtonBackPrevious";
            }
            else if (type == ShapeType.BeginningButton)
            {
                return "actionButtonBeginning";
            }
            else if (type == ShapeType.BlankButton)
            {
                return "actionButtonBlank";
            }
            else if (type == ShapeType.DocumentButton)
            {
                return "actionButtonDocument";
            }
            else if (type == ShapeType.EndButton)
            {
                return "actionButtonEnd";
            }
            else if (type == ShapeType.ForwardNextButton)
            {
                return "actionButtonForwardNext";
            }
            else if (type == ShapeType.HelpButton)
            {
                return "actionButtonHelp";
            }
            else if (type == ShapeType.HomeButton)
            {
                return "actionButtonHome";
            }
            else if (type == ShapeType.InformationButton)
            {
                return "actionButtonInformation";
            }
            else if (type == ShapeType.MovieButton)
            {
                return "actionButtonMovie";
            }
            else if (type == ShapeType.ReturnButton)
            {
                return "actionButtonReturn";
            }
            else if (type == ShapeType.SoundButton)
            {
                return "actionButtonSound";
            }
            else if (type == ShapeType.CurvedArc)
            {
                // CurvedArc writes "arc", the reverse of the reader's first arc branch.
                return "arc";
            }
            else if (type == ShapeType.BentArrow)
            {
                return "bentArrow";
            }
            else if (type == ShapeType.BentConnector2)
            {
                return "bentConnector2";
            }
            else if (type == ShapeType.BentConnector3)
            {
                return "bentConnector3";
            }
            else if (type == ShapeType.BentConnector4)
            {
                return "bentConnector4";
            }
            else if (type == ShapeType.BentConnector5)
            {
                return "bentConnector5";
            }
            else if (type == ShapeType.BentUpArrow)
            {
                return "bentUpArrow";
            }
            else if (type == ShapeType.Bevel)
            {
                return "bevel";
            }
            else if (type == ShapeType.BlockArc)
            {
                return "blockArc";
            }
            else if (type == ShapeType.Callout1WithBorder)
            {
                return "borderCallout1";
            }
            else if (type == ShapeType.Callout2WithBorder)
            {
                return "borderCallout2";
            }
            else if (type == ShapeType.Callout3WithBorder)
            {
                return "borderCallout3";
            }
            else if (type == ShapeType.BracePair)
            {
                return "bracePair";
            }
            else if (type == ShapeType.BracketPair)
            {
                return "bracketPair";
            }
            else if (type == ShapeType.Callout1)
            {
                return "callout1";
            }
            else if (type == ShapeType.Callout2)
            {
                return "callout2";
            }
            else if (type == ShapeType.Callout3)
            {
                return "callout3";
            }
            else if (type == ShapeType.Can)
            {
                return "can";
            }
            else if (type == ShapeType.ChartPlus)
            {
                return "chartPlus";
            }
            else if (type == ShapeType.ChartStar)
            {
                return "chartStar";
            }
            else if (type == ShapeType.ChartX)
            {
                return "chartX";
            }
            else if (type == ShapeType.Chevron)
            {
                return "chevron";
            }
            else if (type == ShapeType.Chord)
            {
                return "chord";
            }
            else if (type == ShapeType.CircularArrow)
            {
                return "circularArrow";
            }
            else if (type == ShapeType.Cloud)
            {
                return "cloud";
            }
            else if (type == ShapeType.CalloutCloud)
            {
                return "cloudCallout";
            }
            else if (type == ShapeType.Corner)
            {
                return "corner";
            }
            else if (type == ShapeType.CornerTabs)
            {
                return "cornerTabs";
            }
            else if (type == ShapeType.Cube)
            {
                return "cube";
            }
            else if (type == ShapeType.CurvedConnector2)
            {
                return "curvedConnector2";
            }
            else if (type == ShapeType.CurvedConnector3)
            {
                return "curvedConnector3";
            }
            else if (type == ShapeType.CurvedConnector4)
            {
                return "curvedConnector4";
            }
            else if (type == ShapeType.CurvedConnector5)
            {
                return "curvedConnector5";
            }
            else if (type == ShapeType.CurvedDownArrow)
            {
                return "curvedDownArrow";
            }
            else if (type == ShapeType.CurvedLeftArrow)
            {
                return "curvedLeftArrow";
            }
            else if (type == ShapeType.CurvedRightArrow)
            {
                return "curvedRightArrow";
            }
            else if (type == ShapeType.CurvedUpArrow)
            {
                return "curvedUpArrow";
            }
            else if (type == ShapeType.Decagon)
            {
                return "decagon";
            }
            else if (type == ShapeType.DiagonalStripe)
            {
                return "diagStripe";
            }
            else if (type == ShapeType.Diamond)
            {
                return "diamond";
            }
            else if (type == ShapeType.Dodecagon)
            {
                return "dodecagon";
            }
            else if (type == ShapeType.Donut)
            {
                return "donut";
            }
            else if (type == ShapeType.DoubleWave)
            {
                return "doubleWave";
            }
            else if (type == ShapeType.DownArrow)
            {
                return "downArrow";
            }
            else if (type == ShapeType.CalloutDownArrow)
            {
                return "downArrowCallout";
            }
            else if (type == ShapeType.Ellipse)
            {
                return "ellipse";
            }
            else if (type == ShapeType.EllipseRibbon)
            {
                return "ellipseRibbon";
            }
            else if (type == ShapeType.EllipseRibbon2)
            {
                return "ellipseRibbon2";
            }
            else if (type == ShapeType.AlternateProcessFlowChart)
            {
                return "flowChartAlternateProcess";
            }
            else if (type == ShapeType.CollateFlowChart)
            {
                return "flowChartCollate";
            }
            else if (type == ShapeType.ConnectorFlowChart)
            {
                return "flowChartConnector";
            }
            else if (type == ShapeType.DecisionFlowChart)
            {
                return "flowChartDecision";
            }
            else if (type == ShapeType.DelayFlowChart)
            {
                return "flowChartDelay";
            }
            else if (type == ShapeType.DisplayFlowChart)
            {
                return "flowChartDisplay";
            }
            else if (type == ShapeType.DocumentFlowChart)
            {
                return "flowChartDocument";
            }
            else if (type == ShapeType.ExtractFlowChart)
            {
                return "flowChartExtract";
            }
            else if (type == ShapeType.InputOutputFlowChart)
            {
                return "flowChartInputOutput";
            }
            else if (type == ShapeType.InternalStorageFlowChart)
            {
                return "flowChartInternalStorage";
            }
            else if (type == ShapeType.MagneticDiskFlowChart)
            {
                return "flowChartMagneticDisk";
            }
            else if (type == ShapeType.MagneticDrumFlowChart)
            {
                return "flowChartMagneticDrum";
            }
            else if (type == ShapeType.MagneticTapeFlowChart)
            {
                return "flowChartMagneticTape";
            }
            else if (type == ShapeType.ManualInputFlowChart)
            {
                return "flowChartManualInput";
            }
            else if (type == ShapeType.ManualOperationFlowChart)
            {
                return "flowChartManualOperation";
            }
            else if (type == ShapeType.MergeFlowChart)
            {
                return "flowChartMerge";
            }
            else if (type == ShapeType.MultiDocumentFlowChart)
            {
                // MultiDocumentFlowChart writes the token with a lower-case d,
                // "flowChartMultidocument", matching what the reader accepts.
                return "flowChartMultidocument";
            }
            else if (type == ShapeType.OfflineStorageFlowChart)
            {
                return "flowChartOfflineStorage";
            }
            else if (type == ShapeType.OffPageConnectorFlowChart)
            {
                // OffPageConnectorFlowChart writes "flowChartOffpageConnector", again in the
                // reader's casing.
                return "flowChartOffpageConnector";
            }
            else if (type == ShapeType.OnlineStorageFlowChart)
            {
                return "flowChartOnlineStorage";
            }
            else if (type == ShapeType.OrFlowChart)
            {
                return "flowChartOr";
            }
            else if (type == ShapeType.PredefinedProcessFlowChart)
            {
                return "flowChartPredefinedProcess";
            }
            else if (type == ShapeType.PreparationFlowChart)
            {
                return "flowChartPreparation";
            }
            else if (type == ShapeType.ProcessFlowChart)
            {
                return "flowChartProcess";
            }
            else if (type == ShapeType.PunchedCardFlowChart)
            {
                return "flowChartPunchedCard";
            }
            else if (type == ShapeType.PunchedTapeFlowChart)
            {
                return "flowChartPunchedTape";
            }
            else if (type == ShapeType.SortFlowChart)
            {
                return "flowChartSort";
            }
            else if (type == ShapeType.SummingJunctionFlowChart)
            {
                return "flowChartSummingJunction";
            }
            else if (type == ShapeType.TerminatorFlowChart)
            {
                return "flowChartTerminator";
            }
            else if (type == ShapeType.FoldedCorner)
            {
                return "foldedCorner";
            }
            else if (type == ShapeType.Frame)
            {
                return "frame";
            }
            else if (type == ShapeType.Funnel)
            {
                return "funnel";
            }
            else if (type == ShapeType.Gear6)
            {
                return "gear6";
            }
            else if (type == ShapeType.Gear9)
            {
                return "gear9";
            }
            else if (type == ShapeType.HalfFrame)
            {
                return "halfFrame";
            }
            else if (type == ShapeType.Heart)
            {
                return "heart";
            }
            else if (type == ShapeType.Heptagon)
            {
                return "heptagon";
            }
            else if (type == ShapeType.Hexagon)
            {
                return "hexagon";
            }
            else if (type == ShapeType.HomePlate)
            {
                return "homePlate";
            }
            else if (type == ShapeType.HorizontalScroll)
            {
                return "horizontalScroll";
            }
            else if (type == ShapeType.IrregularSeal1)
            {
                return "irregularSeal1";
            }
            else if (type == ShapeType.IrregularSeal2)
            {
                return "irregularSeal2";
            }
            else if (type == ShapeType.LeftArrow)
            {
                return "leftArrow";
            }
            else if (type == ShapeType.CalloutLeftArrow)
            {
                return "leftArrowCallout";
            }
            else if (type == ShapeType.LeftBrace)
            {
                return "leftBrace";
            }
            else if (type == ShapeType.LeftBracket)
            {
                return "leftBracket";
            }
            else if (type == ShapeType.LeftCircularArrow)
            {
                return "leftCircularArrow";
            }
            else if (type == ShapeType.LeftRightArrow)
            {
                return "leftRightArrow";
            }
            else if (type == ShapeType.CalloutLeftRightArrow)
            {
                return "leftRightArrowCallout";
            }
            else if (type == ShapeType.LeftRightCircularArrow)
            {
                return "leftRightCircularArrow";
            }
            else if (type == ShapeType.LeftRightRibbon)
            {
                return "leftRightRibbon";
            }
            else if (type == ShapeType.LeftRightUpArrow)
            {
                return "leftRightUpArrow";
            }
            else if (type == ShapeType.LeftUpArrow)
            {
                return "leftUpArrow";
            }
            else if (type == ShapeType.LightningBolt)
            {
                return "lightningBolt";
            }
            else if (type == ShapeType.Line)
            {
                return "line";
            }
            else if (type == ShapeType.LineInverse)
            {
                return "lineInv";
            }
            else if (type == ShapeType.MathDivide)
            {
                return "mathDivide";
            }
            else if (type == ShapeType.MathEqual)
            {
                return "mathEqual";
            }
            else if (type == ShapeType.MathMinus)
            {
                return "mathMinus";
            }
            else if (type == ShapeType.MathMultiply)
            {
                return "mathMultiply";
            }
            else if (type == ShapeType.MathNotEqual)
            {
                return "mathNotEqual";
            }
            else if (type == ShapeType.MathPlus)
            {
                return "mathPlus";
            }
            else if (type == ShapeType.Moon)
            {
                return "moon";
            }
            else if (type == ShapeType.NonIsoscelesTrapezoid)
            {
                return "nonIsoscelesTrapezoid";
            }
            else if (type == ShapeType.NoSmoking)
            {
                return "noSmoking";
            }
            else if (type == ShapeType.NotchedRightArrow)
            {
                return "notchedRightArrow";
            }
            else if (type == ShapeType.Octagon)
            {
                return "octagon";
            }
            else if (type == ShapeType.Parallelogram)
            {
                return "parallelogram";
            }
            else if (type == ShapeType.Pentagon)
            {
                return "pentagon";
            }
            else if (type == ShapeType.Pie)
            {
                return "pie";
            }
            else if (type == ShapeType.PieWedge)
            {
                return "pieWedge";
            }
            else if (type == ShapeType.Plaque)
            {
                return "plaque";
            }
            else if (type == ShapeType.PlaqueTabs)
            {
                return "plaqueTabs";
            }
            else if (type == ShapeType.Plus)
            {
                return "plus";
            }
            else if (type == ShapeType.QuadArrow)
            {
                return "quadArrow";
            }
            else if (type == ShapeType.CalloutQuadArrow)
            {
                return "quadArrowCallout";
            }
            else if (type == ShapeType.Rectangle)
            {
                // Rectangle writes "rect".
                return "rect";
            }
            else if (type == ShapeType.Ribbon)
            {
                return "ribbon";
            }
            else if (type == ShapeType.Ribbon2)
            {
                return "ribbon2";
            }
            else if (type == ShapeType.RightArrow)
            {
                return "rightArrow";
            }
            else if (type == ShapeType.CalloutRightArrow)
            {
                return "rightArrowCallout";
            }
            else if (type == ShapeType.RightBrace)
            {
                return "rightBrace";
            }
            else if (type == ShapeType.RightBracket)
            {
                return "rightBracket";
            }
            else if (type == ShapeType.OneRoundCornerRectangle)
            {
                return "round1Rect";
            }
            else if (type == ShapeType.TwoDiagonalRoundCornerRectangle)
            {
                return "round2DiagRect";
            }
            else if (type == ShapeType.TwoSameSideRoundCornerRectangle)
            {
                return "round2SameRect";
            }
            else if (type == ShapeType.RoundCornerRectangle)
            {
                return "roundRect";
            }
            else if (type == ShapeType.RightTriangle)
            {
                return "rtTriangle";
            }
            else if (type == ShapeType.SmileyFace)
            {
                return "smileyFace";
            }
            else if (type == ShapeType.OneSnipCornerRectangle)
            {
                return "snip1Rect";
            }
            else if (type == ShapeType.TwoDiagonalSnipCornerRectangle)
            {
                return "snip2DiagRect";
            }
            else if (type == ShapeType.TwoSameSideSnipCornerRectangle)
            {
                return "snip2SameRect";
            }
            else if (type == ShapeType.OneSnipOneRoundCornerRectangle)
            {
                // OneSnipOneRoundCornerRectangle writes "snipRoundRect".
                return "snipRoundRect";
            }
            else if (type == ShapeType.SquareTabs)
            {
                return "squareTabs";
            }
            else if (type == ShapeType.Star10)
            {
                return "star10";
            }
            else if (type == ShapeType.Star12)
            {
                return "star12";
            }
            else if (type == ShapeType.Star16)
            {
                return "star16";
            }
            else if (type == ShapeType.Star24)
            {
                return "star24";
            }
            else if (type == ShapeType.Star32)
            {
                return "star32";
            }
            else if (type == ShapeType.Star4)
            {
                return "star4";
            }
            else if (type == ShapeType.Star5)
            {
                return "star5";
            }
            else if (type == ShapeType.Star6)
            {
                return "star6";
            }
            else if (type == ShapeType.Star7)
            {
                return "star7";
            }
            else if (type == ShapeType.Star8)
            {
                return "star8";
            }
            else if (type == ShapeType.StraightConnector1)
            {
                return "straightConnector1";
            }
            else if (type == ShapeType.StripedRightArrow)
            {
                return "stripedRightArrow";
            }
            else if (type == ShapeType.Sun)
            {
                return "sun";
            }
            else if (type == ShapeType.SwooshArrow)
            {
                return "swooshArrow";
            }
            else if (type == ShapeType.Teardrop)
            {
                return "teardrop";
            }
            else if (type == ShapeType.Trapezoid)
            {
                return "trapezoid";
            }
            else if (type == ShapeType.Triangle)
            {
                return "triangle";
            }
            else if (type == ShapeType.UpArrow)
            {
                return "upArrow";
            }
            else if (type == ShapeType.CalloutUpArrow)
            {
                return "upArrowCallout";
            }
            else if (type == ShapeType.UpDownArrow)
            {
                return "upDownArrow";
            }
            else if (type == ShapeType.CalloutUpDownArrow)
            {
                return "upDownArrowCallout";
            }
            else if (type == ShapeType.UTurnArrow)
            {
                // UTurnArrow writes "uturnArrow" in the reader's casing.
                return "uturnArrow";
            }
            else if (type == ShapeType.VerticalScroll)
            {
                return "verticalScroll";
            }
            else if (type == ShapeType.Wave)
            {
                return "wave";
            }
            else if (type == ShapeType.CalloutWedgeEllipse)
            {
                return "wedgeEllipseCallout";
            }
            else if (type == ShapeType.CalloutWedgeRectangle)
            {
                return "wedgeRectCallout";
            }
            else if (type == ShapeType.CalloutWedgeRoundRectangle)
            {
                return "wedgeRoundRectCallout";
            }

            // None and any value without a branch write as "none", which the reader turns back
            // into None.
            return "none";
        }

        /// <summary>
        /// Maps a pattern fill token to PatternFillType with exact, case-sensitive equality. Tokens
        /// use short prefixes: "dk" gives Dark members, "lt" gives Light, "wd" gives Wide, "nar"
        /// gives Narrow, "sm" gives Small, "lg" gives Large and "pct" gives Percent. Unknown text
        /// gives None.
        /// </summary>
        internal static PatternFillType ParsePatternFillType(string type)
        {
            if (type == "cross")
            {
                // "cross" gives PatternFillType.Cross. ParseBevelPresetType reads the same string
                // as its own Cross member.
                return PatternFillType.Cross;
            }
            else if (type == "dashDnDiag")
            {
                // The "dash…" tokens name a dashed line and a direction: "dashDnDiag" gives
                // DashedDownwardDiagonal, "dashUpDiag" gives DashedUpwardDiagonal.
                return PatternFillType.DashedDownwardDiagonal;
            }
            else if (type == "dashHorz")
            {
                return PatternFillType.DashedHorizontal;
            }
            else if (type == "dashUpDiag")
            {
                return PatternFillType.DashedUpwardDiagonal;
            }
            else if (type == "dashVert")
            {
                return PatternFillType.DashedVertical;
            }
            else if (type == "diagBrick")
            {
                return PatternFillType.DiagonalBrick;
            }
            else if (type == "diagCross")
            {
                return PatternFillType.DiagonalCross;
            }
            else if (type == "divot")
            {
                return PatternFillType.Divot;
            }
            else if (type == "dkDnDiag")
            {
                // "dkDnDiag" gives DarkDownwardDiagonal. "dk" and "Dn" are both required in
                // exactly this case.
                return PatternFillType.DarkDownwardDiagonal;
            }
            else if (type == "dkHorz")
            {
                return PatternFillType.DarkHorizontal;
            }
            else if (type == "dkUpDiag")
            {
                return PatternFillType.DarkUpwardDiagonal;
            }
            else if (type == "dkVert")
            {
                return PatternFillType.DarkVertical;
            }
            else if (type == "dnDiag")
            {
                // "dnDiag" gives DownwardDiagonal. It is a different string from "dkDnDiag",
                // "ltDnDiag" and "wdDnDiag", each of which has its own branch.
                return PatternFillType.DownwardDiagonal;
            }
            else if (type == "dotDmnd")
            {
                // "dotDmnd" gives DottedDiamond, and "openDmnd" and "solidDmnd" below give the
                // outlined and solid diamond members.
                return PatternFillType.DottedDiamond;
            }
            else if (type == "dotGrid")
            {
                return PatternFillType.DottedGrid;
            }
            else if (type == "horz")
            {
                return PatternFillType.Horizontal;
            }
            else if (type == "horzBrick")
            {
                return PatternFillType.HorizontalBrick;
            }
            else if (type == "lgCheck")
            {
                return PatternFillType.LargeCheckerBoard;
            }
            else if (type == "lgConfetti")
            {
                return PatternFillType.LargeConfetti;
            }
            else if (type == "lgGrid")
            {
                return PatternFillType.LargeGrid;
            }
            else if (type == "ltDnDiag")
            {
                return PatternFillType.LightDownwardDiagonal;
            }
            else if (type == "ltHorz")
            {
                return PatternFillType.LightHorizontal;
            }
            else if (type == "ltUpDiag")
            {
                return PatternFillType.LightUpwardDiagonal;
            }
            else if (type == "ltVert")
            {
                return PatternFillType.LightVertical;
            }
            else if (type == "narHorz")
            {
                return PatternFillType.NarrowHorizontal;
            }
            else if (type == "narVert")
            {
                return PatternFillType.NarrowVertical;
            }
            else if (type == "openDmnd")
            {
                return PatternFillType.OutlinedDiamond;
            }
            else if (type == "pct5")
            {
                // The percent tokens have no leading zero: "pct5" gives Percent05, and "pct05"
                // matches no branch.
                return PatternFillType.Percent05;
            }
            else if (type == "pct10")
            {
                return PatternFillType.Percent10;
            }
            else if (type == "pct20")
            {
                return PatternFillType.Percent20;
            }
            else if (type == "pct25")
            {
                return PatternFillType.Percent25;
            }
            else if (type == "pct30")
            {
                // Each percent value is its own string. Only the listed steps match, so "pct15" or
                // "pct100" gives None.
                return PatternFillType.Percent30;
            }
            else if (type == "pct40")
            {
                return PatternFillType.Percent40;
            }
            else if (type == "pct50")
            {
                return PatternFillType.Percent50;
            }
            else if (type == "pct60")
            {
                return PatternFillType.Percent60;
            }
            else if (type == "pct70")
            {
                return PatternFillType.Percent70;
            }
            else if (type == "pct75")
            {
                return PatternFillType.Percent75;
            }
            else if (type == "pct80")
            {
                return PatternFillType.Percent80;
            }
            else if (type == "pct90")
            {
                return PatternFillType.Percent90;
            }
            else if (type == "plaid")
            {
                return PatternFillType.Plaid;
            }
            else if (type == "shingle")
            {
                return PatternFillType.Shingle;
            }
            else if (type == "smCheck")
            {
                // "smCheck", "smConfetti" and "smGrid" give the Small members that pair with the
                // "lg" tokens above.
                return PatternFillType.SmallCheckerBoard;
            }
            else if (type == "smConfetti")
            {
                return PatternFillType.SmallConfetti;
            }
            else if (type == "smGrid")
            {
                return PatternFillType.SmallGrid;
            }
            else if (type == "solidDmnd")
            {
                return PatternFillType.SolidDiamond;
            }
            else if (type == "sphere")
            {
                return PatternFillType.Sphere;
            }
            else if (type == "trellis")
            {
                return PatternFillType.Trellis;
            }
            else if (type == "upDiag")
            {
                return PatternFillType.UpwardDiagonal;
            }
            else if (type == "vert")
            {
                return PatternFillType.Vertical;
            }
            else if (type == "wave")
            {
                return PatternFillType.Wave;
            }
            else if (type == "wdDnDiag")
            {
                // "wdDnDiag" and "wdUpDiag" give the Wide diagonal members.
                return PatternFillType.WideDownwardDiagonal;
            }
            else if (type == "wdUpDiag")
            {
                return PatternFillType.WideUpwardDiagonal;
            }
            else if (type == "weave")
            {
                return PatternFillType.Weave;
            }
            else if (type == "zigZag")
            {
                return PatternFillType.ZigZag;
            }

            // A miss, null or the empty string returns None.
            return PatternFillType.None;
        }

        /// <summary>
        /// Writes a PatternFillType as its token using the reader's pairs. For example, Percent05
        /// writes "pct5" and OutlinedDiamond writes "openDmnd", and both read back to the same
        /// members.
        /// </summary>
        internal static string ParsePatternFillType(PatternFillType type)
        {
            if (type == PatternFillType.Cross)
            {
                return "cross";
            }
            else if (type == PatternFillType.DashedDownwardDiagonal)
            {
                return "dashDnDiag";
            }
            else if (type == PatternFillType.DashedHorizontal)
            {
                return "dashHorz";
            }
            else if (type == PatternFillType.DashedUpwardDiagonal)
            {
                return "dashUpDiag";
            }
            else if (type == PatternFillType.DashedVertical)
            {
                return "dashVert";
            }
            else if (type == PatternFillType.DiagonalBrick)
            {
                return "diagBrick";
            }
            else if (type == PatternFillType.DiagonalCross)
            {
                return "diagCross";
            }
            else if (type == PatternFillType.Divot)
            {
                return "divot";
            }
            else if (type == PatternFillType.DarkDownwardDiagonal)
            {
                return "dkDnDiag";
            }
            else if (type == PatternFillType.DarkHorizontal)
            {
                return "dkHorz";
            }
            else if (type == PatternFillType.DarkUpwardDiagonal)
            {
                return "dkUpDiag";
            }
            else if (type == PatternFillType.DarkVertical)
            {
                return "dkVert";
            }
            else if (type == PatternFillType.DownwardDiagonal)
            {
                return "dnDiag";
            }
            else if (type == PatternFillType.DottedDiamond)
            {
                return "dotDmnd";
            }
            else if (type == PatternFillType.DottedGrid)
            {
                return "dotGrid";
            }
            else if (type == PatternFillType.Horizontal)
            {
                return "horz";
            }
            else if (type == PatternFillType.HorizontalBrick)
            {
                return "horzBrick";
            }
            else if (type == PatternFillType.LargeCheckerBoard)
            {
                return "lgCheck";
            }
            else if (type == PatternFillType.LargeConfetti)
            {
                return "lgConfetti";
            }
            else if (type == PatternFillType.LargeGrid)
            {
                return "lgGrid";
            }
            else if (type == PatternFillType.LightDownwardDiagonal)
            {
                return "ltDnDiag";
            }
            else if (type == PatternFillType.LightHorizontal)
            {
                return "ltHorz";
            }
            else if (type == PatternFillType.LightUpwardDiagonal)
            {
                return "ltUpDiag";
            }
            else if (type == PatternFillType.LightVertical)
            {
                return "ltVert";
            }
            else if (type == PatternFillType.NarrowHorizontal)
            {
                return "narHorz";
            }
            else if (type == PatternFillType.NarrowVertical)
            {
                return "narVert";
            }
            else if (type == PatternFillType.OutlinedDiamond)
            {
                return "openDmnd";
            }
            else if (type == PatternFillType.Percent05)
            {
                // Percent05 writes "pct5", without the zero its member name carries.
                return "pct5";
            }
            else if (type == PatternFillType.Percent10)
            {
                return "pct10";
            }
            else if (type == PatternFillType.Percent20)
            {
                return "pct20";
            }
            else if (type == PatternFillType.Percent25)
            {
                return "pct25";
            }
            else if (type == PatternFillType.Percent30)
            {
                return "pct30";
            }
            else if (type == PatternFillType.Percent40)
            {
                return "pct40";
            }
            else if (type == PatternFillType.Percent50)
            {
                return "pct50";
            }
            else if (type == PatternFillType.Percent60)
            {
                return "pct60";
            }
            else if (type == PatternFillType.Percent70)
            {
                return "pct70";
            }
            else if (type == PatternFillType.Percent75)
            {
                return "pct75";
            }
            else if (type == PatternFillType.Percent80)
            {
                return "pct80";
            }
            else if (type == PatternFillType.Percent90)
            {
                return "pct90";
            }
            else if (type == PatternFillType.Plaid)
            {
                return "plaid";
            }
            else if (type == PatternFillType.Shingle)
            {
                return "shingle";
            }
            else if (type == PatternFillType.SmallCheckerBoard)
            {
                return "smCheck";
            }
            else if (type == PatternFillType.SmallConfetti)
            {
                return "smConfetti";
            }
            else if (type == PatternFillType.SmallGrid)
            {
                return "smGrid";
            }
            else if (type == PatternFillType.SolidDiamond)
            {
                return "solidDmnd";
            }
            else if (type == PatternFillType.Sphere)
            {
                return "sphere";
            }
            else if (type == PatternFillType.Trellis)
            {
                return "trellis";
            }
            else if (type == PatternFillType.UpwardDiagonal)
            {
                return "upDiag";
            }
            else if (type == PatternFillType.Vertical)
            {
                return "vert";
            }
            else if (type == PatternFillType.Wave)
            {
                return "wave";
            }
            else if (type == PatternFillType.WideDownwardDiagonal)
            {
                return "wdDnDiag";
            }
            else if (type == PatternFillType.WideUpwardDiagonal)
            {
                return "wdUpDiag";
            }
            else if (type == PatternFillType.Weave)
            {
                return "weave";
            }
            else if (type == PatternFillType.ZigZag)
            {
                return "zigZag";
            }

            // None and values without a branch write as "none".
            return "none";
        }

        /// <summary>
        /// Maps a text warp token to TextShapeType. Every token starts with "text", and the member
        /// drops that prefix and often reorders words, e.g. "textArchDown" gives DownwardArch.
        /// Unknown text gives None.
        /// </summary>
        internal static TextShapeType ParseTextShapeType(string type)
        {
            if (type == "textArchDown")
            {
                return TextShapeType.DownwardArch;
            }
            else if (type == "textArchDownPour")
            {
                // The "Pour" tokens are separate whole strings from their plain forms.
                // "textArchDownPour" gives DownwardPourArch, not DownwardArch.
                return TextShapeType.DownwardPourArch;
            }
            else if (type == "textArchUp")
            {
                return TextShapeType.UpwardArch;
            }
            else if (type == "textArchUpPour")
            {
                return TextShapeType.UpwardPourArch;
            }
            else if (type == "textButton")
            {
                return TextShapeType.Button;
            }
            else if (type == "textButtonPour")
            {
                return TextShapeType.ButtonPour;
            }
            else if (type == "textCanDown")
            {
                return TextShapeType.DownwardCan;
            }
            else if (type == "textCanUp")
            {
                return TextShapeType.UpwardCan;
            }
            else if (type == "textCascadeDown")
            {
                return TextShapeType.DownwardCascade;
            }
            else if (type == "textCascadeUp")
            {
                return TextShapeType.UpwardCascade;
            }
            else if (type == "textChevron")
            {
                // "textChevron" and "textChevronInverted" are distinguished by full equality,
                // giving Chevron and InvertedChevron.
                return TextShapeType.Chevron;
            }
            else if (type == "textChevronInverted")
            {
                return TextShapeType.InvertedChevron;
            }
            else if (type == "textCircle")
            {
                return TextShapeType.Circle;
            }
            else if (type == "textCirclePour")
            {
                return TextShapeType.CirclePour;
            }
            else if (type == "textCurveDown")
            {
                return TextShapeType.DownwardCurve;
            }
            else if (type == "textCurveUp")
            {
                return TextShapeType.UpwardCurve;
            }
            else if (type == "textDeflate")
            {
                return TextShapeType.Deflate;
            }
            else if (type == "textDeflateBottom")
            {
                return TextShapeType.BottomDeflate;
            }
            else if (type == "textDeflateInflate")
            {
                // "textDeflateInflate" and "textDeflateInflateDeflate" are separate strings, so
                // the shorter one never catches the longer one.
                return TextShapeType.DeflateInflate;
            }
            else if (type == "textDeflateInflateDeflate")
            {
                return TextShapeType.DeflateInflateDeflate;
            }
            else if (type == "textDeflateTop")
            {
                return TextShapeType.TopDeflate;
            }
            else if (type == "textDoubleWave1")
            {
                // "textDoubleWave1" gives DoubleWave. The digit is required in the token though
                // the member name has none.
                return TextShapeType.DoubleWave;
            }
            else if (type == "textFadeDown")
            {
                return TextShapeType.DownwardFade;
            }
            else if (type == "textFadeLeft")
            {
                return TextShapeType.LeftFade;
            }
            else if (type == "textFadeRight")
            {
                return TextShapeType.RightFade;
            }
            else if (type == "textFadeUp")
            {
                return TextShapeType.UpwardFade;
            }
            else if (type == "textInflate")
            {
                return TextShapeType.Inflate;
            }
            else if (type == "textInflateBottom")
            {
                return TextShapeType.BottomInflate;
            }
            else if (type == "textInflateTop")
            {
                return TextShapeType.TopInflate;
            }
            else if (type == "textNoShape")
            {
                // "textNoShape" gives NoTextShape, a real member separate from None. None is kept
                // for unmatched input.
                return TextShapeType.NoTextShape;
            }
            else if (type == "textPlain")
            {
                // "textPlain" gives Plain.
                return TextShapeType.Plain;
            }
            else if (type == "textRingInside")
            {
                return TextShapeType.InsideRing;
            }
            else if (type == "textRingOutside")
            {
                return TextShapeType.OutsideRing;
            }
            else if (type == "textSlantDown")
            {
                return TextShapeType.DownwardSlant;
            }
            else if (type == "textSlantUp")
            {
                return TextShapeType.UpwardSlant;
            }
            else if (type == "textStop")
            {
                // "textStop" gives StopSign.
                return TextShapeType.StopSign;
            }
            else if (type == "textTriangle")
            {
                return TextShapeType.Triangle;
            }
            else if (type == "textTriangleInverted")
            {
                return TextShapeType.InvertedTriangle;
            }
            else if (type == "textWave1")
            {
                // Only "textWave1", "textWave2" and "textWave4" are listed, so "textWave3" gives
                // None.
                return TextShapeType.Wave1;
            }
            else if (type == "textWave2")
            {
                return TextShapeType.Wave2;
            }
            else if (type == "textWave4")
            {
                return TextShapeType.Wave4;
            }

            // Unmatched input, null included, returns None.
            return TextShapeType.None;
        }

        /// <summary>
        /// Writes a TextShapeType as its "text…" token using the reader's pairs. For example,
        /// InvertedTriangle gives "textTriangleInverted" and NoTextShape gives "textNoShape".
        /// </summary>
        internal static string ParseTextShapeType(TextShapeType type)
        {
            if (type == TextShapeType.DownwardArch)
            {
                return "textArchDown";
            }
            else if (type == TextShapeType.DownwardPourArch)
            {
                return "textArchDownPour";
            }
            else if (type == TextShapeType.UpwardArch)
            {
                return "textArchUp";
            }
            else if (type == TextShapeType.UpwardPourArch)
            {
                return "textArchUpPour";
            }
            else if (type == TextShapeType.Button)
            {
                return "textButton";
            }
            else if (type == TextShapeType.ButtonPour)
            {
                return "textButtonPour";
            }
            else if (type == TextShapeType.DownwardCan)
            {
                return "textCanDown";
            }
            else if (type == TextShapeType.UpwardCan)
            {
                return "textCanUp";
            }
            else if (type == TextShapeType.DownwardCascade)
            {
                return "textCascadeDown";
            }
            else if (type == TextShapeType.UpwardCascade)
            {
                return "textCascadeUp";
            }
            else if (type == TextShapeType.Chevron)
            {
                return "textChevron";
            }
            else if (type == TextShapeType.InvertedChevron)
            {
                return "textChevronInverted";
            }
            else if (type == TextShapeType.Circle)
            {
                return "textCircle";
            }
            else if (type == TextShapeType.CirclePour)
            {
                return "textCirclePour";
            }
            else if (type == TextShapeType.DownwardCurve)
            {
                return "textCurveDown";
            }
            else if (type == TextShapeType.UpwardCurve)
            {
                return "textCurveUp";
            }
            else if (type == TextShapeType.Deflate)
            {
                return "textDeflate";
            }
            else if (type == TextShapeType.BottomDeflate)
            {
                return "textDeflateBottom";
            }
            else if (type == TextShapeType.DeflateInflate)
            {
                return "textDeflateInflate";
            }
            else if (type == TextShapeType.DeflateInflateDeflate)
            {
                return "textDeflateInflateDeflate";
            }
            else if (type == TextShapeType.TopDeflate)
            {
                return "textDeflateTop";
            }
            else if (type == TextShapeType.DoubleWave)
            {
                // DoubleWave writes "textDoubleWave1", with the digit the reader expects.
                return "textDoubleWave1";
            }
            else if (type == TextShapeType.DownwardFade)
            {
                return "textFadeDown";
            }
            else if (type == TextShapeType.LeftFade)
            {
                return "textFadeLeft";
            }
            else if (type == TextShapeType.RightFade)
            {
                return "textFadeRight";
            }
            else if (type == TextShapeType.UpwardFade)
            {
                return "textFadeUp";
            }
            else if (type == TextShapeType.Inflate)
            {
                return "textInflate";
            }
            else if (type == TextShapeType.BottomInflate)
            {
                return "textInflateBottom";
            }
            else if (type == TextShapeType.TopInflate)
            {
                return "textInflateTop";
            }
            else if (type == TextShapeType.NoTextShape)
            {
                // NoTextShape writes "textNoShape", which reads back as NoTextShape, not as None.
                return "textNoShape";
            }
            else if (type == TextShapeType.Plain)
            {
                return "textPlain";
            }
            else if (type == TextShapeType.InsideRing)
            {
                return "textRingInside";
            }
            else if (type == TextShapeType.OutsideRing)
            {
                return "textRingOutside";
            }
            else if (type == TextShapeType.DownwardSlant)
            {
                return "textSlantDown";
            }
            else if (type == TextShapeType.UpwardSlant)
            {
                return "textSlantUp";
            }
            else if (type == TextShapeType.StopSign)
            {
                return "textStop";
            }
            else if (type == TextShapeType.Triangle)
            {
                return "textTriangle";
            }
            else if (type == TextShapeType.InvertedTriangle)
            {
                return "textTriangleInverted";
            }
            else if (type == TextShapeType.Wave1)
            {
                return "textWave1";
            }
            else if (type == TextShapeType.Wave2)
            {
                return "textWave2";
            }
            else if (type == TextShapeType.Wave4)
            {
                return "textWave4";
            }

            // None and values without a branch write as "none".
            return "none";
        }

        /// <summary>
        /// Maps a preset color name to PresetColorValue with exact, case-sensitive equality. Most
        /// tokens are camel-cased color names, but the dark, light and medium variants use the
        /// short prefixes "dk", "lt" and "med". For example, "dkBlue" gives DarkBlue, while
        /// "darkBlue" gives None.
        /// </summary>
        internal static PresetColorValue ParsePresetColorValue(string color)
        {
            if (color == "aliceBlue")
            {
                return PresetColorValue.AliceBlue;
            }
            else if (color == "antiqueWhite")
            {
                return PresetColorValue.AntiqueWhite;
            }
            else if (color == "aqua")
            {
                return PresetColorValue.Aqua;
            }
            else if (color == "aquamarine")
            {
                return PresetColorValue.Aquamarine;
            }
            else if (color == "azure")
            {
                return PresetColorValue.Azure;
            }
            else if (color == "beige")
            {
                return PresetColorValue.Beige;
            }
            else if (color == "bisque")
            {
                return PresetColorValue.Bisque;
            }
            else if (color == "black")
            {
                // "black" here gives PresetColorValue.Black. ParseBlackWhiteMode reads the same
                // string as its own Black member.
                return PresetColorValue.Black;
            }
            else if (color == "blanchedAlmond")
            {
                return PresetColorValue.BlanchedAlmond;
            }
            else if (color == "blue")
            {
                return PresetColorValue.Blue;
            }
            else if (color == "blueViolet")
            {
                return PresetColorValue.BlueViolet;
            }
            else if (color == "brown")
            {
                return PresetColorValue.Brown;
            }
            else if (color == "burlyWood")
            {
                return PresetColorValue.BurlyWood;
            }
            else if (color == "cadetBlue")
            {
                return PresetColorValue.CadetBlue;
            }
            else if (color == "chartreuse")
            {
                return PresetColorValue.Chartreuse;
            }
            else if (color == "chocolate")
            {
                return PresetColorValue.Chocolate;
            }
            else if (color == "coral")
            {
                return PresetColorValue.Coral;
            }
            else if (color == "cornflowerBlue")
            {
                return PresetColorValue.CornflowerBlue;
            }
            else if (color == "cornsilk")
            {
                return PresetColorValue.Cornsilk;
            }
            else if (color == "crimson")
            {
                return PresetColorValue.Crimson;
            }
            else if (color == "cyan")
            {
                return PresetColorValue.Cyan;
            }
            else if (color == "deepPink")
            {
                return PresetColorValue.DeepPink;
            }
            else if (color == "deepSkyBlue")
            {
                return PresetColorValue.DeepSkyBlue;
            }
            else if (color == "dimGray")
            {
                return PresetColorValue.DimGray;
            }
            else if (color == "dkBlue")
            {
                // The "dk…" tokens begin the dark variants. The long prefix "dark" has no branch
                // in this chain.
                return PresetColorValue.DarkBlue;
            }
            else if (color == "dkCyan")
            {
                return PresetColorValue.DarkCyan;
            }
            else if (color == "dkGoldenrod")
            {
                return PresetColorValue.DarkGoldenrod;
            }
            else if (color == "dkGray")
            {
                return PresetColorValue.DarkGray;
            }
            else if (color == "dkGreen")
            {
                return PresetColorValue.DarkGreen;
            }
            else if (color == "dkKhaki")
            {
                return PresetColorValue.DarkKhaki;
            }
            else if (color == "dkMagenta")
            {
                return PresetColorValue.DarkMagenta;
            }
            else if (color == "dkOliveGreen")
            {
                return PresetColorValue.DarkOliveGreen;
            }
            else if (color == "dkOrange")
            {
                return PresetColorValue.DarkOrange;
            }
            else if (color == "dkOrchid")
            {
                return PresetColorValue.DarkOrchid;
            }
            else if (color == "dkRed")
            {
                return PresetColorValue.DarkRed;
            }
            else if (color == "dkSalmon")
            {
                return PresetColorValue.DarkSalmon;
            }
            else if (color == "dkSeaGreen")
            {
                return PresetColorValue.DarkSeaGreen;
            }
            else if (color == "dkSlateBlue")
            {
                return PresetColorValue.DarkSlateBlue;
            }
            else if (color == "dkSlateGray")
            {
                return PresetColorValue.DarkSlateGray;
            }
            else if (color == "dkTurquoise")
            {
                return PresetColorValue.DarkTurquoise;
            }
            else if (color == "dkViolet")
            {
                return PresetColorValue.DarkViolet;
            }
            else if (color == "dodgerBlue")
            {
                return PresetColorValue.DodgerBlue;
            }
            else if (color == "firebrick")
            {
                return PresetColorValue.Firebrick;
            }
            else if (color == "floralWhite")
            {
                return PresetColorValue.FloralWhite;
            }
            else if (color == "forestGreen")
            {
                return PresetColorValue.ForestGreen;
            }
            else if (color == "fuchsia")
            {
                return PresetColorValue.Fuchsia;
            }
            else if (color == "gainsboro")
            {
                return PresetColorValue.Gainsboro;
            }
            else if (color == "ghostWhite")
            {
                return PresetColorValue.GhostWhite;
            }
            else if (color == "gold")
            {
                return PresetColorValue.Gold;
            }
            else if (color == "goldenrod")
            {
                return PresetColorValue.Goldenrod;
            }
            else if (color == "gray")
            {
                // "gray" gives Gray. The dark and light grays need their own prefixed tokens,
                // "dkGray" and "ltGray".
                return PresetColorValue.Gray;
            }
            else if (color == "green")
            {
                return PresetColorValue.Green;
            }
            else if (color == "greenYellow")
            {
                return PresetColorValue.GreenYellow;
            }
            else if (color == "honeydew")
            {
                return PresetColorValue.Honeydew;
            }
            else if (color == "hotPink")
            {
                return PresetColorValue.HotPink;
            }
            else if (color == "indianRed")
            {
                return PresetColorValue.IndianRed;
            }
            else if (color == "indigo")
            {
                return PresetColorValue.Indigo;
            }
            else if (color == "ivory")
            {
                return PresetColorValue.Ivory;
            }
            else if (color == "khaki")
            {
                return PresetColorValue.Khaki;
            }
            else if (color == "lavender")
            {
                return PresetColorValue.Lavender;
            }
            else if (color == "lavenderBlush")
            {
                return PresetColorValue.LavenderBlush;
            }
            else if (color == "lawnGreen")
            {
                return PresetColorValue.LawnGreen;
            }
            else if (color == "lemonChiffon")
            {
                return PresetColorValue.LemonChiffon;
            }
            else if (color == "lime")
            {
                return PresetColorValue.Lime;
            }
            else if (color == "limeGreen")
            {
                return PresetColorValue.LimeGreen;
            }
            else if (color == "linen")
            {
                return PresetColorValue.Linen;
            }
            else if (color == "ltBlue")
            {
                // The "lt…" tokens give the Light members, e.g. "ltGoldenrodYellow" gives
                // LightGoldenrodYellow.
                return PresetColorValue.LightBlue;
            }
            else if (color == "ltCoral")
            {
                return PresetColorValue.LightCoral;
            }
            else if (color == "ltCyan")
            {
                return PresetColorValue.LightCyan;
            }
            else if (color == "ltGoldenrodYellow")
            {
                return PresetColorValue.LightGoldenrodYellow;
            }
            else if (color == "ltGray")
            {
                return PresetColorValue.LightGray;
            }
            else if (color == "ltGreen")
            {
                return PresetColorValue.LightGreen;
            }
            else if (color == "ltPink")
            {
                return PresetColorValue.LightPink;
            }
            else if (color == "ltSalmon")
            {
                return PresetColorValue.LightSalmon;
            }
            else if (color == "ltSeaGreen")
            {
                return PresetColorValue.LightSeaGreen;
            }
            else if (color == "ltSkyBlue")
            {
                return PresetColorValue.LightSkyBlue;
            }
            else if (color == "ltSlateGray")
            {
                return PresetColorValue.LightSlateGray;
            }
            else if (color == "ltSteelBlue")
            {
                return PresetColorValue.LightSteelBlue;
            }
            else if (color == "ltYellow")
            {
                return PresetColorValue.LightYellow;
            }
            else if (color == "magenta")
            {
                return PresetColorValue.Magenta;
            }
            else if (color == "maroon")
            {
                return PresetColorValue.Maroon;
            }
            else if (color == "medAquamarine")
            {
                // The "med…" tokens give the Medium members, e.g. "medVioletRed" gives
                // MediumVioletRed.
                return PresetColorValue.MediumAquamarine;
            }
            else if (color == "medBlue")
            {
                return PresetColorValue.MediumBlue;
            }
            else if (color == "medOrchid")
            {
                return PresetColorValue.MediumOrchid;
            }
            else if (color == "medPurple")
            {
                return PresetColorValue.MediumPurple;
            }
            else if (color == "medSeaGreen")
            {
                return PresetColorValue.MediumSeaGreen;
            }
            else if (color == "medSlateBlue")
            {
                return PresetColorValue.MediumSlateBlue;
            }
            else if (color == "medSpringGreen")
            {
                return PresetColorValue.MediumSpringGreen;
            }
            else if (color == "medTurquoise")
            {
                return PresetColorValue.MediumTurquoise;
            }
            else if (color == "medVioletRed")
            {
                return PresetColorValue.MediumVioletRed;
            }
            else if (color == "midnightBlue")
            {
                return PresetColorValue.MidnightBlue;
            }
            else if (color == "mintCream")
            {
                return PresetColorValue.MintCream;
            }
            else if (color == "mistyRose")
            {
                return PresetColorValue.MistyRose;
            }
            else if (color == "moccasin")
            {
                return PresetColorValue.Moccasin;
            }
            else if (color == "navajoWhite")
            {
                return PresetColorValue.NavajoWhite;
            }
            else if (color == "navy")
            {
                return PresetColorValue.Navy;
            }
            else if (color == "oldLace")
            {
                return PresetColorValue.OldLace;
            }
            else if (color == "olive")
            {
                return PresetColorValue.Olive;
            }
            else if (color == "oliveDrab")
            {
                return PresetColorValue.OliveDrab;
            }
            else if (color == "orange")
            {
                return PresetColorValue.Orange;
            }
            else if (color == "orangeRed")
            {
                return PresetColorValue.OrangeRed;
            }
            else if (color == "orchid")
            {
                return PresetColorValue.Orchid;
            }
            else if (color == "paleGoldenrod")
            {
                return PresetColorValue.PaleGoldenrod;
            }
            else if (color == "paleGreen")
            {
                return PresetColorValue.PaleGreen;
            }
            else if (color == "paleTurquoise")
            {
                return PresetColorValue.PaleTurquoise;
            }
            else if (color == "paleVioletRed")
            {
                return PresetColorValue.PaleVioletRed;
            }
            else if (color == "papayaWhip")
            {
                return PresetColorValue.PapayaWhip;
            }
            else if (color == "peachPuff")
            {
                return PresetColorValue.PeachPuff;
            }
            else if (color == "peru")
            {
                return PresetColorValue.Peru;
            }
            else if (color == "pink")
            {
                return PresetColorValue.Pink;
            }
            else if (color == "plum")
            {
                return PresetColorValue.Plum;
            }
            else if (color == "powderBlue")
            {
                return PresetColorValue.PowderBlue;
            }
            else if (color == "purple")
            {
                return PresetColorValue.Purple;
            }
            else if (color == "red")
            {
                return PresetColorValue.Red;
            }
            else if (color == "rosyBrown")
            {
                return PresetColorValue.RosyBrown;
            }
            else if (color == "royalBlue")
            {
                return PresetColorValue.RoyalBlue;
            }
            else if (color == "saddleBrown")
            {
                return PresetColorValue.SaddleBrown;
            }
            else if (color == "salmon")
            {
                return PresetColorValue.Salmon;
            }
            else if (color == "sandyBrown")
            {
                return PresetColorValue.SandyBrown;
            }
            else if (color == "seaGreen")
            {
                return PresetColorValue.SeaGreen;
            }
            else if (color == "seaShell")
            {
                // "seaShell" has a capital S in the token. "seashell" matches no branch.
                return PresetColorValue.SeaShell;
            }
            else if (color == "sienna")
            {
                return PresetColorValue.Sienna;
            }
            else if (color == "silver")
            {
                return PresetColorValue.Silver;
            }
            else if (color == "skyBlue")
            {
                return PresetColorValue.SkyBlue;
            }
            else if (color == "slateBlue")
            {
                return PresetColorValue.SlateBlue;
            }
            else if (color == "slateGray")
            {
                return PresetColorValue.SlateGray;
            }
            else if (color == "snow")
            {
                return PresetColorValue.Snow;
            }
            else if (color == "springGreen")
            {
                return PresetColorValue.SpringGreen;
            }
            else if (color == "steelBlue")
            {
                return PresetColorValue.SteelBlue;
            }
            else if (color == "tan")
            {
                return PresetColorValue.Tan;
            }
            else if (color == "teal")
            {
                return PresetColorValue.Teal;
            }
            else if (color == "thistle")
            {
                return PresetColorValue.Thistle;
            }
            else if (color == "tomato")
            {
                return PresetColorValue.Tomato;
            }
            else if (color == "turquoise")
            {
                return PresetColorValue.Turquoise;
            }
            else if (color == "violet")
            {
                return PresetColorValue.Violet;
            }
            else if (color == "wheat")
            {
                return PresetColorValue.Wheat;
            }
            else if (color == "white")
            {
                return PresetColorValue.White;
            }
            else if (color == "whiteSmoke")
            {
                return PresetColorValue.WhiteSmoke;
            }
            else if (color == "yellow")
            {
                return PresetColorValue.Yellow;
            }
            else if (color == "yellowGreen")
            {
                return PresetColorValue.YellowGreen;
            }

            // A miss, null or the empty string returns None, after every color name above has been
            // tested.
            return PresetColorValue.None;
        }

        /// <summary>
        /// Writes a PresetColorValue as its token using the reader's pairs. For example,
        /// DarkSlateGray gives "dkSlateGray" and LightSkyBlue gives "ltSkyBlue", and each reads
        /// back to the same member.
        /// </summary>
        internal static string ParsePresetColorValue(PresetColorValue color)
        {
            if (color == PresetColorValue.AliceBlue)
            {
                return "aliceBlue";
            }
            else if (color == PresetColorValue.AntiqueWhite)
            {
                return "antiqueWhite";
            }
            else if (color == PresetColorValue.Aqua)
            {
                return "aqua";
            }
            else if (color == PresetColorValue.Aquamarine)
            {
                return "aquamarine";
            }
            else if (color == PresetColorValue.Azure)
            {
                return "azure";
            }
            else if (color == PresetColorValue.Beige)
            {
                return "beige";
            }
            else if (color == PresetColorValue.Bisque)
            {
                return "bisque";
            }
            else if (color == PresetColorValue.Black)
            {
                return "black";
            }
            else if (color == PresetColorValue.BlanchedAlmond)
            {
                return "blanchedAlmond";
            }
            else if (color == PresetColorValue.Blue)
            {
                return "blue";
            }
            else if (color == PresetColorValue.BlueViolet)
            {
                return "blueViolet";
            }
            else if (color == PresetColorValue.Brown)
            {
                return "brown";
            }
            else if (color == PresetColorValue.BurlyWood)
            {
                return "burlyWood";
            }
            else if (color == PresetColorValue.CadetBlue)
            {
                return "cadetBlue";
            }
            else if (color == PresetColorValue.Chartreuse)
            {
                return "chartreuse";
            }
            else if (color == PresetColorValue.Chocolate)
            {
                return "chocolate";
            }
            else if (color == PresetColorValue.Coral)
            {
                return "coral";
            }
            else if (color == PresetColorValue.CornflowerBlue)
            {
                return "cornflowerBlue";
            }
            else if (color == PresetColorValue.Cornsilk)
            {
                return "cornsilk";
            }
            else if (color == PresetColorValue.Crimson)
            {
                return "crimson";
            }
            else if (color == PresetColorValue.Cyan)
            {
                return "cyan";
            }
            else if (color == PresetColorValue.DeepPink)
            {
                return "deepPink";
            }
            else if (color == PresetColorValue.DeepSkyBlue)
            {
                return "deepSkyBlue";
            }
            else if (color == PresetColorValue.DimGray)
            {
                return "dimGray";
            }
            else if (color == PresetColorValue.DarkBlue)
            {
                // DarkBlue writes the short "dkBlue" form, the only form the reader accepts.
                return "dkBlue";
            }
            else if (color == PresetColorValue.DarkCyan)
            {
                return "dkCyan";
            }
            else if (color == PresetColorValue.DarkGoldenrod)
            {
                return "dkGoldenrod";
            }
            else if (color == PresetColorValue.DarkGray)
            {
                return "dkGray";
            }
            else if (color == PresetColorValue.DarkGreen)
            {
                return "dkGreen";
            }
            else if (color == PresetColorValue.DarkKhaki)
            {
                return "dkKhaki";
            }
            else if (color == PresetColorValue.DarkMagenta)
            {
                return "dkMagenta";
            }
            else if (color == PresetColorValue.DarkOliveGreen)
            {
                return "dkOliveGreen";
            }
            else if (color == PresetColorValue.DarkOrange)
            {
                return "dkOrange";
            }
            else if (color == PresetColorValue.DarkOrchid)
            {
                return "dkOrchid";
            }
            else if (color == PresetColorValue.DarkRed)
            {
                return "dkRed";
            }
            else if (color == PresetColorValue.DarkSalmon)
            {
                return "dkSalmon";
            }
            else if (color == PresetColorValue.DarkSeaGreen)
            {
                return "dkSeaGreen";
            }
            else if (color == PresetColorValue.DarkSlateBlue)
            {
                return "dkSlateBlue";
            }
            else if (color == PresetColorValue.DarkSlateGray)
            {
                return "dkSlateGray";
            }
            else if (color == PresetColorValue.DarkTurquoise)
            {
                return "dkTurquoise";
            }
            else if (color == PresetColorValue.DarkViolet)
            {
                return "dkViolet";
            }
            else if (color == PresetColorValue.DodgerBlue)
            {
                return "dodgerBlue";
            }
            else if (color == PresetColorValue.Firebrick)
            {
                return "firebrick";
            }
            else if (color == PresetColorValue.FloralWhite)
            {
                return "floralWhite";
            }
            else if (color == PresetColorValue.ForestGreen)
            {
                return "forestGreen";
            }
            else if (color == PresetColorValue.Fuchsia)
            {
                return "fuchsia";
            }
            else if (color == PresetColorValue.Gainsboro)
            {
                return "gainsboro";
            }
            else if (color == PresetColorValue.GhostWhite)
            {
                return "ghostWhite";
            }
            else if (color == PresetColorValue.Gold)
            {
                return "gold";
            }
            else if (color == PresetColorValue.Goldenrod)
            {
                return "goldenrod";
            }
            else if (color == PresetColorValue.Gray)
            {
                return "gray";
            }
            else if (color == PresetColorValue.Green)
            {
                return "green";
            }
            else if (color == PresetColorValue.GreenYellow)
            {
                return "greenYellow";
            }
            else if (color == PresetColorValue.Honeydew)
            {
                return "honeydew";
            }
            else if (color == PresetColorValue.HotPink)
            {
                return "hotPink";
            }
            else if (color == PresetColorValue.IndianRed)
            {
                return "indianRed";
            }
            else if (color == PresetColorValue.Indigo)
            {
                return "indigo";
            }
            else if (color == PresetColorValue.Ivory)
            {
                return "ivory";
            }
            else if (color == PresetColorValue.Khaki)
            {
                return "khaki";
            }
            else if (color == PresetColorValue.Lavender)
            {
                return "lavender";
            }
            else if (color == PresetColorValue.LavenderBlush)
            {
                return "lavenderBlush";
            }
            else if (color == PresetColorValue.LawnGreen)
            {
                return "lawnGreen";
            }
            else if (color == PresetColorValue.LemonChiffon)
            {
                return "lemonChiffon";
            }
            else if (color == PresetColorValue.Lime)
            {
                return "lime";
            }
            else if (color == PresetColorValue.LimeGreen)
            {
                return "limeGreen";
            }
            else if (color == PresetColorValue.Linen)
            {
                return "linen";
            }
            else if (color == PresetColorValue.LightBlue)
            {
                // LightBlue writes "ltBlue".
                return "ltBlue";
            }
            else if (color == PresetColorValue.LightCoral)
            {
                return "ltCoral";
            }
            else if (color == PresetColorValue.LightCyan)
            {
                return "ltCyan";
            }
            else if (color == PresetColorValue.LightGoldenrodYellow)
            {
                return "ltGoldenrodYellow";
            }
            else if (color == PresetColorValue.LightGray)
            {
                return "ltGray";
            }
            else if (color == PresetColorValue.LightGreen)
            {
                return "ltGreen";
            }
            else if (color == PresetColorValue.LightPink)
            {
                return "ltPink";
            }
            else if (color == PresetColorValue.LightSalmon)
            {
                return "ltSalmon";
            }
            else if (color == PresetColorValue.LightSeaGreen)
            {
                return "ltSeaGreen";
            }
            else if (color == PresetColorValue.LightSkyBlue)
            {
                return "ltSkyBlue";
            }
            else if (color == PresetColorValue.LightSlateGray)
            {
                return "ltSlateGray";
            }
            else if (color == PresetColorValue.LightSteelBlue)
            {
                return "ltSteelBlue";
            }
            else if (color == PresetColorValue.LightYellow)
            {
                return "ltYellow";
            }
            else if (color == PresetColorValue.Magenta)
            {
                return "magenta";
            }
            else if (color == PresetColorValue.Maroon)
            {
                return "maroon";
            }
            else if (color == PresetColorValue.MediumAquamarine)
            {
                // MediumAquamarine writes "medAquamarine".
                return "medAquamarine";
            }
            else if (color == PresetColorValue.MediumBlue)
            {
                return "medBlue";
            }
            else if (color == PresetColorValue.MediumOrchid)
            {
                return "medOrchid";
            }
            else if (color == PresetColorValue.MediumPurple)
            {
                return "medPurple";
            }
            else if (color == PresetColorValue.MediumSeaGreen)
            {
                return "medSeaGreen";
            }
            else if (color == PresetColorValue.MediumSlateBlue)
            {
                return "medSlateBlue";
            }
            else if (color == PresetColorValue.MediumSpringGreen)
            {
                return "medSpringGreen";
            }
            else if (color == PresetColorValue.MediumTurquoise)
            {
                return "medTurquoise";
            }
            else if (color == PresetColorValue.MediumVioletRed)
            {
                return "medVioletRed";
            }
            else if (color == PresetColorValue.MidnightBlue)
            {
                return "midnightBlue";
            }
            else if (color == PresetColorValue.MintCream)
            {
                return "mintCream";
            }
            else if (color == PresetColorValue.MistyRose)
            {
                return "mistyRose";
            }
            else if (color == PresetColorValue.Moccasin)
            {
                return "moccasin";
            }
            else if (color == PresetColorValue.NavajoWhite)
            {
                return "navajoWhite";
            }
            else if (color == PresetColorValue.Navy)
            {
                return "navy";
            }
            else if (color == PresetColorValue.OldLace)
            {
                return "oldLace";
            }
            else if (color == PresetColorValue.Olive)
            {
                return "olive";
            }
            else if (color == PresetColorValue.OliveDrab)
            {
                return "oliveDrab";
            }
            else if (color == PresetColorValue.Orange)
            {
                return "orange";
            }
            else if (color == PresetColorValue.OrangeRed)
            {
                return "orangeRed";
            }
            else if (color == PresetColorValue.Orchid)
            {
                return "orchid";
            }
            else if (color == PresetColorValue.PaleGoldenrod)
            {
                return "paleGoldenrod";
            }
            else if (color == PresetColorValue.PaleGreen)
            {
                return "paleGreen";
            }
            else if (color == PresetColorValue.PaleTurquoise)
            {
                return "paleTurquoise";
            }
            else if (color == PresetColorValue.PaleVioletRed)
            {
                return "paleVioletRed";
            }
            else if (color == PresetColorValue.PapayaWhip)
            {
                return "papayaWhip";
            }
            else if (color == PresetColorValue.PeachPuff)
            {
                return "peachPuff";
            }
            else if (color == PresetColorValue.Peru)
            {
                return "peru";
            }
            else if (color == PresetColorValue.Pink)
            {
                return "pink";
            }
            else if (color == PresetColorValue.Plum)
            {
                return "plum";
            }
            else if (color == PresetColorValue.PowderBlue)
            {
                return "powderBlue";
            }
            else if (color == PresetColorValue.Purple)
            {
                return "purple";
            }
            else if (color == PresetColorValue.Red)
            {
                return "red";
            }
            else if (color == PresetColorValue.RosyBrown)
            {
                return "rosyBrown";
            }
            else if (color == PresetColorValue.RoyalBlue)
            {
                return "royalBlue";
            }
            else if (color == PresetColorValue.SaddleBrown)
            {
                return "saddleBrown";
            }
            else if (color == PresetColorValue.Salmon)
            {
                return "salmon";
            }
            else if (color == PresetColorValue.SandyBrown)
            {
                return "sandyBrown";
            }
            else if (color == PresetColorValue.SeaGreen)
            {
                return "seaGreen";
            }
            else if (color == PresetColorValue.SeaShell)
            {
                return "seaShell";
            }
            else if (color == PresetColorValue.Sienna)
            {
                return "sienna";
            }
            else if (color == PresetColorValue.Silver)
            {
                return "silver";
            }
            else if (color == PresetColorValue.SkyBlue)
            {
                return "skyBlue";
            }
            else if (color == PresetColorValue.SlateBlue)
            {
                return "slateBlue";
            }
            else if (color == PresetColorValue.SlateGray)
            {
                return "slateGray";
            }
            else if (color == PresetColorValue.Snow)
            {
                return "snow";
            }
            else if (color == PresetColorValue.SpringGreen)
            {
                return "springGreen";
            }
            else if (color == PresetColorValue.SteelBlue)
            {
                return "steelBlue";
            }
            else if (color == PresetColorValue.Tan)
            {
                return "tan";
            }
            else if (color == PresetColorValue.Teal)
            {
                return "teal";
            }
            else if (color == PresetColorValue.Thistle)
            {
                return "thistle";
            }
            else if (color == PresetColorValue.Tomato)
            {
                return "tomato";
            }
            else if (color == PresetColorValue.Turquoise)
            {
                return "turquoise";
            }
            else if (color == PresetColorValue.Violet)
            {
                return "violet";
            }
            else if (color == PresetColorValue.Wheat)
            {
                return "wheat";
            }
            else if (color == PresetColorValue.White)
            {
                return "white";
            }
            else if (color == PresetColorValue.WhiteSmoke)
            {
                return "whiteSmoke";
            }
            else if (color == PresetColorValue.Yellow)
            {
                return "yellow";
            }
            else if (color == PresetColorValue.YellowGreen)
            {
                return "yellowGreen";
            }

            // None and values without a branch write as "none".
            return "none";
        }

        /// <summary>
        /// Maps an auto-numbering scheme token to TextAutoNumberScheme. The tokens are built from
        /// short parts: "Lc"/"Uc" for lower and upper case, "ParenBoth"/"ParenR" for both or right
        /// parentheses, "Db" for double-byte, and "Wd" in the circled-number tokens. Unknown text
        /// gives None.
        /// </summary>
        internal static TextAutoNumberScheme ParseTextAutoNumberScheme(string scheme)
        {
            if (scheme == "alphaLcParenBoth")
            {
                // "alphaLcParenBoth" gives AlphaLowCaseBothParentheses. Each part of the token
                // must appear exactly, in this order.
                return TextAutoNumberScheme.AlphaLowCaseBothParentheses;
            }
            else if (scheme == "alphaLcParenR")
            {
                return TextAutoNumberScheme.AlphaLowCaseRightParenthesis;
            }
            else if (scheme == "alphaLcPeriod")
            {
                return TextAutoNumberScheme.AlphaLowCasePeriod;
            }
            else if (scheme == "alphaUcParenBoth")
            {
                return TextAutoNumberScheme.AlphaUpperCaseBothParentheses;
            }
            else if (scheme == "alphaUcParenR")
            {
                return TextAutoNumberScheme.AlphaUpperCaseRightParenthesis;
            }
            else if (scheme == "alphaUcPeriod")
            {
                return TextAutoNumberScheme.AlphaUpperCasePeriod;
            }
            else if (scheme == "arabic1Minus")
            {
                // "arabic1Minus" and "arabic2Minus" differ only in the digit and map to separate
                // members.
                return TextAutoNumberScheme.Arabic1Minus;
            }
            else if (scheme == "arabic2Minus")
            {
                return TextAutoNumberScheme.Arabic2Minus;
            }
            else if (scheme == "arabicDbPeriod")
            {
                // "arabicDbPeriod" and "arabicDbPlain" give the double-byte Arabic members,
                // separate from "arabicPeriod" and "arabicPlain".
                return TextAutoNumberScheme.ArabicDoubleBytePeriod;
            }
            else if (scheme == "arabicDbPlain")
            {
                return TextAutoNumberScheme.ArabicDoubleBytePlain;
            }
            else if (scheme == "arabicParenBoth")
            {
                return TextAutoNumberScheme.ArabicBothParentheses;
            }
            else if (scheme == "arabicParenR")
            {
                return TextAutoNumberScheme.ArabicRightParenthesis;
            }
            else if (scheme == "arabicPeriod")
            {
                return TextAutoNumberScheme.ArabicPeriod;
            }
            else if (scheme == "arabicPlain")
            {
                return TextAutoNumberScheme.ArabicPlain;
            }
            else if (scheme == "circleNumDbPlain")
            {
                return TextAutoNumberScheme.CircleDoubleBytePlain;
            }
            else if (scheme == "circleNumWdBlackPlain")
            {
                // "circleNumWdBlackPlain" gives CircleWingdingsBlackPlain. The "Wd" part is
                // required.
                return TextAutoNumberScheme.CircleWingdingsBlackPlain;
            }
            else if (scheme == "circleNumWdWhitePlain")
            {
                return TextAutoNumberScheme.CircleWingdingsWhitePlain;
            }
            else if (scheme == "ea1ChsPeriod")
            {
                // The "ea1…" tokens name East Asian schemes: "Chs" gives the SimplifiedChinese
                // members and "Cht" gives the TraditionalChinese ones.
                return TextAutoNumberScheme.SimplifiedChinesePeriod;
            }
            else if (scheme == "ea1ChsPlain")
            {
                return TextAutoNumberScheme.SimplifiedChinesePlain;
            }
            else if (scheme == "ea1ChtPeriod")
            {
                return TextAutoNumberScheme.TraditionalChinesePeriod;
            }
            else if (scheme == "ea1ChtPlain")
            {
                return TextAutoNumberScheme.TraditionalChinesePlain;
            }
            else if (scheme == "ea1JpnChsDbPeriod")
            {
                // "ea1JpnChsDbPeriod" gives JapaneseDoubleBytePeriod. The token must match in
                // full, including the "Chs" part.
                return TextAutoNumberScheme.JapaneseDoubleBytePeriod;
            }
            else if (scheme == "ea1JpnKorPeriod")
            {
                return TextAutoNumberScheme.JapaneseKoreanPeriod;
            }
            else if (scheme == "ea1JpnKorPlain")
            {
                return TextAutoNumberScheme.JapaneseKoreanPlain;
            }
            else if (scheme == "hebrew2Minus")
            {
                return TextAutoNumberScheme.Hebrew2Minus;
            }
            else if (scheme == "hindiAlpha1Period")
            {
                // "hindiAlpha1Period" and "hindiAlphaPeriod" are distinguished by the digit and
                // give separate members.
                return TextAutoNumberScheme.HindiAlpha1Period;
            }
            else if (scheme == "hindiAlphaPeriod")
            {
                return TextAutoNumberScheme.HindiAlphaPeriod;
            }
            else if (scheme == "hindiNumParenR")
            {
                return TextAutoNumberScheme.HindiNumericalRightParenthesis;
            }
            else if (scheme == "hindiNumPeriod")
            {
                return TextAutoNumberScheme.HindiNumericalPeriod;
            }
            else if (scheme == "romanLcParenBoth")
            {
                // The roman tokens follow the same Lc/Uc and ParenBoth/ParenR/Period pattern as
                // the alpha tokens.
                return TextAutoNumberScheme.RomanLowCaseBothParentheses;
            }
            else if (scheme == "romanLcParenR")
            {
                return TextAutoNumberScheme.RomanLowCaseRightParenthesis;
            }
            else if (scheme == "romanLcPeriod")
            {
                return TextAutoNumberScheme.RomanLowCasePeriod;
            }
            else if (scheme == "romanUcParenBoth")
            {
                return TextAutoNumberScheme.RomanUpperCaseBothParentheses;
            }
            else if (scheme == "romanUcParenR")
            {
                return TextAutoNumberScheme.RomanUpperCaseRightParenthesis;
            }
            else if (scheme == "romanUcPeriod")
            {
                return TextAutoNumberScheme.RomanUpperCasePeriod;
            }
            else if (scheme == "thaiAlphaParenBoth")
            {
                // The Thai tokens split into "thaiAlpha…" and "thaiNum…" groups, each with
                // ParenBoth, ParenR and Period forms.
                return TextAutoNumberScheme.ThaiAlphaBothParentheses;
            }
            else if (scheme == "thaiAlphaParenR")
            {
                return TextAutoNumberScheme.ThaiAlphaRightParenthesis;
            }
            else if (scheme == "thaiAlphaPeriod")
            {
                return TextAutoNumberScheme.ThaiAlphaPeriod;
            }
            else if (scheme == "thaiNumParenBoth")
            {
                return TextAutoNumberScheme.ThaiNumericalBothParentheses;
            }
            else if (scheme == "thaiNumParenR")
            {
                return TextAutoNumberScheme.ThaiNumericalRightParenthesis;
            }
            else if (scheme == "thaiNumPeriod")
            {
                return TextAutoNumberScheme.ThaiNumericalPeriod;
            }

            // A miss, null or the empty string returns None.
            return TextAutoNumberScheme.None;
        }

        /// <summary>
        /// Writes a TextAutoNumberScheme as its token using the reader's pairs. For example,
        /// RomanUpperCaseRightParenthesis gives "romanUcParenR" and JapaneseDoubleBytePeriod gives
        /// "ea1JpnChsDbPeriod", and each reads back to the same member.
        /// </summary>
        internal static string ParseTextAutoNumberScheme(TextAutoNumberScheme scheme)
        {
            if (scheme == TextAutoNumberScheme.AlphaLowCaseBothParentheses)
            {
                return "alphaLcParenBoth";
            }
            else if (scheme == TextAutoNumberScheme.AlphaLowCaseRightParenthesis)
            {
                return "alphaLcParenR";
            }
            else if (scheme == TextAutoNumberScheme.AlphaLowCasePeriod)
            {
                return "alphaLcPeriod";
            }
            else if (scheme == TextAutoNumberScheme.AlphaUpperCaseBothParentheses)
            {
                return "alphaUcParenBoth";
            }
            else if (scheme == TextAutoNumberScheme.AlphaUpperCaseRightParenthesis)
            {
                return "alphaUcParenR";
            }
            else if (scheme == TextAutoNumberScheme.AlphaUpperCasePeriod)
            {
                return "alphaUcPeriod";
            }
            else if (scheme == TextAutoNumberScheme.Arabic1Minus)
            {
                return "arabic1Minus";
            }
            else if (scheme == TextAutoNumberScheme.Arabic2Minus)
            {
                return "arabic2Minus";
            }
            else if (scheme == TextAutoNumberScheme.ArabicDoubleBytePeriod)
            {
                return "arabicDbPeriod";
            }
            else if (scheme == TextAutoNumberScheme.ArabicDoubleBytePlain)
            {
                return "arabicDbPlain";
            }
            else if (scheme == TextAutoNumberScheme.ArabicBothParentheses)
            {
                return "arabicParenBoth";
            }
            else if (scheme == TextAutoNumberScheme.ArabicRightParenthesis)
            {
                return "arabicParenR";
            }
            else if (scheme == TextAutoNumberScheme.ArabicPeriod)
            {
                return "arabicPeriod";
            }
            else if (scheme == TextAutoNumberScheme.ArabicPlain)
            {
                return "arabicPlain";
            }
            else if (scheme == TextAutoNumberScheme.CircleDoubleBytePlain)
            {
                return "circleNumDbPlain";
            }
            else if (scheme == TextAutoNumberScheme.CircleWingdingsBlackPlain)
            {
                return "circleNumWdBlackPlain";
            }
            else if (scheme == TextAutoNumberScheme.CircleWingdingsWhitePlain)
            {
                return "circleNumWdWhitePlain";
            }
            else if (scheme == TextAutoNumberScheme.SimplifiedChinesePeriod)
            {
                return "ea1ChsPeriod";
            }
            else if (scheme == TextAutoNumberScheme.SimplifiedChinesePlain)
            {
                return "ea1ChsPlain";
            }
            else if (scheme == TextAutoNumberScheme.TraditionalChinesePeriod)
            {
                return "ea1ChtPeriod";
            }
            else if (scheme == TextAutoNumberScheme.TraditionalChinesePlain)
            {
                return "ea1ChtPlain";
            }
            else if (scheme == TextAutoNumberScheme.JapaneseDoubleBytePeriod)
            {
                // JapaneseDoubleBytePeriod writes "ea1JpnChsDbPeriod", the exact string its reader
                // branch expects.
                return "ea1JpnChsDbPeriod";
            }
            else if (scheme == TextAutoNumberScheme.JapaneseKoreanPeriod)
            {
                return "ea1JpnKorPeriod";
            }
            else if (scheme == TextAutoNumberScheme.JapaneseKoreanPlain)
            {
                return "ea1JpnKorPlain";
            }
            else if (scheme == TextAutoNumberScheme.Hebrew2Minus)
            {
                return "hebrew2Minus";
            }
            else if (scheme == TextAutoNumberScheme.HindiAlpha1Period)
            {
                return "hindiAlpha1Period";
            }
            else if (scheme == TextAutoNumberScheme.HindiAlphaPeriod)
            {
                return "hindiAlphaPeriod";
            }
            else if (scheme == TextAutoNumberScheme.HindiNumericalRightParenthesis)
            {
                return "hindiNumParenR";
            }
            else if (scheme == TextAutoNumberScheme.HindiNumericalPeriod)
            {
                return "hindiNumPeriod";
            }
            else if (scheme == TextAutoNumberScheme.RomanLowCaseBothParentheses)
            {
                return "romanLcParenBoth";
            }
            else if (scheme == TextAutoNumberScheme.RomanLowCaseRightParenthesis)
            {
                return "romanLcParenR";
            }
            else if (scheme == TextAutoNumberScheme.RomanLowCasePeriod)
            {
                return "romanLcPeriod";
            }
            else if (scheme == TextAutoNumberScheme.RomanUpperCaseBothParentheses)
            {
                return "romanUcParenBoth";
            }
            else if (scheme == TextAutoNumberScheme.RomanUpperCaseRightParenthesis)
            {
                return "romanUcParenR";
            }
            else if (scheme == TextAutoNumberScheme.RomanUpperCasePeriod)
            {
                return "romanUcPeriod";
            }
            else if (scheme == TextAutoNumberScheme.ThaiAlphaBothParentheses)
            {
                return "thaiAlphaParenBoth";
            }
            else if (scheme == TextAutoNumberScheme.ThaiAlphaRightParenthesis)
            {
                return "thaiAlphaParenR";
            }
            else if (scheme == TextAutoNumberScheme.ThaiAlphaPeriod)
            {
                return "thaiAlphaPeriod";
            }
            else if (scheme == TextAutoNumberScheme.ThaiNumericalBothParentheses)
            {
                return "thaiNumParenBoth";
            }
            else if (scheme == TextAutoNumberScheme.ThaiNumericalRightParenthesis)
            {
                return "thaiNumParenR";
            }
            else if (scheme == TextAutoNumberScheme.ThaiNumericalPeriod)
            {
                return "thaiNumPeriod";
            }

            // None and values without a branch write as "none", which the reader turns back into
            // None.
            return "none";
        }
    }
}
