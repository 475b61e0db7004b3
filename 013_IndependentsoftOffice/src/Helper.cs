/*
 * Converts between drawing enums and the short, case-sensitive token strings that name them, with
 * one static method per direction for each enum. Each Parse method matches its input against a
 * fixed list of tokens and returns the enum member for the first exact match, or that enum's None
 * member when nothing matches. Each ToString method does the reverse and returns an empty string
 * for any value it has no case for, including None. For every mapped member the pair round-trips,
 * so ParseTileFlipMode(TileFlipModeToString(TileFlipMode.Vertical)) gives Vertical back.
 * CompoundLineType has a ToString method here but no Parse method. The methods keep no state and
 * can be called in any order.
 */
namespace Independentsoft.Office
{
    internal partial class Helper
    {
        /// <summary>
        /// Maps the five compound line kinds to their tokens; for example ThinThickThinTriple
        /// becomes "tri" and Double becomes "dbl".
        /// </summary>
        internal static string CompoundLineTypeToString(Drawing.CompoundLineType value)
        {
            switch (value)
            {
                case Drawing.CompoundLineType.Double: return "dbl";
                case Drawing.CompoundLineType.Single: return "sng";
                case Drawing.CompoundLineType.ThickThinDouble: return "thickThin";
                case Drawing.CompoundLineType.ThinThickDouble: return "thinThick";
                case Drawing.CompoundLineType.ThinThickThinTriple: return "tri";
            }

            // Any member without a case, such as a None or a value cast from an out-of-range
            // integer, falls through to here and yields an empty string.
            return "";
        }

        /// <summary>
        /// Matching is ordinal and case-sensitive, so "Dash" or " dash" with a space is not
        /// recognised and ends in None.
        /// </summary>
        internal static Drawing.PresetLineDash ParsePresetLineDash(string value)
        {
            // A null string matches no case label, so a null input also falls through to the None
            // return below.
            switch (value)
            {                
                case "dash": return Drawing.PresetLineDash.Dash;
                case "dashDot": return Drawing.PresetLineDash.DashDot;
                case "dot": return Drawing.PresetLineDash.Dot;
                case "lgDash": return Drawing.PresetLineDash.LargeDash;
                case "lgDashDot": return Drawing.PresetLineDash.LargeDashDot;
                case "lgDashDotDot": return Drawing.PresetLineDash.LargeDashDotDot;
                case "solid": return Drawing.PresetLineDash.Solid;
                case "sysDash": return Drawing.PresetLineDash.SystemDash;
                case "sysDashDot": return Drawing.PresetLineDash.SystemDashDot;
                case "sysDashDotDot": return Drawing.PresetLineDash.SystemDashDotDot;
                case "sysDot": return Drawing.PresetLineDash.SystemDot;
            }

            // None is the single result for every unknown token, so a caller cannot tell an absent
            // value from an unrecognised one.
            return Drawing.PresetLineDash.None;
        }

        /// <summary>
        /// Inverse of ParsePresetLineDash; each of the eleven cases returns exactly the token that
        /// the parser maps back to the same member.
        /// </summary>
        internal static string PresetLineDashToString(Drawing.PresetLineDash value)
        {
            switch (value)
            {
                case Drawing.PresetLineDash.Dash: return "dash";
                case Drawing.PresetLineDash.DashDot: return "dashDot";
                case Drawing.PresetLineDash.Dot: return "dot";
                case Drawing.PresetLineDash.LargeDash: return "lgDash";
                case Drawing.PresetLineDash.LargeDashDot: return "lgDashDot";
                case Drawing.PresetLineDash.LargeDashDotDot: return "lgDashDotDot";
                case Drawing.PresetLineDash.Solid: return "solid";
                case Drawing.PresetLineDash.SystemDash: return "sysDash";
                case Drawing.PresetLineDash.SystemDashDot: return "sysDashDot";
                case Drawing.PresetLineDash.SystemDashDotDot: return "sysDashDotDot";
                case Drawing.PresetLineDash.SystemDot: return "sysDot";
            }

            // None, and any other unmapped member, becomes an empty string, which the parser above
            // turns back into None.
            return "";
        }

