using System;
using System.Collections.Generic;
using System.IO;

namespace Independentsoft.IO.StructuredStorage
{
	/// <summary>
	/// A compound file: a root storage holding storages and streams. It reads the header, the
	/// sector allocation table (SAT), the short-sector table (SSAT) and the directory of a file,
	/// and writes them back in the same layout.
	/// </summary>
	public class CompoundFile
	{
		private const uint FreeSector = 0xFFFFFFFF;
		private const uint EndOfChain = 0xFFFFFFFE;
		private const uint SatSector = 0xFFFFFFFD;
		private const uint MSatSector = 0xFFFFFFFC;
		private const uint NoStream = 0xFFFFFFFF;

		private FileHeader header = new FileHeader();
		private RootDirectoryEntry root = new RootDirectoryEntry();

		/// <summary>
		/// Creates an empty compound file with 512-byte sectors.
		/// </summary>
		public CompoundFile()
		{
		}

		/// <summary>
		/// Reads a compound file from a stream.
		/// </summary>
		public CompoundFile(System.IO.Stream stream) : this()
		{
			if (stream == null)
			{
				throw new ArgumentNullException("stream");
			}

			MemoryStream memoryStream = new MemoryStream();
			stream.CopyTo(memoryStream);
			Read(memoryStream.ToArray());
		}

		/// <summary>
		/// Gets the root storage.
		/// </summary>
		public RootDirectoryEntry Root
		{
			get
			{
				return root;
			}
		}

		/// <summary>
		/// Gets or sets the major version: 3 writes 512-byte sectors, 4 writes 4096-byte sectors.
		/// </summary>
		public ushort MajorVersion
		{
			get
			{
				return header.MajorVersion;
			}
			set
			{
				header.MajorVersion = value;
			}
		}

		private void Read(byte[] data)
		{
			if (data.Length < 512)
			{
				throw new InvalidFileFormatException("Bad file format.");
			}

			using (BinaryReader reader = new BinaryReader(new MemoryStream(data)))
			{
				header = new FileHeader(reader);
			}

			int sectorSize = header.SectorSize;
			int sectorCount = Math.Max(0, (data.Length - sectorSize + sectorSize - 1) / sectorSize);
			int perSector = sectorSize / 4;

			// The MSAT: 109 entries in the header, the rest in a chain of MSAT sectors whose last
			// entry points to the next one.
			List<uint> satSectors = new List<uint>();

			for (int i = 0; i < 109 && satSectors.Count < header.TotalSatSectors; i++)
			{
				satSectors.Add(header.MSatSectorList[i]);
			}

			uint msatSector = header.FirstMSatSector;

			for (uint n = 0; n < header.TotalMSatSectors && msatSector < EndOfChain; n++)
			{
				CheckSector(msatSector, sectorCount);

				int offset = SectorOffset(msatSector, sectorSize);

				for (int i = 0; i < perSector - 1 && satSectors.Count < header.TotalSatSectors; i++)
				{
					satSectors.Add(BitConverter.ToUInt32(data, offset + i * 4));
				}

				msatSector = BitConverter.ToUInt32(data, offset + (perSector - 1) * 4);
			}

			uint[] sat = new uint[satSectors.Count * perSector];

			for (int i = 0; i < satSectors.Count; i++)
			{
				CheckSector(satSectors[i], sectorCount);
				Buffer.BlockCopy(data, SectorOffset(satSectors[i], sectorSize), sat, i * sectorSize, sectorSize);
			}

			byte[] directory = ReadChain(data, sat, header.FirstDirSector, sectorSize, sectorCount);
			List<DirectoryEntry> entries = new List<DirectoryEntry>();

			using (BinaryReader reader = new BinaryReader(new MemoryStream(directory)))
			{
				// Load reads the fields of one record, so each record is read from its own offset.
				for (int i = 0; i + 128 <= directory.Length; i += 128)
				{
					reader.BaseStream.Position = i;
					entries.Add(DirectoryEntry.Load(reader));
				}
			}

			if (entries.Count == 0 || !(entries[0] is RootDirectoryEntry))
			{
				throw new InvalidFileFormatException("Bad file format.");
			}

			root = (RootDirectoryEntry)entries[0];

			byte[] miniStream = new byte[0];
			uint[] ssat = new uint[0];

			if (root.startSector < EndOfChain && root.size > 0)
			{
				miniStream = ReadChain(data, sat, root.startSector, sectorSize, sectorCount);

				if (header.FirstSSatSector < EndOfChain)
				{
					byte[] ssatBytes = ReadChain(data, sat, header.FirstSSatSector, sectorSize, sectorCount);
					ssat = new uint[ssatBytes.Length / 4];
					Buffer.BlockCopy(ssatBytes, 0, ssat, 0, ssat.Length * 4);
				}
			}

			bool[] visited = new bool[entries.Count];
			visited[0] = true;
			AddChildren(root.children, root.child, entries, visited);

			foreach (DirectoryEntry entry in entries)
			{
				Stream stream = entry as Stream;

				if (stream != null && visited[entries.IndexOf(entry)])
				{
					byte[] content;

					if (stream.size < header.MiniSectorCutoffSize)
					{
						content = ReadMiniChain(miniStream, ssat, stream.startSector, header.MiniSectorSize, stream.size);
					}
					else
					{
						content = ReadChain(data, sat, stream.startSector, sectorSize, sectorCount);
					}

					if (content.Length < stream.size)
					{
						throw new InvalidFileFormatException("Stream is shorter than its size.");
					}

					stream.buffer = new byte[stream.size];
					Array.Copy(content, stream.buffer, (int)stream.size);
				}
			}
		}

