/// <summary>
/// Holds one property modifier as a view into a shared byte array: Code, with the operand at Offset
/// and Length within Data. The value getters read little-endian at Offset without checking Length,
/// except ByteValue, which returns 0 when Length is not positive.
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
			return LittleEndian.ReadUInt16(this.Data, this.Offset);
		}
	}

	public int SignedWordValue
	{
		get
		{
			return LittleEndian.ReadInt16(this.Data, this.Offset);
		}
	}

	public uint DwordValue
	{
		get
		{
			return LittleEndian.ReadUInt32(this.Data, this.Offset);
		}
	}

	public int IntValue
	{
		get
		{
			return LittleEndian.ReadInt32(this.Data, this.Offset);
		}
	}
}
