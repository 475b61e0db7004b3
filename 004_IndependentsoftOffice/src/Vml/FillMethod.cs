namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Gradient fill methods; Any is the zero default and None is 4.
	/// </summary>
	public enum FillMethod
	{
		Any, Linear, LinearSigma, Sigma, None
	}
}
