/*
 * Holds the fixed header of a structured storage file and moves it between bytes and fields. Load
 * reads the fields from a BinaryReader, checking an 8-byte signature first, and GetBytes writes
 * the same fields back in the same order into a zero-filled buffer of Size bytes; the two orders
 * must stay identical. The VersionNumber setter keeps versionNumber and sectorShift paired, and
 * Size derives the header and sector length from sectorShift. Sector counts and locations are
 * plain properties that callers set before calling GetBytes.
 */
using System;
using System.IO;

namespace Independentsoft.IO.StructuredStorage
{
    class Header
    {
        /// <summary>
        /// Load compares the first 8 bytes read against this array byte by byte and throws
        /// InvalidFileFormatException on the first mismatch.
        /// </summary>
        private byte[] baseSignature = { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };
        /// <summary>
        /// Defaults to 16 zero bytes; Load replaces it with the 16 bytes read, and GetBytes writes
        /// whatever array is held here as is.
        /// </summary>
        private byte[] uniqueIdentifier = new byte[] { 0x0, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0 };

        private ushort revisionNumber = 0x003E;
        private ushort versionNumber = 0x0003;        // = 0x0003 for 512 byte sectors, = 0x0004 for 4096 byte sectors
        private ushort endianIdentifier = 0xFFFE;
        /// <summary>
        /// Size reads only this field: 9 gives 512, and any other value gives 4096.
        /// </summary>
        private ushort sectorShift = 0x0009;          // = 0x0009 for 512 byte sectors, = 0x000C for 4096 byte sectors
        /// <summary>
        /// 2^6 = 64, which matches the constant MiniSectorSize, although that property never reads
        /// this field.
        /// </summary>
        private ushort miniSectorShift = 0x0006;
        private ushort reserved1;
        private uint reserved2;
        private uint totalNumberOfDirectorySectors;
        private uint totalNumberOfFatSectors;
        private uint firstDirectorySectorLocation;
        private uint transactionSignatureNumber;
        private uint miniStreamCutoffSize = 0x00001000;          // usually 0x00001000
        private uint firstMiniFatSectorLocation;
        private uint totalNumberOfMiniFatSectors;
        private uint firstDifatSectorLocation;
        private uint totalNumberOfDifatSectors;

        /// <summary>
        /// Fixed fields take 76 bytes (8 + 16 + 6×2 + 10×4), and these 109 four-byte entries add
        /// 436, so the header fills exactly 512 bytes.
        /// </summary>
        private uint[] difat = new uint[109];

        /// <summary>
        /// Leaves the field defaults: version 3, 512-byte sectors, zero counts and locations, and a
        /// zero identifier.
        /// </summary>
        internal Header()
        {
        }

        /// <summary>
        /// Reads from the reader's current position; on return the reader sits 512 bytes further
        /// on.
        /// </summary>
        internal Header(BinaryReader reader)
        {
            Load(reader);
        }

        private void Load(BinaryReader reader)
        {
            // If fewer than 8 bytes remain, ReadBytes returns a shorter array and the indexing
            // below throws IndexOutOfRangeException, not InvalidFileFormatException.
            byte[] signature = reader.ReadBytes(8);
            for (int i = 0; i < 8; i++)
            {
                if (signature[i] != baseSignature[i])
                {
                    throw new InvalidFileFormatException("Invalid file format.");
                }
            }

            uniqueIdentifier = reader.ReadBytes(16);

            // Values are stored exactly as read, with no check of version, endian marker or shift,
            // so Size later follows whatever sectorShift the file holds.
            revisionNumber = reader.ReadUInt16();
            versionNumber = reader.ReadUInt16();
            endianIdentifier = reader.ReadUInt16();
            sectorShift = reader.ReadUInt16();
            miniSectorShift = reader.ReadUInt16();
            reserved1 = reader.ReadUInt16();
            reserved2 = reader.ReadUInt32();
            totalNumberOfDirectorySectors = reader.ReadUInt32();
            totalNumberOfFatSectors = reader.ReadUInt32();
            firstDirectorySectorLocation = reader.ReadUInt32();
            transactionSignatureNumber = reader.ReadUInt32();
            miniStreamCutoffSize = reader.ReadUInt32();
            firstMiniFatSectorLocation = reader.ReadUInt32();
            totalNumberOfMiniFatSectors = reader.ReadUInt32();
            firstDifatSectorLocation = reader.ReadUInt32();
            totalNumberOfDifatSectors = reader.ReadUInt32();

            for (int i = 0; i < 109; i++)
            {
                difat[i] = reader.ReadUInt32();
            }
        }

