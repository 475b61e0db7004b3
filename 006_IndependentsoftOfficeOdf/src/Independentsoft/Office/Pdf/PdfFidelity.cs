using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

using Independentsoft.IO.Packaging;

namespace Independentsoft.Office.Pdf
{
	internal static class TrueTypeSubsetter
	{
		// PDF glyph subsetting: builds a new TrueType file that keeps the outlines of the
		// glyphs a document actually uses (composite components included) and an empty
		// 'glyf' entry for every dropped glyph. Glyph ids stay unchanged. The touched tables
		// follow the Microsoft OpenType sfnt layout, which is public.
		//
		// Returns null on any structural surprise => caller falls back to the full font.

		// Source-side tables carried over verbatim. 'loca' is regenerated from the
		// subset glyf offsets, so its two formats both remap fine.
		private static readonly string[] KeptTables = new[]
		{ "head", "hhea", "hmtx", "maxp", "loca", "glyf", "cvt ", "fpgm", "prep", "gasp" };

		private static uint ReadU32(byte[] d, int o) { return ((uint)d[o] << 24) | ((uint)d[o + 1] << 16) | ((uint)d[o + 2] << 8) | d[o + 3]; }
		private static int ReadU16(byte[] d, int o) { return (d[o] << 8) | d[o + 1]; }
		private static int ReadS16(byte[] d, int o) { return (short)((d[o] << 8) | d[o + 1]); }
		private static void WriteU32(byte[] d, int o, uint v) { d[o] = (byte)(v >> 24); d[o + 1] = (byte)(v >> 16); d[o + 2] = (byte)(v >> 8); d[o + 3] = (byte)v; }
		private static void WriteU16(byte[] d, int o, int v) { d[o] = (byte)(v >> 8); d[o + 1] = (byte)v; }

		private static uint Checksum(byte[] d, int offset, int paddedLength)
		{
			uint sum = 0;
			for (int i = 0; i < paddedLength; i += 4) sum += ReadU32(d, offset + i);
			return sum;
		}

		/// <summary>
		/// Builds a subset of an original TrueType font. Glyph 0 (.notdef) is always kept,
		/// composite components are followed transitively, dropped glyphs keep their old
		/// advance widths (the hmtx is untouched) with zero outlines — every glyph id keeps
		/// lower than numGlyphs, so Identity-H CID mapping never indexes out of range.
		/// Returns null on any structural surprise → caller falls back to the original file.
		/// </summary>
		public static byte[] Build(byte[] font, int numGlyphs, System.Collections.Generic.ICollection<int> usedGlyphIds)
		{
			try
			{
				if (font == null || font.Length < 12 || numGlyphs <= 0) return null;

				Dictionary<string, int[]> dir = ReadDirectory(font);
				if (dir == null || !dir.ContainsKey("glyf") || !dir.ContainsKey("loca")
					|| !dir.ContainsKey("head") || !dir.ContainsKey("maxp")) return null;

				int headOff = dir["head"][0];
				if (headOff + 54 > font.Length) return null;
				// indexToLocFormat sits at byte 50 of head, which is why at least 54 bytes of head
				// must be readable.
				int indexToLocFormat = ReadS16(font, headOff + 50);
				// This needs numGlyphs+1 readable entries. If fewer are readable the whole subset
				// is abandoned rather than guessed.
				int[] loca = ReadLoca(font, dir["loca"], numGlyphs, indexToLocFormat);
				if (loca == null) return null;

				int glyfOffset = dir["glyf"][0], glyfLength = dir["glyf"][1];

				// Glyphs to keep: the request, glyph 0, plus composite components (transitively).
				bool[] keep = new bool[numGlyphs];
				// Glyph 0 is kept so that unmapped characters still have an outline to show.
				keep[0] = true;
				// Out-of-range ids from the caller are ignored instead of failing, so the subset
				// never references a glyph past numGlyphs.
				foreach (int gid in usedGlyphIds) if (gid >= 0 && gid < numGlyphs) keep[gid] = true;
				// This must run before glyf is rebuilt, or components of kept composites would be
				// emptied and the composites would render blank.
				AddCompositeComponents(font, glyfOffset, glyfLength, loca, keep, numGlyphs);

				// Rebuild glyf/loca. New glyf is byte-exact concatenation of the kept outlines.
				byte[] newLoca = new byte[(numGlyphs + 1) * 4];
				MemoryStream glyfOut = new MemoryStream();
				for (int g = 0; g < numGlyphs; g++)
				{
					// The entry is written before the glyph is decided, so dropped glyphs get a
					// zero-length span at the current end. Every glyph id from 0 to numGlyphs-1
					// keeps a valid loca slot.
					WriteU32(newLoca, g * 4, (uint)glyfOut.Length);
					if (keep[g])
					{
						// A kept glyph whose loca span is zero or negative writes nothing, so its
						// new loca entry equals the next one and it becomes an empty outline. This
						// is the same result a dropped glyph gets.
						int a = loca[g], b = loca[g + 1], len = b - a;
						if (len > 0 && glyfOffset + b <= font.Length)
						{
							glyfOut.Write(font, glyfOffset + a, len);
							while ((glyfOut.Length & 3) != 0) glyfOut.WriteByte(0);
						}
					}
				}
				// This is the closing loca entry (index numGlyphs). Readers take glyph g's length
				// as loca[g+1] - loca[g], so without it the last glyph would have no length.
				WriteU32(newLoca, numGlyphs * 4, (uint)glyfOut.Length);

				// Assemble the subset font.
				Dictionary<string, byte[]> newTables = new Dictionary<string, byte[]>();
				foreach (string tag in KeptTables)
				{
					if (!dir.ContainsKey(tag)) continue;
					int off = dir[tag][0], len = dir[tag][1];
					if (off < 0 || off + len > font.Length) continue;
					byte[] t = new byte[len];
					Array.Copy(font, off, t, 0, len);
					newTables[tag] = t;
				}
				newTables["glyf"] = glyfOut.ToArray();
				newTables["loca"] = newLoca;
				// head is guaranteed present here because Build returned null earlier when the
				// directory lacked it. It is skipped only if its range fell outside the file.
				byte[] head = newTables["head"];
				if (head.Length < 54) return null;
				// loca is always rebuilt as 32-bit offsets (numGlyphs+1 entries of 4 bytes), so
				// head must say format 1 whatever the source used.
				WriteU16(head, 50, 1);          // long loca format
				// This is zeroed only because the per-table checksums are computed over the
				// assembled file. The whole-file adjustment is left at 0.
				WriteU32(head, 8, 0);           // checkSumAdjustment cleared

				return Assemble(newTables);
			}
			catch
			{
				return null;
			}
		}

