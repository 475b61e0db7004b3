/*
 * Reads and writes the fixed 128-byte directory records of a structured storage file. Parse
 * consumes one record from a BinaryReader and returns a RootDirectoryEntry, Stream or Storage
 * depending on the type byte. GetBuffer serializes the same fields back into a new 128-byte array
 * in the same order Parse reads them. The sibling and child ids link entries by index into a tree,
 * and CompareTo orders entries by name. DirectoryEntryCollection.Sort relies on that order through
 * ArrayList.Sort.
 */
using System;
using System.IO;
using System.Text;

namespace Independentsoft.IO.StructuredStorage
{	
	public abstract class DirectoryEntry : IComparable
	{
		internal string name;
		internal ObjectType objectType;
		/// <summary>
		/// New entries start Black; Parse overwrites this with the color byte read from the record.
		/// </summary>
		internal ObjectColor color = ObjectColor.Black;

		/// <summary>
		/// These hold indexes of other directory entries rather than references, and are written
		/// back unchanged by GetBuffer.
		/// </summary>
		internal uint leftSiblingId;
		internal uint rightSiblingId;
		internal uint childId;

		internal byte[] classId = new byte[16]; // 16 bytes
		internal uint userFlags;
		
		internal DirectoryEntryList children = new DirectoryEntryList();
		
		internal DateTime createdTime;
		internal DateTime lastModifiedTime;
		
		internal uint sectionStartId;
		internal uint size;

		internal ushort nameLength;
		internal byte[] data;
		internal DirectoryEntry parent;
				
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("Value","Name can not be null.");
				}
				
				// With 31 UTF-16 characters, the name takes 62 bytes, and the 2-byte terminator
				// fills the 64-byte name field that GetBuffer writes.
				if(value.Length > 31)
				{
					throw new ArgumentException("Value","Name is too long.");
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
			// GetBuffer writes this array as-is, so any length other than 16 shifts every later
			// field of the 128-byte record.
			set
			{
				classId = value;
			}
		}	
		
		internal static DirectoryEntry Parse(BinaryReader reader)
		{			
			// These are the 64 bytes of the name field, not the class id, which is read further
			// down.
			byte[] classIdBuffer = reader.ReadBytes(64);
			
			// The length is in bytes and counts the 2-byte terminator.
			int nameLength = reader.ReadUInt16();
			string name = null;

			// A length of 0 or 1 leaves the name null; a length of 22 decodes the first 20 bytes
			// as 10 characters.
			if(nameLength > 1)
			{
				name = Encoding.Unicode.GetString(classIdBuffer,0,nameLength - 2);
			}
						
			byte objectTypeFlag = reader.ReadByte();
			ObjectType objectType = HelperFunctions.GetObjectTypeFromByte(objectTypeFlag);

			byte colorFlag = reader.ReadByte();
			ObjectColor color = HelperFunctions.GetColorFromByte(colorFlag);
			
			uint leftSiblingId = reader.ReadUInt32();
			uint rightSiblingId = reader.ReadUInt32();
			uint childId = reader.ReadUInt32();
			
			byte[] idBuffer = reader.ReadBytes(16);
			
			uint state = reader.ReadUInt32();

			// The stored timestamp counts 100-nanosecond intervals since 1601-01-01, the same unit
			// as DateTime ticks, so AddTicks rebuilds it. A zero high word, or a value that
			// overflows DateTime and throws, leaves the default DateTime.MinValue.
			uint createdLow = reader.ReadUInt32();
			uint createdHigh = reader.ReadUInt32();
			
			DateTime cdt = new DateTime();

			if(createdHigh > 0)
			{
				long ct = ((long)createdLow) + (((long)createdHigh)<<32);

				try
				{
					cdt = new DateTime(1601,1,1).AddTicks(ct).ToLocalTime();
				}
				catch(Exception)
				{
				}
			}
			
			long ft = 0;
			
			uint low = reader.ReadUInt32();
			uint high = reader.ReadUInt32();
			
			DateTime ldt = new DateTime();
			
			if(high>0)
			{		
				ft = ((long)low) + (((long)high)<<32);
				
				try
				{
					ldt = new DateTime(1601,1,1).AddTicks(ft).ToLocalTime();
				}
				catch(Exception)
				{	
				}			
			}
			
	
			// After this read, Parse has consumed 124 of the record's 128 bytes.
			uint startIdOfSection = reader.ReadUInt32();
			uint sizeHigh = reader.ReadUInt32();
			
			// Type codes other than root, stream and storage, including Property and LockBytes,
			// fall to the default branch. That branch builds a Storage marked Empty.
			switch(objectType)
			{				
				case ObjectType.RootDirectory:
				
					RootDirectoryEntry rootDirectoryEntry = new RootDirectoryEntry();
				
					rootDirectoryEntry.createdTime = cdt;
					rootDirectoryEntry.childId = childId;
					rootDirectoryEntry.color = color;
					rootDirectoryEntry.classId = idBuffer;
					rootDirectoryEntry.lastModifiedTime = ldt;
					rootDirectoryEntry.userFlags = state;
					rootDirectoryEntry.name = name;
					rootDirectoryEntry.leftSiblingId = leftSiblingId;
					rootDirectoryEntry.sectionStartId = startIdOfSection;
					rootDirectoryEntry.size = sizeHigh;
					rootDirectoryEntry.objectType = ObjectType.RootDirectory;
					rootDirectoryEntry.rightSiblingId = rightSiblingId;
					
					return rootDirectoryEntry;	
					
				case ObjectType.Stream:
				
					Stream stream = new Stream();

					stream.createdTime = cdt;
					stream.userFlags = state;
					stream.size = sizeHigh;
					stream.objectType = ObjectType.Stream;
					stream.classId = idBuffer;
					stream.sectionStartId = startIdOfSection;
					stream.leftSiblingId = leftSiblingId;
					stream.rightSiblingId = rightSiblingId;
					stream.childId = childId;
					stream.color = color;
					stream.name = name;
					stream.lastModifiedTime = ldt;
					
					return stream;
					
				case ObjectType.Storage:

					Storage storage = new Storage();
					storage.objectType = ObjectType.Storage;
					storage.name = name;
					storage.color = color;
					storage.leftSiblingId = leftSiblingId;
					storage.rightSiblingId = rightSiblingId;
					storage.childId = childId;
					storage.classId = idBuffer;
					storage.userFlags = state;
					storage.createdTime = cdt;
					storage.lastModifiedTime = ldt;
					storage.sectionStartId = startIdOfSection;
					storage.size = sizeHigh;

					return storage;
					
				default:
				
					Storage defaultObject = new Storage();
					defaultObject.objectType = ObjectType.Empty;
					
					defaultObject.name = name;
					defaultObject.color = color;
					defaultObject.leftSiblingId = leftSiblingId;
					defaultObject.rightSiblingId = rightSiblingId;
					defaultObject.childId = childId;
					defaultObject.classId = idBuffer;
					defaultObject.userFlags = state;

					defaultObject.createdTime = cdt;
					defaultObject.lastModifiedTime = ldt;
					defaultObject.sectionStartId = startIdOfSection;
					defaultObject.size = sizeHigh;
					return defaultObject;
			}
		}
		
