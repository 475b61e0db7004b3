using System;
using System.IO;
using Independentsoft.IO.StructuredStorage;

/// <summary>
/// Represents a compound file header.
/// </summary>
internal class CompoundFileHeader
{		
	#region Member Variables

	/// <summary>
	/// The eight signature bytes every compound file starts with. ReadHeader rejects input whose
	/// first eight bytes differ, and ToBytes writes them first.
	/// </summary>
	private byte[] headerStructure = new byte[]{0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1};
	
	private byte[] classId = new byte[16];

	/// <summary>
	/// Together with majorVersion 3 and sectorShift 9, the defaults describe a version 3 file with
	/// 512-byte sectors.
	/// </summary>
	private UInt16 minorVersion = 0x3E;

	private UInt16 majorVersion = 0x03;
	
	//has the value 0xFFFE, which is an indication that the stream is encoded in little-endian byte order (that is,
	//the least significant byte is stored first)
	private UInt16  byteOrder = 0xFFFE; 
	
	/// <summary>
	/// Base-2 log of the sector size: 9 gives 2^9 = 512 bytes and 12 gives 4096. Only the
	/// MajorVersion setter changes it after construction.
	/// </summary>
	private UInt16 sectorShift = 0x09;

	//The ShortSectorShift field is the base-2 logarithm of the number of bytes in a short-sector. 
	//The power of two MUST be 6. The only documented base-2 exponent value for the short-sector is 6, 
	//resulting in a 64-byte short-sector size.
	private UInt16 miniSectorShift = 0x6;

	//This field is reserved and unused. It MUST be set to all zeroes by all implementations.
	private UInt32 reserved;
	
	/// <summary>
	/// 109 entries of 4 bytes each are 436 bytes. Added to the 76 bytes of fixed fields, they fill
	/// exactly 512 bytes.
	/// </summary>
	private UInt32[] reservedUlong = new UInt32[109];

	//This field is unused.
	private UInt16 reservedUshort;
	
	/// <summary>
	/// Cutoff in bytes. ReadHeader replaces it with the value from the file, and it is exposed
	/// read-only as MiniStreamCutoff.
	/// </summary>
	private UInt32 miniSectorCutoff = 4096;

	private UInt32 totalSectorCountDirectoryChain;
	private UInt32 totalSectorCountFat;
	private UInt32 firstDirectorySectorId;
	private UInt32 transactionSignature;
	private UInt32 firstMiniFatSectorId;
	private UInt32 totalSectorCountMiniFat;
	private UInt32 firstSectorIdDoubleIndirectFat;
	private UInt32 totalSectorCountDoubleIndirectFat;

	#endregion

	#region Constructors

	//Initializes a new instance of the CompoundFileHeader class
	internal CompoundFileHeader()
	{

	}

	//Initializes a new instance of the CompoundFileHeader class
    internal CompoundFileHeader(BinaryReader reader)
    {
        ReadHeader(reader);
    }

	#endregion

	#region Methods

	//Reads header data from a stream.
	private void ReadHeader(BinaryReader reader)
	{
		// ReadBytes returns fewer bytes at end of stream. The length test in the loop turns a
		// short input into a format exception instead of an index error.
		byte[] temp = reader.ReadBytes(8);

		for (int i = 0; i < 8; i++)
		{
            if (i >= temp.Length || temp[i] != headerStructure[i])
            {
                throw new InvalidFileFormatException(StringTable.aap(35690));
            }
		}

		// The field order here must match ToBytes exactly, because the header has a fixed layout.
		// BinaryReader reads each value little-endian.
		classId = reader.ReadBytes(16);
		minorVersion = reader.ReadUInt16();
		majorVersion = reader.ReadUInt16();
		byteOrder = reader.ReadUInt16();
		sectorShift = reader.ReadUInt16();
		miniSectorShift = reader.ReadUInt16();
		reservedUshort = reader.ReadUInt16();
		reserved = reader.ReadUInt32();
		totalSectorCountDirectoryChain = reader.ReadUInt32();
		totalSectorCountFat = reader.ReadUInt32();
		firstDirectorySectorId = reader.ReadUInt32();
		transactionSignature = reader.ReadUInt32();
		miniSectorCutoff = reader.ReadUInt32();
		firstMiniFatSectorId = reader.ReadUInt32();
		totalSectorCountMiniFat = reader.ReadUInt32();
		firstSectorIdDoubleIndirectFat = reader.ReadUInt32();
		totalSectorCountDoubleIndirectFat = reader.ReadUInt32();

        for (int i = 0; i < 109; i++)
        {
            reservedUlong[i] = reader.ReadUInt32();
        }
	}


