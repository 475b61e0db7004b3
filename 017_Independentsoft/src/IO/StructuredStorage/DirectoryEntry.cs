/*
 * Reads and writes the fixed-layout directory entries of a structured storage file and orders them
 * by name. Load consumes one entry from a BinaryReader and builds a RootDirectoryEntry, Stream or
 * Storage from the type byte. The entry holds a UTF-16 name, type, color, sibling and child links,
 * class id, flags, two timestamps, start sector and size. ToByteArray writes the same fields back
 * in the same order into a 128-byte record. CompareTo orders entries by name length first and then
 * by character code, which is the order DirectoryEntryCollection.Sort uses.
 */
using System;
using System.IO;
using System.Text;

namespace Independentsoft.IO.StructuredStorage
{
	/// <summary>
	/// Holds one entry's raw on-disk fields; the subclasses returned by Load differ only in which
	/// type they are created for.
	/// </summary>
	public abstract class DirectoryEntry : IComparable
	{
		internal string name ;
		internal DirectoryEntryType type = DirectoryEntryType.Invalid;
		internal ObjectColor color = ObjectColor.Black;
		internal byte[] buffer;
		internal uint leftSibling;
		internal uint rightSibling; 
		internal uint child;
		internal byte[] classId = new byte[16];
		internal uint dwUserFlags;
		internal DateTime createdTime;
		internal DateTime lastModifiedTime;
		internal uint startSector;
		internal uint size;
		internal ushort reserved;
		/// <summary>
		/// In-memory tree links; Load fills neither, so a caller must link loaded entries itself.
		/// </summary>
		internal DirectoryEntryList children = new DirectoryEntryList();
		internal DirectoryEntry parent;

		protected DirectoryEntry()
		{
		}