		internal byte[] GetBuffer()
		{
			// The writes below fill 124 bytes, so the last 4 bytes of the record stay zero.
			byte[] buffer = new byte[128];

			MemoryStream mStream = new MemoryStream(buffer);
			
			try
			{				
				BinaryWriter writer = new BinaryWriter(mStream,Encoding.Unicode);
				byte[] namesBuffer = new byte[64];
				
				byte[] nameBuffer = Encoding.Unicode.GetBytes(name);
				
				for(int i = 0; i < nameBuffer.Length; i++)
				{
					namesBuffer[i] = nameBuffer[i];
				}
				
				writer.Write(namesBuffer);
	
				// Example: a 10-character name is written as (10 + 1) * 2 = 22, which counts the
				// terminator as Parse expects.
				writer.Write((ushort)((name.Length + 1) * 2));

				byte typeFlag = HelperFunctions.GetObjectTypeByte(objectType);
				writer.Write(typeFlag);

				byte colorFlag = HelperFunctions.GetColorByte(color);
				writer.Write(colorFlag);

				writer.Write(leftSiblingId);
				writer.Write(rightSiblingId);
				writer.Write(childId);
				writer.Write(classId);
				writer.Write(userFlags);

				// MinValue, which Parse leaves for missing timestamps, is written as zero, so
				// Parse reads it back as MinValue again.
				if(createdTime.CompareTo(DateTime.MinValue) > 0)
				{
					DateTime ct = new DateTime(1601,1,1);

					// Converting to UTC reverses the ToLocalTime applied in Parse.
					DateTime universalCreatedTime = createdTime.ToUniversalTime();

					TimeSpan d = universalCreatedTime.Subtract(ct);
										
					ulong ticks = (ulong)d.Ticks;
					
					byte[] t = BitConverter.GetBytes(ticks);
					
					// The 64-bit tick count is split into its two 32-bit halves in BitConverter's
					// byte order, and the half at offset 0 is written first.
					uint hh = BitConverter.ToUInt32(t,0);
					uint ll = BitConverter.ToUInt32(t,4);

					writer.Write(hh);
					writer.Write(ll);
				}
				else
				{
					writer.Write((uint)0);
					writer.Write((uint)0);
				}
				
				if(lastModifiedTime.CompareTo(DateTime.MinValue) > 0)
				{
					DateTime mt = new DateTime(1601,1,1);

					DateTime universalModifiedTime = lastModifiedTime.ToUniversalTime();
					
					TimeSpan t = universalModifiedTime.Subtract(mt);

					ulong ticks = (ulong)t.Ticks;
					
					byte[] b = BitConverter.GetBytes(ticks);
					
					uint hh = BitConverter.ToUInt32(b,0);
					uint ll = BitConverter.ToUInt32(b,4);

					writer.Write(hh);
					writer.Write(ll);
				}
				else
				{
					writer.Write((uint)0);
					writer.Write((uint)0);
				}
				
				// The size is written as 4 bytes, matching the single 32-bit size Parse reads.
				writer.Write(sectionStartId);
				writer.Write(size);

			}
			finally
			{
				if(mStream!= null)
				{
					mStream.Dispose();
				}
			}
			return buffer;
		}		
	
		#region IComparable Members

		/// <summary>
		/// Entries are ordered by name length first, and equal lengths are then compared by UTF-16
		/// code unit values. For example, "B" sorts before "AA" because it is shorter, and "AB"
		/// sorts before "AC".
		/// </summary>
		public int CompareTo(object obj)
		{
			
			DirectoryEntry that = obj as DirectoryEntry;
			
			if(that == null)
			{
				throw new ArgumentException("obj is not the same type as this instance.");
			}
				
			if(this.Name.Length > that.Name.Length)
			{
				return 1;
			}
		
			if(this.Name.Length == that.Name.Length)	
			{	
				for(int i = 0; i < this.Name.Length; i++)
				{
					int d1 = this.Name[i];
					int d2 = that.Name[i];

					if(d1 < d2)
					{
						return -1;
					}
					
					if(d1 > d2)
					{
						return 1;
					}
				}
				
				return 1;
			}
			
			return -1;
		}

		#endregion
	}
}