	//Gets the value of the header.
    internal byte[] ToBytes()
    {
        // The buffer is one whole sector. For 4096-byte sectors, the 512 bytes written are
        // followed by zeros. A MemoryStream over a fixed array cannot grow, and 512 bytes fit
        // either size.
        byte[] buffer = new byte[SectorSize];

        using (MemoryStream memoryStream = new MemoryStream(buffer))
        {
            using (BinaryWriter writer = new BinaryWriter(memoryStream))
            {
                writer.Write(headerStructure);
                writer.Write(classId);
                writer.Write(minorVersion);
                writer.Write(majorVersion);
                writer.Write(byteOrder);
                writer.Write(sectorShift);
                writer.Write(miniSectorShift);
                writer.Write(reservedUshort);
                writer.Write(reserved);
                writer.Write(totalSectorCountDirectoryChain);
                writer.Write(totalSectorCountFat);
                writer.Write(firstDirectorySectorId);
                writer.Write(transactionSignature);
                writer.Write(miniSectorCutoff);
                writer.Write(firstMiniFatSectorId);
                writer.Write(totalSectorCountMiniFat);
                writer.Write(firstSectorIdDoubleIndirectFat);
                writer.Write(totalSectorCountDoubleIndirectFat);

                for (int i = 0; i < 109; i++)
                {
                    writer.Write(reservedUlong[i]);
                }
            }
        }

        return buffer;
    }

	#endregion

	#region Properties

    //Gets os sets the major version field.
    internal UInt16 MajorVersion
    {
        get
        {
            return majorVersion;
        }

        set
        {
            // Only 3 and 4 are accepted. The sector shift changes together with the version, so
            // SectorSize stays consistent with it.
            if (value == 3)
            {
                majorVersion = value;
                sectorShift = 9;
            }
            else if (value == 4)
            {
                majorVersion = value;
                sectorShift = 12;
            }
            else
            {
                throw new ArgumentException(StringTable.aap(35711));
            }
        }
    }

    //Gets the sector size.
    internal UInt16 SectorSize
    {
        get
        {
            // Any shift other than 9 is reported as 4096 bytes, including values read from a file.
            if (sectorShift == 9)
            {
                return 0x200;
            }
            else
            {
                return 0x1000;
            }
        }
    }

    //Gets the mini sector size.
    internal UInt16 MiniSectorSize
    {
        get
        {
            // This is always 64, whatever miniSectorShift holds.
            return 64;
        }
    }

	internal UInt32 TransactionSignature
	{
		get
		{
			return transactionSignature;
		}

		set
		{
			transactionSignature = value;
		}
	}

	internal UInt32 NumberOfDifatSectors
	{
		get
		{
			return totalSectorCountDoubleIndirectFat;
		}

		set
		{
			totalSectorCountDoubleIndirectFat = value;
		}
	}

	internal UInt32 FirstFatSector
	{
		get
		{
			return totalSectorCountDoubleIndirectFat;
		}

		set
		{
			totalSectorCountDoubleIndirectFat = value;
		}
	}

	internal UInt32 MiniStreamCutoff
	{
		get
		{
			return miniSectorCutoff;
		}
	}

	internal UInt32 NumberOfFatSectors
	{
		get
		{
			return totalSectorCountFat;
		}

		set
		{
			totalSectorCountFat = value;
		}
	}

	internal UInt32 FirstDirectorySector
	{
		get
		{
			return firstDirectorySectorId;
		}

		set
		{
			firstDirectorySectorId = value;
		}
	}

	internal UInt32 FirstDifatSector
	{
		get
		{
			return firstSectorIdDoubleIndirectFat;
		}

		set
		{
			firstSectorIdDoubleIndirectFat = value;
		}
	}

	internal UInt32 NumberOfMiniFatSectors
	{
		get
		{
			return totalSectorCountMiniFat;
		}

		set
		{
			totalSectorCountMiniFat = value;
		}
	}

	/// <summary>
	/// Returns the array itself, not a copy. ToBytes reads 109 entries, so setting a shorter array
	/// makes a later write throw.
	/// </summary>
	internal UInt32[] DifatSectors
	{
		get
		{
			return reservedUlong;
		}

		set
		{
			reservedUlong = value;
		}
	}

	internal byte[] ClassId
	{
		get
		{
			return classId;
		}

		set
		{
			classId = value;
		}
	}

	#endregion
}