		private static Dictionary<string, int[]> ReadDirectory(byte[] d)
		{
			uint sfnt = ReadU32(d, 0);
			if (sfnt != 0x00010000 && sfnt != 0x74727565) return null;
			int n = ReadU16(d, 4);
			// The cap of 200 tables and the size check reject garbage headers before the entries
			// are read.
			if (n <= 0 || n > 200 || 12 + n * 16 > d.Length) return null;
			Dictionary<string, int[]> r = new Dictionary<string, int[]>();
			for (int i = 0; i < n; i++)
			{
				int e = 12 + i * 16;
				string tag = System.Text.Encoding.ASCII.GetString(d, e, 4);
				int off = (int)ReadU32(d, e + 8), len = (int)ReadU32(d, e + 12);
				// Bad entries are dropped one by one. A table whose length overruns the file is
				// clipped to the bytes present.
				if (off < 0 || len < 0 || off > d.Length) continue;
				if (len > d.Length - off) len = d.Length - off;
				r[tag] = new[] { off, len };
			}
			return r;
		}

		/// <summary>Returns numGlyphs+1 glyph offsets within the glyf table, or null.</summary>
		private static int[] ReadLoca(byte[] d, int[] entry, int numGlyphs, int indexToLocFormat)
		{
			int off = entry[0];
			int[] loca = new int[numGlyphs + 1];
			if (indexToLocFormat == 0)
			{
				if (off + (numGlyphs + 1) * 2 > d.Length) return null;
				// In the short format, offsets are stored halved. A stored 0x0100 means byte 512
				// of glyf.
				for (int i = 0; i <= numGlyphs; i++) loca[i] = ReadU16(d, off + i * 2) * 2;
			}
			else
			{
				if (off + (numGlyphs + 1) * 4 > d.Length) return null;
				for (int i = 0; i <= numGlyphs; i++) loca[i] = (int)ReadU32(d, off + i * 4);
			}
			return loca;
		}