        /// <summary>
        /// Returns a new array of Size bytes; with sectorShift 9 the fields fill all 512 bytes, and
        /// with a 4096-byte Size everything after byte 512 stays zero. The MemoryStream writes
        /// straight into buffer and cannot grow beyond it.
        /// </summary>
        internal byte[] GetBytes()
        {
            byte[] buffer = new byte[(int)Size];
            MemoryStream stream = new MemoryStream(buffer);

            try
            {
                // BinaryWriter writes integers little-endian, which is the same byte order
                // BinaryReader uses in Load, so the output can be read back by Load.
                BinaryWriter writer = new BinaryWriter(stream);

                writer.Write(baseSignature);
                writer.Write(uniqueIdentifier);
                writer.Write(revisionNumber);
                writer.Write(versionNumber);
                writer.Write(endianIdentifier);
                writer.Write(sectorShift);
                writer.Write(miniSectorShift);
                writer.Write(reserved1);
                writer.Write(reserved2);
                writer.Write(totalNumberOfDirectorySectors);
                writer.Write(totalNumberOfFatSectors);
                writer.Write(firstDirectorySectorLocation);
                writer.Write(transactionSignatureNumber);
                writer.Write(miniStreamCutoffSize);
                writer.Write(firstMiniFatSectorLocation);
                writer.Write(totalNumberOfMiniFatSectors);
                writer.Write(firstDifatSectorLocation);
                writer.Write(totalNumberOfDifatSectors);

                for (int i = 0; i < 109; i++)
                {
                    writer.Write(difat[i]);
                }

                // The array stays usable after the finally block disposes the MemoryStream,
                // because the stream only wrapped it.
                return buffer;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Dispose();
                }
            }
        }

        /// <summary>
        /// Accepts only 3 or 4. A value of 3 sets sectorShift to 9 (512 bytes), and 4 sets it to 12
        /// (4096 bytes). Any other value throws ArgumentException and changes neither field.
        /// </summary>
        internal ushort VersionNumber
        {
            get
            {
                return versionNumber;
            }
            set
            {
                if (value == 0x0003)
                {
                    versionNumber = value;
                    sectorShift = 0x0009;
                }
                else if (value == 0x0004)
                {
                    versionNumber = value;
                    sectorShift = 0x000C;
                }
                else
                {
                    throw new System.ArgumentException("Invalid argument.");
                }
            }
        }

        /// <summary>
        /// Derived as 2^sectorShift only for the two expected shifts: 9 gives 512, while 12, or any
        /// other value read by Load, gives 4096.
        /// </summary>
        internal ushort Size
        {
            get
            {
                if (sectorShift == 0x0009)
                {
                    return 512;
                }
                else
                {
                    return 4096;
                }
            }
        }

        /// <summary>
        /// Constant 64, independent of miniSectorShift.
        /// </summary>
        internal ushort MiniSectorSize
        {
            get
            {
                return 64;
            }
        }

        internal uint TotalNumberOfDirectorySectors
        {
            get { return totalNumberOfDirectorySectors; }
            set { totalNumberOfDirectorySectors = value; }
        }

        internal uint TotalNumberOfFatSectors
        {
            get { return totalNumberOfFatSectors; }
            set { totalNumberOfFatSectors = value; }
        }

        internal uint FirstDirectorySectorLocation
        {
            get { return firstDirectorySectorLocation; }
            set { firstDirectorySectorLocation = value; }
        }

        /// <summary>
        /// Read-only; only Load changes it, and otherwise it stays 0x1000 = 4096.
        /// </summary>
        internal uint MiniStreamCutoffSize
        {
            get
            {
                return miniStreamCutoffSize;
            }
        }

        internal uint FirstMiniFatSectorLocation
        {
            get { return firstMiniFatSectorLocation; }
            set { firstMiniFatSectorLocation = value; }
        }

        internal uint TotalNumberOfMiniFatSectors
        {
            get { return totalNumberOfMiniFatSectors; }
            set { totalNumberOfMiniFatSectors = value; }
        }

        internal uint FirstDifatSectorLocation
        {
            get { return firstDifatSectorLocation; }
            set { firstDifatSectorLocation = value; }
        }

        internal uint TotalNumberOfDifatSectors
        {
            get { return totalNumberOfDifatSectors; }
            set { totalNumberOfDifatSectors = value; }
        }

        /// <summary>
        /// GetBytes reads indexes 0 to 108, so an array assigned here needs at least 109 entries,
        /// or GetBytes throws IndexOutOfRangeException.
        /// </summary>
        internal uint[] Difat
        {
            get { return difat; }
            set { difat = value; }
        }

        internal byte[] UniqueIdentifier
        {
            get
            {
                return uniqueIdentifier;
            }
            set
            {
                uniqueIdentifier = value;
            }
        }
    }
}
