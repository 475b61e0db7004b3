/*
 * Holds the fixed header of a compound file, read from or written as its first sector. The
 * BinaryReader constructor checks the signature and then reads every field in file order.
 * Serialize writes the same fields in the same order into a zeroed, sector-sized buffer, so a
 * loaded header writes back the same 512 bytes. The properties expose sector chain starts and
 * counts for other storage code to fill in before Serialize. MajorVersion keeps the stored sector
 * exponent in step with the version.
 */
using System;
using System.IO;
using Independentsoft.IO.StructuredStorage;

class CompoundFileHeader
{
	private byte[] attributeSignature = new byte[]{0xd0, 0xcf, 0x11, 0xe0, 0xa1, 0xb1, 0x1a, 0xe1};
	private byte[] cLSID = new byte[16];
	private ushort minorVersion = 0x003e;
	private ushort majorVersion = 0x0003; 
	private ushort byteOrder = 0xfffe;
	/// <summary>
	/// Stored as a power-of-two exponent: 9 means 512-byte sectors, and SectorSize maps any other
	/// value to 4096.
	/// </summary>
	private ushort sectorSize = 0x0009;
	/// <summary>
	/// Exponent 6 gives 64 bytes, but MiniSectorSize returns 64 whatever this field holds.
	/// </summary>
	private ushort miniSectorSize = 0x0006;
	private ushort reserved3;
	private uint reserved4;
	private uint reserved5;
	private uint numberOfSectorsForTheSectorAllocationTable;
	private uint startSectorLocationOfDirectoryChainOrCutoffLengthOfAStreamToBeStoredAsAMiniStream;
	private uint transactionSignatureUsedForDebugging;
	/// <summary>
	/// 0x1000 is 4096 bytes. Only Load can replace it, because MiniStreamCutoff has no setter.
	/// </summary>
	private uint miniSectorCutoffSize = 0x00001000;
	private uint startSectorLocationOfMiniSectorAllocationTableChain;
	private uint numberOfSectorsForTheMiniSectorAllocationTable;
	private uint startSectorLocationOfTheMultisectorAllocationTableChain;
	private uint numberOfSectorsForTheMultisectorAllocationTable;
	/// <summary>
	/// Sized 109 so that, after the preceding 76 bytes of fields, the header fills exactly 512
	/// bytes.
	/// </summary>
	private uint[] tableOfSectorNumbersForTheMultisectorAllocationTableChain = new uint[109];

	internal CompoundFileHeader()
	{
	}

	internal CompoundFileHeader(BinaryReader reader)
	{
		Load(reader);
	}

	/// <summary>
	/// Reads exactly 512 bytes in the order Serialize writes them and leaves the reader just past
	/// the header. For 4096-byte sectors, the rest of the first sector is left to the caller.
	/// </summary>
	private void Load(BinaryReader reader)
	{
		byte[] signature = reader.ReadBytes(8);

		for(int i = 0; i < 8; i++)
		{
			// A single byte that differs from the expected signature rejects the input before any
			// other field is read.
			if(signature[i] != attributeSignature[i])
			{
				throw new InvalidFileFormatException("The file format is not valid MPP file format");
			}
		}

		// ReadBytes replaces the default zeroed array, so ClassId then reflects the file's 16
		// bytes.
		cLSID = reader.ReadBytes(16);
		minorVersion = reader.ReadUInt16();
		majorVersion = reader.ReadUInt16();
		byteOrder = reader.ReadUInt16();
		sectorSize = reader.ReadUInt16();
		miniSectorSize = reader.ReadUInt16();
		reserved3 = reader.ReadUInt16();
		reserved4 = reader.ReadUInt32();
		reserved5 = reader.ReadUInt32();
		numberOfSectorsForTheSectorAllocationTable = reader.ReadUInt32();
		startSectorLocationOfDirectoryChainOrCutoffLengthOfAStreamToBeStoredAsAMiniStream = reader.ReadUInt32();
		transactionSignatureUsedForDebugging = reader.ReadUInt32();
		miniSectorCutoffSize = reader.ReadUInt32();
		startSectorLocationOfMiniSectorAllocationTableChain = reader.ReadUInt32();
		numberOfSectorsForTheMiniSectorAllocationTable = reader.ReadUInt32();
		startSectorLocationOfTheMultisectorAllocationTableChain = reader.ReadUInt32();
		numberOfSectorsForTheMultisectorAllocationTable = reader.ReadUInt32();

		for(int i = 0; i < 109; i++)
		{
			tableOfSectorNumbersForTheMultisectorAllocationTableChain[i] = reader.ReadUInt32();
		}
	}

