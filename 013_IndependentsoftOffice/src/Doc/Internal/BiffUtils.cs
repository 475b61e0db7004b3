/*
 * Reads little-endian integers and doubles from a byte array at a given offset, and splits a
 * buffer into records made of a two-byte id, a two-byte length and a payload. ReadLenBlob advances
 * an offset held by the caller, so repeated calls walk consecutive records until it returns null.
 */
using System;

namespace Independentsoft.Office.Doc.Internal
{
	/// <summary>Little-endian readers for BIFF8 record data.</summary>
	internal static class BiffUtils
	{
		public static ushort ReadUInt16(byte[] b, int x)
		{
			return (ushort) (b[x] | (b[x + 1] << 8));
		}

		public static short ReadInt16(byte[] b, int x)
		{
			return (short) ReadUInt16(b, x);
		}

		public static uint ReadUInt32(byte[] b, int x)
		{
			return (uint) b[x] | ((uint) b[x + 1] << 8) | ((uint) b[x + 2] << 16) | ((uint) b[x + 3] << 24);
		}

		public static int ReadInt32(byte[] b, int x)
		{
			return (int) ReadUInt32(b, x);
		}

		public static double ReadDouble(byte[] b, int x)
		{
			// BitConverter uses the host byte order, so this agrees with the other readers only on
			// little-endian machines.
			return BitConverter.ToDouble(b, x);
		}

		/// <summary>Reads a ushort id and a ushort length, then that many data bytes (clamped to the buffer).</summary>
		public static BiffRecord ReadLenBlob(byte[] b, ref int x)
		{
			// With fewer than four bytes left for a header the walk ends; for a 10-byte buffer,
			// null comes once x passes 6.
			int limit = b.Length - 4;
			if (x > limit)
			{
				return null;
			}

			int start = x;
			ushort tag = ReadUInt16(b, x);
			int len = ReadUInt16(b, x + 2);
			x += 4;
			if (len < 0)
			{
				len = 0;
			}

			// A length that runs past the buffer is cut to what remains, so the last record may be
			// short instead of throwing.
			if (x + len > b.Length)
			{
				len = b.Length - x;
			}

			byte[] data = new byte[len];
			Array.Copy(b, x, data, 0, len);
			x += len;
			return new BiffRecord
			{
				Id = tag,
				Data = data,
				TagBase = start
			};
		}
	}
}
