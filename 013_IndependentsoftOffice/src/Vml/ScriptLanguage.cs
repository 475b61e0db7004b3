namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of script languages.     
    /// </summary>
    public enum ScriptLanguage
    {
        /// <summary>
        /// Java is zero and the default value.
        /// </summary>
        Java,
        VisualBasic,
        Asp,
        Other,
        None,
    }
}
