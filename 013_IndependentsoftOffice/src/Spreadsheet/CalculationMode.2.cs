namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Calculation modes Auto, AutoNoTable and Manual, with None as value 3.
    /// </summary>
    public enum CalculationMode
    {
        Auto,
        AutoNoTable,
        Manual,
        None
    }
}
