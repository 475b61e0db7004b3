namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Text alignments; Left is zero and None is 6.
	/// </summary>
	public enum TextAlignment
	{
		Left, Right, Center, Justify, LetterJustify, StretchJustify, None
	}
}
