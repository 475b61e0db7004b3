namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// VML border line styles; Dash takes zero, so an unset value is Dash, and None sits last at
	/// 26, unlike Styles.BorderStyle, where None is first.
	/// </summary>
	public enum BorderType
	{
		Dash, DashDotDot, StrokedDashDot, SmallDash, Dot, DotDash, DoubleLine, DoubleWave, Hairline, Inset, Outset, SingleLine, ThickLine, ThinThickThin, LargeThinThickThin, SmallThinThickThin, ThickThin, ThickThinLargeGap, SmallThickThin, ThinThick, ThinThickLargeGap, ThinThickSmallGap, ThreeDEmbossed, ThreeDEngraved, TripleLine, Wave, None
	}
}
