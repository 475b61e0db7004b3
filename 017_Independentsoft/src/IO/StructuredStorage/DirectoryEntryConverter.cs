/*
 * Translates directory entry types and red-black colors to and from the single-byte codes of a
 * compound file directory record. DirectoryEntry uses these methods when it reads and writes
 * entries.
 */
namespace Independentsoft.IO.StructuredStorage
{
	internal class DirectoryEntryConverter
	{
		public DirectoryEntryConverter()
		{
		}

		/// <summary>
		/// Red maps to 0 and Black to 1, and any other enum value falls through to 1.
		/// </summary>
		internal static byte GetColorByteValue(ObjectColor type)
		{
			ObjectColor currentItem = type;
			switch (currentItem)
			{
				case ObjectColor.Red: return 0;
				case ObjectColor.Black: return 1;
			}

			return 1;
		}

		/// <summary>
		/// Only 0 decodes as Red; every other byte, including ones outside the defined codes,
		/// decodes as Black.
		/// </summary>
		internal static ObjectColor GetColorFromByteValue(byte type)
		{
			if (type == 0)
			{
				return ObjectColor.Red;
			}
			else
			{
				return ObjectColor.Black;
			}
				
		}

		internal static byte GetByteValue(DirectoryEntryType type)
		{
			DirectoryEntryType currentItem = type;
			switch (currentItem)
			{
				case DirectoryEntryType.RootDirectoryEntry: return 5;
				case DirectoryEntryType.PropertyStorage: return 4;
				case DirectoryEntryType.LockBytes: return 3;
				case DirectoryEntryType.Stream: return 2;
				case DirectoryEntryType.Storage: return 1;
			}

			return 0;
		}

		/// <summary>
		/// Bytes 1 to 5 reverse GetByteValue; 0 and anything above 5 give Invalid.
		/// </summary>
		internal static DirectoryEntryType GetFromByteValue(byte type)
		{
			if (type == 5)
			{
				return DirectoryEntryType.RootDirectoryEntry;
			}

			if (type == 4)
			{
				return DirectoryEntryType.PropertyStorage;
			}

			if (type == 3)
			{ 
				return DirectoryEntryType.LockBytes;
			}

			if (type == 2)
			{
				return DirectoryEntryType.Stream;
			}

			if (type == 1)
			{
				return DirectoryEntryType.Storage;
			}

			return DirectoryEntryType.Invalid;
				
		}
	}
}
