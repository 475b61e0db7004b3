/*
 * Treats a list of byte regions as one stream and reads a string table from it; each read takes
 * bytes from the current region and moves on to the next once it is used up. ReadAll reads a
 * 32-bit value, then a count, then that many BIFF8 strings, and stops early when the data runs
 * out. Reads past the last region yield zero bytes instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Independentsoft.Office.Doc.Internal
{
	internal sealed class RecordBuffer
	{
		private readonly IList<byte[]> _regions;

		/// <summary>
		/// The read position: _region indexes _regions and _off is the offset inside that array;
		/// every reader advances them.
		/// </summary>
		private int _region;

		private int _off;

		public RecordBuffer(IList<byte[]> regions)
		{
			_regions = regions;
			_region = 0;
			_off = 0;
		}

		/// <summary>Reads two counts, then as many BIFF8 strings as the second count gives; strings may span CONTINUE regions.</summary>
		public IList<string> ReadAll()
		{
			List<string> r = new List<string>();
			int n = _regions.Count;
			if (n > 0)
			{
				uint m = ReadUInt32();
				int cch = ReadInt32();
				int i = 0;
				while (i < cch)
				{
					if (!HasData())
					{
						break;
					}

					r.Add(ReadBiff8UnicodeString());
					i++;
				}
			}

			return r;
		}

		private bool HasData()
		{
			EnsureData();
			return _region < _regions.Count;
		}

		private void EnsureData()
		{
			// Skips used-up regions, empty ones included, so _off points at a readable byte unless
			// every region is used up.
			while (_region < _regions.Count && _off >= _regions[_region].Length)
			{
				_region++;
				_off = 0;
			}
		}

		private byte NextByte()
		{
			while (true)
			{
				EnsureData();
				if (_region >= _regions.Count)
				{
					// Past the end each byte reads as 0, so a truncated count or length decodes as
					// 0 instead of failing.
					return 0;
				}

				return _regions[_region][_off++];
			}
		}

		private int ReadIntU16()
		{
			byte lo = NextByte();
			byte hi = NextByte();
			return lo | (hi << 8);
		}

		private uint ReadUInt32()
		{
			byte b0 = NextByte();
			uint a = NextByte();
			uint b = NextByte();
			uint c = NextByte();
			return (uint) b0 | (a << 8) | (b << 16) | (c << 24);
		}

		private int ReadInt32()
		{
			return (int) ReadUInt32();
		}

		private void SkipBytes(int n)
		{
			while (n > 0)
			{
				EnsureData();
				if (_region >= _regions.Count)
				{
					return;
				}

				int left = _regions[_region].Length - _off;
				int step;
				if (left <= n)
				{
					step = left;
				}
				else
				{
					step = n;
				}

				_off += step;
				n -= step;
			}
		}

		private string ReadBiff8UnicodeString()
		{
			int cch = ReadIntU16();
			byte orOpt = NextByte();
			bool fHigh = (orOpt & 0x01) != 0;
			// Bit 0 selects two-byte characters, bit 2 adds extended data with a 32-bit size, and
			// bit 3 adds rich text with a 16-bit run count; those blocks follow the characters.
			bool fex = (orOpt & 0x04) != 0;
			bool fRich = (orOpt & 0x08) != 0;
			int cRun = 0;
			if (fRich)
			{
				cRun = ReadIntU16();
			}

			int cb = 0;
			if (fex)
			{
				cb = (int) ReadUInt32();
			}

			StringBuilder sb = new StringBuilder(cch);
			int k = 0;
			while (k < cch)
			{
				if (_region >= _regions.Count)
				{
					break;
				}

				// A string that continues into the next region starts there with a fresh option
				// byte, whose low bit can switch the character width mid-string.
				if (_off >= _regions[_region].Length)
				{
					_region++;
					_off = 0;
					EnsureData();
					if (_region >= _regions.Count)
					{
						break;
					}

					fHigh = (_regions[_region][_off++] & 1) != 0;
				}
				else
				{
					byte[] reg = _regions[_region];
					bool w;
					if (fHigh)
					{
						w = true;
					}
					else
					{
						w = false;
					}

					if (w)
					{
						if (_off + 1 < reg.Length)
						{
							sb.Append((char) (reg[_off] | (reg[_off + 1] << 8)));
							_off += 2;
						}
						else
						{
							// A two-byte character split across regions: the low byte comes from
							// here, then the next region's option byte is consumed before its high
							// byte.
							int b1 = reg[_off];
							_off++;
							_region++;
							_off = 0;
							EnsureData();
							if (_region >= _regions.Count)
							{
								sb.Append((char) b1);
								k++;
								break;
							}

							fHigh = (_regions[_region][_off++] & 1) != 0;
							if (_off < _regions[_region].Length)
							{
								sb.Append((char) (b1 | (_regions[_region][_off] << 8)));
								_off++;
							}
							else
							{
								sb.Append((char) b1);
							}
						}
					}
					else
					{
						sb.Append((char) reg[_off]);
						_off++;
					}

					k++;
				}
			}

			if (fRich)
			{
				// Each formatting run takes four bytes; e.g. cRun 3 skips 12.
				SkipBytes(cRun * 4);
			}

			if (fex)
			{
				SkipBytes(cb);
			}

			return sb.ToString();
		}
	}
}