		/// <summary>
		/// Reads 124 bytes in a fixed order; the reader must be positioned at the start of an
		/// entry.
		/// </summary>
		internal static DirectoryEntry Load(BinaryReader reader)
		{
			string name = null;
			byte[] nameArray = reader.ReadBytes(64);
			ushort nameLength = reader.ReadUInt16();

			// The stored length counts bytes including the two-byte terminator, so 10 decodes 8
			// bytes (four characters); a length of 0 or 1 leaves name null.
			if (nameLength > 1)
			{
				name = Encoding.Unicode.GetString(nameArray, 0, nameLength - 2);
			}

			DirectoryEntryType type = DirectoryEntryType.Invalid;
			ObjectColor color = ObjectColor.Black;
			uint leftSibling = 0xFFFFFFFF;
			uint rightSibling = 0xFFFFFFFF;
			uint child = 0xFFFFFFFF;
			byte[] classId = new byte[16];
			uint dwUserFlags;
			DateTime createdTime = DateTime.MinValue;
			DateTime lastModifiedTime = DateTime.MinValue;
	
			byte dirType = reader.ReadByte();
			type = DirectoryEntryConverter.GetFromByteValue(dirType);

			byte directoryColor = reader.ReadByte();
			color = DirectoryEntryConverter.GetColorFromByteValue(directoryColor);
			
			leftSibling = reader.ReadUInt32();
			rightSibling = reader.ReadUInt32();
			child = reader.ReadUInt32();
			
			// Taken as read, so a short stream can yield fewer than 16 bytes here.
			classId = reader.ReadBytes(16);	        

			dwUserFlags = reader.ReadUInt32();

			uint id1 = reader.ReadUInt32();
			// Read into a long so the 32-bit shift below works; shifting a uint by 32 would shift
			// by zero. For example, id1 = 0 and id2 = 1 give 4294967296 ticks.
			long id2 = reader.ReadUInt32();

			// A zero high word leaves the time at MinValue, which matches ToByteArray writing
			// zeros for MinValue.
			if (id2 > 0)
			{
				long value = id1 + (id2 << 32);
				// DateTime ticks are 100 ns, the same unit as the stored count from 1601-01-01;
				// ToLocalTime treats this unspecified-kind result as UTC.
				DateTime d = new DateTime(1601, 1, 1);

				// Values beyond DateTime's range throw here, and the catch leaves the time at
				// MinValue.
				try
				{
					createdTime = d.AddTicks(value).ToLocalTime();

				}
				catch (Exception)
				{
				}		
			}

			id1 = reader.ReadUInt32();
			id2 = reader.ReadUInt32();

			if (id2 > 0)
			{
				long value = id1 + (id2 << 32);
				DateTime d = new DateTime(1601, 1, 1);

				try
				{
					lastModifiedTime = d.AddTicks(value).ToLocalTime();
				}
				catch (Exception)
				{
				}		
			}

			uint startSector = reader.ReadUInt32(); 
			uint size = reader.ReadUInt32();

			// The type byte alone picks the subclass; the fields copied are identical in every
			// branch.
			if (type == DirectoryEntryType.RootDirectoryEntry)
			{
				RootDirectoryEntry directoryEntry = new RootDirectoryEntry();
				directoryEntry.type = DirectoryEntryType.RootDirectoryEntry;
				directoryEntry.name = name;
				directoryEntry.color = color;
				directoryEntry.leftSibling = leftSibling;
				directoryEntry.rightSibling = rightSibling;
				directoryEntry.child = child;
				directoryEntry.classId = classId;
				directoryEntry.dwUserFlags = dwUserFlags;			
				directoryEntry.createdTime = createdTime;
				directoryEntry.lastModifiedTime = lastModifiedTime;
				directoryEntry.startSector = startSector;
				directoryEntry.size = size;

				return directoryEntry;
			}
			else if (type == DirectoryEntryType.Stream)
			{
				Stream streamEntry = new Stream();
				streamEntry.type = DirectoryEntryType.Stream;
				streamEntry.name = name;
				streamEntry.color = color;
				streamEntry.leftSibling = leftSibling;
				streamEntry.rightSibling = rightSibling;
				streamEntry.child = child;
				streamEntry.classId = classId;
				streamEntry.dwUserFlags = dwUserFlags;			
				streamEntry.createdTime = createdTime;
				streamEntry.lastModifiedTime = lastModifiedTime;
				streamEntry.startSector = startSector;
				streamEntry.size = size;

				return streamEntry;
			}
			else if (type == DirectoryEntryType.Storage)
			{	
				Storage storage = new Storage();
				storage.type = DirectoryEntryType.Storage;
				storage.name = name;
				storage.color = color;
				storage.leftSibling = leftSibling;
				storage.rightSibling = rightSibling;
				storage.child = child;
				storage.classId = classId;
				storage.dwUserFlags = dwUserFlags;
				storage.createdTime = createdTime;
				storage.lastModifiedTime = lastModifiedTime;
				storage.startSector = startSector;
				storage.size = size;

				return storage;
			}
			else
			{
				// Any unrecognized type still yields an object, a Storage whose type stays
				// Invalid.
				Storage invalidEntry = new Storage();
				invalidEntry.type = DirectoryEntryType.Invalid;
				invalidEntry.name = name;
				invalidEntry.color = color;
				invalidEntry.leftSibling = leftSibling;
				invalidEntry.rightSibling = rightSibling;
				invalidEntry.child = child;
				invalidEntry.classId = classId;
				invalidEntry.dwUserFlags = dwUserFlags;			
				invalidEntry.createdTime = createdTime;
				invalidEntry.lastModifiedTime = lastModifiedTime;
				invalidEntry.startSector = startSector;
				invalidEntry.size = size;

				return invalidEntry;
			}
		}
		
