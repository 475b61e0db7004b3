/*
 * Converts between the library's Word formatting enums and the short camel-case words used for
 * them in document markup. One method turns a border style into the word that gets written, and
 * the other turns an underline word that was read into an underline pattern. Both are static, keep
 * no state and touch no fields, so callers may use them in any order. Each is a straight chain of
 * equality tests that returns at the first hit, and each ends in a fixed default instead of
 * throwing, so an unknown input never stops a caller.
 */
using Word = Independentsoft.Office.Word;
using Office = Independentsoft.Office;

internal partial class WordEnumConverter
{
    /// <summary>
    /// Tests b against enum members one by one and returns the markup word for the first member
    /// that equals it. The words are fixed strings, not built from member names, so renaming a
    /// member leaves the output unchanged, and changing the output needs an edit here. Many members
    /// are spelled differently in markup: for example, Bat gives "bats" and Clock gives "clocks".
    /// If two members ever shared one numeric value, the earlier test would decide the word for
    /// both.
    /// </summary>
    internal static string FormatStandardBorderStyle(Independentsoft.Office.Word.StandardBorderStyle b)
    {
        // "single" is also an underline name read by ParseUnderlinePattern below, but the two methods are separate;
        // changing a name here does not change how underlines are read.
        if (b == Word.StandardBorderStyle.SingleLine)
            return "single";
        // The None case returns the result of a call rather than a literal, unlike the closing
        // fallback, which returns the literal "none". The two paths are separate, so an edit to
        // one does not change the other.
        if (b == Word.StandardBorderStyle.None)
            return jv.vtr(52720);
        if (b == Word.StandardBorderStyle.Apple)
            return jv.vtr(50919);
        if (b == Word.StandardBorderStyle.ArchedScallops)
            return "archedScallops";
        if (b == Word.StandardBorderStyle.BabyPacifier)
            return "babyPacifier";
        if (b == Word.StandardBorderStyle.BabyRattle)
            return "babyRattle";
        if (b == Word.StandardBorderStyle.Balloons3Colors)
            return "balloons3Colors";
        if (b == Word.StandardBorderStyle.BalloonsHotAir)
            return jv.vtr(50849);
        if (b == Word.StandardBorderStyle.BasicBlackDash)
            return "basicBlackDashes";
        if (b == Word.StandardBorderStyle.BasicBlackDot)
            return "basicBlackDots";
        if (b == Word.StandardBorderStyle.BasicBlackSquare)
            return "basicBlackSquares";
        if (b == Word.StandardBorderStyle.BasicThinLine)
            return "basicThinLines";
        if (b == Word.StandardBorderStyle.BasicWhiteDash)
            return "basicWhiteDashes";
        if (b == Word.StandardBorderStyle.BasicWhiteDot)
            return "basicWhiteDots";
        if (b == Word.StandardBorderStyle.BasicWhiteSquare)
            return "basicWhiteSquares";
        if (b == Word.StandardBorderStyle.BasicWideInline)
            return "basicWideInline";
        if (b == Word.StandardBorderStyle.BasicWideMidline)
            return "basicWideMidline";
        if (b == Word.StandardBorderStyle.BasicWideOutline)
            return "basicWideOutline";
        if (b == Word.StandardBorderStyle.Bat)
            return "bats";
        if (b == Word.StandardBorderStyle.Bird)
            return "birds";
        if (b == Word.StandardBorderStyle.BirdsFlying)
            return "birdsFlight";
        if (b == Word.StandardBorderStyle.Cabin)
            return "cabins";
        if (b == Word.StandardBorderStyle.Cake)
            return "cakeSlice";
        if (b == Word.StandardBorderStyle.CandyCorn)
            return "candyCorn";
        // Knotwork maps to "celticKnotwork", one of several cases where the markup word adds to or
        // differs from the member name, so searching written output for the member name will not
        // find it.
        if (b == Word.StandardBorderStyle.Knotwork)
            return "celticKnotwork";
        if (b == Word.StandardBorderStyle.CertificateBanner)
            return "certificateBanner";
        if (b == Word.StandardBorderStyle.ChainLink)
            return "chainLink";
        if (b == Word.StandardBorderStyle.ChampagneBottle)
            return "champagneBottle";
        // BlackAndWhiteBar is written as "checkedBarBlack", which pairs with CheckedBarColor's
        // "checkedBarColor" in markup even though the two enum names do not pair.
        if (b == Word.StandardBorderStyle.BlackAndWhiteBar)
            return "checkedBarBlack";
        if (b == Word.StandardBorderStyle.CheckedBarColor)
            return "checkedBarColor";
        if (b == Word.StandardBorderStyle.Checkerboard)
            return "checkered";
        if (b == Word.StandardBorderStyle.ChristmasTree)
            return "christmasTree";
        if (b == Word.StandardBorderStyle.CirclesAndLines)
            return "circlesLines";
        if (b == Word.StandardBorderStyle.CirclesAndRectangles)
            return "circlesRectangles";
        if (b == Word.StandardBorderStyle.ClassicalWave)
            return "classicalWave";
        if (b == Word.StandardBorderStyle.Clock)
            return "clocks";
        if (b == Word.StandardBorderStyle.Compass)
            return "compass";
        if (b == Word.StandardBorderStyle.Confetti)
            return "confetti";
        if (b == Word.StandardBorderStyle.ConfettiGrays)
            return "confettiGrays";
        if (b == Word.StandardBorderStyle.ConfettiOutline)
            return "confettiOutline";
        if (b == Word.StandardBorderStyle.ConfettiStreamers)
            return "confettiStreamers";
        if (b == Word.StandardBorderStyle.ConfettiWhite)
            return "confettiWhite";
        if (b == Word.StandardBorderStyle.CornerTriangle)
            return "cornerTriangles";
        if (b == Word.StandardBorderStyle.CouponCutoutDashes)
            return "couponCutoutDashes";
        if (b == Word.StandardBorderStyle.CouponCutoutDots)
            return "couponCutoutDots";
        // Maze, Butterfly, Fish, Insects and Ladybug gain prefixes in markup ("crazyMaze",
        // "creaturesFish" and so on). Ladybug gives "creaturesLadyBug", with a capital B inside
        // the word.
        if (b == Word.StandardBorderStyle.Maze)
            return "crazyMaze";
        if (b == Word.StandardBorderStyle.Butterfly)
            return "creaturesButterfly";
        if (b == Word.StandardBorderStyle.Fish)
            return "creaturesFish";
        if (b == Word.StandardBorderStyle.Insects)
            return "creaturesInsects";
        if (b == Word.StandardBorderStyle.Ladybug)
            return "creaturesLadyBug";
        if (b == Word.StandardBorderStyle.CrossStitch)
            return "crossStitch";
        if (b == Word.StandardBorderStyle.Cupid)
            return "cup";
        // For the dash family the word order differs from the member name: DashDotStrokesLine
        // gives "dashDotStroked" and DashedLineSmallGap gives "dashSmallGap".
        if (b == Word.StandardBorderStyle.DashDotStrokesLine)
            return "dashDotStroked";
        if (b == Word.StandardBorderStyle.Dashed)
            return "dashed";
        if (b == Word.StandardBorderStyle.DashedLineSmallGap)
            return "dashSmallGap";
        if (b == Word.StandardBorderStyle.Archway)
            return "decoArch";
        if (b == Word.StandardBorderStyle.ArchwayColor)
            return "decoArchColor";
        if (b == Word.StandardBorderStyle.Blocks)
            return "decoBlocks";
        if (b == Word.StandardBorderStyle.DiamondGray)
            return "diamondsGray";
        // DotDashLine gives "dotDash", the same word ParseUnderlinePattern reads as
        // UnderlinePattern.DashDot, and "dotDotDash" likewise reads there as DashDotDot. "dotted"
        // and "wave" are shared words too. The border and underline readings of one word are
        // independent of each other.
        if (b == Word.StandardBorderStyle.DotDashLine)
            return "dotDash";
        if (b == Word.StandardBorderStyle.DotDotDashLine)
            return "dotDotDash";
        if (b == Word.StandardBorderStyle.DottedLine)
            return "dotted";
        // DoubleLine is written as "double", the same markup word that ParseUnderlinePattern reads as a double
        // underline; the two meanings depend only on which attribute the name sits in.
        if (b == Word.StandardBorderStyle.DoubleLine)
            return "double";
        if (b == Word.StandardBorderStyle.DoubleD)
            return "doubleD";
        if (b == Word.StandardBorderStyle.Diamond)
            return "doubleDiamonds";
        if (b == Word.StandardBorderStyle.DoubleWave)
            return "doubleWave";
        if (b == Word.StandardBorderStyle.Earth1)
            return "earth1";
        if (b == Word.StandardBorderStyle.Earth2)
            return "earth2";
        // ShadowedSquare1 and ShadowedSquare2 are written as "eclipsingSquares1" and
        // "eclipsingSquares2", while the separate ShadowedSquares member further down gets
        // "shadowedSquares". In markup only these words tell them apart.
        if (b == Word.StandardBorderStyle.ShadowedSquare1)
            return "eclipsingSquares1";
        if (b == Word.StandardBorderStyle.ShadowedSquare2)
            return "eclipsingSquares2";
        if (b == Word.StandardBorderStyle.PaintedEgg)
            return "eggsBlack";
        if (b == Word.StandardBorderStyle.Fans)
            return "fans";
        if (b == Word.StandardBorderStyle.FilmReel)
            return "films";
        if (b == Word.StandardBorderStyle.Firecracker)
            return "firecrackers";
        if (b == Word.StandardBorderStyle.Flowers)
            return "flowersBlockPrint";
        if (b == Word.StandardBorderStyle.FlowersDaisies)
            return "flowersDaisies";
        if (b == Word.StandardBorderStyle.FlowersModern1)
            return "flowersModern1";
        if (b == Word.StandardBorderStyle.FlowersModern2)
            return "flowersModern2";
        if (b == Word.StandardBorderStyle.FlowersPansy)
            return "flowersPansy";
        if (b == Word.StandardBorderStyle.FlowersRedRose)
            return "flowersRedRose";
        if (b == Word.StandardBorderStyle.FlowersRoses)
            return "flowersRoses";
        if (b == Word.StandardBorderStyle.FlowersInATeacup)
            return "flowersTeacup";
        if (b == Word.StandardBorderStyle.FlowersTiny)
            return "flowersTiny";
        if (b == Word.StandardBorderStyle.Gems)
            return "gems";
        if (b == Word.StandardBorderStyle.GingerbreadMan)
            return "gingerbreadMan";
        // TriangleGradient is written as plain "gradient", dropping the triangle part of the
        // member name.
        if (b == Word.StandardBorderStyle.TriangleGradient)
            return "gradient";
        if (b == Word.StandardBorderStyle.Handmade1)
            return "handmade1";
        if (b == Word.StandardBorderStyle.Handmade2)
            return "handmade2";
        if (b == Word.StandardBorderStyle.HeartShapedBalloon)
            return jv.vtr(49878);
        if (b == Word.StandardBorderStyle.HeartGray)
            return jv.vtr(49825);
        if (b == Word.StandardBorderStyle.Hearts)
            return jv.vtr(49855);
        if (b == Word.StandardBorderStyle.Pattern)
            return jv.vtr(49840);
        if (b == Word.StandardBorderStyle.Holly)
            return jv.vtr(49794);
        if (b == Word.StandardBorderStyle.House)
            return jv.vtr(49796);
        if (b == Word.StandardBorderStyle.Hypnotic)
            return jv.vtr(49809);
        if (b == Word.StandardBorderStyle.IceCreamCones)
            return jv.vtr(49768);
        if (b == Word.StandardBorderStyle.Inset)
            return "inset";
        if (b == Word.StandardBorderStyle.LightBulb)
            return jv.vtr(49786);
        if (b == Word.StandardBorderStyle.Lightning1)
            return "lightning1";
        if (b == Word.StandardBorderStyle.Lightning2)
            return "lightning2";
        if (b == Word.StandardBorderStyle.MapleLeaf)
            return "mapleLeaf";
        if (b == Word.StandardBorderStyle.MapleMuffins)
            return "mapleMuffins";
        if (b == Word.StandardBorderStyle.MapPins)
            return "mapPins";
        if (b == Word.StandardBorderStyle.Marquee)
            return "marquee";
        if (b == Word.StandardBorderStyle.MarqueeToothed)
            return "marqueeToothed";
        if (b == Word.StandardBorderStyle.Moon)
            return "moons";
        if (b == Word.StandardBorderStyle.Mosaic)
            return "mosaic";
        if (b == Word.StandardBorderStyle.MusicalNote)
            return "musicNotes";
        if (b == Word.StandardBorderStyle.Patterned)
            return "northwest";
        if (b == Word.StandardBorderStyle.Outset)
            return "outset";
        if (b == Word.StandardBorderStyle.Oval)
            return "ovals";
        if (b == Word.StandardBorderStyle.Packages)
            return "packages";
        if (b == Word.StandardBorderStyle.PalmsBlack)
            return "palmsBlack";
        if (b == Word.StandardBorderStyle.PalmsColor)
            return "palmsColor";
        if (b == Word.StandardBorderStyle.PaperClips)
            return "paperClips";
        if (b == Word.StandardBorderStyle.Papyrus)
            return "papyrus";
        if (b == Word.StandardBorderStyle.PartyFavor)
            return "partyFavor";
        if (b == Word.StandardBorderStyle.PartyGlass)
            return "partyGlass";
        if (b == Word.StandardBorderStyle.Pencils)
            return "pencils";
        if (b == Word.StandardBorderStyle.People)
            return "people";
        if (b == Word.StandardBorderStyle.PeopleHats)
            return "peopleHats";
        if (b == Word.StandardBorderStyle.PeopleWaving)
            return "peopleWaving";
        if (b == Word.StandardBorderStyle.Poinsettia)
            return "poinsettias";
        if (b == Word.StandardBorderStyle.PostageStamp)
            return "postageStamp";
        // Pumpkin carries a digit suffix in markup, "pumpkin1", although this chain tests no
        // second pumpkin member.
        if (b == Word.StandardBorderStyle.Pumpkin)
            return "pumpkin1";
        if (b == Word.StandardBorderStyle.PushPinNote1)
            return "pushPinNote1";
        if (b == Word.StandardBorderStyle.PushPinNote2)
            return "pushPinNote2";
        if (b == Word.StandardBorderStyle.Pyramid)
            return "pyramids";
        if (b == Word.StandardBorderStyle.PyramidAbove)
            return "pyramidsAbove";
        if (b == Word.StandardBorderStyle.Quadrants)
            return "quadrants";
        if (b == Word.StandardBorderStyle.Rings)
            return "rings";
        if (b == Word.StandardBorderStyle.Safari)
            return "safari";
        if (b == Word.StandardBorderStyle.SawTooth)
            return "sawtooth";
        if (b == Word.StandardBorderStyle.SawToothGray)
            return "sawtoothGray";
        if (b == Word.StandardBorderStyle.ScaredCat)
            return "scaredCat";
        if (b == Word.StandardBorderStyle.Umbrella)
            return "seattle";
        if (b == Word.StandardBorderStyle.ShadowedSquares)
            return "shadowedSquares";
        if (b == Word.StandardBorderStyle.SharkTooth)
            return "sharksTeeth";
        if (b == Word.StandardBorderStyle.BirdTracks)
            return "shorebirdTracks";
        if (b == Word.StandardBorderStyle.Rocket)
            return "skyrocket";
        if (b == Word.StandardBorderStyle.SnowflakeFancy)
            return "snowflakeFancy";
        if (b == Word.StandardBorderStyle.Snowflake)
            return "snowflakes";
        if (b == Word.StandardBorderStyle.Sombrero)
            return "sombrero";
        if (b == Word.StandardBorderStyle.Southwest)
            return "southwest";
        if (b == Word.StandardBorderStyle.Stars)
            return "stars";
        // Stars3D is written "stars3d", with a lower-case d, so the word is not a simple
        // lower-casing of the member name's first letter.
        if (b == Word.StandardBorderStyle.Stars3D)
            return "stars3d";
        if (b == Word.StandardBorderStyle.StarsBlack)
            return "starsBlack";
        if (b == Word.StandardBorderStyle.StarsShadowed)
            return "starsShadowed";
        if (b == Word.StandardBorderStyle.StarsOnTop)
            return "starsTop";
        if (b == Word.StandardBorderStyle.Sun)
            return "sun";
        if (b == Word.StandardBorderStyle.Whirligig)
            return "swirligig";
        // "thick" here is a border name, while ParseUnderlinePattern reads the same word as a thick underline; keep
        // both in step if the markup word changes.
        if (b == Word.StandardBorderStyle.Thick)
            return "thick";
        // The six double-line and three triple-line members below spell line order and then gap
        // size, for example ThickThinSmallGap gives "thickThinSmallGap". Unlike the pictorial
        // styles, these words follow the member names letter for letter and lower-case only the
        // first letter.
        if (b == Word.StandardBorderStyle.ThickThinLargeGap)
            return "thickThinLargeGap";
        if (b == Word.StandardBorderStyle.ThickThinMediumGap)
            return "thickThinMediumGap";
        if (b == Word.StandardBorderStyle.ThickThinSmallGap)
            return "thickThinSmallGap";
        if (b == Word.StandardBorderStyle.ThinThickLargeGap)
            return "thinThickLargeGap";
        if (b == Word.StandardBorderStyle.ThinThickMediumGap)
            return "thinThickMediumGap";
        if (b == Word.StandardBorderStyle.ThinThickSmallGap)
            return "thinThickSmallGap";
        if (b == Word.StandardBorderStyle.ThinThickThinLargeGap)
            return "thinThickThinLargeGap";
        if (b == Word.StandardBorderStyle.ThinThickThinMediumGap)
            return "thinThickThinMediumGap";
        if (b == Word.StandardBorderStyle.ThinThickThinSmallGap)
            return "thinThickThinSmallGap";
        // ThreeDEmboss and ThreeDEngrave keep "threeD" spelled out, unlike the digit in Stars3D's
        // "stars3d".
        if (b == Word.StandardBorderStyle.ThreeDEmboss)
            return "threeDEmboss";
        if (b == Word.StandardBorderStyle.ThreeDEngrave)
            return "threeDEngrave";
        if (b == Word.StandardBorderStyle.TornPaper)
            return "tornPaper";
        if (b == Word.StandardBorderStyle.TornPaperBlack)
            return "tornPaperBlack";
        if (b == Word.StandardBorderStyle.Tree)
            return "trees";
        if (b == Word.StandardBorderStyle.TriangleParty)
            return "triangleParty";
        if (b == Word.StandardBorderStyle.Triangles)
            return "triangles";
        if (b == Word.StandardBorderStyle.Tribal1)
            return "tribal1";
        if (b == Word.StandardBorderStyle.Tribal2)
            return "tribal2";
        if (b == Word.StandardBorderStyle.Tribal3)
            return "tribal3";
        if (b == Word.StandardBorderStyle.Tribal4)
            return "tribal4";
        if (b == Word.StandardBorderStyle.Tribal5)
            return "tribal5";
        if (b == Word.StandardBorderStyle.Tribal6)
            return "tribal6";
        if (b == Word.StandardBorderStyle.Triple)
            return "triple";
        if (b == Word.StandardBorderStyle.TwistedLines1)
            return "twistedLines1";
        if (b == Word.StandardBorderStyle.TwistedLines2)
            return "twistedLines2";
        if (b == Word.StandardBorderStyle.Vine)
            return "vine";
        if (b == Word.StandardBorderStyle.Wave)
            return "wave";
        if (b == Word.StandardBorderStyle.Waveline)
            return "waveline";
        if (b == Word.StandardBorderStyle.WeavingAngles)
            return "weavingAngles";
        if (b == Word.StandardBorderStyle.WeavingBraid)
            return "weavingBraid";
        if (b == Word.StandardBorderStyle.WeavingRibbon)
            return "weavingRibbon";
        if (b == Word.StandardBorderStyle.WeavingStrips)
            return "weavingStrips";
        if (b == Word.StandardBorderStyle.WhiteFlowers)
            return "whiteFlowers";
        if (b == Word.StandardBorderStyle.Woodwork)
            return "woodwork";
        if (b == Word.StandardBorderStyle.XIllusions)
            return "xIllusions";
        if (b == Word.StandardBorderStyle.ZanyTriangles)
            return "zanyTriangles";
        // ZigZag and ZigZagStitch are the last members tested. Any enum member without a test of
        // its own reaches the fallback below.
        if (b == Word.StandardBorderStyle.ZigZag)
            return "zigZag";
        if (b == Word.StandardBorderStyle.ZigZagStitch)
            return "zigZagStitch";

        // Every member without its own test, and any integer cast to the enum that names no
        // member, gets the literal "none". No exception marks the miss, so a style written as
        // "none" when it should not be has no test in the chain above.
        return "none";
    }

