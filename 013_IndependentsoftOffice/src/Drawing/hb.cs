/*
 * Maps a text value to a ShapeType member by testing it against a fixed chain of strings, each
 * obtained by calling jv.vtr with a constant integer. The one static method keeps no state of its
 * own. Each call walks the chain top to bottom and returns the member paired with the first string
 * equal to the input. Input that matches nothing ends in ShapeType.None, so callers must treat
 * None as "not recognized" and cannot tell an unknown value from an empty or null one.
 */
using Independentsoft.Office.Tools;
using Independentsoft.Office.Word.Enum;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Drawing
{
	internal partial class hb
	{
		/// <summary>
		/// Looks up the shape kind for one string value. There are 187 equality tests, each calling
		/// jv.vtr anew, so the cost grows linearly with how far down the chain the match sits. The
		/// result depends only on value and on what those calls return.
		/// </summary>
		internal static ShapeType ParseShapeType(string value)
		{
			// C# string == compares by content, ordinal and case-sensitive, with no trimming. A
			// value differing from a candidate only in letter case or surrounding spaces therefore
			// falls through to later tests and, if nothing else matches, to None. A null value is
			// unequal to any non-null candidate.
			if(value == jv.vtr(143514))
			{
				// Returning at once means a value matching this first test costs exactly one
				// jv.vtr call and one comparison. Nothing below it is evaluated.
				return ShapeType.Callout1WithBorderAndAccent;
			}
			if(value == jv.vtr(143469))
			{
				return ShapeType.Callout2WithBorderAndAccent;
			}
			if(value == jv.vtr(143472))
			{
				return ShapeType.Callout3WithBorderAndAccent;
			}
			if(value == jv.vtr(143451))
			{
				return ShapeType.AccentCallout1;
			}
			if(value == jv.vtr(143444))
			{
				return ShapeType.AccentCallout2;
			}
			if(value == jv.vtr(143397))
			{
				return ShapeType.AccentCallout3;
			}
			// Order only matters if two of the integer arguments yield the same string. In that
			// case the earlier branch wins and the later member can never be returned. A new entry
			// should be checked for that before it is placed anywhere in the chain.
			if(value == jv.vtr(143414))
			{
				return ShapeType.BackPreviousButton;
			}
			if(value == jv.vtr(143389))
			{
				return ShapeType.BeginningButton;
			}
			if(value == jv.vtr(143847))
			{
				return ShapeType.BlankButton;
			}
			if(value == jv.vtr(143861))
			{
				return ShapeType.DocumentButton;
			}
			if(value == jv.vtr(143832))
			{
				return ShapeType.EndButton;
			}
			if(value == jv.vtr(143784))
			{
				return ShapeType.ForwardNextButton;
			}
			if(value == jv.vtr(143792))
			{
				return ShapeType.HelpButton;
			}
			if(value == jv.vtr(143751))
			{
				return ShapeType.HomeButton;
			}
			if(value == jv.vtr(143766))
			{
				return ShapeType.InformationButton;
			}
			if(value == jv.vtr(143742))
			{
				return ShapeType.MovieButton;
			}
			if(value == jv.vtr(143692))
			{
				return ShapeType.ReturnButton;
			}
			if(value == jv.vtr(143697))
			{
				return ShapeType.SoundButton;
			}
			// Each branch is independent of the others. Removing or reordering one changes only
			// which test runs first for a given input, never which member a distinct string maps
			// to.
			if(value == jv.vtr(31757))
			{
				return ShapeType.CurvedArc;
			}
			if(value == jv.vtr(143655))
			{
				return ShapeType.BentArrow;
			}
			// The numbered connector members are separate exact matches, not a parsed number. A
			// value whose suffix lies outside the listed variants matches none of these tests and
			// continues down the chain.
			if(value == jv.vtr(143677))
			{
				return ShapeType.BentConnector2;
			}
			if(value == jv.vtr(143630))
			{
				return ShapeType.BentConnector3;
			}
			if(value == jv.vtr(143647))
			{
				return ShapeType.BentConnector4;
			}
			if(value == jv.vtr(134888))
			{
				return ShapeType.BentConnector5;
			}
			if(value == jv.vtr(134905))
			{
				return ShapeType.BentUpArrow;
			}
			if(value == jv.vtr(139971))
			{
				return ShapeType.Bevel;
			}
			if(value == jv.vtr(134901))
			{
				return ShapeType.BlockArc;
			}
			if(value == jv.vtr(134860))
			{
				return ShapeType.Callout1WithBorder;
			}
			if(value == jv.vtr(134877))
			{
				return ShapeType.Callout2WithBorder;
			}
			if(value == jv.vtr(134830))
			{
				return ShapeType.Callout3WithBorder;
			}
			if(value == jv.vtr(134847))
			{
				return ShapeType.BracePair;
			}
			if(value == jv.vtr(134837))
			{
				return ShapeType.BracketPair;
			}
			// Equality is whole-string, never a prefix test. So the plain callout members here do
			// not capture values meant for the bordered or accented callout members tested
			// earlier, whatever order the two groups appear in.
			if(value == jv.vtr(134785))
			{
				return ShapeType.Callout1;
			}
			if(value == jv.vtr(134808))
			{
				return ShapeType.Callout2;
			}
			if(value == jv.vtr(134807))
			{
				return ShapeType.Callout3;
			}
			if(value == jv.vtr(134766))
			{
				return ShapeType.Can;
			}
			if(value == jv.vtr(134754))
			{
				return ShapeType.ChartPlus;
			}
			if(value == jv.vtr(134776))
			{
				return ShapeType.ChartStar;
			}
			if(value == jv.vtr(134774))
			{
				return ShapeType.ChartX;
			}
			if(value == jv.vtr(134735))
			{
				return ShapeType.Chevron;
			}
			if(value == jv.vtr(134727))
			{
				return ShapeType.Chord;
			}
			if(value == jv.vtr(134745))
			{
				return ShapeType.CircularArrow;
			}
			if(value == jv.vtr(134699))
			{
				return ShapeType.Cloud;
			}
			if(value == jv.vtr(134701))
			{
				return ShapeType.CalloutCloud;
			}
			if(value == jv.vtr(134712))
			{
				return ShapeType.Corner;
			}
			if(value == jv.vtr(134705))
			{
				return ShapeType.CornerTabs;
			}
			if(value == jv.vtr(134670))
			{
				return ShapeType.Cube;
			}
			// The curved connector variants follow the same exact-match rule as the bent ones.
			// Each enum member is reachable only through its own paired string.
			if(value == jv.vtr(134657))
			{
				return ShapeType.CurvedConnector2;
			}
			if(value == jv.vtr(134672))
			{
				return ShapeType.CurvedConnector3;
			}
			if(value == jv.vtr(135143))
			{
				return ShapeType.CurvedConnector4;
			}
			if(value == jv.vtr(135158))
			{
				return ShapeType.CurvedConnector5;
			}
			if(value == jv.vtr(135109))
			{
				return ShapeType.CurvedDownArrow;
			}
			if(value == jv.vtr(135125))
			{
				return ShapeType.CurvedLeftArrow;
			}
			if(value == jv.vtr(135077))
			{
				return ShapeType.CurvedRightArrow;
			}
			if(value == jv.vtr(135092))
			{
				return ShapeType.CurvedUpArrow;
			}
			if(value == jv.vtr(135046))
			{
				return ShapeType.Decagon;
			}
			if(value == jv.vtr(53021))
			{
				return ShapeType.DiagonalStripe;
			}
			if(value == jv.vtr(148938))
			{
				return ShapeType.Diamond;
			}
			if(value == jv.vtr(135070))
			{
				return ShapeType.Dodecagon;
			}
			if(value == jv.vtr(135060))
			{
				return ShapeType.Donut;
			}
			if(value == jv.vtr(50631))
			{
				return ShapeType.DoubleWave;
			}
			if(value == jv.vtr(135022))
			{
				return ShapeType.DownArrow;
			}
			if(value == jv.vtr(135012))
			{
				return ShapeType.CalloutDownArrow;
			}
			if(value == jv.vtr(134987))
			{
				return ShapeType.Ellipse;
			}
			if(value == jv.vtr(134979))
			{
				return ShapeType.EllipseRibbon;
			}
			if(value == jv.vtr(135005))
			{
				return ShapeType.EllipseRibbon2;
			}
			// The flowchart members run as one contiguous group. A new flowchart kind can sit
			// anywhere in the chain without changing the result, provided its string is distinct
			// from every other candidate.
			if(value == jv.vtr(134958))
			{
				return ShapeType.AlternateProcessFlowChart;
			}
			if(value == jv.vtr(134964))
			{
				return ShapeType.CollateFlowChart;
			}
			if(value == jv.vtr(134939))
			{
				return ShapeType.ConnectorFlowChart;
			}
			if(value == jv.vtr(134376))
			{
				return ShapeType.DecisionFlowChart;
			}
			if(value == jv.vtr(134398))
			{
				return ShapeType.DelayFlowChart;
			}
			if(value == jv.vtr(134351))
			{
				return ShapeType.DisplayFlowChart;
			}
			if(value == jv.vtr(134366))
			{
				return ShapeType.DocumentFlowChart;
			}
			if(value == jv.vtr(134316))
			{
				return ShapeType.ExtractFlowChart;
			}
			if(value == jv.vtr(134323))
			{
				return ShapeType.InputOutputFlowChart;
			}
			if(value == jv.vtr(134278))
			{
				return ShapeType.InternalStorageFlowChart;
			}
			if(value == jv.vtr(134253))
			{
				return ShapeType.MagneticDiskFlowChart;
			}
			if(value == jv.vtr(134263))
			{
				return ShapeType.MagneticDrumFlowChart;
			}
			if(value == jv.vtr(134233))
			{
				return ShapeType.MagneticTapeFlowChart;
			}
			if(value == jv.vtr(134179))
			{
				return ShapeType.ManualInputFlowChart;
			}
			if(value == jv.vtr(134198))
			{
				return ShapeType.ManualOperationFlowChart;
			}
			if(value == jv.vtr(134173))
			{
				return ShapeType.MergeFlowChart;
			}
			if(value == jv.vtr(134638))
			{
				return ShapeType.MultiDocumentFlowChart;
			}
			if(value == jv.vtr(134647))
			{
				return ShapeType.OfflineStorageFlowChart;
			}
			if(value == jv.vtr(134623))
			{
				return ShapeType.OffPageConnectorFlowChart;
			}
			if(value == jv.vtr(134565))
			{
				return ShapeType.OnlineStorageFlowChart;
			}
			if(value == jv.vtr(134542))
			{
				return ShapeType.OrFlowChart;
			}
			if(value == jv.vtr(134554))
			{
				return ShapeType.PredefinedProcessFlowChart;
			}
			if(value == jv.vtr(134503))
			{
				return ShapeType.PreparationFlowChart;
			}
			if(value == jv.vtr(134474))
			{
				return ShapeType.ProcessFlowChart;
			}
			if(value == jv.vtr(134489))
			{
				return ShapeType.PunchedCardFlowChart;
			}
			if(value == jv.vtr(134444))
			{
				return ShapeType.PunchedTapeFlowChart;
			}
			if(value == jv.vtr(134455))
			{
				return ShapeType.SortFlowChart;
			}
			if(value == jv.vtr(134401))
			{
				return ShapeType.SummingJunctionFlowChart;
			}
			if(value == jv.vtr(133864))
			{
				return ShapeType.TerminatorFlowChart;
			}
			if(value == jv.vtr(133884))
			{
				return ShapeType.FoldedCorner;
			}
			if(value == jv.vtr(31379))
			{
				return ShapeType.Frame;
			}
			if(value == jv.vtr(133839))
			{
				return ShapeType.Funnel;
			}
			// Gear6 and Gear9 are distinct members reached through distinct tests. There is no
			// fallback from one numbered variant to another when the exact string is absent.
			if(value == jv.vtr(133824))
			{
				return ShapeType.Gear6;
			}
			if(value == jv.vtr(133850))
			{
				return ShapeType.Gear9;
			}
			if(value == jv.vtr(133852))
			{
				return ShapeType.HalfFrame;
			}
			if(value == jv.vtr(133802))
			{
				return ShapeType.Heart;
			}
			if(value == jv.vtr(133804))
			{
				return ShapeType.Heptagon;
			}
			if(value == jv.vtr(148930))
			{
				return ShapeType.Hexagon;
			}
			if(value == jv.vtr(133819))
			{
				return ShapeType.HomePlate;
			}
			if(value == jv.vtr(133809))
			{
				return ShapeType.HorizontalScroll;
			}
			// The two irregular seal members are matched only by their own strings. A value close
			// to either, such as a different trailing digit, falls through.
			if(value == jv.vtr(133760))
			{
				return ShapeType.IrregularSeal1;
			}
			if(value == jv.vtr(133777))
			{
				return ShapeType.IrregularSeal2;
			}
			if(value == jv.vtr(133730))
			{
				return ShapeType.LeftArrow;
			}
			if(value == jv.vtr(133752))
			{
				return ShapeType.CalloutLeftArrow;
			}
			if(value == jv.vtr(133711))
			{
				return ShapeType.LeftBrace;
			}
			if(value == jv.vtr(133701))
			{
				return ShapeType.LeftBracket;
			}
			if(value == jv.vtr(133713))
			{
				return ShapeType.LeftCircularArrow;
			}
			if(value == jv.vtr(133671))
			{
				return ShapeType.LeftRightArrow;
			}
			if(value == jv.vtr(133680))
			{
				return ShapeType.CalloutLeftRightArrow;
			}
			if(value == jv.vtr(133658))
			{
				return ShapeType.LeftRightCircularArrow;
			}
			if(value == jv.vtr(134115))
			{
				return ShapeType.LeftRightRibbon;
			}
			if(value == jv.vtr(134131))
			{
				return ShapeType.LeftRightUpArrow;
			}
			if(value == jv.vtr(134082))
			{
				return ShapeType.LeftUpArrow;
			}
			if(value == jv.vtr(134110))
			{
				return ShapeType.LightningBolt;
			}
			if(value == jv.vtr(32250))
			{
				return ShapeType.Line;
			}
			if(value == jv.vtr(134056))
			{
				return ShapeType.LineInverse;
			}
			// The math symbol members form a run of six exact tests. A value matching any one of
			// them returns before the shape tests further down are evaluated.
			if(value == jv.vtr(134048))
			{
				return ShapeType.MathDivide;
			}
			if(value == jv.vtr(134077))
			{
				return ShapeType.MathEqual;
			}
			if(value == jv.vtr(134027))
			{
				return ShapeType.MathMinus;
			}
			if(value == jv.vtr(134017))
			{
				return ShapeType.MathMultiply;
			}
			if(value == jv.vtr(134044))
			{
				return ShapeType.MathNotEqual;
			}
			if(value == jv.vtr(133999))
			{
				return ShapeType.MathPlus;
			}
			if(value == jv.vtr(133990))
			{
				return ShapeType.Moon;
			}
			if(value == jv.vtr(134009))
			{
				return ShapeType.NonIsoscelesTrapezoid;
			}
			if(value == jv.vtr(133955))
			{
				return ShapeType.NoSmoking;
			}
			if(value == jv.vtr(133977))
			{
				return ShapeType.NotchedRightArrow;
			}
			if(value == jv.vtr(133935))
			{
				return ShapeType.Octagon;
			}
			if(value == jv.vtr(133927))
			{
				return ShapeType.Parallelogram;
			}
			if(value == jv.vtr(133937))
			{
				return ShapeType.Pentagon;
			}
			if(value == jv.vtr(133896))
			{
				return ShapeType.Pie;
			}
			if(value == jv.vtr(133900))
			{
				return ShapeType.PieWedge;
			}
			if(value == jv.vtr(133915))
			{
				return ShapeType.Plaque;
			}
			if(value == jv.vtr(133916))
			{
				return ShapeType.PlaqueTabs;
			}
			if(value == jv.vtr(43004))
			{
				return ShapeType.Plus;
			}
			if(value == jv.vtr(133353))
			{
				return ShapeType.QuadArrow;
			}
			if(value == jv.vtr(133351))
			{
				return ShapeType.CalloutQuadArrow;
			}
			if(value == jv.vtr(32207))
			{
				return ShapeType.Rectangle;
			}
			if(value == jv.vtr(133366))
			{
				return ShapeType.Ribbon;
			}
			if(value == jv.vtr(133327))
			{
				return ShapeType.Ribbon2;
			}
			if(value == jv.vtr(133319))
			{
				return ShapeType.RightArrow;
			}
			if(value == jv.vtr(133340))
			{
				return ShapeType.CalloutRightArrow;
			}
			if(value == jv.vtr(133282))
			{
				return ShapeType.RightBrace;
			}
			if(value == jv.vtr(133311))
			{
				return ShapeType.RightBracket;
			}
			// The rounded and snipped rectangle variants each need their own exact string. A value
			// that fits none of them is never mapped to the plain RoundCornerRectangle or
			// Rectangle as a near match.
			if(value == jv.vtr(133258))
			{
				return ShapeType.OneRoundCornerRectangle;
			}
			if(value == jv.vtr(133255))
			{
				return ShapeType.TwoDiagonalRoundCornerRectangle;
			}
			if(value == jv.vtr(133264))
			{
				return ShapeType.TwoSameSideRoundCornerRectangle;
			}
			if(value == jv.vtr(133217))
			{
				return ShapeType.RoundCornerRectangle;
			}
			if(value == jv.vtr(133247))
			{
				return ShapeType.RightTriangle;
			}
			if(value == jv.vtr(133236))
			{
				return ShapeType.SmileyFace;
			}
			if(value == jv.vtr(133185))
			{
				return ShapeType.OneSnipCornerRectangle;
			}
			if(value == jv.vtr(133215))
			{
				return ShapeType.TwoDiagonalSnipCornerRectangle;
			}
			if(value == jv.vtr(133161))
			{
				return ShapeType.TwoSameSideSnipCornerRectangle;
			}
			if(value == jv.vtr(133179))
			{
				return ShapeType.OneSnipOneRoundCornerRectangle;
			}
			if(value == jv.vtr(133173))
			{
				return ShapeType.SquareTabs;
			}
			// Star10 through Star32 are tested before Star4 through Star8. Because every test is
			// full equality, a value for a one-digit star is not mistaken for a two-digit star
			// that shares its leading characters.
			if(value == jv.vtr(133122))
			{
				return ShapeType.Star10;
			}
			if(value == jv.vtr(133147))
			{
				return ShapeType.Star12;
			}
			if(value == jv.vtr(133148))
			{
				return ShapeType.Star16;
			}
			if(value == jv.vtr(133141))
			{
				return ShapeType.Star24;
			}
			if(value == jv.vtr(133614))
			{
				return ShapeType.Star32;
			}
			if(value == jv.vtr(133607))
			{
				return ShapeType.Star4;
			}
			if(value == jv.vtr(133625))
			{
				return ShapeType.Star5;
			}
			if(value == jv.vtr(133619))
			{
				return ShapeType.Star6;
			}
			if(value == jv.vtr(133621))
			{
				return ShapeType.Star7;
			}
			if(value == jv.vtr(133583))
			{
				return ShapeType.Star8;
			}
			// Straight connectors are matched separately from the bent and curved connector
			// groups. Each connector member remains reachable only through its own paired string.
			if(value == jv.vtr(133569))
			{
				return ShapeType.StraightConnector1;
			}
			if(value == jv.vtr(133590))
			{
				return ShapeType.StripedRightArrow;
			}
			if(value == jv.vtr(49267))
			{
				return ShapeType.Sun;
			}
			if(value == jv.vtr(133540))
			{
				return ShapeType.SwooshArrow;
			}
			if(value == jv.vtr(133552))
			{
				return ShapeType.Teardrop;
			}
			if(value == jv.vtr(133519))
			{
				return ShapeType.Trapezoid;
			}
			if(value == jv.vtr(143497))
			{
				return ShapeType.Triangle;
			}
			if(value == jv.vtr(133509))
			{
				return ShapeType.UpArrow;
			}
			if(value == jv.vtr(133533))
			{
				return ShapeType.CalloutUpArrow;
			}
			if(value == jv.vtr(133486))
			{
				return ShapeType.UpDownArrow;
			}
			if(value == jv.vtr(133498))
			{
				return ShapeType.CalloutUpDownArrow;
			}
			if(value == jv.vtr(133455))
			{
				return ShapeType.UTurnArrow;
			}
			if(value == jv.vtr(133444))
			{
				return ShapeType.VerticalScroll;
			}
			// The last group of tests before the fallback. A value reaching this point has already
			// failed all the earlier comparisons.
			if(value == jv.vtr(57068))
			{
				return ShapeType.Wave;
			}
			if(value == jv.vtr(133461))
			{
				return ShapeType.CalloutWedgeEllipse;
			}
			if(value == jv.vtr(133433))
			{
				return ShapeType.CalloutWedgeRectangle;
			}
			if(value == jv.vtr(133384))
			{
				return ShapeType.CalloutWedgeRoundRectangle;
			}
			// Reached only after every one of the 187 tests has failed, for example when value is
			// empty, null, differs only in case, or names a shape absent from the chain. Callers
			// that need to reject unknown input must check for ShapeType.None themselves, since
			// this method never signals the miss in any other way.
			return ShapeType.None;
		}
	}
}
