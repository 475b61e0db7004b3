/*
 * Reads and writes compound-file directory entries and orders them by name. ReadFrom takes one
 * record from a BinaryReader, field by field in on-disk order. It then returns a
 * RootDirectoryEntry, a Stream or a Storage, depending on the type byte. Serialize writes the same
 * fields back, in the same order, into a new buffer, so a record read and then serialized keeps
 * its layout. CompareTo orders entries by name length first and then by character code, and the
 * Name setter limits names to what the fixed name field can hold.
 */
using System;
using System.IO;
using System.Text;

using Independentsoft.IO.StructuredStorage;

namespace Independentsoft.IO.StructuredStorage
{
	/// <summary>
	/// Represents an abstract directory entry in the Compound File.
	/// </summary>
	public abstract class DirectoryEntry : IComparable
	{
		internal string EntryName;
		internal DirectoryEntryType ObjectType;
		/// <summary>
		/// Child and sibling ids are entry indexes; ReadFrom starts them at 0xFFFFFFFF before
		/// overwriting them with the values read.
		/// </summary>
		internal uint ChildId;
		internal uint StateBits;
		internal uint LeftSiblingId;
		internal uint RightSiblingId;
		internal DateTime CreationDate;
		internal DateTime ModificationDate;
		internal uint StartSector;
		internal uint StreamSize;
		internal ushort NameLength;
		internal byte[] ExtraData;
		internal ColorFlag Color = ColorFlag.Black;
		/// <summary>
		/// Starts as 16 zero bytes; ReadFrom replaces it with the 16 bytes read from the record.
		/// </summary>
		internal byte[] ClassIdBytes = new byte[16];
		/// <summary>
		/// ReadFrom does not fill Children or Parent, and Serialize does not write them.
		/// </summary>
		internal DirectoryEntryList Children = new DirectoryEntryList();
		internal DirectoryEntry Parent;

