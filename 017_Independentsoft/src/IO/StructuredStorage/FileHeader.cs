/*
 * Holds the fixed header of a compound file and converts it to and from bytes. The parameterless
 * constructor keeps the field initializer defaults. The reader constructor checks the eight-byte
 * signature, throwing InvalidFileFormatException on a mismatch, then reads every later field in
 * declaration order. GetBytes writes the same fields in the same order into a buffer one sector
 * long, so Read and GetBytes must change together. MajorVersion keeps the sector exponent in step
 * with the version, and SectorSize derives the sector length from that exponent.
 */
using System;
using System.IO;

namespace Independentsoft.IO.StructuredStorage
{
	internal class FileHeader
	{
		/// <summary>
		/// Read compares the first eight input bytes against these, and GetBytes writes them first.
		/// </summary>
		private byte[] identifier = new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };
		private byte[] classId = new byte[16];
		private ushort minorVersion = 0x3E;
		private ushort majorVersion = 0x3;
		private ushort byteOrder = 0xFFFE;
		private ushort sectorExp = 0x9;
		private ushort miniSectorExp = 0x6;
		private ushort reserved1;
		private uint reserved2;
		private uint totalDirSectors;
		private uint totalSatSectors;
		private uint firstDirSector;
		private uint transactionSignature;
		private uint miniSectorCutoffSize = 0x1000;
		private uint firstSSatSector;
		private uint totalSSatSectors;
		private uint firstMSatSector;
		private uint totalMSatSectors;
		/// <summary>
		/// GetBytes writes exactly 109 entries from this array, so any array assigned later needs
		/// at least that many.
		/// </summary>
		private uint[] mSatSectorList = new uint[109];
		
		// Create default values
		internal FileHeader()
		{
		}
		
		// Read from file
		internal FileHeader(System.IO.BinaryReader reader)
		{
			Read(reader);
		}
		
		private void Read(System.IO.BinaryReader reader)
		{
			byte[] buffer = reader.ReadBytes(8);
			for (int i = 0; i < 8; i++)
			{
				if (buffer[i] != identifier[i])
				{
					throw new InvalidFileFormatException("Bad file format.");
				}
			}
			
			classId = reader.ReadBytes(16);
			
			minorVersion = reader.ReadUInt16();
			majorVersion = reader.ReadUInt16();
			byteOrder = reader.ReadUInt16();
			sectorExp = reader.ReadUInt16();
			miniSectorExp = reader.ReadUInt16();
			reserved1 = reader.ReadUInt16();
			reserved2 = reader.ReadUInt32();
			totalDirSectors = reader.ReadUInt32();
			totalSatSectors = reader.ReadUInt32();
			firstDirSector = reader.ReadUInt32();
			transactionSignature = reader.ReadUInt32();
			miniSectorCutoffSize = reader.ReadUInt32();
			firstSSatSector = reader.ReadUInt32();
			totalSSatSectors = reader.ReadUInt32();
			firstMSatSector = reader.ReadUInt32();
			totalMSatSectors = reader.ReadUInt32();
			
			// Fills the existing 109-entry array in place; after these reads the reader has
			// consumed 8 + 16 + 12 + 40 + 436 = 512 header bytes.
			for (int i = 0; i < 109; i++)
			{
				mSatSectorList[i] = reader.ReadUInt32();
			}
		}
	    
	    internal byte[] GetBytes() 
	    {
	    	// The fields total 8 + 16 + 6×2 + 10×4 + 109×4 = 512 bytes, so a 512-byte sector is
	    	// filled exactly and a 4096-byte sector keeps its last 3584 bytes as zero.
	    	byte[] bytes = new byte[SectorSize];
	    	
			using (MemoryStream memoryStream = new MemoryStream(bytes))
		    {
				System.IO.BinaryWriter writer = new System.IO.BinaryWriter(memoryStream);
				
				writer.Write(identifier);
				writer.Write(classId);
				writer.Write(minorVersion);
				writer.Write(majorVersion);
				writer.Write(byteOrder);
				writer.Write(sectorExp);
				writer.Write(miniSectorExp);
				writer.Write(reserved1);
				writer.Write(reserved2);
				writer.Write(totalDirSectors);
				writer.Write(totalSatSectors);
				writer.Write(firstDirSector);
				writer.Write(transactionSignature);
				writer.Write(miniSectorCutoffSize);
				writer.Write(firstSSatSector);
				writer.Write(totalSSatSectors);
				writer.Write(firstMSatSector);
				writer.Write(totalMSatSectors);
				
				for (int i = 0; i < 109; i++)
				{
					writer.Write(mSatSectorList[i]);
				}
			}
			return bytes;
		}
		
		internal ushort MajorVersion
		{
			get
			{
				return majorVersion;
			}
			set
			{
				// Version 3 pairs with exponent 9 and version 4 with exponent 12; any other value
				// throws and leaves both fields unchanged. Read assigns the fields directly and
				// bypasses this pairing.
				if(value == 3)
				{
					sectorExp = 9;
					majorVersion = value;
					return;
				}
				else if(value == 4)
				{
					majorVersion = value;
					sectorExp = 12;
					return;
				}
				throw new ArgumentException("The value must be 3 or 4.");
			}
		}

	    internal ushort SectorSize
		{
			get
			{
				// Only exponent 9 yields 512; any other exponent, including 12 for version 4,
				// yields 4096.
				if(sectorExp == 9)
				{
					return 512;
				}
				return 4096;
			}
		}

		internal ushort MiniSectorSize
		{
			get
			{
				// Fixed at 64 no matter which mini sector exponent was read.
				return 64;
			}
		}

		internal uint TotalDirSectors
		{
			get
			{
				return totalDirSectors;
			}
			set
			{
				totalDirSectors = value;
			}
		}

		internal uint TotalSatSectors
		{
			get
			{
				return totalSatSectors;
			}
			set
			{
				totalSatSectors = value;
			}
		}

		internal uint FirstDirSector
		{
			get
			{
				return firstDirSector;
			}
			set
			{
				firstDirSector = value;
			}
		}

		internal uint MiniSectorCutoffSize
		{
			get
			{
				// There is no setter, so the value is the 0x1000 (4096) default unless Read
				// replaced it.
				return miniSectorCutoffSize;
			}
		}

		internal uint FirstSSatSector
		{
			get
			{
				return firstSSatSector;
			}
			set
			{
				firstSSatSector = value;
			}
		}

		internal uint TotalSSatSectors
		{
			get
			{
				return totalSSatSectors;
			}
			set
			{
				totalSSatSectors = value;
			}
		}

		internal uint FirstMSatSector
		{
			get
			{
				return firstMSatSector;
			}
			set
			{
				firstMSatSector = value;
			}
		}
		
		internal uint TotalMSatSectors
		{
			get
			{
				return totalMSatSectors;
			}
			set
			{
				totalMSatSectors = value;
			}
		}
		
		internal uint[] MSatSectorList
		{
			get
			{
				return mSatSectorList;
			}
			set
			{
				mSatSectorList = value;
			}
		}

		internal byte[] ClassId
		{
			get
			{
				return classId;
			}
			// GetBytes writes the whole array, so it must stay 16 bytes long or every later field
			// shifts.
			set
			{
				classId = value;
			}
		}
	}
}
