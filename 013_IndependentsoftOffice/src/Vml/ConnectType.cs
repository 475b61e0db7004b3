namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the connect type.
    /// </summary>
    public enum ConnectType
    {
        /// <summary>
        /// Custom is zero and the default value.
        /// </summary>
        Custom,
        Four,
        EditPoint,

        None,
    }
}
