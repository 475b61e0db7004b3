/*
 * Builds a complete PNG in memory from packed RGB bytes plus an optional alpha plane. Encode lays
 * out the rows and compresses them through ZlibCompress, which wraps raw deflate output with a
 * zlib header and an Adler-32 trailer. The header, image-data and end chunks are then written by
 * WriteChunk, which frames each one with a big-endian length and a CRC-32. That CRC uses a table
 * built lazily on first use.
 */
using System.IO;
using System.IO.Compression;

namespace Independentsoft.Office
{
	/// <summary>
	/// Encodes 8-bit RGB pixel data, with optional alpha, as a PNG image.
	/// </summary>
	internal static class PngEncoder
	{
		private static readonly string HeaderChunk = StringTable.Get(63991);
		private static readonly string DataChunk = StringTable.Get(63936);
		private static readonly string EndChunk = StringTable.Get(63963);

		private static uint[] crcTable;

		/// <summary>
		/// rgb holds 3 bytes per pixel in row-major order even when alpha is given; alpha holds one
		/// byte per pixel.
		/// </summary>
		public static byte[] Encode(byte[] rgb, int width, int height, byte[] alpha)
		{
			bool hasAlpha = alpha != null;
			int bytesPerPixel = hasAlpha ? 4 : 3;
			// Each row gets a leading filter byte; width 2 with alpha gives 1 + 2 × 4 = 9 bytes
			// per row.
			byte[] raw = new byte[height * (1 + width * bytesPerPixel)];
			int index = 0;
			for (int y = 0; y < height; y++)
			{
				// Filter type 0 stores the row unfiltered.
				raw[index++] = 0;
				for (int x = 0; x < width; x++)
				{
					int source = (y * width + x) * 3;
					raw[index++] = rgb[source];
					raw[index++] = rgb[source + 1];
					raw[index++] = rgb[source + 2];
					if (hasAlpha)
					{
						raw[index++] = alpha[y * width + x];
					}
				}
			}
			byte[] compressed = ZlibCompress(raw);
			using (MemoryStream stream = new MemoryStream())
			{
				stream.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
				byte[] header = new byte[13];
				WriteUInt32(header, 0, (uint) width);
				WriteUInt32(header, 4, (uint) height);
				// Bit depth 8, then colour type 6 (RGBA) or 2 (RGB), and zero compression, filter
				// and interlace methods.
				header[8] = 8;
				header[9] = (byte) (hasAlpha ? 6 : 2);
				header[10] = 0;
				header[11] = 0;
				header[12] = 0;
				WriteChunk(stream, HeaderChunk, header);
				// All compressed rows go into one image-data chunk.
				WriteChunk(stream, DataChunk, compressed);
				WriteChunk(stream, EndChunk, new byte[0]);
				return stream.ToArray();
			}
		}

		/// <summary>
		/// The length field counts only data, while the CRC covers the four type bytes plus data.
		/// </summary>
		private static void WriteChunk(MemoryStream stream, string type, byte[] data)
		{
			byte[] length = new byte[4];
			WriteUInt32(length, 0, (uint) data.Length);
			stream.Write(length, 0, 4);
			byte[] typeBytes = new byte[] { (byte) type[0], (byte) type[1], (byte) type[2], (byte) type[3] };
			stream.Write(typeBytes, 0, 4);
			stream.Write(data, 0, data.Length);
			uint crc = ComputeCrc(typeBytes, data);
			byte[] crcBytes = new byte[4];
			WriteUInt32(crcBytes, 0, crc);
			stream.Write(crcBytes, 0, 4);
		}

		private static byte[] ZlibCompress(byte[] data)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				// Two zlib header bytes precede the raw deflate output.
				stream.WriteByte(120);
				stream.WriteByte(156);
				// leaveOpen keeps stream usable, and disposing the deflater flushes its output
				// before the trailer is appended.
				using (DeflateStream deflate = new DeflateStream(stream, CompressionLevel.Optimal, true))
				{
					deflate.Write(data, 0, data.Length);
				}
				uint checksum = Adler32(data);
				stream.WriteByte((byte) (checksum >> 24));
				stream.WriteByte((byte) (checksum >> 16));
				stream.WriteByte((byte) (checksum >> 8));
				stream.WriteByte((byte) checksum);
				return stream.ToArray();
			}
		}

		/// <summary>
		/// Both sums are reduced modulo 65521 after each byte, so neither overflows; empty input
		/// gives 1.
		/// </summary>
		private static uint Adler32(byte[] data)
		{
			uint a = 1;
			uint b = 0;
			foreach (byte value in data)
			{
				a = (a + value) % 65521u;
				b = (b + a) % 65521u;
			}
			return b << 16 | a;
		}

		private static uint ComputeCrc(byte[] type, byte[] data)
		{
			if (crcTable == null)
			{
				BuildCrcTable();
			}
			// Standard CRC-32: start with all ones, feed type then data, and invert the result.
			uint crc = uint.MaxValue;
			for (int i = 0; i < type.Length; i++)
			{
				crc = crcTable[(crc ^ type[i]) & 255] ^ crc >> 8;
			}
			for (int i = 0; i < data.Length; i++)
			{
				crc = crcTable[(crc ^ data[i]) & 255] ^ crc >> 8;
			}
			return crc ^ uint.MaxValue;
		}

		private static void BuildCrcTable()
		{
			crcTable = new uint[256];
			for (uint n = 0; n < 256u; n++)
			{
				uint c = n;
				for (int k = 0; k < 8; k++)
				{
					// Reflected CRC-32 polynomial applied over eight bit steps per table entry.
					c = (c & 1u) != 0u ? 0xEDB88320u ^ c >> 1 : c >> 1;
				}
				crcTable[n] = c;
			}
		}

		/// <summary>
		/// Most significant byte first, as PNG lengths, sizes and CRCs require.
		/// </summary>
		private static void WriteUInt32(byte[] buffer, int offset, uint value)
		{
			buffer[offset] = (byte) (value >> 24);
			buffer[offset + 1] = (byte) (value >> 16);
			buffer[offset + 2] = (byte) (value >> 8);
			buffer[offset + 3] = (byte) value;
		}
	}
}
