/*
 * Reads pictures out of a table stream, and out of a document stream when a picture is stored
 * there, and keeps them in memory so they can be looked up by picture number or by shape ID. The
 * constructor runs Parse once. Parse first locates the picture store and reads each entry through
 * ReadBlipStoreEntry, then walks the drawing records so that ParseShapes, ReadShape and
 * FindBlipIndex can map each shape ID to a 1-based picture number. TryGetBlip and TryGetShapeBlip
 * only read the collected state. Every record is read as an 8-byte header followed by content
 * clamped to its parent's end.
 */
using System;
using System.Collections.Generic;

internal sealed class BlipStore
{
	/// <summary>
	/// One slot per store entry, in file order, holding null where no picture could be read, so
	/// slot position plus one equals the picture number that shapes refer to.
	/// </summary>
	private readonly List<byte[]> blips = new List<byte[]>();

	/// <summary>
	/// Parallel to blips: the same position holds that picture's format.
	/// </summary>
	private readonly List<string> blipFormats = new List<string>();

	/// <summary>
	/// Maps a shape ID to a 1-based picture number; the first mapping seen for an ID is kept.
	/// </summary>
	private readonly Dictionary<int, int> shapeBlips = new Dictionary<int, int>();

	private byte[] documentStream;

	public bool HasBlips => blips.Count > 0;

	public BlipStore(byte[] tableStream, byte[] documentStream, FileInformationBlock fib)
	{
		this.documentStream = documentStream;
		// Any exception during parsing is swallowed, and the entries and mappings gathered before
		// it stay usable.
		try
		{
			Parse(tableStream, fib);
		}
		catch
		{
		}
	}

	public bool TryGetBlip(int index, out byte[] data, out string format)
	{
		data = null;
		format = null;
		// Picture numbers are 1-based: index 1 reads slot 0, and 0 or negative numbers return
		// false.
		int position = index - 1;
		if (position < 0 || position >= blips.Count || blips[position] == null)
		{
			return false;
		}
		data = blips[position];
		format = blipFormats[position];
		return true;
	}

	public bool TryGetShapeBlip(int shapeId, out byte[] data, out string format)
	{
		data = null;
		format = null;
		if (!shapeBlips.TryGetValue(shapeId, out var index))
		{
			return false;
		}
		return TryGetBlip(index, out data, out format);
	}

	private void Parse(byte[] data, FileInformationBlock fib)
	{
		int offset = (int)fib.GetTableOffset(50);
		int length = (int)fib.GetTableLength(50);
		// The section must lie inside data and hold more than a bare 8-byte header.
		if (data == null || length <= 8 || offset < 0 || offset + length > data.Length)
		{
			return;
		}
		int end = offset + length;
		if (FindRecord(data, offset, end, 61441, out var storeStart, out var storeEnd))
		{
			int position = storeStart;
			while (position + 8 <= storeEnd)
			{
				ushort type = LittleEndian.ReadUInt16(data, position + 2);
				uint size = LittleEndian.ReadUInt32(data, position + 4);
				// 8L keeps the sum in long, so a huge size cannot overflow before it is clamped to
				// storeEnd.
				int recordEnd = (int)Math.Min(storeEnd, position + 8L + size);
				if (type == 61447)
				{
					ReadBlipStoreEntry(data, position, recordEnd);
				}
				// A zero size ends the scan, so any entries after it are not read.
				if (size == 0)
				{
					break;
				}
				position = (int)(position + 8L + size);
			}
		}
		ParseDrawings(data, offset, end);
	}

	private void ParseDrawings(byte[] data, int start, int end)
	{
		int position = start;
		// A leading record of type 61440 is skipped whole before drawings are searched for.
		if (position + 8 <= end && LittleEndian.ReadUInt16(data, position + 2) == 61440)
		{
			position = (int)(position + 8L + LittleEndian.ReadUInt32(data, position + 4));
		}
		int count = 0;
		// count caps the walk at 1000 drawings.
		while (position + 8 <= end && count++ < 1000)
		{
			int drawingStart = -1;
			// Allows up to two bytes of slack before each drawing header by testing offsets
			// position through position+2.
			for (int i = position; i <= position + 2 && i + 8 <= end; i++)
			{
				if (LittleEndian.ReadUInt16(data, i + 2) == 61442)
				{
					drawingStart = i;
					break;
				}
			}
			if (drawingStart < 0)
			{
				break;
			}
			int drawingEnd = (int)Math.Min(end, drawingStart + 8L + LittleEndian.ReadUInt32(data, drawingStart + 4));
			ParseShapes(data, drawingStart + 8, drawingEnd);
			position = drawingEnd;
		}
	}

