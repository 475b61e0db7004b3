/// <summary>
/// Holds a PDF name as a plain string value.
/// </summary>
internal sealed class PdfName : PdfObject
{
    public string Value;

    public PdfName(string value)
    {
        Value = value;
    }
}
