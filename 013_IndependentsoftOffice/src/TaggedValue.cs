/// <summary>
/// Value type pairing a Category2 kind, whose default is Tier0, with a number, text and bytes.
/// </summary>
struct TaggedValue
{
    public Category2 Kind;
    public double Amount;
    public string Text;
    public byte[] Data;
}