		/// <summary>
		/// Adds the glyphs referenced as composite components to the kept set, transitively
		/// (a component may itself be composite). Bounded by eight passes.
		/// </summary>
		private static void AddCompositeComponents(byte[] d, int glyfOffset, int glyfLength, int[] loca, bool[] keep, int numGlyphs)
		{
			// Walk repeatedly: every newly kept glyph may reference further components.
			bool grew = true;
			int guard = 0;
			// At most eight sweeps. Component chains deeper than that may leave some referenced
			// glyphs empty, but a malformed self-referencing font cannot loop forever.
			while (grew && guard++ < 8)
			{
				grew = false;
				for (int g = 0; g < numGlyphs; g++)
				{
					if (!keep[g]) continue;
					int a = loca[g], b = loca[g + 1];
					// Ten bytes is the glyph header (contour count plus bounding box). Anything
					// shorter cannot hold a composite.
					if (b - a < 10 || glyfOffset + b > d.Length) continue;
					int p = glyfOffset + a;
					// A negative contour count marks a composite. Zero or positive means plain
					// outlines with no references.
					if (ReadS16(d, p) >= 0) continue;          // simple glyph
					// Skips the 10-byte header so p points at the first component record (flags,
					// glyphIndex).
					p += 10;
					// The bound keeps the walk inside this glyph's loca span even if the flags are
					// inconsistent.
					while (p + 4 <= glyfOffset + b)
					{
						int flags = ReadU16(d, p), comp = ReadU16(d, p + 2);
						p += 4;
						if (comp >= 0 && comp < numGlyphs && !keep[comp]) { keep[comp] = true; grew = true; }
						// The two offset or anchor arguments are two 16-bit words when bit 0 is
						// set, otherwise two bytes.
						p += (flags & 0x0001) != 0 ? 4 : 2;     // ARGS_ARE_WORDS
						if ((flags & 0x0008) != 0) p += 2;      // WE_HAVE_A_SCALE
						else if ((flags & 0x0040) != 0) p += 4; // WE_HAVE_AN_X_AND_Y_SCALE
						else if ((flags & 0x0080) != 0) p += 8; // WE_HAVE_A_TWO_BY_TWO
						// The walk stops at the last component. Trailing instructions after it are
						// never read as component records.
						if ((flags & 0x0020) == 0) break;       // MORE_COMPONENTS
					}
				}
			}
		}

		/// <summary>Serializes tables into a sfnt file (directory sorted by tag as required).</summary>
		private static byte[] Assemble(Dictionary<string, byte[]> tables)
		{
			List<string> tags = new List<string>(tables.Keys);
			// Ordinal sort gives the byte-wise tag order the sfnt directory requires. Note that
			// "cvt " sorts before lowercase tags that follow it alphabetically, because ordering
			// is by raw bytes.
			tags.Sort(StringComparer.Ordinal);
			int numTables = tags.Count;
			int dirEnd = 12 + numTables * 16;
			int total = dirEnd;
			// Each table is rounded up to a multiple of 4. A 53-byte table occupies 56 bytes.
			foreach (string tag in tags) total += ((tables[tag].Length + 3) & ~3);
			byte[] f = new byte[total];

			int searchRange = 16, entrySelector = 0;
			// searchRange is 16 times the largest power of two not above numTables. For 10 tables
			// that gives 128 with entrySelector 3, and rangeShift 160-128 = 32.
			while (searchRange * 2 <= numTables * 16) { searchRange *= 2; entrySelector++; }
			WriteU32(f, 0, 0x00010000);
			WriteU16(f, 4, numTables);
			WriteU16(f, 6, searchRange);
			WriteU16(f, 8, entrySelector);
			WriteU16(f, 10, numTables * 16 - searchRange);

			int e = 12, o = dirEnd;
			foreach (string tag in tags)
			{
				byte[] t = tables[tag];
				Array.Copy(t, 0, f, o, t.Length);
				int padded = (t.Length + 3) & ~3;
				Array.Copy(System.Text.Encoding.ASCII.GetBytes(tag), 0, f, e, 4);
				// The checksum runs over the padded length. The pad bytes are still zero from the
				// fresh array, so they do not change the sum.
				WriteU32(f, e + 4, Checksum(f, o, padded));
				WriteU32(f, e + 8, (uint)o);
				WriteU32(f, e + 12, (uint)t.Length);
				e += 16;
				o += padded;
			}
			return f;
		}

		/// <summary>Six capital letters derived from the glyph set, for the PDF subset tag (XXXXXX+).</summary>
		public static string BuildSubsetTag(System.Collections.Generic.ICollection<int> usedGlyphIds)
		{
			// Deterministic per glyph set so save output is reproducible.
			unchecked
			{
				uint seed = 2166136261u;
				// This hashes ids in the collection's iteration order. With a SortedDictionary key
				// set the same glyph set always yields the same tag.
				foreach (int gid in usedGlyphIds) seed = (seed ^ (uint)gid) * 16777619u;
				char[] tag = new char[6];
				for (int i = 0; i < 6; i++)
				{
					// Six base-26 digits taken from the low end of the hash, each one mapped to a
					// letter from 'A' to 'Z'.
					tag[i] = (char)('A' + (int)(seed % 26u));
					seed /= 26u;
				}
				return new string(tag);
			}
		}
	}

