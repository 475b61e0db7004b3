/// <summary>
/// Maps stored byte codes to enums and back. ReadOption.Disabled maps to 0 and every other option
/// to 1, while any nonzero byte reads as Enabled. ItemKind uses codes 1 to 5 both ways.
/// </summary>
internal class ValueConverter
{
	internal static byte ToggleToByte(ReadOption b)
	{
		if(b == ReadOption.Disabled)
		{
			return 0;
		}
		else
		{
			return 1;
		}
	}

	internal static ReadOption ByteToToggle(byte b)
	{
		if(b == 0)
		{
			return ReadOption.Disabled;
		}
		else
		{
			return ReadOption.Enabled;
		}
	}

	internal static byte EntryTypeToByte (ItemKind b)
	{
		switch (b)
		{
			case (ItemKind.RootStorage) : return 5;
			case (ItemKind.Property) : return 4;
			case (ItemKind.LockBytes) : return 3;
			case (ItemKind.Stream) : return 2;
			case (ItemKind.Storage) : return 1;
			// Kinds without a listed code are written as 0.
			default : return 0;
		}
	}

	internal static ItemKind ByteToEntryType (byte b)
	{
		switch (b)
		{
			case 5 : return (ItemKind.RootStorage);
			case 4 : return (ItemKind.Property);
			case 3 : return (ItemKind.LockBytes);
			case 2 : return (ItemKind.Stream);
			case 1 : return (ItemKind.Storage);
			// Bytes 0 and above 5 read back as Empty.
			default : return (ItemKind.Empty);
		}
	}
}
