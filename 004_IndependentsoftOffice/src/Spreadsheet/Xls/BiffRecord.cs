using System;

namespace Independentsoft.Office.Spreadsheet.Xls
{
	/// <summary>
	/// A single BIFF record: a 16-bit type identifier (sid), its data and its offset in the stream.
	/// </summary>
	internal sealed class BiffRecord
	{
		public int Sid;
		public byte[] Data;
		public int Offset;
	}

	/// <summary>
	/// Little-endian field readers over a byte array; the caller keeps p within bounds, because no
	/// check is made here.
	/// </summary>
	internal static class BiffReader
	{
		public static ushort GetUInt16(byte[] b, int p)
		{
			return (ushort)(b[p] | (b[p + 1] << 8));
		}

		public static short GetInt16(byte[] b, int p)
		{
			// Reinterprets the 16-bit pattern as signed, so 0xFFFF reads as -1.
			return unchecked((short)GetUInt16(b, p));
		}

		public static uint GetUInt32(byte[] b, int p)
		{
			return (uint)(b[p] | (b[p + 1] << 8) | (b[p + 2] << 16) | (b[p + 3] << 24));
		}

		public static int GetInt32(byte[] b, int p)
		{
			return unchecked((int)GetUInt32(b, p));
		}

		public static double GetDouble(byte[] b, int p)
		{
			return BitConverter.ToDouble(b, p);
		}

		/// <summary>
		/// Reads one record at <paramref name="pos"/> and advances it past the record.
		/// Returns null when no record header is left; a truncated payload is cut short.
		/// </summary>
		public static BiffRecord Read(byte[] data, ref int pos)
		{
			// Four bytes are the sid and the length; with fewer than four left the stream is
			// treated as ended.
			if (pos + 4 > data.Length)
			{
				return null;
			}

			int offset = pos;
			int sid = GetUInt16(data, pos);
			int len = GetUInt16(data, pos + 2);
			pos += 4;

			// GetUInt16 never returns a negative value, so this branch cannot be taken.
			if (len < 0)
			{
				len = 0;
			}
			// A length past the end is clipped, so the last record of a truncated stream keeps the
			// bytes that remain.
			if (pos + len > data.Length)
			{
				len = data.Length - pos;
			}

			byte[] payload = new byte[len];
			Array.Copy(data, pos, payload, 0, len);
			pos += len;

			return new BiffRecord { Sid = sid, Data = payload, Offset = offset };
		}
	}
}