	// ---------------------------------------------------------------------------
	// One embedded font (a resource + its five indirect objects).
	// ---------------------------------------------------------------------------

	internal class EmbeddedFont
	{
		public TrueTypeFont Font;
		public string ResourceName;

		public int Type0ObjectId;
		public int CidFontObjectId;
		public int FontDescriptorObjectId;
		public int FontFileObjectId;
		public int ToUnicodeObjectId;
		public const int ObjectCount = 5;

		// gid -> unicode for glyphs actually used (drives subsetting + ToUnicode).
		public SortedDictionary<int, int> UsedGidToUnicode = new SortedDictionary<int, int>();

		/// <summary>Maps a character to its glyph id, recording glyph usage.</summary>
		public int MapAndRegister(char c)
		{
			// Control whitespace is mapped and recorded as a space, so the glyph used for CR, LF
			// or tab is the space glyph.
			if (c == '\r' || c == '\n' || c == '\t') c = ' ';
			int gid = Font.GidForChar(c);
			int unicode = c;
			// The last character wins when several characters share a glyph. ToUnicode then maps
			// that glyph back to only that one character.
			UsedGidToUnicode[gid] = unicode;
			return gid;
		}

		/// <summary>Width in 1000-unit text space for one character.</summary>
		public double Width1000ForChar(char c)
		{
			// This uses the same substitution as MapAndRegister so that measured widths match what
			// Encode emits.
			if (c == '\r' || c == '\n' || c == '\t') c = ' ';
			return Font.Advance1000(Font.GidForChar(c));
		}

		/// <summary>Encodes text as Identity-H hex (4 hex digits per glyph id), recording glyph usage.</summary>
		public string Encode(string text)
		{
			if (string.IsNullOrEmpty(text)) return "";
			System.Text.StringBuilder sb = new System.Text.StringBuilder(text.Length * 4);
			foreach (char c in text)
			{
				int gid = MapAndRegister(c);
				// With Identity-H every glyph is a 2-byte code. A gid of 3 becomes "0003".
				sb.Append(gid.ToString("X4", CultureInfo.InvariantCulture));
			}
			return sb.ToString();
		}

		public double GetStringWidth(string text, double fontSize)
		{
			if (string.IsNullOrEmpty(text)) return 0;
			double units = 0;
			foreach (char c in text) units += Width1000ForChar(c);
			// Widths are summed in 1000-unit space and then scaled. A total of 500 units at 12 pt
			// gives 6.0.
			return units / 1000.0 * fontSize;
		}

