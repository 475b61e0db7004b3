using System;
using System.IO;
using System.IO.Compression;

/// <summary>
/// Reads the parts of a zip package one after the other: GetNextPart() moves to the next part and Read
/// returns its bytes until 0 marks its end.
/// </summary>
internal class ZipReader
{
    private ZipArchive archive;
    private int index = -1;
    private Stream current;

    internal ZipReader(Stream stream)
    {
        if (!stream.CanSeek)
        {
            MemoryStream copy = new MemoryStream();
            stream.CopyTo(copy);
            copy.Position = 0;
            stream = copy;
        }

        archive = new ZipArchive(stream, ZipArchiveMode.Read, true);
    }

    internal ZipPart GetNextPart()
    {
        if (current != null)
        {
            current.Dispose();
            current = null;
        }

        index++;

        if (index >= archive.Entries.Count)
        {
            return null;
        }

        ZipArchiveEntry entry = archive.Entries[index];
        current = entry.Open();

        ZipPart part = new ZipPart(entry.FullName);
        part.Time = entry.LastWriteTime.DateTime;
        part.Size = entry.Length;
        return part;
    }

    internal int Read(byte[] buffer, int offset, int count)
    {
        if (current == null)
        {
            return 0;
        }

        return current.Read(buffer, offset, count);
    }
}