		/// <summary>
		/// Walks the red-black tree of one storage in name order and adds its entries, then does
		/// the same for every storage found.
		/// </summary>
		private static void AddChildren(DirectoryEntryList list, uint id, List<DirectoryEntry> entries, bool[] visited)
		{
			if (id == NoStream)
			{
				return;
			}

			if (id >= entries.Count || visited[id])
			{
				throw new InvalidFileFormatException("Bad directory entry link.");
			}

			visited[id] = true;
			DirectoryEntry entry = entries[(int)id];

			AddChildren(list, entry.leftSibling, entries, visited);
			list.Add(entry);

			if (entry is Storage)
			{
				AddChildren(entry.children, entry.child, entries, visited);
			}

			AddChildren(list, entry.rightSibling, entries, visited);
		}

		private static int SectorOffset(uint sector, int sectorSize)
		{
			return (int)((sector + 1) * sectorSize);
		}

		private static void CheckSector(uint sector, int sectorCount)
		{
			if (sector >= sectorCount)
			{
				throw new InvalidFileFormatException("Sector " + sector + " is out of the file.");
			}
		}

		/// <summary>
		/// Follows a chain in the SAT from its first sector to the end-of-chain mark. A chain that
		/// leaves the file or comes back to a sector it has passed is a bad file.
		/// </summary>
		private static byte[] ReadChain(byte[] data, uint[] sat, uint start, int sectorSize, int sectorCount)
		{
			MemoryStream result = new MemoryStream();
			uint sector = start;
			int steps = 0;

			while (sector != EndOfChain)
			{
				CheckSector(sector, sectorCount);

				if (sector >= sat.Length || ++steps > sectorCount)
				{
					throw new InvalidFileFormatException("Bad sector chain.");
				}

				int offset = SectorOffset(sector, sectorSize);
				result.Write(data, offset, Math.Min(sectorSize, data.Length - offset));
				sector = sat[sector];
			}

			return result.ToArray();
		}

		private static byte[] ReadMiniChain(byte[] miniStream, uint[] ssat, uint start, int miniSectorSize, uint size)
		{
			MemoryStream result = new MemoryStream();
			uint sector = start;
			int steps = 0;

			while (sector != EndOfChain && result.Length < size)
			{
				int offset = (int)sector * miniSectorSize;

				if (sector >= ssat.Length || offset + miniSectorSize > miniStream.Length || ++steps > ssat.Length)
				{
					throw new InvalidFileFormatException("Bad short-sector chain.");
				}

				result.Write(miniStream, offset, miniSectorSize);
				sector = ssat[sector];
			}

			return result.ToArray();
		}