        /// <summary>
        /// Only the two exact tokens below are recognised; any other string, including one that
        /// differs only in its suffix, returns None.
        /// </summary>
        internal static Drawing.FontCollectionIndex ParseFontCollectionIndex(string value)
        {
            switch (value)
            {                
                 case "+mj-lt": return Drawing.FontCollectionIndex.Major;
                 case "+mn-lt": return Drawing.FontCollectionIndex.Minor;          
            }

            // A null or empty value also ends up here as None.
            return Drawing.FontCollectionIndex.None;
        }

        /// <summary>
        /// Produces the same two tokens that ParseFontCollectionIndex accepts, so a Major or Minor
        /// value survives a round trip.
        /// </summary>
        internal static string FontCollectionIndexToString(Drawing.FontCollectionIndex value)
        {
            switch (value)
            {               
                case Drawing.FontCollectionIndex.Major: return "+mj-lt";
                case Drawing.FontCollectionIndex.Minor: return "+mn-lt";                
            }

            return "";
        }

        /// <summary>
        /// Reads a flip token built from axis letters: "x" gives Horizontal, "y" gives Vertical and
        /// "xy" gives both.
        /// </summary>
        internal static Drawing.TileFlipMode ParseTileFlipMode(string value)
        {
            switch (value)
            {
                case "x": return Drawing.TileFlipMode.Horizontal;
                // Only the order "xy" is matched; "yx" is not a case and returns None.
                case "xy": return Drawing.TileFlipMode.HorizontalAndVertical;
                case "y": return Drawing.TileFlipMode.Vertical;
            }

            return Drawing.TileFlipMode.None;
        }

        /// <summary>
        /// Writes the letter tokens read by ParseTileFlipMode; None and unmapped members give an
        /// empty string.
        /// </summary>
        internal static string TileFlipModeToString(Drawing.TileFlipMode value)
        {
            switch (value)
            {
                case Drawing.TileFlipMode.Horizontal: return "x";
                case Drawing.TileFlipMode.HorizontalAndVertical: return "xy";
                case Drawing.TileFlipMode.Vertical: return "y";               
            }

            return "";
        }

        /// <summary>
        /// Maps the three path shade tokens; note that the token is "rect" while the member is
        /// Rectangle.
        /// </summary>
        internal static Drawing.PathShadeType ParsePathShadeType(string value)
        {
            switch (value)
            {
                case "circle": return Drawing.PathShadeType.Circle;
                case "rect": return Drawing.PathShadeType.Rectangle;
                case "shape": return Drawing.PathShadeType.Shape;
            }

            return Drawing.PathShadeType.None;
        }

        /// <summary>
        /// Inverse of ParsePathShadeType, so Rectangle is written as "rect" rather than as its
        /// member name.
        /// </summary>
        internal static string PathShadeTypeToString(Drawing.PathShadeType value)
        {
            switch (value)
            {
                case Drawing.PathShadeType.Circle: return "circle";
                case Drawing.PathShadeType.Rectangle: return "rect";
                case Drawing.PathShadeType.Shape: return "shape";            
            }

            return "";
        }

        /// <summary>
        /// Shares the tokens "clip" and "overflow" with ParseTextHorizontalOverflowType but returns
        /// a different enum, so the caller must pick the method that matches the enum it needs.
        /// </summary>
        internal static Drawing.TextVerticalOverflowType ParseTextVerticalOverflowType(string value)
        {
            switch (value)
            {
                case "clip": return Drawing.TextVerticalOverflowType.Clip;
                case "ellipsis": return Drawing.TextVerticalOverflowType.Ellipsis;
                case "overflow": return Drawing.TextVerticalOverflowType.Overflow;
            }

            return Drawing.TextVerticalOverflowType.None;
        }

        /// <summary>
        /// Inverse of ParseTextVerticalOverflowType; unmapped members give an empty string.
        /// </summary>
        internal static string TextVerticalOverflowTypeToString(Drawing.TextVerticalOverflowType value)
        {
            switch (value)
            {
               case Drawing.TextVerticalOverflowType.Clip: return "clip";
               case Drawing.TextVerticalOverflowType.Ellipsis: return "ellipsis";
               case Drawing.TextVerticalOverflowType.Overflow: return "overflow";
            }

            return "";
        }

