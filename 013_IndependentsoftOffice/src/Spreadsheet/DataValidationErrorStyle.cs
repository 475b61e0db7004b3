namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Validation error styles Information, Stop and Warning, with None as value 3.
    /// </summary>
    public enum DataValidationErrorStyle
    {
        Information,
        Stop,
        Warning,
        None
    }
}
