/*
 * Maps a value of the drawing ShapeType enumeration to a string by comparing the argument against
 * one named member after another and returning the result of jv.vtr for an integer fixed to that
 * member. Control runs straight down a chain of 187 equality tests. The first test that matches
 * returns at once, and a value that matches none of them reaches the final return, which has its
 * own fixed integer. No fields are read or written, so the result depends only on the argument and
 * on what jv.vtr gives back for the chosen integer. Callers need no setup and no particular call
 * order.
 */
namespace Independentsoft.Office;

internal partial class ConversionHelper
{
	/// <summary>
	/// The enum is passed by value, so there is no null case to guard. Any integer cast to
	/// ShapeType is accepted, including one that names no member, and such a value falls through to
	/// the last line. The cost grows with a member's position in the chain: a match on the Nth test
	/// costs N comparisons, so the first member checked costs one and the last named member costs
	/// 187. If two members ever shared an underlying value, the earlier branch would win and the
	/// later one could never be reached.
	/// </summary>
	internal static string GetShapeTypeName(Independentsoft.Office.Drawing.ShapeType shapeType)
	{
		// The bordered accent callouts are tested first. AccentBorderCallout1 matches on the very
		// first comparison and skips every later branch. Each test is exact enum equality, so
		// AccentBorderCallout1 cannot be caught by the AccentBorderCallout2 or
		// AccentBorderCallout3 tests that follow, and the digit in a name is never parsed or
		// compared numerically.
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.AccentBorderCallout1)
		{
			return jv.vtr(143514);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.AccentBorderCallout2)
		{
			return jv.vtr(143469);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.AccentBorderCallout3)
		{
			return jv.vtr(143472);
		}
		// The plain accent callouts have their own three branches, separate from the bordered ones
		// above. Each of them passes jv.vtr a different integer from its bordered counterpart, so
		// the two groups are never folded together.
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.AccentCallout1)
		{
			return jv.vtr(143451);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.AccentCallout2)
		{
			return jv.vtr(143444);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.AccentCallout3)
		{
			return jv.vtr(143397);
		}
		// The button members start here and run through SoundButton, twelve tests in all. Each
		// button has its own integer, and a value that matches none of them simply goes on to the
		// next group of tests.
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.BackPreviousButton)
		{
			return jv.vtr(143414);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.BeginningButton)
		{
			return jv.vtr(143389);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.BlankButton)
		{
			return jv.vtr(143847);
		}
		// DocumentButton is matched only by this exact member. The DocumentFlowChart test further
		// down is a separate branch with a different integer, and the word the two names share
		// plays no part in matching.
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.DocumentButton)
		{
			return jv.vtr(143861);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.EndButton)
		{
			return jv.vtr(143832);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.ForwardNextButton)
		{
			return jv.vtr(143784);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.HelpButton)
		{
			return jv.vtr(143792);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.HomeButton)
		{
			return jv.vtr(143751);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.InformationButton)
		{
			return jv.vtr(143766);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.MovieButton)
		{
			return jv.vtr(143742);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.ReturnButton)
		{
			return jv.vtr(143692);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.SoundButton)
		{
			return jv.vtr(143697);
		}
		// CurvedArc sits after the buttons rather than beside the other curved members further
		// down. Its position changes only its cost, 19 comparisons here, and not which branch it
		// reaches.
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.CurvedArc)
		{
			return jv.vtr(31757);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.BentArrow)
		{
			return jv.vtr(143655);
		}
		// Each bent connector variant, 2 through 5, has its own branch. No arithmetic is done on
		// the number in the name, so a new connector variant would need its own test placed before
		// the final return.
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.BentConnector2)
		{
			return jv.vtr(143677);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.BentConnector3)
		{
			return jv.vtr(143630);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.BentConnector4)
		{
			return jv.vtr(143647);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.BentConnector5)
		{
			return jv.vtr(134888);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.BentUpArrow)
		{
			return jv.vtr(134905);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Bevel)
		{
			return jv.vtr(139971);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.BlockArc)
		{
			return jv.vtr(134901);
		}
		// Callout1WithBorder through Callout3WithBorder are members distinct from the plain
		// Callout1 to Callout3, which are tested a few branches later. Both sets are matched by
		// exact member and not by a shared prefix, and each member passes its own integer.
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Callout1WithBorder)
		{
			return jv.vtr(134860);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Callout2WithBorder)
		{
			return jv.vtr(134877);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Callout3WithBorder)
		{
			return jv.vtr(134830);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.BracePair)
		{
			return jv.vtr(134847);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.BracketPair)
		{
			return jv.vtr(134837);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Callout1)
		{
			return jv.vtr(134785);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Callout2)
		{
			return jv.vtr(134808);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Callout3)
		{
			return jv.vtr(134807);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Can)
		{
			return jv.vtr(134766);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.ChartPlus)
		{
			return jv.vtr(134754);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.ChartStar)
		{
			return jv.vtr(134776);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.ChartX)
		{
			return jv.vtr(134774);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Chevron)
		{
			return jv.vtr(134735);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Chord)
		{
			return jv.vtr(134727);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.CircularArrow)
		{
			return jv.vtr(134745);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Cloud)
		{
			return jv.vtr(134699);
		}
		// CalloutCloud is tested right after Cloud. It is a different member, so a Cloud argument
		// has already returned on the branch above and never reaches this one.
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.CalloutCloud)
		{
			return jv.vtr(134701);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Corner)
		{
			return jv.vtr(134712);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.CornerTabs)
		{
			return jv.vtr(134705);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Cube)
		{
			return jv.vtr(134670);
		}
		// The curved connectors 2 through 5 mirror the bent connectors earlier in the chain, one
		// branch each. They use different integers, so a bent and a curved connector with the same
		// number never share a result through this method.
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.CurvedConnector2)
		{
			return jv.vtr(134657);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.CurvedConnector3)
		{
			return jv.vtr(134672);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.CurvedConnector4)
		{
			return jv.vtr(135143);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.CurvedConnector5)
		{
			return jv.vtr(135158);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.CurvedDownArrow)
		{
			return jv.vtr(135109);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.CurvedLeftArrow)
		{
			return jv.vtr(135125);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.CurvedRightArrow)
		{
			return jv.vtr(135077);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.CurvedUpArrow)
		{
			return jv.vtr(135092);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Decagon)
		{
			return jv.vtr(135046);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.DiagonalStripe)
		{
			return jv.vtr(53021);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Diamond)
		{
			return jv.vtr(148938);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Dodecagon)
		{
			return jv.vtr(135070);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Donut)
		{
			return jv.vtr(135060);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.DoubleWave)
		{
			return jv.vtr(50631);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.DownArrow)
		{
			return jv.vtr(135022);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.CalloutDownArrow)
		{
			return jv.vtr(135012);
		}
		// Ellipse is the 64th test and is reached after 63 failed comparisons. EllipseRibbon and
		// EllipseRibbon2 each follow with their own branch.
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Ellipse)
		{
			return jv.vtr(134987);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.EllipseRibbon)
		{
			return jv.vtr(134979);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.EllipseRibbon2)
		{
			return jv.vtr(135005);
		}
		// The flowchart group begins here and runs through TerminatorFlowChart, 29 members, each
		// mapped to its own integer. A flowchart value pays for every test above this point before
		// it can match.
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.AlternateProcessFlowChart)
		{
			return jv.vtr(134958);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.CollateFlowChart)
		{
			return jv.vtr(134964);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.ConnectorFlowChart)
		{
			return jv.vtr(134939);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.DecisionFlowChart)
		{
			return jv.vtr(134376);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.DelayFlowChart)
		{
			return jv.vtr(134398);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.DisplayFlowChart)
		{
			return jv.vtr(134351);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.DocumentFlowChart)
		{
			return jv.vtr(134366);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.ExtractFlowChart)
		{
			return jv.vtr(134316);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.InputOutputFlowChart)
		{
			return jv.vtr(134323);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.InternalStorageFlowChart)
		{
			return jv.vtr(134278);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.MagneticDiskFlowChart)
		{
			return jv.vtr(134253);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.MagneticDrumFlowChart)
		{
			return jv.vtr(134263);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.MagneticTapeFlowChart)
		{
			return jv.vtr(134233);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.ManualInputFlowChart)
		{
			return jv.vtr(134179);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.ManualOperationFlowChart)
		{
			return jv.vtr(134198);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.MergeFlowChart)
		{
			return jv.vtr(134173);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.MultiDocumentFlowChart)
		{
			return jv.vtr(134638);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.OfflineStorageFlowChart)
		{
			return jv.vtr(134647);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.OffPageConnectorFlowChart)
		{
			return jv.vtr(134623);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.OnlineStorageFlowChart)
		{
			return jv.vtr(134565);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.OrFlowChart)
		{
			return jv.vtr(134542);
		}
		// PredefinedProcessFlowChart, PreparationFlowChart and ProcessFlowChart are separate
		// members with separate branches. Equality testing means ProcessFlowChart is not caught by
		// the PredefinedProcess test before it.
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.PredefinedProcessFlowChart)
		{
			return jv.vtr(134554);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.PreparationFlowChart)
		{
			return jv.vtr(134503);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.ProcessFlowChart)
		{
			return jv.vtr(134474);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.PunchedCardFlowChart)
		{
			return jv.vtr(134489);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.PunchedTapeFlowChart)
		{
			return jv.vtr(134444);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.SortFlowChart)
		{
			return jv.vtr(134455);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.SummingJunctionFlowChart)
		{
			return jv.vtr(134401);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.TerminatorFlowChart)
		{
			return jv.vtr(133864);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.FoldedCorner)
		{
			return jv.vtr(133884);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Frame)
		{
			return jv.vtr(31379);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Funnel)
		{
			return jv.vtr(133839);
		}
		// Gear6 and Gear9 have one branch each. The number in the name is not read, so each gear
		// variant is handled only if it has a test of its own.
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Gear6)
		{
			return jv.vtr(133824);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Gear9)
		{
			return jv.vtr(133850);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.HalfFrame)
		{
			return jv.vtr(133852);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Heart)
		{
			return jv.vtr(133802);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Heptagon)
		{
			return jv.vtr(133804);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Hexagon)
		{
			return jv.vtr(148930);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.HomePlate)
		{
			return jv.vtr(133819);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.HorizontalScroll)
		{
			return jv.vtr(133809);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.IrregularSeal1)
		{
			return jv.vtr(133760);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.IrregularSeal2)
		{
			return jv.vtr(133777);
		}
		// The arrow members from here on come in pairs, a plain arrow followed by its Callout
		// variant, for example LeftArrow and then CalloutLeftArrow. Each member of a pair has its
		// own branch and its own integer.
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.LeftArrow)
		{
			return jv.vtr(133730);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.CalloutLeftArrow)
		{
			return jv.vtr(133752);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.LeftBrace)
		{
			return jv.vtr(133711);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.LeftBracket)
		{
			return jv.vtr(133701);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.LeftCircularArrow)
		{
			return jv.vtr(133713);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.LeftRightArrow)
		{
			return jv.vtr(133671);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.CalloutLeftRightArrow)
		{
			return jv.vtr(133680);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.LeftRightCircularArrow)
		{
			return jv.vtr(133658);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.LeftRightRibbon)
		{
			return jv.vtr(134115);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.LeftRightUpArrow)
		{
			return jv.vtr(134131);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.LeftUpArrow)
		{
			return jv.vtr(134082);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.LightningBolt)
		{
			return jv.vtr(134110);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Line)
		{
			return jv.vtr(32250);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.LineInverse)
		{
			return jv.vtr(134056);
		}
		// The six math-symbol members are tested in a row here. MathPlus is a different member
		// from Plus, which has its own branch further down with a different integer.
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.MathDivide)
		{
			return jv.vtr(134048);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.MathEqual)
		{
			return jv.vtr(134077);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.MathMinus)
		{
			return jv.vtr(134027);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.MathMultiply)
		{
			return jv.vtr(134017);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.MathNotEqual)
		{
			return jv.vtr(134044);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.MathPlus)
		{
			return jv.vtr(133999);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Moon)
		{
			return jv.vtr(133990);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.NonIsoscelesTrapezoid)
		{
			return jv.vtr(134009);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.NoSmoking)
		{
			return jv.vtr(133955);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.NotchedRightArrow)
		{
			return jv.vtr(133977);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Octagon)
		{
			return jv.vtr(133935);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Parallelogram)
		{
			return jv.vtr(133927);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Pentagon)
		{
			return jv.vtr(133937);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Pie)
		{
			return jv.vtr(133896);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.PieWedge)
		{
			return jv.vtr(133900);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Plaque)
		{
			return jv.vtr(133915);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.PlaqueTabs)
		{
			return jv.vtr(133916);
		}
		// Plus is matched here, apart from MathPlus above. A MathPlus argument has already
		// returned earlier in the chain and never reaches this test.
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Plus)
		{
			return jv.vtr(43004);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.QuadArrow)
		{
			return jv.vtr(133353);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.CalloutQuadArrow)
		{
			return jv.vtr(133351);
		}
		// Rectangle is the 143rd test. It is a different member from the rounded and snipped
		// rectangle variants that follow, so a rounded rectangle never returns Rectangle's result.
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Rectangle)
		{
			return jv.vtr(32207);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Ribbon)
		{
			return jv.vtr(133366);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Ribbon2)
		{
			return jv.vtr(133327);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.RightArrow)
		{
			return jv.vtr(133319);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.CalloutRightArrow)
		{
			return jv.vtr(133340);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.RightBrace)
		{
			return jv.vtr(133282);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.RightBracket)
		{
			return jv.vtr(133311);
		}
		// The rounded-corner and snipped-corner rectangle variants follow, one branch per member.
		// OneSnipOneRoundCornerRectangle has its own test and is not treated as a mix of the snip
		// case and the round case.
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.OneRoundCornerRectangle)
		{
			return jv.vtr(133258);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.TwoDiagonalRoundCornerRectangle)
		{
			return jv.vtr(133255);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.TwoSameSideRoundCornerRectangle)
		{
			return jv.vtr(133264);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.RoundCornerRectangle)
		{
			return jv.vtr(133217);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.RightTriangle)
		{
			return jv.vtr(133247);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.SmileyFace)
		{
			return jv.vtr(133236);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.OneSnipCornerRectangle)
		{
			return jv.vtr(133185);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.TwoDiagonalSnipCornerRectangle)
		{
			return jv.vtr(133215);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.TwoSameSideSnipCornerRectangle)
		{
			return jv.vtr(133161);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.OneSnipOneRoundCornerRectangle)
		{
			return jv.vtr(133179);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.SquareTabs)
		{
			return jv.vtr(133173);
		}
		// The two-digit stars, Star10 to Star32, are tested before Star4 to Star8. Because every
		// test is exact equality, this order causes no mismatches. Star4, on the 166th test,
		// simply pays for 165 failed comparisons first.
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Star10)
		{
			return jv.vtr(133122);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Star12)
		{
			return jv.vtr(133147);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Star16)
		{
			return jv.vtr(133148);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Star24)
		{
			return jv.vtr(133141);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Star32)
		{
			return jv.vtr(133614);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Star4)
		{
			return jv.vtr(133607);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Star5)
		{
			return jv.vtr(133625);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Star6)
		{
			return jv.vtr(133619);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Star7)
		{
			return jv.vtr(133621);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Star8)
		{
			return jv.vtr(133583);
		}
		// StraightConnector1 is the only straight-connector member tested anywhere in the chain.
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.StraightConnector1)
		{
			return jv.vtr(133569);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.StripedRightArrow)
		{
			return jv.vtr(133590);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Sun)
		{
			return jv.vtr(49267);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.SwooshArrow)
		{
			return jv.vtr(133540);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Teardrop)
		{
			return jv.vtr(133552);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Trapezoid)
		{
			return jv.vtr(133519);
		}
		// Triangle is matched on its own. RightTriangle returned at its earlier branch, and having
		// a similar name does not route a value here.
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Triangle)
		{
			return jv.vtr(143497);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.UpArrow)
		{
			return jv.vtr(133509);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.CalloutUpArrow)
		{
			return jv.vtr(133533);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.UpDownArrow)
		{
			return jv.vtr(133486);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.CalloutUpDownArrow)
		{
			return jv.vtr(133498);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.UTurnArrow)
		{
			return jv.vtr(133455);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.VerticalScroll)
		{
			return jv.vtr(133444);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.Wave)
		{
			return jv.vtr(57068);
		}
		// The wedge callouts end the chain of named members. CalloutWedgeRoundRectangle, at the
		// 187th test, is the costliest value that still has a branch of its own.
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.CalloutWedgeEllipse)
		{
			return jv.vtr(133461);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.CalloutWedgeRectangle)
		{
			return jv.vtr(133433);
		}
		if (shapeType == Independentsoft.Office.Drawing.ShapeType.CalloutWedgeRoundRectangle)
		{
			return jv.vtr(133384);
		}
		// This line is reached only when the argument equals none of the 187 members tested above.
		// That covers an integer cast such as (ShapeType)9999 that names no member, and any member
		// not tested above. All such values get this same result, so a newly added member must be
		// given its own branch above this line, or it will silently share this fallback.
		return jv.vtr(53194);
	}
}
