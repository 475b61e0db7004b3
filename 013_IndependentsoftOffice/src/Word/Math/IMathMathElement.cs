namespace Independentsoft.Office.Word.Math
{
	/// <summary>
	/// Math object (fraction, function, radical, ...) inside an office math zone.
	/// </summary>
	public interface IMathMathElement : IMathElement, IRunTrackChangeContent
	{
	}
}