		/// <summary>
		/// Writes 124 bytes; the last 4 of the 128-byte buffer stay zero.
		/// </summary>
		internal byte[] ToByteArray()
		{
			byte[] buffer = new byte[128];
			MemoryStream memoryStream = new MemoryStream(buffer);

			using (BinaryWriter writer = new BinaryWriter(memoryStream,Encoding.Unicode))
			{
				byte[] currentBuffer = new byte[64];
				// The copy only fits names of up to 32 characters; the Name setter caps names at
				// 31, which leaves room for the terminator.
				byte[] nameBuffer = Encoding.Unicode.GetBytes(name);

				for (int i = 0; i < nameBuffer.Length; i++)
				{
					currentBuffer[i] = nameBuffer[i];
				}

				writer.Write(currentBuffer);

				// The length counts the terminator: a 10-character name writes 22.
				writer.Write((ushort)((name.Length + 1) * 2));
			
				byte index = 0;
				index = DirectoryEntryConverter.GetByteValue(type);

				writer.Write(index);
				index = 0;

				index = DirectoryEntryConverter.GetColorByteValue(color);

				writer.Write(index);

				writer.Write(leftSibling);
				writer.Write(rightSibling);
				writer.Write(child);


				byte[] fileTimeArray;
				TimeSpan timeInterval;
				DateTime epoch;
				
				//Write Class Identifier, padded or cut to its 16-byte field
				byte[] classIdBuffer = new byte[16];
				Array.Copy(classId, classIdBuffer, Math.Min(classId.Length, 16));
				writer.Write(classIdBuffer);
				
				//Write User flags
				writer.Write(dwUserFlags);
				
				// MinValue is written as two zero words, which Load reads back as MinValue.
				if (createdTime.CompareTo(DateTime.MinValue) > 0)
				{
					epoch = new DateTime(1601,1,1); 
					// ToUniversalTime undoes Load's ToLocalTime before the ticks are counted from
					// the 1601 epoch.
					timeInterval = createdTime.ToUniversalTime().Subtract(epoch);
					long intervalNumber = timeInterval.Ticks;
					
					fileTimeArray = BitConverter.GetBytes(intervalNumber);
					
					// Splits the 64-bit count into two words in machine byte order; on
					// little-endian hardware i1 is the low word, as Load expects.
					uint i1 = BitConverter.ToUInt32(fileTimeArray, 0);
					uint i2 = BitConverter.ToUInt32(fileTimeArray, 4);
					
					writer.Write(i1);
					writer.Write(i2);
				}
				else
				{
					writer.Write(0u);
					writer.Write(0u);
				}

				if (lastModifiedTime.CompareTo(DateTime.MinValue) > 0)
				{
					epoch = new DateTime(1601,1,1); 
					timeInterval = lastModifiedTime.ToUniversalTime().Subtract(epoch);
					long intervalNumber = timeInterval.Ticks;
					
					fileTimeArray = BitConverter.GetBytes(intervalNumber);
					
					uint i1 = BitConverter.ToUInt32(fileTimeArray, 0);				
					uint i2 = BitConverter.ToUInt32(fileTimeArray, 4);
					
					writer.Write(i1);
					writer.Write(i2);
				}
				else
				{
					writer.Write(0u);
					writer.Write(0u);
				}


				//Write start sector
				writer.Write(startSector);
				
				//Write Stream size
				writer.Write(size);
				
			}

			return buffer;
		}

		public string Name
		{
			get
			{		
				return name;
			}
			// Limits apply only through this setter; Load assigns the field directly.
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("name", "name cannot be null");
				}
				else if (value.Length > 31)
				{
					throw new ArgumentException("name", "name length must be less than 31 characters");
				}

				name = value;
			}
		}

		public DateTime CreatedTime
		{
			get
			{		
				return createdTime;
			}
		}

		public DateTime LastModifiedTime
		{
			get
			{		
				return lastModifiedTime;
			}
		}
		
		/// <summary>
		/// Widens the stored 32-bit size; it can never exceed uint.MaxValue.
		/// </summary>
		public long Size
		{
			get
			{		
				return size;
			}
		}
		
		public byte[] ClassId
		{
			get
			{		
				return classId;
			}
			// Accepts any length; ToByteArray pads or cuts it to 16 bytes.
			set
			{
				classId = value;
			}
		}
					
		/// <summary>
		/// Shorter names sort first, then names of equal length compare by UTF-16 code unit.
		/// Example: for "ab" compared with "b", the other name is shorter, so this returns 1 and
		/// "b" comes first.
		/// </summary>
		public int CompareTo(object obj)
		{        
			DirectoryEntry right = obj as DirectoryEntry;

            // A null argument also lands here, because the as-cast yields null.
            if (right == null)
            {
                throw new ArgumentException("obj is not the same type as this instance.");
            }

			// Despite its name, left is the argument, so each result is from this instance's point
			// of view.
			DirectoryEntry left = (DirectoryEntry)obj;

			if (left.Name.Length < name.Length)
			{
				return 1;
			}

			if (left.Name.Length != name.Length)
			{
				return -1;
			}

			for (int i = 0; i < name.Length; i++)
			{
				int leftChar = left.Name[i];
				int rightChar = name[i];

				if (leftChar < rightChar)
				{
					return 1;
				}

				if (leftChar > rightChar)
				{
					return -1;
				}
			}

			// Identical names also return 1, so no two entries ever compare as equal.
			return 1;
		}
	}
}
