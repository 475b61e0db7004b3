namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list rule types.       
    /// </summary>
    public enum RuleType
    {
        /// <summary>
        /// Alignment is zero and the default value.
        /// </summary>
        Alignment,
        Arc,
        Callout,
        Connector,
        None,
    }
}
