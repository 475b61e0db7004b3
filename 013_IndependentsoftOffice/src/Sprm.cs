/// <summary>
/// A single decoded code whose operand is Length bytes at Offset within Data.
/// </summary>
internal struct Sprm
{
	public ushort Code;

	public int Offset;

	public int Length;

	public byte[] Data;

	public byte ByteValue
	{
		get
		{
			// Only ByteValue checks Length; the wider readers assume the operand really has 2 or 4
			// bytes.
			if (this.Length > 0)
			{
				return this.Data[this.Offset];
			}
			return 0;
		}
	}

	public ushort WordValue
	{
		get
		{
			return LittleEndian.dmy(this.Data, this.Offset);
		}
	}

	public int SignedWordValue
	{
		get
		{
			return LittleEndian.dmz(this.Data, this.Offset);
		}
	}

	public uint DwordValue
	{
		get
		{
			return LittleEndian.dna(this.Data, this.Offset);
		}
	}

	public int IntValue
	{
		get
		{
			return LittleEndian.dnb(this.Data, this.Offset);
		}
	}
}
