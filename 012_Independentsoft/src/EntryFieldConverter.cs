using System;

/// <summary>
/// A helper class to handle entry type and color values.
/// </summary>
internal class EntryFieldConverter
{
	/// <summary>
	/// Converts a ColorFlag value to it's byte value.
	/// </summary>
	/// <param name="colorType">ColorFlag value to convert.</param>
	/// <returns>Byte value that represents a ColorFlag value.</returns>
	internal static byte ColorToByte(ColorFlag colorType)
	{
		// On disk, red is 0 and black is 1.
		if (colorType == ColorFlag.Red)
		{
			return (byte)0;
		}
		else
		{
			return (byte)1;
		}
	}

	/// <summary>
	/// Converts a byte value that represents a ColorFlag value to it's ColorFlag value.
	/// </summary>
	/// <param name="bytes">Byte value that represents a ColorFlag value.</param>
	/// <returns>ColorFlag value.</returns>
	internal static ColorFlag ColorFromByte(byte bytes)
	{
		// Any byte other than 0 reads as black, so unknown color values do not fail the read.
		if (bytes == (byte)0)
		{
			return ColorFlag.Red;
		}
		else
		{
			return ColorFlag.Black;
		}
	}

	/// <summary>
	/// Converts a DirectoryEntryType value to it's byte value.
	/// </summary>
	/// <param name="entryType">A DirectoryEntryType value to convert.</param>
	/// <returns>Byte value that represents a DirectoryEntryType value.</returns>
	internal static byte ObjectTypeToByte(DirectoryEntryType entryType)
	{
		// The type byte codes are: 0 reserved, 1 storage, 2 stream, 3 lock bytes, 4 property, 5
		// root.
		if (entryType == DirectoryEntryType.RootStorage)
		{
			return (byte)5;
		}
		else if (entryType == DirectoryEntryType.Property)
		{
			return (byte)4;
		}
		else if (entryType == DirectoryEntryType.LockBytes)
		{
			return (byte)3;
		}
		else if (entryType == DirectoryEntryType.Stream)
		{
			return (byte)2;
		}
		else if (entryType == DirectoryEntryType.Storage)
		{
			return (byte)1;
		}
		else
		{
			return (byte)0;
		}
	}

	/// <summary>
	/// Converts a byte value that represents a DirectoryEntryType value to it's DirectoryEntryType value.
	/// </summary>
	/// <param name="bytes">Byte value that represents a DirectoryEntryType value.</param>
	/// <returns>DirectoryEntryType value.</returns>
	internal static DirectoryEntryType ObjectTypeFromByte(byte bytes)
	{
		// Any byte above 5 reads as Reserved rather than raising an error.
		if (bytes == (byte)5)
		{
			return DirectoryEntryType.RootStorage;
		}
		else if (bytes == (byte)4)
		{
			return DirectoryEntryType.Property;
		}
		else if (bytes == (byte)3)
		{
			return DirectoryEntryType.LockBytes;
		}
		else if (bytes == (byte)2)
		{
			return DirectoryEntryType.Stream;
		}
		else if (bytes == (byte)1)
		{
			return DirectoryEntryType.Storage;
		}
		else
		{
			return DirectoryEntryType.Reserved;
		}
	}
}
