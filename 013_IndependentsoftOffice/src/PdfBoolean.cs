/// <summary>
/// Wraps a PDF boolean; Value is a public field and can be changed after construction.
/// </summary>
internal sealed class PdfBoolean : PdfObject
{
    public bool Value;

    public PdfBoolean(bool value)
    {
        Value = value;
    }
}
