namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the state of checkbox.
    /// </summary>
    public enum CheckBoxState
    {
        /// <summary>
        /// Unchecked is zero and the default value.
        /// </summary>
        Unchecked,
        Checked,
        MixedSelection,

        None,
    }
}
