namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Image aspect rules: AtLeast is 0, AtMost 1, IgnoreAspectRatio 2 and None 3.
	/// </summary>
	public enum ImageAspect
	{
		AtLeast, AtMost, IgnoreAspectRatio, None
	}
}