        /// <summary>
        /// Only "square" is recognised, so every other token returns None.
        /// </summary>
        internal static Drawing.TextWrappingType ParseTextWrappingType(string value)
        {
            switch (value)
            {                
                case "square": return Drawing.TextWrappingType.Square;
            }

            // None is the result for any string other than "square", including null and empty.
            return Drawing.TextWrappingType.None;
        }

        /// <summary>
        /// Square is the only member with a token; every other value gives an empty string.
        /// </summary>
        internal static string TextWrappingTypeToString(Drawing.TextWrappingType value)
        {
            switch (value)
            {                                
                case Drawing.TextWrappingType.Square: return "square";              
            }

            return "";
        }

        /// <summary>
        /// Accepts only "clip" and "overflow"; unlike the vertical variant there is no "ellipsis"
        /// case, so "ellipsis" here yields None.
        /// </summary>
        internal static Drawing.TextHorizontalOverflowType ParseTextHorizontalOverflowType(string value)
        {
            switch (value)
            {
                case "clip": return Drawing.TextHorizontalOverflowType.Clip;
                case "overflow": return Drawing.TextHorizontalOverflowType.Overflow;
            }

            return Drawing.TextHorizontalOverflowType.None;
        }

        /// <summary>
        /// Inverse of ParseTextHorizontalOverflowType for its two mapped members.
        /// </summary>
        internal static string TextHorizontalOverflowTypeToString(Drawing.TextHorizontalOverflowType value)
        {
            switch (value)
            {
                case Drawing.TextHorizontalOverflowType.Clip: return "clip";
                case Drawing.TextHorizontalOverflowType.Overflow: return "overflow";                
            }

            return "";
        }

        /// <summary>
        /// Several tokens abbreviate their members, for example "eaVert" becomes EastAsianVertical
        /// and "wordArtVertRtl" becomes WordArtVerticalRightToLeft; an exact, case-sensitive match
        /// is needed.
        /// </summary>
        internal static Drawing.VerticalTextType ParseVerticalTextType(string value)
        {
            switch (value)
            {
                case "eaVert": return Drawing.VerticalTextType.EastAsianVertical;
                case "horz": return Drawing.VerticalTextType.Horizontal;
                case "mongolianVert": return Drawing.VerticalTextType.MongolianVertical;
                case "vert": return Drawing.VerticalTextType.Vertical;
                case "vert270": return Drawing.VerticalTextType.Vertical270;
                case "wordArtVert": return Drawing.VerticalTextType.WordArtVertical;
                case "wordArtVertRtl": return Drawing.VerticalTextType.WordArtVerticalRightToLeft;                    
            }

            return Drawing.VerticalTextType.None;
        }

        /// <summary>
        /// Inverse of ParseVerticalTextType, so each of the seven members returns the same
        /// abbreviated token that the parser reads.
        /// </summary>
        internal static string VerticalTextTypeToString(Drawing.VerticalTextType value)
        {
            switch (value)
            {                
                case Drawing.VerticalTextType.EastAsianVertical: return "eaVert";
                case Drawing.VerticalTextType.Horizontal: return "horz";
                case Drawing.VerticalTextType.MongolianVertical: return "mongolianVert";
                case Drawing.VerticalTextType.Vertical: return "vert";
                case Drawing.VerticalTextType.Vertical270: return "vert270";
                case Drawing.VerticalTextType.WordArtVertical: return "wordArtVert";
                case Drawing.VerticalTextType.WordArtVerticalRightToLeft: return "wordArtVertRtl";
            }

            return "";
        }