    /// <summary>
    /// Maps an underline word read from markup to an UnderlinePattern by exact string equality,
    /// which in C# is ordinal and case-sensitive: "Double" does not match "double". The literal
    /// tests use distinct words, so their order does not affect the result. "dashLong" and
    /// "dashLongHeavy" each need a full match, so "dashLongHeavy" returns ThickLongDashed, not
    /// LongDashed.
    /// </summary>
    internal static Independentsoft.Office.Word.UnderlinePattern ParseUnderlinePattern(string b)
    {
        // The first test compares b with a string produced by a call rather than a literal. Since
        // == on strings compares content, whether it matches depends only on the text that call
        // yields.
        if (b == jv.vtr(56932))
            return Office.Word.UnderlinePattern.Dashed;
        // Words ending in "Heavy" map to Thick members: "dashDotDotHeavy" gives ThickDashDotDot
        // and "dashDotHeavy" gives ThickDashDot. Only "wavyHeavy" differs, giving HeavyWave.
        if (b == "dashDotDotHeavy")
            return Office.Word.UnderlinePattern.ThickDashDotDot;
        if (b == "dashDotHeavy")
            return Office.Word.UnderlinePattern.ThickDashDot;
        if (b == "dashedHeavy")
            return Office.Word.UnderlinePattern.ThickDashed;
        // "dashLong" gives LongDashed, and the heavy form just below puts Thick in front to give
        // ThickLongDashed.
        if (b == "dashLong")
            return Office.Word.UnderlinePattern.LongDashed;
        if (b == "dashLongHeavy")
            return Office.Word.UnderlinePattern.ThickLongDashed;
        // Markup names the dot first while the enum names the dash first: "dotDash" becomes
        // DashDot, and "dotDotDash" becomes DashDotDot.
        if (b == "dotDash")
            return Office.Word.UnderlinePattern.DashDot;
        if (b == "dotDotDash")
            return Office.Word.UnderlinePattern.DashDotDot;
        if (b == "dotted")
            return Office.Word.UnderlinePattern.Dotted;
        // "dottedHeavy" becomes ThickDotted, separate from the plain "dotted" just above, which
        // gives Dotted.
        if (b == "dottedHeavy")
            return Office.Word.UnderlinePattern.ThickDotted;
        if (b == "double")
            return Office.Word.UnderlinePattern.Double;
        if (b == "single")
            return Office.Word.UnderlinePattern.Single;
        if (b == "thick")
            return Office.Word.UnderlinePattern.Thick;
        // "wave" gives Wave, while the doubled form is spelled "wavyDouble" in markup and becomes
        // DoubleWave, so the markup and enum word orders are reversed.
        if (b == "wave")
            return Office.Word.UnderlinePattern.Wave;
        if (b == "wavyDouble")
            return Office.Word.UnderlinePattern.DoubleWave;
        if (b == "wavyHeavy")
            return Office.Word.UnderlinePattern.HeavyWave;
        // "words" becomes NonSpaceCharactersOnly, the one case here where the enum member shares
        // no word with its markup.
        if (b == "words")
            return Office.Word.UnderlinePattern.NonSpaceCharactersOnly;

        // A word that equals none of the tested values returns None, whether it is a different
        // capitalisation such as "Single" or an unlisted word. This is the same value as an
        // explicit None, and nothing signals the miss to the caller.
        return Office.Word.UnderlinePattern.None;
    }
}
