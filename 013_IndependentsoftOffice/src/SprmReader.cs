/*
 * Splits a byte range lazily into Sprm records that point into the original array. Bits 13–15 of
 * each code select the operand size through GetOperandLength, and bits 10–12 give GetGroup's
 * value. Reading ends at the end of the range, at a zero code, or when a size is not positive.
 */
using System.Collections.Generic;

internal static class SprmReader
{
	public static int GetGroup(ushort code)
	{
		return (int)(code >> 10 & 7);
	}

	public static int GetOperandType(ushort code)
	{
		return (int)(code >> 13 & 7);
	}

	public static IEnumerable<Sprm> Read(byte[] data, int offset, int length)
	{
		if (data == null || length <= 0)
		{
			yield break;
		}
		int position = offset;
		int end = offset + length;
		if (end > data.Length)
		{
			end = data.Length;
		}
		// At least two bytes must remain to read a code.
		while (position + 2 <= end)
		{
			ushort code = LittleEndian.ReadUInt16(data, position);
			if (code == 0)
			{
				yield break;
			}
			position += 2;
			int operandOffset = position;
			int size;
			int operandLength = SprmReader.GetOperandLength(code, data, position, end, out size);
			Sprm sprm;
			sprm.Code = code;
			sprm.Offset = operandOffset;
			sprm.Length = operandLength;
			sprm.Data = data;
			yield return sprm;
			// Size counts any length prefix as well, while Length excludes it.
			position += size;
			if (size <= 0)
			{
				yield break;
			}
		}
	}

	private static int GetOperandLength(ushort code, byte[] data, int position, int end, out int size)
	{
		switch (SprmReader.GetOperandType(code))
		{
		case 0:
		case 1:
			size = 1;
			return 1;
		case 2:
		case 4:
		case 5:
			size = 2;
			return 2;
		case 3:
			size = 4;
			return 4;
		// Type 6 is variable. The two listed codes take a 2-byte length prefix and all others a
		// 1-byte one, so a prefix byte of 5 gives Length 5 and size 6.
		case 6:
			if (code == 54792 || code == 50709)
			{
				int longLength = (int)LittleEndian.ReadUInt16(data, position);
				size = 2 + longLength;
				return longLength;
			}
			int shortLength;
			if (position < end)
			{
				shortLength = (int)data[position];
			}
			else
			{
				shortLength = 0;
			}
			size = 1 + shortLength;
			return shortLength;
		case 7:
			size = 3;
			return 3;
		default:
			size = 1;
			return 1;
		}
	}
}
