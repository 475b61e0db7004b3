namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents extension handling behavior.
    /// </summary>
    public enum ExtensionHandlingBehavior
    {
        /// <summary>
        /// Renderable is zero and the default value.
        /// </summary>
        Renderable,
        Editable,
        NotRenderable,

        None,
    }
}
