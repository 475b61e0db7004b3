/*
 * Declares the text shape kinds that hb.GetTextShapeTypeName turns into strings.
 */
namespace Independentsoft.Office.Drawing
{
	public enum TextShapeType
	{
		/// <summary>
		/// Members take implicit values from zero in declaration order, so DownwardArch is 0 and
		/// None is 42; inserting a member shifts every later value.
		/// </summary>
		DownwardArch,
		DownwardPourArch,
		UpwardArch,
		Button,
		ButtonPour,
		Chevron,
		Circle,
		CirclePour,
		BottomDeflate,
		Deflate,
		DeflateInflate,
		DeflateInflateDeflate,
		TopDeflate,
		DoubleWave,
		DownwardCan,
		DownwardCascade,
		DownwardCurve,
		BottomInflate,
		DownwardFade,
		Inflate,
		TopInflate,
		InvertedChevron,
		Wave1,
		Wave2,
		Wave3,
		Wave4,
		LeftFade,
		NoTextShape,
		Plain,
		InsideRing,
		OutsideRing,
		RightFade,
		DownwardSlant,
		UpwardSlant,
		StopSign,
		Triangle,
		InvertedTriangle,
		UpwardPourArch,
		UpwardCan,
		UpwardCascade,
		UpwardCurve,
		UpwardFade,
		None
	}
}
