/// <summary>
/// Abstract base for every PDF value type here; it holds no data.
/// </summary>
internal abstract class PdfObject
{
    protected PdfObject()
    {
    }
}
