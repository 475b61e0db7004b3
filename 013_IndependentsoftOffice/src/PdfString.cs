/// <summary>
/// Holds a PDF string as raw bytes, with no text decoding applied.
/// </summary>
internal sealed class PdfString : PdfObject
{
    public byte[] Value;

    public PdfString(byte[] value)
    {
        Value = value;
    }
}
