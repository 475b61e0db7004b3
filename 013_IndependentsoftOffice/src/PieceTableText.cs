/*
 * Builds a document's plain text from a piece table. Load takes a location from the fib,
 * FindPieceTable finds the table's bytes inside tableStream, and ReadPieces decodes each piece
 * from wordStream. Text and Positions grow in step: each character appended gets one entry, the
 * wordStream byte offset it was read from, kept even when a space replaces a byte that lies
 * outside the stream. If the input is missing or malformed, both come out empty.
 */
using System.Collections.Generic;
using System.Text;

internal sealed class PieceTableText
{
	public string Text
	{
		get
		{
			return this.text;
		}
		private set
		{
			this.text = value;
		}
	}

	public int[] Positions
	{
		get
		{
			return this.positions;
		}
		private set
		{
			this.positions = value;
		}
	}

	public PieceTableText(byte[] wordStream, byte[] tableStream, FileInformationBlock fib)
	{
		this.Load(wordStream, tableStream, fib);
	}

	private void Load(byte[] wordStream, byte[] tableStream, FileInformationBlock fib)
	{
		// Entry 33 of the fib gives the offset and length of the region in tableStream that is
		// searched for the piece table.
		uint clxOffset = fib.GetTableOffset(33);
		int clxLength = (int)fib.GetTableLength(33);
		StringBuilder stringBuilder = new StringBuilder();
		List<int> list = new List<int>();
		// With no table stream or a zero length, Text becomes "" and Positions becomes an empty
		// array.
		if (tableStream != null && clxLength > 0)
		{
			int start = (int)clxOffset;
			int pieceTableOffset;
			int pieceTableLength;
			if (start >= 0 && start < tableStream.Length && PieceTableText.FindPieceTable(tableStream, start, clxLength, out pieceTableOffset, out pieceTableLength))
			{
				PieceTableText.ReadPieces(wordStream, tableStream, pieceTableOffset, pieceTableLength, stringBuilder, list);
			}
		}
		this.Text = stringBuilder.ToString();
		this.Positions = list.ToArray();
	}

	/// <summary>
	/// Walks tagged entries. Kind 1 is a 2-byte length followed by that many bytes and is skipped.
	/// Kind 2 is a 4-byte length followed by the table itself. Any other kind returns false.
	/// Example: 01 02 00 AA BB 02 18 00 00 00 gives a table at offset+10 with length 24.
	/// </summary>
	private static bool FindPieceTable(byte[] data, int offset, int length, out int pieceTableOffset, out int pieceTableLength)
	{
		pieceTableOffset = 0;
		pieceTableLength = 0;
		int position = offset;
		int end = offset + length;
		if (end > data.Length)
		{
			end = data.Length;
		}
		while (position < end)
		{
			byte kind = data[position];
			position++;
			if (kind == 1)
			{
				int propertyLength = LittleEndian.ReadUInt16(data, position);
				position += 2 + propertyLength;
			}
			else
			{
				if (kind != 2)
				{
					return false;
				}
				int tableLength = LittleEndian.ReadInt32(data, position);
				position += 4;
				pieceTableOffset = position;
				pieceTableLength = tableLength;
				// The table length is clipped to the array, so a partial table still counts if at
				// least one byte remains.
				if (pieceTableOffset + pieceTableLength > data.Length)
				{
					pieceTableLength = data.Length - pieceTableOffset;
				}
				return pieceTableLength > 0;
			}
		}
		return false;
	}

	private static void ReadPieces(byte[] wordStream, byte[] tableStream, int offset, int length, StringBuilder builder, List<int> positionList)
	{
		// The table holds pieceCount+1 four-byte character positions followed by pieceCount
		// eight-byte descriptors, so length = 4 + 12n. A length of 28 gives 2 pieces, with the
		// descriptors at offset+12.
		int pieceCount = (length - 4) / 12;
		if (pieceCount <= 0)
		{
			return;
		}
		int characterPositionsOffset = offset;
		int descriptorsOffset = offset + (pieceCount + 1) * 4;
		for (int i = 0; i < pieceCount; i++)
		{
			int startCharacter = LittleEndian.ReadInt32(tableStream, characterPositionsOffset + i * 4);
			// The difference is taken in long so that extreme positions cannot overflow, and a
			// piece of zero or negative size is skipped.
			long characterCount = (long)LittleEndian.ReadInt32(tableStream, characterPositionsOffset + (i + 1) * 4) - (long)startCharacter;
			if (characterCount <= 0L)
			{
				continue;
			}
			// The total character count is capped at wordStream's byte length, and once the
			// builder reaches it the remaining pieces are ignored.
			int remaining = wordStream.Length - builder.Length;
			if (remaining <= 0)
			{
				break;
			}
			if (characterCount > (long)remaining)
			{
				characterCount = (long)remaining;
			}
			int descriptorOffset = descriptorsOffset + i * 8;
			uint fileOffset = LittleEndian.ReadUInt32(tableStream, descriptorOffset + 2);
			// Bit 30 of the descriptor's 4-byte value marks 8-bit characters, and the low 30 bits
			// hold the offset. For 8-bit pieces that offset is halved, so 0x800 reads from byte
			// 0x400.
			bool compressed = (fileOffset & 1073741824u) != 0u;
			int streamOffset = (int)fileOffset & 1073741823;
			if (compressed)
			{
				int byteOffset = streamOffset / 2;
				for (int j = 0; j < characterCount; j++)
				{
					int position = byteOffset + j;
					char c;
					if (position < wordStream.Length)
					{
						c = LittleEndian.ToWindows1252Char(wordStream[position]);
					}
					else
					{
						c = ' ';
					}
					builder.Append(c);
					positionList.Add(position);
				}
			}
			else
			{
				for (int k = 0; k < characterCount; k++)
				{
					int position = streamOffset + k * 2;
					int code;
					// Each character is a little-endian 16-bit unit, so both of its bytes must lie
					// inside the stream. Otherwise a space is used.
					if (position < 0 || position + 1 >= wordStream.Length)
					{
						code = 32;
					}
					else
					{
						code = (int)LittleEndian.ReadUInt16(wordStream, position);
					}
					char value = (char)code;
					builder.Append(value);
					positionList.Add(position);
				}
			}
		}
	}

	private string text;

	private int[] positions;
}