		internal static DirectoryEntry ReadFrom(BinaryReader reader)
		{
			DirectoryEntryType type = DirectoryEntryType.Reserved;
			byte flag = 0;
			ColorFlag color = ColorFlag.Black;
			UInt32 leftSiblingId = 0xFFFFFFFF;
			UInt32 rightSiblingId = 0xFFFFFFFF;
			UInt32 childId = 0xFFFFFFFF;
			byte[] classId = new byte[16];
			UInt32 state = 0;
			UInt32 createdTimeLow = 0;
			long createdTimeHigh = 0;
			DateTime createdTime = new DateTime();
			long createdTimeTemp = 0;
			DateTime lastModifiedTime = new DateTime();

			// The name field is always 64 bytes of UTF-16, and the following count is in bytes,
			// including the terminating null.
			byte[] nameBytes = reader.ReadBytes(64);
			UInt16 nameLength = reader.ReadUInt16();
			string name = null;

			// For "Root Entry" the count is 22, so 20 bytes are decoded into 10 characters; a
			// count of 0 or 1 leaves the name null.
			if (nameLength > 1)
			{
				name = Encoding.Unicode.GetString(nameBytes, 0, nameLength - 2); // minus 2 because it also contains unicode terminating null character
			}

			byte flagTemp = reader.ReadByte();

			// The type byte and the color byte are mapped to enum values by EntryFieldConverter.
			type = EntryFieldConverter.ObjectTypeFromByte(flagTemp);
			flag = reader.ReadByte();
			color = EntryFieldConverter.ColorFromByte(flag);
			leftSiblingId = reader.ReadUInt32();
			rightSiblingId = reader.ReadUInt32();
			childId = reader.ReadUInt32();
			classId = reader.ReadBytes(16);
			state = reader.ReadUInt32();
			createdTimeLow = reader.ReadUInt32();
			// The high word is held in a long so that shifting it left by 32 cannot overflow.
			createdTimeHigh = reader.ReadUInt32();

			// A high word of zero skips conversion, so such timestamps, including all-zero ones,
			// stay at the default DateTime.
			if (createdTimeHigh > 0)
			{
				createdTimeTemp = createdTimeLow + (createdTimeHigh << 32);

				try
				{
					// The value is a count of 100-nanosecond ticks since 1601-01-01, converted to
					// local time; if the tick count is out of range, AddTicks throws and the
					// default DateTime is kept.
					createdTime = new DateTime(1601, 1, 1).AddTicks(createdTimeTemp).ToLocalTime();
				}
				catch (Exception)
				{
				}
			}

			UInt32 lastModifiedTimeLow = reader.ReadUInt32();
			UInt32 lastModifiedTimeHigh = reader.ReadUInt32();

			if (lastModifiedTimeHigh > 0)
			{
				// Here the cast to long is explicit, which gives the same widening as the
				// created-time path.
				long ticks = lastModifiedTimeLow + (((long)lastModifiedTimeHigh) << 32);
				try
				{
					lastModifiedTime = new DateTime(1601, 1, 1).AddTicks(ticks).ToLocalTime();
				}
				catch (Exception)
				{
				}
			}

			UInt32 startSector = reader.ReadUInt32();
			// Only a 32-bit size is read; in all, ReadFrom consumes 124 bytes per call.
			UInt32 sizeLowTemp = reader.ReadUInt32();

			// Each branch copies the same fields, and only the concrete class and ObjectType
			// differ between them.
			if (type == DirectoryEntryType.RootStorage)
			{
				RootDirectoryEntry rootDirectoryEntry = new RootDirectoryEntry();
				rootDirectoryEntry.StreamSize = sizeLowTemp;
				rootDirectoryEntry.StartSector = startSector;
				rootDirectoryEntry.ModificationDate = lastModifiedTime;
				rootDirectoryEntry.RightSiblingId = rightSiblingId;
				rootDirectoryEntry.ObjectType = DirectoryEntryType.RootStorage;
				rootDirectoryEntry.EntryName = name;
				rootDirectoryEntry.Color = color;
				rootDirectoryEntry.ChildId = childId;
				rootDirectoryEntry.StateBits = state;
				rootDirectoryEntry.CreationDate = createdTime;
				rootDirectoryEntry.ClassIdBytes = classId;
				rootDirectoryEntry.LeftSiblingId = leftSiblingId;
				return rootDirectoryEntry;
			}
			else if (type == DirectoryEntryType.Stream)
			{
				Stream stream = new Stream();
				stream.Color = color;
				stream.StreamSize = sizeLowTemp;
				stream.ChildId = childId;
				stream.RightSiblingId = rightSiblingId;
				stream.StateBits = state;
				stream.ClassIdBytes = classId;
				stream.LeftSiblingId = leftSiblingId;
				stream.StartSector = startSector;
				stream.ModificationDate = lastModifiedTime;
				stream.CreationDate = createdTime;
				stream.ObjectType = DirectoryEntryType.Stream;
				stream.EntryName = name;
				return stream;
			}
			else if (type == DirectoryEntryType.Storage)
			{
				Storage storage = new Storage();
				storage.ObjectType = DirectoryEntryType.Storage;
				storage.EntryName = name;
				storage.Color = color;
				storage.ChildId = childId;
				storage.RightSiblingId = rightSiblingId;
				storage.StateBits = state;
				storage.ClassIdBytes = classId;
				storage.LeftSiblingId = leftSiblingId;
				storage.StartSector = startSector;
				storage.ModificationDate = lastModifiedTime;
				storage.CreationDate = createdTime;
				storage.StreamSize = sizeLowTemp;
				return storage;
			}
			else
			{
				// Any type byte that is not root, stream or storage yields a Storage tagged
				// Reserved.
				Storage storage = new Storage();
				storage.ObjectType = DirectoryEntryType.Reserved;
				storage.EntryName = name;
				storage.Color = color;
				storage.ChildId = childId;
				storage.RightSiblingId = rightSiblingId;
				storage.StateBits = state;
				storage.ClassIdBytes = classId;
				storage.LeftSiblingId = leftSiblingId;
				storage.StartSector = startSector;
				storage.ModificationDate = lastModifiedTime;
				storage.CreationDate = createdTime;
				storage.StreamSize = sizeLowTemp;
				return storage;
			}			
		}
		
