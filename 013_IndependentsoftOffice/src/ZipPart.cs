using System;

/// <summary>
/// One part of a zip package: its name, time, size and CRC-32, as the package reader gives it
/// and the package writer takes it.
/// </summary>
internal class ZipPart
{
    internal string Name;
    internal DateTime Time = DateTime.Now;
    internal long Size;
    internal long Crc;

    internal ZipPart(string name)
    {
        Name = name;
    }
}
