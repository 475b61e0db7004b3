using System;
using System.IO;

/// <summary>
/// A stream that hands out at most 7 bytes per Read, as a network stream may. Shared by the Office, Word and
/// Exchange tests (linked into the other two projects).
/// </summary>
internal sealed class TrickleStream : MemoryStream
{
    internal TrickleStream(byte[] buffer) : base(buffer)
    {
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
        return base.Read(buffer, offset, Math.Min(count, 7));
    }
}