	internal byte[] Serialize()
	{
		// The buffer is 512 or 4096 bytes, depending on sectorSize. The fields fill the first 512
		// bytes and the rest stays zero, which pads a 4096-byte sector.
		byte[] buffer = new byte[SectorSize];

		// A MemoryStream built over a fixed array cannot grow, so a write past SectorSize would
		// throw rather than enlarge the returned buffer.
		using(MemoryStream memoryStream = new MemoryStream(buffer))
		{
			BinaryWriter writer = new BinaryWriter(memoryStream);

			for(int i = 0; i < attributeSignature.Length; i++)
			{
				writer.Write(attributeSignature[i]);
			}

			writer.Write(cLSID);
			writer.Write(minorVersion);
			writer.Write(majorVersion);
			writer.Write(byteOrder);
			writer.Write(sectorSize);
			writer.Write(miniSectorSize);
			writer.Write(reserved3);
			writer.Write(reserved4);
			writer.Write(reserved5);
			writer.Write(numberOfSectorsForTheSectorAllocationTable);
			writer.Write(startSectorLocationOfDirectoryChainOrCutoffLengthOfAStreamToBeStoredAsAMiniStream);
			writer.Write(transactionSignatureUsedForDebugging);
			writer.Write(miniSectorCutoffSize);
			writer.Write(startSectorLocationOfMiniSectorAllocationTableChain);
			writer.Write(numberOfSectorsForTheMiniSectorAllocationTable);
			writer.Write(startSectorLocationOfTheMultisectorAllocationTableChain);
			writer.Write(numberOfSectorsForTheMultisectorAllocationTable);

			// FatSectors must hold at least 109 entries; a shorter array assigned through the
			// setter makes this loop throw.
			for(int i = 0; i < 109; i++)
			{
				writer.Write(tableOfSectorNumbersForTheMultisectorAllocationTableChain[i]);
			}
		}

		return buffer;
	}

	internal ushort MajorVersion
	{
		get{ return majorVersion; }
		// Only 3 and 4 are accepted, and each sets the matching sector exponent, so SectorSize and
		// the buffer size in Serialize follow the version. minorVersion is left unchanged.
		set
		{ 
			if(value == 3)
			{
				majorVersion = value;
				sectorSize = 9;
			}
			else if(value == 4)
			{
				majorVersion = value;
				sectorSize = 12;
			}
			else
			{
				throw new ArgumentException("DLL version should be 3 or 4. Other DLL versions are not supported");
			}
		}
	}

	internal ushort SectorSize
	{
		// Example: after MajorVersion is set to 4, sectorSize is 12 and this returns 4096; after
		// Load it reflects whatever exponent the file held.
		get{ return (sectorSize == 9 ? (ushort)512 : (ushort)4096);}
	}

	internal ushort MiniSectorSize
	{
		get{ return (ushort)64;}
	}

	internal uint FatSectorCount
	{
		get{ return numberOfSectorsForTheSectorAllocationTable;}
		set{ numberOfSectorsForTheSectorAllocationTable = value;}
	}

	internal uint FirstDirectorySector
	{
		get{ return startSectorLocationOfDirectoryChainOrCutoffLengthOfAStreamToBeStoredAsAMiniStream;}
		set{ startSectorLocationOfDirectoryChainOrCutoffLengthOfAStreamToBeStoredAsAMiniStream = value;}
	}

	internal uint TransactionSignature
	{
		get{ return transactionSignatureUsedForDebugging;}
		set{ transactionSignatureUsedForDebugging = value;}
	}

	internal uint MiniStreamCutoff
	{
		get{ return miniSectorCutoffSize;}
	}

	internal uint FirstMiniFatSector
	{
		get{ return startSectorLocationOfMiniSectorAllocationTableChain;}
		set{ startSectorLocationOfMiniSectorAllocationTableChain = value;}
	}	

	internal uint MiniFatSectorCount
	{
		get{ return numberOfSectorsForTheMiniSectorAllocationTable;}
		set{ numberOfSectorsForTheMiniSectorAllocationTable = value;}
	}

	internal uint FirstDifatSector
	{
		get{ return startSectorLocationOfTheMultisectorAllocationTableChain;}
		set{ startSectorLocationOfTheMultisectorAllocationTableChain = value;}
	}

	internal uint DifatSectorCount
	{
		get{ return numberOfSectorsForTheMultisectorAllocationTable;}
		set{ numberOfSectorsForTheMultisectorAllocationTable = value;}
	}

	/// <summary>
	/// Holds the first 109 sector numbers stored in the header. The array is returned and stored by
	/// reference, so edits made through it appear in the next Serialize.
	/// </summary>
	internal uint[] FatSectors
	{
		get{ return tableOfSectorNumbersForTheMultisectorAllocationTableChain;}
		set{ tableOfSectorNumbersForTheMultisectorAllocationTableChain = value;}
	}

	internal byte[] ClassId
	{
		get{ return cLSID;}
		set{ cLSID = value;}
	}
}