        /// <summary>
        /// Covers 27 tokens; most share their member's name with a lower-case first letter, but
        /// "threePt" and "twoPt" become ThreePoint and TwoPoint.
        /// </summary>
        internal static Drawing.LightRigType ParseLightRigType(string value)
        {
            switch (value)
            {
                case "balanced": return Drawing.LightRigType.Balanced;
                case "brightRoom": return Drawing.LightRigType.BrightRoom;
                case "chilly": return Drawing.LightRigType.Chilly;
                case "contrasting": return Drawing.LightRigType.Contrasting;                
                case "flat": return Drawing.LightRigType.Flat;
                case "flood": return Drawing.LightRigType.Flood;
                case "freezing": return Drawing.LightRigType.Freezing;
                case "glow": return Drawing.LightRigType.Glow;
                case "harsh": return Drawing.LightRigType.Harsh;
                case "legacyFlat1": return Drawing.LightRigType.LegacyFlat1;
                case "legacyFlat2": return Drawing.LightRigType.LegacyFlat2;
                case "legacyFlat3": return Drawing.LightRigType.LegacyFlat3;
                case "legacyFlat4": return Drawing.LightRigType.LegacyFlat4;
                case "legacyHarsh1": return Drawing.LightRigType.LegacyHarsh1;
                case "legacyHarsh2": return Drawing.LightRigType.LegacyHarsh2;
                case "legacyHarsh3": return Drawing.LightRigType.LegacyHarsh3;
                case "legacyHarsh4": return Drawing.LightRigType.LegacyHarsh4;
                case "legacyNormal1": return Drawing.LightRigType.LegacyNormal1;
                case "legacyNormal2": return Drawing.LightRigType.LegacyNormal2;
                case "legacyNormal3": return Drawing.LightRigType.LegacyNormal3;
                case "legacyNormal4": return Drawing.LightRigType.LegacyNormal4;
                case "morning": return Drawing.LightRigType.Morning;
                case "soft": return Drawing.LightRigType.Soft;                
                case "sunrise": return Drawing.LightRigType.Sunrise;
                case "sunset": return Drawing.LightRigType.Sunset;
                case "threePt": return Drawing.LightRigType.ThreePoint;
                case "twoPt": return Drawing.LightRigType.TwoPoint;               
            }

            // An unknown or misspelled token, such as "threePoint", gives None rather than an
            // error.
            return Drawing.LightRigType.None;
        }

        /// <summary>
        /// Inverse of ParseLightRigType; ThreePoint and TwoPoint are written with the shortened
        /// "Pt" tokens.
        /// </summary>
        internal static string LightRigTypeToString(Drawing.LightRigType value)
        {
            switch (value)
            {
                case Drawing.LightRigType.Balanced: return "balanced";
                case Drawing.LightRigType.BrightRoom: return "brightRoom";
                case Drawing.LightRigType.Chilly: return "chilly";
                case Drawing.LightRigType.Contrasting: return "contrasting";
                case Drawing.LightRigType.Flat: return "flat";
                case Drawing.LightRigType.Flood: return "flood";
                case Drawing.LightRigType.Freezing: return "freezing";
                case Drawing.LightRigType.Glow: return "glow";
                case Drawing.LightRigType.Harsh: return "harsh";
                case Drawing.LightRigType.LegacyFlat1: return "legacyFlat1";
                case Drawing.LightRigType.LegacyFlat2: return "legacyFlat2";
                case Drawing.LightRigType.LegacyFlat3: return "legacyFlat3";
                case Drawing.LightRigType.LegacyFlat4: return "legacyFlat4";
                case Drawing.LightRigType.LegacyHarsh1: return "legacyHarsh1";
                case Drawing.LightRigType.LegacyHarsh2: return "legacyHarsh2";
                case Drawing.LightRigType.LegacyHarsh3: return "legacyHarsh3";
                case Drawing.LightRigType.LegacyHarsh4: return "legacyHarsh4";
                case Drawing.LightRigType.LegacyNormal1: return "legacyNormal1";
                case Drawing.LightRigType.LegacyNormal2: return "legacyNormal2";
                case Drawing.LightRigType.LegacyNormal3: return "legacyNormal3";
                case Drawing.LightRigType.LegacyNormal4: return "legacyNormal4";
                case Drawing.LightRigType.Morning: return "morning";
                case Drawing.LightRigType.Soft: return "soft";
                case Drawing.LightRigType.Sunrise: return "sunrise";
                case Drawing.LightRigType.Sunset: return "sunset";
                case Drawing.LightRigType.ThreePoint: return "threePt";
                case Drawing.LightRigType.TwoPoint: return "twoPt";
            }

            // None, and any other member without a case, gives an empty string.
            return "";
        }
    }
}