		/// <summary>
		/// Writes the compound file. Streams shorter than the cutoff go to the short stream of the
		/// root; the others get their own sector chains.
		/// </summary>
		public byte[] GetBytes()
		{
			int sectorSize = header.SectorSize;
			int miniSectorSize = header.MiniSectorSize;
			int perSector = sectorSize / 4;

			// Directory order: the root, then each storage's entries, depth first.
			List<DirectoryEntry> entries = new List<DirectoryEntry>();
			entries.Add(root);
			root.leftSibling = NoStream;
			root.rightSibling = NoStream;
			root.child = AddTree(root.children, entries);

			List<uint> sat = new List<uint>();
			MemoryStream body = new MemoryStream();
			MemoryStream miniStream = new MemoryStream();
			List<uint> ssat = new List<uint>();

			foreach (DirectoryEntry entry in entries)
			{
				if (entry is Stream)
				{
					byte[] content = entry.buffer ?? new byte[0];
					entry.size = (uint)content.Length;

					if (content.Length == 0)
					{
						entry.startSector = EndOfChain;
					}
					else if (content.Length < header.MiniSectorCutoffSize)
					{
						entry.startSector = (uint)ssat.Count;
						int count = (content.Length + miniSectorSize - 1) / miniSectorSize;
						AppendChain(ssat, count);
						miniStream.Write(content, 0, content.Length);
						miniStream.Write(new byte[count * miniSectorSize - content.Length], 0, count * miniSectorSize - content.Length);
					}
					else
					{
						entry.startSector = WriteSectors(body, sat, content, sectorSize);
					}
				}
				else if (!(entry is RootDirectoryEntry))
				{
					entry.startSector = 0;
					entry.size = 0;
				}
			}

			if (miniStream.Length > 0)
			{
				root.size = (uint)miniStream.Length;
				root.startSector = WriteSectors(body, sat, miniStream.ToArray(), sectorSize);

				byte[] ssatBytes = new byte[ssat.Count * 4];
				Buffer.BlockCopy(ssat.ToArray(), 0, ssatBytes, 0, ssatBytes.Length);
				header.FirstSSatSector = WriteSectors(body, sat, ssatBytes, sectorSize);
				header.TotalSSatSectors = (uint)((ssatBytes.Length + sectorSize - 1) / sectorSize);
			}
			else
			{
				root.size = 0;
				root.startSector = EndOfChain;
				header.FirstSSatSector = EndOfChain;
				header.TotalSSatSectors = 0;
			}

			MemoryStream directory = new MemoryStream();

			foreach (DirectoryEntry entry in entries)
			{
				directory.Write(entry.ToByteArray(), 0, 128);
			}

			while (directory.Length % sectorSize != 0)
			{
				directory.Write(EmptyEntry(), 0, 128);
			}

			header.FirstDirSector = WriteSectors(body, sat, directory.ToArray(), sectorSize);
			header.TotalDirSectors = header.MajorVersion == 4 ? (uint)(directory.Length / sectorSize) : 0;

			// The SAT must also cover its own sectors and the MSAT sectors, so their counts are
			// found by growing them until they are enough.
			int dataSectors = sat.Count;
			int satCount = 0;
			int msatCount = 0;

			while (true)
			{
				int needSat = (dataSectors + satCount + msatCount + perSector - 1) / perSector;
				int needMsat = needSat > 109 ? (needSat - 109 + perSector - 2) / (perSector - 1) : 0;

				if (needSat == satCount && needMsat == msatCount)
				{
					break;
				}

				satCount = needSat;
				msatCount = needMsat;
			}

			uint[] satSectorIds = new uint[satCount];

			for (int i = 0; i < satCount; i++)
			{
				satSectorIds[i] = (uint)sat.Count;
				sat.Add(SatSector);
			}

			uint firstMsat = msatCount > 0 ? (uint)sat.Count : EndOfChain;

			for (int i = 0; i < msatCount; i++)
			{
				sat.Add(MSatSector);
			}

			while (sat.Count < satCount * perSector)
			{
				sat.Add(FreeSector);
			}

			byte[] satBytes = new byte[sat.Count * 4];
			Buffer.BlockCopy(sat.ToArray(), 0, satBytes, 0, satBytes.Length);
			body.Write(satBytes, 0, satBytes.Length);

			uint[] msatList = new uint[109];

			for (int i = 0; i < 109; i++)
			{
				msatList[i] = i < satCount ? satSectorIds[i] : FreeSector;
			}

			for (int m = 0; m < msatCount; m++)
			{
				byte[] msatBytes = new byte[sectorSize];

				for (int i = 0; i < perSector - 1; i++)
				{
					int index = 109 + m * (perSector - 1) + i;
					Array.Copy(BitConverter.GetBytes(index < satCount ? satSectorIds[index] : FreeSector), 0, msatBytes, i * 4, 4);
				}

				uint next = m < msatCount - 1 ? firstMsat + (uint)m + 1 : EndOfChain;
				Array.Copy(BitConverter.GetBytes(next), 0, msatBytes, (perSector - 1) * 4, 4);
				body.Write(msatBytes, 0, msatBytes.Length);
			}

			header.MSatSectorList = msatList;
			header.TotalSatSectors = (uint)satCount;
			header.FirstMSatSector = firstMsat;
			header.TotalMSatSectors = (uint)msatCount;

			MemoryStream output = new MemoryStream();
			byte[] headerBytes = header.GetBytes();
			output.Write(headerBytes, 0, headerBytes.Length);
			body.WriteTo(output);

			return output.ToArray();
		}

