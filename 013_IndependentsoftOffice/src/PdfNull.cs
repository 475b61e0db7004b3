/// <summary>
/// Single shared null object; the private constructor makes Instance the only one, so reference
/// checks work.
/// </summary>
internal sealed class PdfNull : PdfObject
{
    public static readonly PdfNull Instance = new PdfNull();

    private PdfNull()
    {
    }
}
