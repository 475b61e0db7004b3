namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of connector types.                       
    /// </summary>
    public enum ConnectorType
    {
        /// <summary>
        /// Curved is zero and the default value.
        /// </summary>
        Curved,
        Elbow,
        Straight,
        None,
    }
}