	private void ParseShapes(byte[] data, int start, int end)
	{
		int position = start;
		while (position + 8 <= end)
		{
			int version = data[position] & 0xF;
			ushort type = LittleEndian.ReadUInt16(data, position + 2);
			uint size = LittleEndian.ReadUInt32(data, position + 4);
			int contentStart = position + 8;
			int contentEnd = (int)Math.Min(end, position + 8L + size);
			if (type == 61444)
			{
				ReadShape(data, contentStart, contentEnd, out var shapeId, out var blipIndex);
				// int.MinValue means no ID record was found in the shape.
				if (shapeId != int.MinValue && blipIndex > 0 && !shapeBlips.ContainsKey(shapeId))
				{
					shapeBlips[shapeId] = blipIndex;
				}
			}
			else if (version == 15)
			{
				// A version nibble of 15 marks a container, whose children are scanned
				// recursively.
				ParseShapes(data, contentStart, contentEnd);
			}
			if (size == 0)
			{
				break;
			}
			position = (int)(position + 8L + size);
		}
	}

	private static void ReadShape(byte[] data, int start, int end, out int shapeId, out int blipIndex)
	{
		shapeId = int.MinValue;
		blipIndex = -1;
		int position = start;
		while (position + 8 <= end)
		{
			ushort type = LittleEndian.ReadUInt16(data, position + 2);
			uint size = LittleEndian.ReadUInt32(data, position + 4);
			int contentStart = position + 8;
			int contentEnd = (int)Math.Min(end, position + 8L + size);
			if (type == 61450 && contentStart + 4 <= contentEnd)
			{
				shapeId = LittleEndian.ReadInt32(data, contentStart);
			}
			else if (type == 61451)
			{
				// The upper 12 bits of the header's first word give the number of 6-byte property
				// entries.
				int propertyCount = LittleEndian.ReadUInt16(data, position) >> 4;
				int index = FindBlipIndex(data, contentStart, contentEnd, propertyCount);
				if (index > 0)
				{
					blipIndex = index;
				}
			}
			if (size == 0)
			{
				break;
			}
			position = (int)(position + 8L + size);
		}
	}

	private static int FindBlipIndex(byte[] data, int start, int end, int propertyCount)
	{
		int position = start;
		for (int i = 0; i < propertyCount && position + 6 <= end; i++)
		{
			int propertyId = LittleEndian.ReadUInt16(data, position);
			int value = LittleEndian.ReadInt32(data, position + 2);
			// Example: id 0x0104 is 260 with bit 0x8000 clear, so a value of 3 returns picture
			// number 3.
			if ((propertyId & 0x3FFF) == 260 && (propertyId & 0x8000) == 0 && value > 0)
			{
				return value;
			}
			position += 6;
		}
		return -1;
	}

	private void ReadBlipStoreEntry(byte[] data, int start, int end)
	{
		int position = start + 8;
		if (position + 36 > end)
		{
			// Null placeholders keep later entries at their correct positions.
			blips.Add(null);
			blipFormats.Add(null);
			return;
		}
		// Picture data follows a 36-byte fixed part and a name whose length is byte 33. Example:
		// start 100 gives position 108, and a name length of 0 gives blipStart 144.
		int nameLength = data[position + 33];
		int blipStart = position + 36 + nameLength;
		int delayOffset = LittleEndian.ReadInt32(data, position + 28);
		byte[] blip = null;
		string format = null;
		if (blipStart + 8 <= end && LittleEndian.ReadUInt16(data, blipStart) != 0)
		{
			BlipReader.TryRead(data, blipStart, end, out blip, out format);
		}
		// If nothing was read from the embedded data, the signed value at +28 is tried as an
		// offset into the document stream.
		if (blip == null && documentStream != null && delayOffset > 0 && delayOffset + 8 <= documentStream.Length)
		{
			BlipReader.TryRead(documentStream, delayOffset, documentStream.Length, out blip, out format);
		}
		blips.Add(blip);
		blipFormats.Add(format);
	}

	private static bool FindRecord(byte[] data, int start, int end, int recordType, out int contentStart, out int contentEnd)
	{
		contentStart = 0;
		contentEnd = 0;
		int position = start;
		while (position + 8 <= end)
		{
			int version = data[position] & 0xF;
			ushort type = LittleEndian.ReadUInt16(data, position + 2);
			uint size = LittleEndian.ReadUInt32(data, position + 4);
			int recordStart = position + 8;
			int recordEnd = (int)Math.Min(end, position + 8L + size);
			if (type == recordType)
			{
				contentStart = recordStart;
				contentEnd = recordEnd;
				return true;
			}
			// The search is depth-first, so the first match in that order wins.
			if (version == 15 && FindRecord(data, recordStart, recordEnd, recordType, out contentStart, out contentEnd))
			{
				return true;
			}
			if (size == 0)
			{
				break;
			}
			position = (int)(position + 8L + size);
		}
		return false;
	}
}
