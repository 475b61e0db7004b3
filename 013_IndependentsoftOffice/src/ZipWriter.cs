using System;
using System.IO;
using System.IO.Compression;

/// <summary>
/// Writes a zip package part by part: PutNextPart starts a part, Write adds its bytes and Finish finishes the
/// package. Once finished it reads, seeks and reports length through the stream it wrote to.
/// </summary>
internal class ZipWriter : Stream
{
    private Stream baseStream;
    private ZipArchive archive;
    private Stream current;
    private CompressionLevel level = CompressionLevel.Optimal;

    internal ZipWriter(Stream stream)
    {
        baseStream = stream;
        archive = new ZipArchive(stream, ZipArchiveMode.Create, true);
    }

    /// <summary>
    /// 0 stores the parts uncompressed; any other level deflates them.
    /// </summary>
    internal void SetLevel(int compressionLevel)
    {
        level = compressionLevel == 0 ? CompressionLevel.NoCompression : CompressionLevel.Optimal;
    }

    internal void PutNextPart(ZipPart part)
    {
        CloseCurrent();
        ZipArchiveEntry entry = archive.CreateEntry(part.Name, level);
        entry.LastWriteTime = part.Time;
        current = entry.Open();
    }

    internal void Finish()
    {
        CloseCurrent();

        if (archive != null)
        {
            archive.Dispose();
            archive = null;
        }

        baseStream.Flush();
    }

    private void CloseCurrent()
    {
        if (current != null)
        {
            current.Dispose();
            current = null;
        }
    }

    public override void Write(byte[] buffer, int offset, int count)
    {
        if (current == null)
        {
            throw new InvalidOperationException("No part is open.");
        }

        current.Write(buffer, offset, count);
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
        return baseStream.Read(buffer, offset, count);
    }

    public override long Seek(long offset, SeekOrigin origin)
    {
        return baseStream.Seek(offset, origin);
    }

    public override void SetLength(long value)
    {
        baseStream.SetLength(value);
    }

    public override void Flush()
    {
        if (current != null)
        {
            current.Flush();
        }
    }

    public override bool CanRead
    {
        get { return archive == null && baseStream.CanRead; }
    }

    public override bool CanSeek
    {
        get { return archive == null && baseStream.CanSeek; }
    }

    public override bool CanWrite
    {
        get { return archive != null; }
    }

    public override long Length
    {
        get { return baseStream.Length; }
    }

    public override long Position
    {
        get { return baseStream.Position; }
        set { baseStream.Position = value; }
    }
}