		/// <summary>
		/// The font's indirect objects, serialized, in order:
		/// Type0 font, CIDFont (with W), FontDescriptor, FontFile2, ToUnicode.
		/// </summary>
		public byte[][] BuildObjects(bool compress)
		{
			TrueTypeFont font = Font;
			CultureInfo inv = CultureInfo.InvariantCulture;
			System.Text.Encoding latin1 = System.Text.Encoding.GetEncoding(28591);

			// The FontFile stream: a glyph-subset TrueType file when the font yields
			// one (its name then gets the subset tag); otherwise the full original file.
			byte[] fontStream = TrueTypeSubsetter.Build(font.FileData, font.NumGlyphs, UsedGidToUnicode.Keys);
			string psName = font.PostScriptName;
			// The subset tag is added only when a subset was actually produced. A full-file
			// fallback keeps the plain PostScript name.
			if (fontStream != null)
				psName = TrueTypeSubsetter.BuildSubsetTag(UsedGidToUnicode.Keys) + "+" + psName;
			else
				fontStream = font.FileData;
			bool italic = font.ItalicAngle != 0;
			// Flag values from the PDF font descriptor: 1 is fixed pitch, 32 is nonsymbolic, 64 is
			// italic.
			int flags = 32 | (italic ? 64 : 0) | (font.IsFixedPitch ? 1 : 0);
			// Two stem widths are chosen by a weight-class threshold of 600.
			int stemV = font.UsWeightClass >= 600 ? 120 : 80;

			byte[][] bodies = new byte[EmbeddedFont.ObjectCount][];

			bodies[0] = latin1.GetBytes(
				Type0ObjectId + " 0 obj\n<< /Type /Font /Subtype /Type0 /BaseFont /" + psName
				+ " /Encoding /Identity-H /DescendantFonts [" + CidFontObjectId + " 0 R]"
				+ " /ToUnicode " + ToUnicodeObjectId + " 0 R >>\nendobj\n");

			// /W: one [gid w] pair per glyph is the simplest valid form.
			System.Text.StringBuilder w = new System.Text.StringBuilder();
			// Only used glyphs get explicit widths. Every other glyph falls back to /DW 1000.
			foreach (int gid in UsedGidToUnicode.Keys)
				w.Append(gid.ToString(inv) + "[" + font.Advance1000(gid).ToString(inv) + "]");

			bodies[1] = latin1.GetBytes(
				CidFontObjectId + " 0 obj\n<< /Type /Font /Subtype /CIDFontType2 /BaseFont /" + psName
				+ " /CIDSystemInfo << /Registry (Adobe) /Ordering (Identity) /Supplement 0 >>"
				+ " /FontDescriptor " + FontDescriptorObjectId + " 0 R /CIDToGIDMap /Identity /DW 1000"
				+ " /W [" + w + "] >>\nendobj\n");

			bodies[2] = latin1.GetBytes(
				FontDescriptorObjectId + " 0 obj\n<< /Type /FontDescriptor /FontName /" + psName
				+ " /Flags " + flags.ToString(inv)
				+ " /FontBBox [" + font.Scale1000(font.XMin).ToString(inv) + " " + font.Scale1000(font.YMin).ToString(inv)
				+ " " + font.Scale1000(font.XMax).ToString(inv) + " " + font.Scale1000(font.YMax).ToString(inv) + "]"
				+ " /ItalicAngle " + font.ItalicAngle.ToString(inv)
				+ " /Ascent " + font.Scale1000(font.Ascent).ToString(inv)
				+ " /Descent " + font.Scale1000(font.Descent).ToString(inv)
				+ " /CapHeight " + font.Scale1000(font.CapHeight).ToString(inv)
				+ " /StemV " + stemV.ToString(inv)
				+ " /FontFile2 " + FontFileObjectId + " 0 R >>\nendobj\n");

			bodies[3] = BuildStreamObject(FontFileObjectId, fontStream, compress,
				" /Length1 " + fontStream.Length.ToString(inv), latin1);

			bodies[4] = BuildStreamObject(ToUnicodeObjectId, latin1.GetBytes(BuildToUnicode()), compress, "", latin1);

			return bodies;
		}

		private static byte[] BuildStreamObject(int objectId, byte[] raw, bool compress, string extra, System.Text.Encoding latin1)
		{
			CultureInfo inv = CultureInfo.InvariantCulture;
			byte[] packed = compress ? PdfFlate.Compress(raw) : null;
			// Compressed data is used only when it is strictly smaller. Otherwise the raw bytes
			// are written with no /Filter.
			bool haveFilter = packed != null && packed.Length < raw.Length;
			byte[] data = haveFilter ? packed : raw;
			byte[] head = latin1.GetBytes(
				objectId + " 0 obj\n<< /Length " + data.Length.ToString(inv) + extra
				+ (haveFilter ? " /Filter /FlateDecode" : "") + " >>\nstream\n");
			byte[] tail = latin1.GetBytes("\nendstream\nendobj\n");
			byte[] body = new byte[head.Length + data.Length + tail.Length];
			Buffer.BlockCopy(head, 0, body, 0, head.Length);
			Buffer.BlockCopy(data, 0, body, head.Length, data.Length);
			Buffer.BlockCopy(tail, 0, body, head.Length + data.Length, tail.Length);
			return body;
		}

