namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Connector line kinds; Curved is the default and None is 3.
	/// </summary>
	public enum ConnectorType
	{
		Curved, Elbow, Straight, None
	}
}
