/// <summary>
/// Pairs a stream's dictionary with its data bytes, both set directly through public fields.
/// </summary>
internal sealed class PdfStream : PdfObject
{
    public PdfDictionary Dictionary;

    public byte[] Data;
}
