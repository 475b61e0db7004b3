namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Iterate types Element, Letter and Word, with None as value 3.
    /// </summary>
    public enum IterateType
    {
        Element,
        Letter,
        Word,
        None
    }
}
