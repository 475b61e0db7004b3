// Independentsoft.IO.Packaging: the zip layer that Document, Chart, Spreadsheet, TextDocument and the
// PDF font streams call. No file of the first commit holds it; these types hand the work on to
// SharpZipLib (NuGet), with only the members the callers use.
using System;
using System.IO;
using SharpZip = ICSharpCode.SharpZipLib.Zip;

namespace Independentsoft.IO.Packaging
{
    /// <summary>
    /// One entry of a package (zip archive).
    /// </summary>
    internal class PackageFile : SharpZip.ZipEntry
    {
        internal PackageFile(string name)
            : base(name)
        {
        }

#pragma warning disable CS0618
        internal PackageFile(SharpZip.ZipEntry entry)
            : base(entry)
        {
        }
#pragma warning restore CS0618
    }

    /// <summary>
    /// Thrown when a package is not a readable zip archive.
    /// </summary>
    public class ZipException : Exception
    {
        internal ZipException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Compression methods of an entry.
    /// </summary>
    internal static class BitFlag
    {
        internal const SharpZip.CompressionMethod STORED = SharpZip.CompressionMethod.Stored;
        internal const SharpZip.CompressionMethod DEFLATED = SharpZip.CompressionMethod.Deflated;
    }

    /// <summary>
    /// Reads the entries of a package in order.
    /// </summary>
    internal class ZipInputStream : SharpZip.ZipInputStream
    {
        internal ZipInputStream(Stream stream)
            : base(stream)
        {
            // The caller owns the stream.
            IsStreamOwner = false;
        }

        internal new PackageFile GetNextEntry()
        {
            try
            {
                SharpZip.ZipEntry entry = base.GetNextEntry();
                return entry == null ? null : new PackageFile(entry);
            }
            catch (SharpZip.ZipException e)
            {
                throw new ZipException(e.Message, e);
            }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            try
            {
                return base.Read(buffer, offset, count);
            }
            catch (SharpZip.ZipException e)
            {
                throw new ZipException(e.Message, e);
            }
        }
    }

    /// <summary>
    /// Writes the entries of a package.
    /// </summary>
    internal class ZipOutputStream : SharpZip.ZipOutputStream
    {
        internal ZipOutputStream(Stream stream)
            : base(stream)
        {
            // The caller owns the stream.
            IsStreamOwner = false;
        }
    }

    /// <summary>
    /// CRC-32 of an entry's data.
    /// </summary>
    internal class Crc
    {
        private readonly ICSharpCode.SharpZipLib.Checksum.Crc32 crc = new ICSharpCode.SharpZipLib.Checksum.Crc32();

        internal void Reset()
        {
            crc.Reset();
        }

        internal void Update(byte[] buffer)
        {
            crc.Update(buffer);
        }

        internal long Value
        {
            get { return crc.Value; }
        }
    }

    /// <summary>
    /// Flate compressor (zlib-wrapped unless noZlibHeaderOrFooter is true).
    /// </summary>
    internal class Deflater : ICSharpCode.SharpZipLib.Zip.Compression.Deflater
    {
        internal Deflater(int level, bool noZlibHeaderOrFooter)
            : base(level, noZlibHeaderOrFooter)
        {
        }
    }
}