		internal byte[] Serialize()
		{
			// The MemoryStream wraps this fixed buffer, so writes land in it directly; 124 bytes
			// are written and the last four stay zero.
			byte[] buffer = new byte[128];
			byte[] nameBytes;
			int min;

			using (MemoryStream stream = new MemoryStream(buffer))
			{
				BinaryWriter writer = new BinaryWriter(stream, Encoding.Unicode);

				byte[] nameBuffer = new byte[64];
				// The Name setter caps names at 31 characters, which is at most 62 bytes, so the
				// zeroed 64-byte buffer keeps at least one null character after the name.
				nameBytes = Encoding.Unicode.GetBytes(EntryName);

				for (min = 0; min < nameBytes.Length; min++)
				{
					nameBuffer[min] = nameBytes[min];
				}

				writer.Write(nameBuffer);
				// For "Data" this writes (4 + 1) * 2 = 10, matching what ReadFrom expects.
				writer.Write((UInt16)((EntryName.Length + 1) * 2)); // include terminating null character
				writer.Write((byte)EntryFieldConverter.ObjectTypeToByte(ObjectType));
				writer.Write((byte)EntryFieldConverter.ColorToByte(Color));
				writer.Write(LeftSiblingId);
				writer.Write(RightSiblingId);
				writer.Write(ChildId);
				byte[] classIdBuffer = new byte[16];
				Array.Copy(ClassIdBytes, classIdBuffer, Math.Min(ClassIdBytes.Length, 16));
				writer.Write(classIdBuffer);
				writer.Write(StateBits);
				DateTime date = new DateTime(1601, 1, 1);


				TimeSpan span;
				long timestampTemp = 0;
				byte[] timestampBytes;
				uint timestampLow;
				uint timestampHigh;
				

				// A date equal to DateTime.MinValue is written as zero. That is also what ReadFrom
				// produces for a zero or unreadable timestamp, so such values round-trip.
				if (CreationDate.CompareTo(DateTime.MinValue) > 0)
				{
					// The date is converted to UTC and measured from the 1601 epoch, giving ticks
					// that are then split into low and high 32-bit words.
					span = CreationDate.ToUniversalTime().Subtract(date);
					timestampTemp = span.Ticks;

					unchecked
					{

						// BitConverter uses the machine byte order, so bytes 0–3 are the low word
						// only on little-endian hosts.
						timestampBytes = BitConverter.GetBytes(timestampTemp);
						timestampLow = BitConverter.ToUInt32(timestampBytes, 0);
						timestampHigh = BitConverter.ToUInt32(timestampBytes, 4);
						writer.Write(timestampLow);
						writer.Write(timestampHigh);
					}
				}
				else
				{
					unchecked
					{
						writer.Write((UInt32)0);
						writer.Write((UInt32)0);
					}
				}

				if (ModificationDate.CompareTo(DateTime.MinValue) > 0)
				{
					span = ModificationDate.ToUniversalTime().Subtract(date);
					timestampTemp = span.Ticks;

					unchecked
					{

						timestampBytes = BitConverter.GetBytes(timestampTemp);
						timestampLow = BitConverter.ToUInt32(timestampBytes, 0);
						timestampHigh = BitConverter.ToUInt32(timestampBytes, 4);
						writer.Write(timestampLow);
						writer.Write(timestampHigh);
					}
				}
				else
				{
					unchecked
					{
						writer.Write((UInt32)0);
						writer.Write((UInt32)0);
					}
				}

				// Only the low 32 bits of the size are stored, matching the single size word that
				// ReadFrom reads.
				writer.Write(StartSector);
				writer.Write(StreamSize);
			}

			return buffer;
		}

		#region IComparable Members

		/// <summary>
		/// Compare semantics are based on algorithm used for red-black trees to keep binary tree balanced.
		/// </summary>
		public int CompareTo(object obj)
		{
			// Any argument that is not a DirectoryEntry, including null, throws an
			// ArgumentException.
			DirectoryEntry directoryEntry = obj as DirectoryEntry;

			if (directoryEntry != null)
			{
				DirectoryEntry entry = (DirectoryEntry)obj;

				// A shorter name sorts first: if the other entry's name is shorter, this entry
				// compares greater.
				if (entry.Name.Length < EntryName.Length)
				{
					return 1;
				}
				else if (entry.Name.Length == EntryName.Length)
				{
					// For names of equal length, UTF-16 code values are compared one position at a
					// time, which makes the order case-sensitive: "B" (66) sorts before "a" (97).
					for (int i = 0; i < EntryName.Length; i++)
					{
						int charValue = entry.Name[i];
						int charValue2 = EntryName[i];

						if (charValue < charValue2)
						{
							return 1;
						}
						else if (charValue > charValue2)
						{
							return -1;
						}
					}

					// Identical names return 1, not 0.
					return 1;
				}
				else
				{
					return -1;
				}
			}
			else
			{
				throw new ArgumentException("Invalid comparison type");
			}
		}

		#endregion

		/// <summary>
		/// Gets or sets a unique name of this entry.
		/// </summary>
		public string Name
		{
			get
			{
				return EntryName;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value", "Entry name cannot be null");
				}

				// With the terminating null character, 31 UTF-16 characters fill exactly the
				// 64-byte name field that Serialize writes.
				if (value.Length > 31)
				{
					throw new ArgumentException("Entry name exceeds maximum allowed length of 31 characters", "value");
				}

				this.EntryName = value;
			}
		}

		/// <summary>
		/// Returns time this directory entry was created.
		/// </summary>
		public DateTime CreatedTime
		{
			get
			{
				return CreationDate;
			}
		}

		/// <summary>
		/// Returns time this directory entry was last modified.
		/// </summary>
		public DateTime LastModifiedTime
		{
			get
			{
				return ModificationDate;
			}
		}

		/// <summary>
		/// Returns size of this directory entry in bytes.
		/// </summary>
		public long Size
		{
			get
			{
				// The stored size is an unsigned 32-bit value that is widened to long here.
				return StreamSize;
			}
		}

		/// <summary>
		/// Gets or sets class id of this directory entry. A one- to sixteen-byte CLSID (Class ID) if this entry represents a compound file.
		/// </summary>
		public byte[] ClassId
		{
			get
			{
				return ClassIdBytes;
			}
			set
			{
				// The array is stored as given; Serialize pads or truncates it to the 16-byte
				// field, so the fields after it keep their place.
				this.ClassIdBytes = value;
			}
		}
	}
}
