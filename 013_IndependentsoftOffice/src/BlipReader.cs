using System;
using System.IO;
using System.IO.Compression;

/// <summary>
/// Reads one picture record (blip) of a .doc file's drawing data: bitmaps (JPEG, PNG, DIB, TIFF)
/// are stored as they are after a one- or two-part identifier and a tag byte; metafiles (EMF, WMF,
/// PICT) after the identifier and a 34-byte header, usually deflate-compressed.
/// </summary>
internal static class BlipReader
{
    /// <summary>True for the record types that hold a picture.</summary>
    public static bool IsPictureRecord(ushort recordType)
    {
        return GetExtension(recordType) != null;
    }

    public static bool TryRead(byte[] data, int start, int end, out byte[] bytes, out string extension)
    {
        bytes = null;
        extension = null;
        if (data == null || start < 0 || start + 8 > end || end > data.Length)
        {
            return false;
        }
        int instance = LittleEndian.ReadUInt16(data, start) >> 4;
        ushort type = LittleEndian.ReadUInt16(data, start + 2);
        extension = GetExtension(type);
        if (extension == null)
        {
            return false;
        }
        int recordEnd = (int)Math.Min(end, start + 8L + LittleEndian.ReadUInt32(data, start + 4));
        // Instances with the low bit set carry a second 16-byte identifier.
        int position = start + 8 + 16 + (instance & 1) * 16;
        bool metafile = type == 0xF01A || type == 0xF01B || type == 0xF01C;
        if (metafile)
        {
            if (position + 34 > recordEnd)
            {
                return false;
            }
            bool compressed = data[position + 32] == 0;
            position += 34;
            bytes = Copy(data, position, recordEnd);
            if (compressed)
            {
                bytes = Inflate(bytes);
            }
        }
        else
        {
            position += 1;
            if (position >= recordEnd)
            {
                return false;
            }
            bytes = Copy(data, position, recordEnd);
            if (type == 0xF01F)
            {
                bytes = ToBitmapFile(bytes);
            }
        }
        return bytes != null && bytes.Length > 0;
    }

    private static string GetExtension(ushort recordType)
    {
        switch (recordType)
        {
            case 0xF01A:
                return ".emf";
            case 0xF01B:
                return ".wmf";
            case 0xF01C:
                return ".pict";
            case 0xF01D:
            case 0xF02A:
                return ".jpg";
            case 0xF01E:
                return ".png";
            case 0xF01F:
                return ".bmp";
            case 0xF029:
                return ".tif";
        }
        return null;
    }

    private static byte[] Copy(byte[] data, int start, int end)
    {
        byte[] result = new byte[end - start];
        Array.Copy(data, start, result, 0, result.Length);
        return result;
    }

    private static byte[] Inflate(byte[] data)
    {
        // A zlib stream: 2-byte header, deflate data, 4-byte checksum.
        if (data.Length < 2)
        {
            return null;
        }
        using (MemoryStream input = new MemoryStream(data, 2, data.Length - 2))
        using (DeflateStream deflate = new DeflateStream(input, CompressionMode.Decompress))
        using (MemoryStream output = new MemoryStream())
        {
            deflate.CopyTo(output);
            return output.ToArray();
        }
    }

    /// <summary>A device-independent bitmap gets the 14-byte file header of a .bmp file.</summary>
    private static byte[] ToBitmapFile(byte[] dib)
    {
        if (dib.Length < 40)
        {
            return dib;
        }
        int headerSize = LittleEndian.ReadInt32(dib, 0);
        int bitCount = LittleEndian.ReadUInt16(dib, 14);
        int colorsUsed = LittleEndian.ReadInt32(dib, 32);
        int colors = colorsUsed > 0 ? colorsUsed : (bitCount <= 8 ? 1 << bitCount : 0);
        int bitsOffset = 14 + headerSize + colors * 4;
        byte[] file = new byte[14 + dib.Length];
        file[0] = (byte)'B';
        file[1] = (byte)'M';
        BitConverter.GetBytes(file.Length).CopyTo(file, 2);
        BitConverter.GetBytes(bitsOffset).CopyTo(file, 10);
        Array.Copy(dib, 0, file, 14, dib.Length);
        return file;
    }
}
