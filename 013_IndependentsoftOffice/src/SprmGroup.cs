/// <summary>
/// A byte range, given by Offset and Length within Data, that holds a run of operands for
/// SprmReader.Read.
/// </summary>
internal struct SprmGroup
{
	public SprmGroup(byte[] data, int offset, int length)
	{
		this.Data = data;
		this.Offset = offset;
		this.Length = length;
	}

	public byte[] Data;

	public int Offset;

	public int Length;
}
