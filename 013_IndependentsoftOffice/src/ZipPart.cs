using System;

/// <summary>
/// One part of a zip package: its name, time, size and CRC-32, as the package reader gives it
/// and the package writer takes it.
/// </summary>
internal class ZipPart
{
    internal string vyn;
    internal DateTime vym = DateTime.Now;
    internal long vyo;
    internal long vyq;

    internal ZipPart(string name)
    {
        vyn = name;
    }
}