		private string BuildToUnicode()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("/CIDInit /ProcSet findresource begin\n12 dict begin\nbegincmap\n");
			sb.Append("/CIDSystemInfo << /Registry (Adobe) /Ordering (UCS) /Supplement 0 >> def\n");
			sb.Append("/CMapName /Adobe-Identity-UCS def\n/CMapType 2 def\n");
			sb.Append("1 begincodespacerange\n<0000> <FFFF>\nendcodespacerange\n");
			List<KeyValuePair<int, int>> pairs = new List<KeyValuePair<int, int>>(UsedGidToUnicode);
			CultureInfo inv = CultureInfo.InvariantCulture;
			// Entries go out in blocks of at most 100 per beginbfchar section. 250 pairs become
			// blocks of 100, 100 and 50.
			for (int start = 0; start < pairs.Count; start += 100)
			{
				int take = Math.Min(100, pairs.Count - start);
				sb.Append(take.ToString(inv)).Append(" beginbfchar\n");
				for (int i = 0; i < take; i++)
				{
					KeyValuePair<int, int> p = pairs[start + i];
					// Keys and values are cut to 16 bits to fit the <0000> <FFFF> codespace.
					sb.Append("<").Append((p.Key & 0xFFFF).ToString("X4", inv)).Append("> ");
					sb.Append("<").Append((p.Value & 0xFFFF).ToString("X4", inv)).Append(">\n");
				}
				sb.Append("endbfchar\n");
			}
			sb.Append("endcmap\nCMapName currentdict /CMap defineresource pop\nend\nend\n");
			return sb.ToString();
		}
	}

	// ---------------------------------------------------------------------------
	// Flate compression for the font streams (reuses the packaging deflater).
	// ---------------------------------------------------------------------------

	internal static class PdfFlate
	{
		/// <summary>zlib-wrapped Flate data, or null on any failure (caller writes the stream uncompressed).</summary>
		public static byte[] Compress(byte[] data)
		{
			try
			{
				// The false argument selects zlib-wrapped output, which the /FlateDecode filter
				// expects.
				Deflater deflater = new Deflater(6, false);
				deflater.SetInput(data, 0, data.Length);
				deflater.Finish();
				using (MemoryStream output = new MemoryStream())
				{
					byte[] buffer = new byte[8192];
					// The output is drained in 8 KB chunks until the deflater reports it is
					// finished.
					while (!deflater.IsFinished)
					{
						int produced = deflater.Deflate(buffer, 0, buffer.Length);
						if (produced <= 0)
						{
							// A zero-byte result with no pending input would otherwise spin, so
							// the loop stops there.
							if (deflater.IsFinished) break;
							if (deflater.IsNeedingInput) break;
							continue;
						}
						output.Write(buffer, 0, produced);
					}
					return output.ToArray();
				}
			}
			catch
			{
				return null;
			}
		}
	}

	// ---------------------------------------------------------------------------
	// Resolves a family + bold + italic to an embedded font (registered faces first,
	// then a lazily built index of system font directories), and exposes everything
	// the content-stream emitters and the resource dictionary need.
	// ---------------------------------------------------------------------------

	internal class PdfFontManager
	{
		private readonly PdfSaveOptions options;
		private readonly List<string> directories;

		public List<EmbeddedFont> Fonts = new List<EmbeddedFont>();

		private Dictionary<string, EmbeddedFont> byRequest = new Dictionary<string, EmbeddedFont>(StringComparer.OrdinalIgnoreCase);
		private Dictionary<string, EmbeddedFont> byFile = new Dictionary<string, EmbeddedFont>(StringComparer.OrdinalIgnoreCase);
		private Dictionary<string, TrueTypeFont> parseCache = new Dictionary<string, TrueTypeFont>(StringComparer.OrdinalIgnoreCase);
		/// <summary>
		/// Each new face takes the next number, so names are F13, F14 and so on, in registration
		/// order.
		/// </summary>
		private int nextResourceIndex = 13; // Resource names start at F13.

		public PdfFontManager(PdfSaveOptions options)
		{
			this.options = options;

			directories = new List<string>();
			foreach (string d in options.FontDirectories)
			{
				// Caller directories come first and duplicates are ignored, so user folders win
				// over system folders in the index.
				if (!string.IsNullOrEmpty(d) && !directories.Contains(d)) directories.Add(d);
			}
			if (options.UseSystemFonts)
			{
				foreach (string d in PdfSystemFontIndex.GetSystemFontDirectories())
				{
					if (!directories.Contains(d)) directories.Add(d);
				}
			}
		}

		/// <summary>Returns the embedded font for a family/bold/italic request, or null if none could be embedded.</summary>
		public EmbeddedFont Resolve(string family, bool bold, bool italic)
		{
			if (!options.EmbedFonts) return null;

			// Keys by exact family text. Calls that differ only in whitespace are cached
			// separately but resolve to the same face through byFile.
			string requestKey = family + "|" + bold + "|" + italic;
			EmbeddedFont cached;
			if (byRequest.TryGetValue(requestKey, out cached)) return cached;

			EmbeddedFont result = ResolveCore(family, bold, italic);
			// Failures are cached too, so an unresolvable request is not searched again.
			byRequest[requestKey] = result;
			return result;
		}

		private EmbeddedFont ResolveRegistered(string family, bool bold, bool italic)
		{
			PdfFontSource best = null;
			foreach (PdfFontSource source in options.RegisteredFonts)
			{
				if (source.Family == null || !string.Equals(source.Family.Trim(), family.Trim(), StringComparison.OrdinalIgnoreCase)) continue;
				// An exact bold/italic match wins at once. Otherwise the first registered face of
				// the family is used.
				if (source.Bold == bold && source.Italic == italic) { best = source; break; }
				if (best == null) best = source;
			}
			if (best == null) return null;

			// Faces registered from memory share the marker "data" in place of a path.
			string key = "registered:" + best.Family + "|" + best.Bold + "|" + best.Italic + "|" + (best.FilePath ?? "data");
			EmbeddedFont existing;
			if (byFile.TryGetValue(key, out existing)) return existing;

			TrueTypeFont ttf = null;
			try { ttf = TrueTypeFont.Parse(best.Data ?? File.ReadAllBytes(best.FilePath), 0); }
			catch { ttf = null; }

			// A null entry records a face that failed to parse, so later calls return null without
			// retrying.
			if (ttf == null) { byFile[key] = null; return null; }
			return Register(ttf, key);
		}

		private EmbeddedFont ResolveCore(string family, bool bold, bool italic)
		{
			EmbeddedFont registered = ResolveRegistered(family, bold, italic);
			if (registered != null) return registered;

			PdfFaceRef face = PdfSystemFontIndex.Find(directories, family, bold, italic);
			if (face == null) return null;

			string key = face.FilePath + "#" + face.FaceIndex.ToString(CultureInfo.InvariantCulture);
			EmbeddedFont existing;
			if (byFile.TryGetValue(key, out existing)) return existing;

			TrueTypeFont ttf = ParseFace(face.FilePath, face.FaceIndex, key);
			// Failed faces are remembered as null both here and in parseCache.
			if (ttf == null) { byFile[key] = null; return null; }

			return Register(ttf, key);
		}

		private EmbeddedFont Register(TrueTypeFont ttf, string faceKey)
		{
			EmbeddedFont f = new EmbeddedFont();
			f.Font = ttf;
			f.ResourceName = "F" + nextResourceIndex.ToString(CultureInfo.InvariantCulture);
			nextResourceIndex++;

			Fonts.Add(f);
			// byFile makes requests that resolve to the same face share one EmbeddedFont and one
			// resource name.
			byFile[faceKey] = f;
			return f;
		}

		private TrueTypeFont ParseFace(string path, int faceIndex, string faceKey)
		{
			TrueTypeFont cached;
			if (parseCache.TryGetValue(faceKey, out cached)) return cached;

			TrueTypeFont parsed = null;
			try { parsed = TrueTypeFont.Parse(File.ReadAllBytes(path), faceIndex); }
			catch { parsed = null; }

			parseCache[faceKey] = parsed;
			return parsed;
		}
	}

	internal class PdfFaceRef
	{
		public string FilePath;
		public int FaceIndex;
		public bool Bold;
		public bool Italic;
	}

	// ---------------------------------------------------------------------------
	// Lazy index of system fonts: family + weight + slant per face, built once per
	// process per directory list. Family names come from the font's own name table,
	// so a file like ARIAL.TTF is found under its real family name "Arial".
	// ---------------------------------------------------------------------------

	internal static class PdfSystemFontIndex
	{
		private static readonly Dictionary<string, Dictionary<string, PdfFaceRef>> maps =
			new Dictionary<string, Dictionary<string, PdfFaceRef>>(StringComparer.Ordinal);
		private static readonly object sync = new object();

		public static PdfFaceRef Find(IList<string> directories, string family, bool bold, bool italic)
		{
			Dictionary<string, PdfFaceRef> map = EnsureBuilt(directories);
			string name = family.ToLowerInvariant().Trim();

			PdfFaceRef hit;
			// Fallback order: exact style, then drop bold, then drop italic, then regular.
			if (map.TryGetValue(Key(name, bold, italic), out hit)) return hit;
			if (map.TryGetValue(Key(name, false, italic), out hit)) return hit;
			if (map.TryGetValue(Key(name, bold, false), out hit)) return hit;
			if (map.TryGetValue(Key(name, false, false), out hit)) return hit;
			return null;
		}

		private static string Key(string family, bool bold, bool italic)
		{
			return family + "|" + (bold ? "1" : "0") + "|" + (italic ? "1" : "0");
		}

		private static Dictionary<string, PdfFaceRef> EnsureBuilt(IList<string> directories)
		{
			// The index is cached per exact ordered directory list. A different list or order
			// builds a new index.
			string stamp = string.Join("|", new List<string>(directories).ToArray());
			// The whole build happens under the lock, so concurrent first calls build only once.
			lock (sync)
			{
				Dictionary<string, PdfFaceRef> existing;
				if (maps.TryGetValue(stamp, out existing)) return existing;

				Dictionary<string, PdfFaceRef> built = new Dictionary<string, PdfFaceRef>(StringComparer.Ordinal);
				foreach (string dir in directories)
				{
					string[] files;
					try
					{
						if (!Directory.Exists(dir)) continue;
						List<string> list = new List<string>();
						list.AddRange(Directory.GetFiles(dir, "*.ttf"));
						list.AddRange(Directory.GetFiles(dir, "*.ttc"));
						files = list.ToArray();
					}
					catch { continue; }

					foreach (string file in files) IndexFile(built, file);
				}
				maps[stamp] = built;
				return built;
			}
		}

		/// <summary>Default Windows, *nix, macOS and per-user font directories plus one level of subdirectories under the *nix roots.</summary>
		public static IList<string> GetSystemFontDirectories()
		{
			List<string> directories = new List<string>();

			try
			{
				string fonts = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
				if (!string.IsNullOrEmpty(fonts)) directories.Add(fonts);
			}
			catch { }

			try
			{
				string windir = Environment.GetEnvironmentVariable("WINDIR");
				if (!string.IsNullOrEmpty(windir)) AddDirectory(directories, Path.Combine(windir, "Fonts"));
			}
			catch { }

			try
			{
				string local = Environment.GetEnvironmentVariable("LOCALAPPDATA");
				if (!string.IsNullOrEmpty(local)) AddDirectory(directories, Path.Combine(Path.Combine(Path.Combine(local, "Microsoft"), "Windows"), "Fonts"));
			}
			catch { }

			string home = null;
			try { home = Environment.GetEnvironmentVariable("HOME"); } catch { }

			// Per-user and conventional *nix font roots (no-op where they do not exist).
			AddDirectory(directories, "/usr/share/fonts");
			AddDirectory(directories, "/usr/local/share/fonts");
			AddDirectory(directories, "/usr/share/fonts/truetype");
			AddDirectory(directories, "/System/Library/Fonts");
			AddDirectory(directories, "/Library/Fonts");
			if (!string.IsNullOrEmpty(home))
			{
				AddDirectory(directories, Path.Combine(home, ".fonts"));
				AddDirectory(directories, Path.Combine(Path.Combine(Path.Combine(home, ".local"), "share"), "fonts"));
				AddDirectory(directories, Path.Combine(Path.Combine(home, "Library"), "Fonts"));
			}

			// One level of subdirectories under the *nix roots (Microsoft, msttcorefonts, ...).
			List<string> sub = new List<string>();
			// Only rooted "/" paths are expanded, and only one level deep.
			foreach (string root in directories)
			{
				try
				{
					if (!root.StartsWith("/", StringComparison.Ordinal) || !Directory.Exists(root)) continue;
					foreach (string dirPath in Directory.GetDirectories(root)) sub.Add(dirPath);
				}
				catch { }
			}
			// Subdirectories are appended after the loop so the list is not changed while it is
			// being enumerated.
			foreach (string dirPath in sub) AddDirectory(directories, dirPath);

			return directories;
		}

		private static void AddDirectory(List<string> directories, string directory)
		{
			if (!string.IsNullOrEmpty(directory) && !directories.Contains(directory)) directories.Add(directory);
		}

		private static void IndexFile(Dictionary<string, PdfFaceRef> built, string file)
		{
			try
			{
				byte[] data = File.ReadAllBytes(file);
				int count = TrueTypeFont.GetFaceCount(data);
				for (int i = 0; i < count; i++)
				{
					List<string> families;
					bool bold;
					bool italic;
					if (!TrueTypeFont.ReadIndexInfo(data, i, out families, out bold, out italic)) continue;

					foreach (string family in families)
					{
						if (string.IsNullOrEmpty(family)) continue;
						string key = family.ToLowerInvariant().Trim() + "|" + (bold ? "1" : "0") + "|" + (italic ? "1" : "0");
						// The first file indexed for a family and style keeps the slot. Order
						// follows the directory list and then the file listing.
						if (built.ContainsKey(key)) continue;

						PdfFaceRef face = new PdfFaceRef();
						face.FilePath = file;
						face.FaceIndex = i;
						face.Bold = bold;
						face.Italic = italic;
						built[key] = face;
					}
				}
			}
			catch { }
		}
	}
}
