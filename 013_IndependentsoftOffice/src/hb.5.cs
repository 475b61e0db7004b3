/*
 * Maps a text value to the matching PresetColorValue member of the Drawing namespace, with
 * PresetColorValue.None when nothing matches. The partial class hb holds only the static method
 * lmo here, so there is no state and no required call order. lmo compares the input against
 * strings fetched from jv.vtr by integer key, one at a time in a fixed order, and returns the enum
 * member paired with the first string that is equal. It does no trimming or case folding, so only
 * an exact match is recognised.
 */
using Independentsoft.Office.Drawing;

internal partial class hb
{
    /// <summary>
    /// Returns the PresetColorValue paired with the first of 140 jv.vtr lookups whose string equals
    /// value, or PresetColorValue.None when none are equal. The comparisons use the C# string ==
    /// operator, which is ordinal and case-sensitive. A null value is therefore equal only to a
    /// null lookup result, and input differing from the stored string by case or surrounding
    /// whitespace falls through to None. Callers that must tell an unknown value from a real colour
    /// should test for None, since the method never throws on its own.
    /// </summary>
    internal static PresetColorValue lmo(string value)
    {
        // The checks run from the top and stop at the first hit. A value that matches this entry
        // costs one jv.vtr call. A value matching the last entry, or none at all, costs all 140
        // calls, one for each line from here to YellowGreen, because nothing is cached between
        // calls to lmo.
        if (value == jv.vtr(132528)) return PresetColorValue.AliceBlue;
        if (value == jv.vtr(132494)) return PresetColorValue.AntiqueWhite;
        if (value == jv.vtr(132505)) return PresetColorValue.Aqua;
        if (value == jv.vtr(132508)) return PresetColorValue.Aquamarine;
        if (value == jv.vtr(132457)) return PresetColorValue.Azure;
        if (value == jv.vtr(132451)) return PresetColorValue.Beige;
        if (value == jv.vtr(132453)) return PresetColorValue.Bisque;
        // The integer passed to jv.vtr is a key into whatever store jv.vtr reads, not a value
        // related to the colour. The keys are neither sorted nor contiguous, and most lie in one
        // range while this one lies in another, so a new entry can't be given a key by counting
        // from a neighbour.
        if (value == jv.vtr(60999)) return PresetColorValue.Black;
        if (value == jv.vtr(132478)) return PresetColorValue.BlanchedAlmond;
        if (value == jv.vtr(60963)) return PresetColorValue.Blue;
        if (value == jv.vtr(132431)) return PresetColorValue.BlueViolet;
        if (value == jv.vtr(61013)) return PresetColorValue.Brown;
        if (value == jv.vtr(132420)) return PresetColorValue.BurlyWood;
        if (value == jv.vtr(132434)) return PresetColorValue.CadetBlue;
        if (value == jv.vtr(132392)) return PresetColorValue.Chartreuse;
        if (value == jv.vtr(132389)) return PresetColorValue.Chocolate;
        if (value == jv.vtr(132403)) return PresetColorValue.Coral;
        if (value == jv.vtr(132405)) return PresetColorValue.CornflowerBlue;
        if (value == jv.vtr(132358)) return PresetColorValue.Cornsilk;
        if (value == jv.vtr(132381)) return PresetColorValue.Crimson;
        if (value == jv.vtr(60966)) return PresetColorValue.Cyan;
        // The entries roughly follow the alphabetical order of the enum member names, but not
        // strictly: DeepPink, DeepSkyBlue and DimGray come before the Dark members. Order changes
        // the result only if two keys yield equal strings, in which case the earlier line wins and
        // the later one can never be reached.
        if (value == jv.vtr(132373)) return PresetColorValue.DeepPink;
        if (value == jv.vtr(131820)) return PresetColorValue.DeepSkyBlue;
        if (value == jv.vtr(131832)) return PresetColorValue.DimGray;
        if (value == jv.vtr(131824)) return PresetColorValue.DarkBlue;
        if (value == jv.vtr(131785)) return PresetColorValue.DarkCyan;
        if (value == jv.vtr(131778)) return PresetColorValue.DarkGoldenrod;
        if (value == jv.vtr(131806)) return PresetColorValue.DarkGray;
        if (value == jv.vtr(131799)) return PresetColorValue.DarkGreen;
        if (value == jv.vtr(131759)) return PresetColorValue.DarkKhaki;
        if (value == jv.vtr(131751)) return PresetColorValue.DarkMagenta;
        if (value == jv.vtr(131773)) return PresetColorValue.DarkOliveGreen;
        if (value == jv.vtr(131720)) return PresetColorValue.DarkOrange;
        if (value == jv.vtr(131719)) return PresetColorValue.DarkOrchid;
        if (value == jv.vtr(131742)) return PresetColorValue.DarkRed;
        if (value == jv.vtr(131728)) return PresetColorValue.DarkSalmon;
        if (value == jv.vtr(131695)) return PresetColorValue.DarkSeaGreen;
        if (value == jv.vtr(131684)) return PresetColorValue.DarkSlateBlue;
        if (value == jv.vtr(131696)) return PresetColorValue.DarkSlateGray;
        if (value == jv.vtr(131660)) return PresetColorValue.DarkTurquoise;
        if (value == jv.vtr(131672)) return PresetColorValue.DarkViolet;
        if (value == jv.vtr(131671)) return PresetColorValue.DodgerBlue;
        if (value == jv.vtr(131628)) return PresetColorValue.Firebrick;
        if (value == jv.vtr(131642)) return PresetColorValue.FloralWhite;
        if (value == jv.vtr(131638)) return PresetColorValue.ForestGreen;
        if (value == jv.vtr(131586)) return PresetColorValue.Fuchsia;
        if (value == jv.vtr(131610)) return PresetColorValue.Gainsboro;
        if (value == jv.vtr(131600)) return PresetColorValue.GhostWhite;
        if (value == jv.vtr(132077)) return PresetColorValue.Gold;
        if (value == jv.vtr(132064)) return PresetColorValue.Goldenrod;
        if (value == jv.vtr(60985)) return PresetColorValue.Gray;
        if (value == jv.vtr(61011)) return PresetColorValue.Green;
        if (value == jv.vtr(132094)) return PresetColorValue.GreenYellow;
        if (value == jv.vtr(132042)) return PresetColorValue.Honeydew;
        if (value == jv.vtr(132033)) return PresetColorValue.HotPink;
        if (value == jv.vtr(132057)) return PresetColorValue.IndianRed;
        if (value == jv.vtr(132055)) return PresetColorValue.Indigo;
        if (value == jv.vtr(132008)) return PresetColorValue.Ivory;
        if (value == jv.vtr(132002)) return PresetColorValue.Khaki;
        if (value == jv.vtr(132004)) return PresetColorValue.Lavender;
        if (value == jv.vtr(132019)) return PresetColorValue.LavenderBlush;
        if (value == jv.vtr(131981)) return PresetColorValue.LawnGreen;
        if (value == jv.vtr(131995)) return PresetColorValue.LemonChiffon;
        // Lime and LimeGreen are checked before the Light members. With exact equality, a value
        // equal to one entry's string is never claimed by another entry that merely shares its
        // prefix, so the placement has no effect unless two strings are identical.
        if (value == jv.vtr(131990)) return PresetColorValue.Lime;
        if (value == jv.vtr(131945)) return PresetColorValue.LimeGreen;
        if (value == jv.vtr(131943)) return PresetColorValue.Linen;
        if (value == jv.vtr(131961)) return PresetColorValue.LightBlue;
        if (value == jv.vtr(131954)) return PresetColorValue.LightCoral;
        if (value == jv.vtr(131914)) return PresetColorValue.LightCyan;
        if (value == jv.vtr(131907)) return PresetColorValue.LightGoldenrodYellow;
        // The key here lies outside the range used by the neighbouring Light entries. Since only
        // equality is tested, the size or position of a key has no effect on which member is
        // returned.
        if (value == jv.vtr(146194)) return PresetColorValue.LightGray;
        if (value == jv.vtr(131921)) return PresetColorValue.LightGreen;
        if (value == jv.vtr(131881)) return PresetColorValue.LightPink;
        if (value == jv.vtr(131874)) return PresetColorValue.LightSalmon;
        if (value == jv.vtr(131897)) return PresetColorValue.LightSeaGreen;
        if (value == jv.vtr(131894)) return PresetColorValue.LightSkyBlue;
        if (value == jv.vtr(131852)) return PresetColorValue.LightSlateGray;
        if (value == jv.vtr(131864)) return PresetColorValue.LightSteelBlue;
        if (value == jv.vtr(131860)) return PresetColorValue.LightYellow;
        if (value == jv.vtr(60957)) return PresetColorValue.Magenta;
        if (value == jv.vtr(131299)) return PresetColorValue.Maroon;
        if (value == jv.vtr(131300)) return PresetColorValue.MediumAquamarine;
        if (value == jv.vtr(131318)) return PresetColorValue.MediumBlue;
        if (value == jv.vtr(131278)) return PresetColorValue.MediumOrchid;
        if (value == jv.vtr(131268)) return PresetColorValue.MediumPurple;
        if (value == jv.vtr(131282)) return PresetColorValue.MediumSeaGreen;
        if (value == jv.vtr(131246)) return PresetColorValue.MediumSlateBlue;
        if (value == jv.vtr(131257)) return PresetColorValue.MediumSpringGreen;
        if (value == jv.vtr(131210)) return PresetColorValue.MediumTurquoise;
        if (value == jv.vtr(131205)) return PresetColorValue.MediumVioletRed;
        if (value == jv.vtr(131216)) return PresetColorValue.MidnightBlue;
        if (value == jv.vtr(131171)) return PresetColorValue.MintCream;
        if (value == jv.vtr(131193)) return PresetColorValue.MistyRose;
        if (value == jv.vtr(131191)) return PresetColorValue.Moccasin;
        if (value == jv.vtr(131150)) return PresetColorValue.NavajoWhite;
        if (value == jv.vtr(131162)) return PresetColorValue.Navy;
        if (value == jv.vtr(131165)) return PresetColorValue.OldLace;
        if (value == jv.vtr(131157)) return PresetColorValue.Olive;
        if (value == jv.vtr(131119)) return PresetColorValue.OliveDrab;
        if (value == jv.vtr(60931)) return PresetColorValue.Orange;
        if (value == jv.vtr(131109)) return PresetColorValue.OrangeRed;
        if (value == jv.vtr(131123)) return PresetColorValue.Orchid;
        if (value == jv.vtr(131124)) return PresetColorValue.PaleGoldenrod;
        if (value == jv.vtr(131078)) return PresetColorValue.PaleGreen;
        if (value == jv.vtr(131100)) return PresetColorValue.PaleTurquoise;
        if (value == jv.vtr(131566)) return PresetColorValue.PaleVioletRed;
        if (value == jv.vtr(131576)) return PresetColorValue.PapayaWhip;
        if (value == jv.vtr(131573)) return PresetColorValue.PeachPuff;
        if (value == jv.vtr(131523)) return PresetColorValue.Peru;
        if (value == jv.vtr(60983)) return PresetColorValue.Pink;
        if (value == jv.vtr(131526)) return PresetColorValue.Plum;
        if (value == jv.vtr(131545)) return PresetColorValue.PowderBlue;
        if (value == jv.vtr(60932)) return PresetColorValue.Purple;
        // A key maps to exactly one enum member in this method. To support another spelling for an
        // existing colour, add a further line that returns the same member rather than editing an
        // existing key, so the current spellings keep working.
        if (value == jv.vtr(60975)) return PresetColorValue.Red;
        if (value == jv.vtr(131542)) return PresetColorValue.RosyBrown;
        if (value == jv.vtr(131500)) return PresetColorValue.RoyalBlue;
        if (value == jv.vtr(131514)) return PresetColorValue.SaddleBrown;
        if (value == jv.vtr(131510)) return PresetColorValue.Salmon;
        if (value == jv.vtr(131471)) return PresetColorValue.SandyBrown;
        if (value == jv.vtr(131460)) return PresetColorValue.SeaGreen;
        if (value == jv.vtr(131475)) return PresetColorValue.SeaShell;
        if (value == jv.vtr(131434)) return PresetColorValue.Sienna;
        if (value == jv.vtr(131427)) return PresetColorValue.Silver;
        if (value == jv.vtr(131428)) return PresetColorValue.SkyBlue;
        if (value == jv.vtr(131452)) return PresetColorValue.SlateBlue;
        if (value == jv.vtr(131402)) return PresetColorValue.SlateGray;
        if (value == jv.vtr(131392)) return PresetColorValue.Snow;
        if (value == jv.vtr(131419)) return PresetColorValue.SpringGreen;
        if (value == jv.vtr(131415)) return PresetColorValue.SteelBlue;
        if (value == jv.vtr(131373)) return PresetColorValue.Tan;
        if (value == jv.vtr(131361)) return PresetColorValue.Teal;
        if (value == jv.vtr(131364)) return PresetColorValue.Thistle;
        if (value == jv.vtr(131388)) return PresetColorValue.Tomato;
        if (value == jv.vtr(131381)) return PresetColorValue.Turquoise;
        if (value == jv.vtr(131331)) return PresetColorValue.Violet;
        if (value == jv.vtr(131332)) return PresetColorValue.Wheat;
        if (value == jv.vtr(61017)) return PresetColorValue.White;
        if (value == jv.vtr(131358)) return PresetColorValue.WhiteSmoke;
        if (value == jv.vtr(60938)) return PresetColorValue.Yellow;
        // This key is again far from the others. As the last comparison, it is reached only after
        // every earlier lookup has failed, which is also the path taken by unrecognised input
        // before it falls to None.
        if (value == jv.vtr(138987)) return PresetColorValue.YellowGreen;
        // Every unrecognised input ends here, including null and the empty string unless a lookup
        // returns an equal string. None is an ordinary enum value rather than an error, so code
        // that writes the result back out must decide for itself how to treat it.
        return PresetColorValue.None;
    }
}
