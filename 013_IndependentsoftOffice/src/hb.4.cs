/*
 * Turns a TextShapeType value into a string through one static switch, where each handled member
 * returns jv.vtr called with its own fixed integer. The method keeps no state and needs no setup
 * or call order, so it can be called on its own at any time.
 */
using Independentsoft.Office.Drawing;

internal partial class hb
{
	/// <summary>
	/// The result depends only on the argument, so the same value always gives the same string.
	/// </summary>
	internal static string GetTextShapeTypeName(TextShapeType type)
	{
		// Cases match by value, so their order, which differs from the enum's declaration order,
		// has no effect on the result; a new enum member needs its own case here or it falls to
		// the default.
		switch (type)
		{
			case TextShapeType.DownwardArch:
				return jv.vtr(133108);
			case TextShapeType.DownwardPourArch:
				return jv.vtr(133063);
			case TextShapeType.UpwardArch:
				return jv.vtr(133078);
			case TextShapeType.UpwardPourArch:
				return jv.vtr(133027);
			case TextShapeType.Button:
				return jv.vtr(133052);
			case TextShapeType.ButtonPour:
				return jv.vtr(133001);
			case TextShapeType.DownwardCan:
				return jv.vtr(133018);
			case TextShapeType.UpwardCan:
				return jv.vtr(133014);
			case TextShapeType.DownwardCascade:
				return jv.vtr(132972);
			case TextShapeType.UpwardCascade:
				return jv.vtr(132988);
			case TextShapeType.Chevron:
				return jv.vtr(132942);
			case TextShapeType.InvertedChevron:
				return jv.vtr(132954);
			case TextShapeType.Circle:
				return jv.vtr(132910);
			case TextShapeType.CirclePour:
				return jv.vtr(132923);
			case TextShapeType.DownwardCurve:
				return jv.vtr(132916);
			case TextShapeType.UpwardCurve:
				return jv.vtr(132870);
			case TextShapeType.Deflate:
				return jv.vtr(132882);
			case TextShapeType.BottomDeflate:
				return jv.vtr(132334);
			case TextShapeType.DeflateInflate:
				return jv.vtr(132348);
			case TextShapeType.DeflateInflateDeflate:
				return jv.vtr(132289);
			case TextShapeType.TopDeflate:
				return jv.vtr(132271);
			case TextShapeType.DoubleWave:
				return jv.vtr(132280);
			case TextShapeType.DownwardFade:
				return jv.vtr(132232);
			case TextShapeType.LeftFade:
				return jv.vtr(132251);
			case TextShapeType.RightFade:
				return jv.vtr(132246);
			case TextShapeType.UpwardFade:
				return jv.vtr(132192);
			case TextShapeType.Inflate:
				return jv.vtr(132221);
			case TextShapeType.BottomInflate:
				return jv.vtr(132169);
			case TextShapeType.TopInflate:
				return jv.vtr(132191);
			case TextShapeType.NoTextShape:
				return jv.vtr(132136);
			case TextShapeType.Plain:
				return jv.vtr(132132);
			case TextShapeType.InsideRing:
				return jv.vtr(132146);
			case TextShapeType.OutsideRing:
				return jv.vtr(132099);
			case TextShapeType.DownwardSlant:
				return jv.vtr(132115);
			case TextShapeType.UpwardSlant:
				return jv.vtr(132589);
			case TextShapeType.StopSign:
				return jv.vtr(132601);
			case TextShapeType.Triangle:
				return jv.vtr(132592);
			case TextShapeType.InvertedTriangle:
				return jv.vtr(132547);
			case TextShapeType.Wave1:
				return jv.vtr(132566);
			case TextShapeType.Wave2:
				return jv.vtr(132524);
			case TextShapeType.Wave4:
				return jv.vtr(132538);
			// Wave3 and None have no case, so they reach this branch, as does any integer cast to
			// TextShapeType outside the declared members, for example (TextShapeType)99.
			default:
				return jv.vtr(53194);
		}
	}
}