		/// <summary>
		/// Adds one storage's entries to the directory and links them as a balanced binary tree in
		/// name order, all black. Returns the id of the tree's top entry.
		/// </summary>
		private static uint AddTree(DirectoryEntryList children, List<DirectoryEntry> entries)
		{
			if (children.Count == 0)
			{
				return NoStream;
			}

			List<DirectoryEntry> sorted = new List<DirectoryEntry>(children);
			sorted.Sort(delegate(DirectoryEntry left, DirectoryEntry right)
			{
				return ReferenceEquals(left, right) ? 0 : left.CompareTo(right);
			});

			int first = entries.Count;
			entries.AddRange(sorted);

			foreach (DirectoryEntry entry in sorted)
			{
				entry.color = ObjectColor.Black;
				entry.child = entry is Storage ? AddTree(entry.children, entries) : NoStream;
			}

			return Link(entries, first, 0, sorted.Count - 1);
		}

		private static uint Link(List<DirectoryEntry> entries, int first, int low, int high)
		{
			if (low > high)
			{
				return NoStream;
			}

			int middle = (low + high) / 2;
			DirectoryEntry entry = entries[first + middle];
			entry.leftSibling = Link(entries, first, low, middle - 1);
			entry.rightSibling = Link(entries, first, middle + 1, high);

			return (uint)(first + middle);
		}

		private static void AppendChain(List<uint> table, int count)
		{
			int start = table.Count;

			for (int i = 0; i < count; i++)
			{
				table.Add(i < count - 1 ? (uint)(start + i + 1) : EndOfChain);
			}
		}

		private static uint WriteSectors(MemoryStream body, List<uint> sat, byte[] content, int sectorSize)
		{
			uint start = (uint)sat.Count;
			int count = Math.Max(1, (content.Length + sectorSize - 1) / sectorSize);
			AppendChain(sat, count);
			body.Write(content, 0, content.Length);
			body.Write(new byte[count * sectorSize - content.Length], 0, count * sectorSize - content.Length);

			return start;
		}

		private static byte[] EmptyEntry()
		{
			byte[] entry = new byte[128];

			for (int i = 68; i < 80; i++)
			{
				entry[i] = 0xFF;
			}

			return entry;
		}
	}
}
