/// <summary>
/// Points to an indirect object by its object number and generation number.
/// </summary>
internal sealed class PdfReference : PdfObject
{
    public int ObjectNumber;

    public int Generation;

    public PdfReference(int objectNumber, int generation)
    {
        ObjectNumber = objectNumber;
        Generation = generation;
    }
}
