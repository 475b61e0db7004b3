using System;
using System.IO;
using System.Text;

namespace IndependentsoftOffice.Example
{
    /// <summary>
    /// Writes a minimal BIFF8 workbook (one sheet, a shared string in A1 and a number in B1)
    /// inside a compound file, as the input of the .xls import job.
    /// </summary>
    internal static class XlsWriter
    {
        /// <param name="streamName">The importer looks its workbook stream up under a name it keeps
        /// as a hidden string; with the string-table stand-in that name is the placeholder
        /// "s129671".</param>
        internal static byte[] Write(string streamName, string sheetName, string text, double number)
        {
            MemoryStream globals = new MemoryStream();
            Record(globals, 0x0809, Bof(0x0005));
            int boundSheetOffset = (int)globals.Length + 4;
            byte[] boundSheet = new byte[8 + sheetName.Length];
            boundSheet[6] = (byte)sheetName.Length;
            Encoding.ASCII.GetBytes(sheetName).CopyTo(boundSheet, 8);
            Record(globals, 0x0085, boundSheet);

            byte[] sst = new byte[8 + 3 + text.Length];
            BitConverter.GetBytes(1).CopyTo(sst, 0);
            BitConverter.GetBytes(1).CopyTo(sst, 4);
            BitConverter.GetBytes((ushort)text.Length).CopyTo(sst, 8);
            Encoding.ASCII.GetBytes(text).CopyTo(sst, 11);
            Record(globals, 0x00FC, sst);
            Record(globals, 0x000A, new byte[0]);

            int sheetPosition = (int)globals.Length;
            Record(globals, 0x0809, Bof(0x0010));
            byte[] label = new byte[10];
            BitConverter.GetBytes(0).CopyTo(label, 6);
            Record(globals, 0x00FD, label);
            byte[] numberRecord = new byte[14];
            BitConverter.GetBytes((ushort)1).CopyTo(numberRecord, 2);
            BitConverter.GetBytes(number).CopyTo(numberRecord, 6);
            Record(globals, 0x0203, numberRecord);
            Record(globals, 0x000A, new byte[0]);

            byte[] stream = new byte[Math.Max(4096, (int)globals.Length)];
            globals.ToArray().CopyTo(stream, 0);
            BitConverter.GetBytes(sheetPosition).CopyTo(stream, boundSheetOffset);
            return CompoundFile(streamName, stream);
        }

        private static byte[] Bof(ushort type)
        {
            byte[] body = new byte[16];
            BitConverter.GetBytes((ushort)0x0600).CopyTo(body, 0);
            BitConverter.GetBytes(type).CopyTo(body, 2);
            return body;
        }

        private static void Record(Stream stream, ushort sid, byte[] body)
        {
            stream.Write(BitConverter.GetBytes(sid), 0, 2);
            stream.Write(BitConverter.GetBytes((ushort)body.Length), 0, 2);
            stream.Write(body, 0, body.Length);
        }

        /// <summary>
        /// Sector 0 holds the allocation table, sector 1 the directory (root and one stream),
        /// and the stream's data follows from sector 2.
        /// </summary>
        private static byte[] CompoundFile(string name, byte[] data)
        {
            const uint EndOfChain = 0xFFFFFFFE, Free = 0xFFFFFFFF, FatSector = 0xFFFFFFFD, NoStream = 0xFFFFFFFF;
            int dataSectors = (data.Length + 511) / 512;
            byte[] file = new byte[512 * (3 + dataSectors)];

            byte[] signature = { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };
            signature.CopyTo(file, 0);
            Put16(file, 24, 0x003E);
            Put16(file, 26, 0x0003);
            Put16(file, 28, 0xFFFE);
            Put16(file, 30, 9);
            Put16(file, 32, 6);
            Put32(file, 44, 1);
            Put32(file, 48, 1);
            Put32(file, 56, 4096);
            Put32(file, 60, EndOfChain);
            Put32(file, 68, EndOfChain);
            Put32(file, 76, 0);
            for (int i = 1; i < 109; i++)
            {
                Put32(file, 76 + i * 4, Free);
            }

            int fat = 512;
            for (int i = 0; i < 128; i++)
            {
                Put32(file, fat + i * 4, Free);
            }
            Put32(file, fat, FatSector);
            Put32(file, fat + 4, EndOfChain);
            for (int i = 0; i < dataSectors; i++)
            {
                Put32(file, fat + (2 + i) * 4, i == dataSectors - 1 ? EndOfChain : (uint)(3 + i));
            }

            int directory = 1024;
            Entry(file, directory, "Root Entry", 5, 1, EndOfChain, 0);
            Entry(file, directory + 128, name, 2, NoStream, 2, (uint)data.Length);
            for (int i = 2; i < 4; i++)
            {
                Put32(file, directory + i * 128 + 68, NoStream);
                Put32(file, directory + i * 128 + 72, NoStream);
                Put32(file, directory + i * 128 + 76, NoStream);
            }

            data.CopyTo(file, 1536);
            return file;
        }

        private static void Entry(byte[] file, int offset, string name, byte type, uint child, uint start, uint size)
        {
            byte[] nameBytes = Encoding.Unicode.GetBytes(name);
            nameBytes.CopyTo(file, offset);
            Put16(file, offset + 64, (ushort)(nameBytes.Length + 2));
            file[offset + 66] = type;
            file[offset + 67] = 1;
            Put32(file, offset + 68, 0xFFFFFFFF);
            Put32(file, offset + 72, 0xFFFFFFFF);
            Put32(file, offset + 76, child);
            Put32(file, offset + 116, start);
            Put32(file, offset + 120, size);
        }

        private static void Put16(byte[] b, int offset, ushort value)
        {
            BitConverter.GetBytes(value).CopyTo(b, offset);
        }

        private static void Put32(byte[] b, int offset, uint value)
        {
            BitConverter.GetBytes(value).CopyTo(b, offset);
        }
    }
}
