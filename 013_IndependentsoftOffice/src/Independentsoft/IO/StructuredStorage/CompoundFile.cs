using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Independentsoft.IO.StructuredStorage
{
	/// <summary>
	/// Reads a compound file (structured storage): the header, the sector allocation tables, the
	/// directory tree and the data of each stream.
	/// </summary>
	public class CompoundFile
	{
		private const uint EndOfChain = 0xFFFFFFFE;
		private const uint NoStream = 0xFFFFFFFF;

		private RootDirectoryEntry root = new RootDirectoryEntry();
		private byte[] data;
		private int sectorSize;
		private List<uint> fat = new List<uint>();
		private List<uint> miniFat = new List<uint>();

		public CompoundFile()
		{
		}

		public CompoundFile(System.IO.Stream stream)
		{
			Open(stream);
		}

		public void Open(System.IO.Stream stream)
		{
			if (stream == null)
			{
				throw new ArgumentNullException("stream");
			}

			MemoryStream memoryStream = new MemoryStream();
			stream.CopyTo(memoryStream);
			data = memoryStream.ToArray();

			if (data.Length < 512)
			{
				throw new InvalidFileFormatException("The file is too short for a compound file.");
			}

			CompoundFileHeader header = new CompoundFileHeader(new BinaryReader(new MemoryStream(data, 0, 512)));
			sectorSize = header.SectorSize;

			List<uint> fatSectors = new List<uint>();

			foreach (uint sector in header.FatSectors)
			{
				if (sector < EndOfChain)
				{
					fatSectors.Add(sector);
				}
			}

			uint difatSector = header.FirstDifatSector;
			int guard = 0;

			while (difatSector < EndOfChain && guard++ < 100000)
			{
				int offset = SectorOffset(difatSector);
				int count = sectorSize / 4 - 1;

				for (int i = 0; i < count; i++)
				{
					uint sector = BitConverter.ToUInt32(data, offset + i * 4);

					if (sector < EndOfChain)
					{
						fatSectors.Add(sector);
					}
				}

				difatSector = BitConverter.ToUInt32(data, offset + count * 4);
			}

			foreach (uint sector in fatSectors)
			{
				int offset = SectorOffset(sector);

				for (int i = 0; i < sectorSize / 4; i++)
				{
					fat.Add(BitConverter.ToUInt32(data, offset + i * 4));
				}
			}

			byte[] miniFatBuffer = ReadChain(header.FirstMiniFatSector, -1);

			for (int i = 0; i + 4 <= miniFatBuffer.Length; i += 4)
			{
				miniFat.Add(BitConverter.ToUInt32(miniFatBuffer, i));
			}

			// The first directory sector is the header's field at offset 48.
			byte[] directory = ReadChain(header.FirstDirectorySector, -1);
			int entryCount = directory.Length / 128;

			if (entryCount == 0)
			{
				throw new InvalidFileFormatException("The compound file has no directory.");
			}

			DirectoryEntry[] entries = new DirectoryEntry[entryCount];
			uint[] left = new uint[entryCount];
			uint[] right = new uint[entryCount];
			uint[] child = new uint[entryCount];
			byte[] miniStream = null;

			for (int i = 0; i < entryCount; i++)
			{
				int offset = i * 128;
				int nameLength = BitConverter.ToUInt16(directory, offset + 64);
				byte type = directory[offset + 66];

				left[i] = BitConverter.ToUInt32(directory, offset + 68);
				right[i] = BitConverter.ToUInt32(directory, offset + 72);
				child[i] = BitConverter.ToUInt32(directory, offset + 76);

				uint startSector = BitConverter.ToUInt32(directory, offset + 116);
				long size = BitConverter.ToUInt32(directory, offset + 120);
				string name = nameLength >= 2 ? Encoding.Unicode.GetString(directory, offset, Math.Min(nameLength, 64) - 2) : "";

				if (type == 5 && i == 0)
				{
					entries[i] = root;
					miniStream = ReadChain(startSector, size);
				}
				else if (type == 1)
				{
					entries[i] = new Storage(name);
				}
				else if (type == 2)
				{
					byte[] buffer = size < header.MiniStreamCutoff ? ReadMiniChain(miniStream, startSector, size) : ReadChain(startSector, size);
					entries[i] = new Stream(name, buffer);
				}
			}

			AddChildren(entries, left, right, child, 0, new HashSet<uint>());
		}

		private void AddChildren(DirectoryEntry[] entries, uint[] left, uint[] right, uint[] child, int parent, HashSet<uint> visited)
		{
			Stack<uint> pending = new Stack<uint>();
			pending.Push(child[parent]);

			while (pending.Count > 0)
			{
				uint index = pending.Pop();

				if (index >= entries.Length || !visited.Add(index))
				{
					continue;
				}

				pending.Push(left[index]);
				pending.Push(right[index]);

				if (entries[index] != null)
				{
					entries[parent].directoryEntries.Add(entries[index]);

					if (entries[index] is Storage)
					{
						AddChildren(entries, left, right, child, (int)index, visited);
					}
				}
			}
		}

		private int SectorOffset(uint sector)
		{
			long offset = (long)(sector + 1) * sectorSize;

			if (offset + sectorSize > data.Length)
			{
				throw new InvalidFileFormatException("A sector lies past the end of the file.");
			}

			return (int)offset;
		}

		private byte[] ReadChain(uint sector, long size)
		{
			MemoryStream buffer = new MemoryStream();
			int guard = 0;

			while (sector < EndOfChain && sector < fat.Count && guard++ <= fat.Count)
			{
				buffer.Write(data, SectorOffset(sector), sectorSize);
				sector = fat[(int)sector];
			}

			return Cut(buffer.ToArray(), size);
		}

		private byte[] ReadMiniChain(byte[] miniStream, uint sector, long size)
		{
			MemoryStream buffer = new MemoryStream();
			int guard = 0;

			while (miniStream != null && sector < EndOfChain && sector < miniFat.Count && guard++ <= miniFat.Count)
			{
				int offset = (int)sector * 64;

				if (offset + 64 > miniStream.Length)
				{
					break;
				}

				buffer.Write(miniStream, offset, 64);
				sector = miniFat[(int)sector];
			}

			return Cut(buffer.ToArray(), size);
		}

		private static byte[] Cut(byte[] buffer, long size)
		{
			if (size < 0 || size >= buffer.Length)
			{
				return buffer;
			}

			byte[] result = new byte[size];
			Array.Copy(buffer, result, size);
			return result;
		}

		public RootDirectoryEntry Root
		{
			get { return root; }
		}
	}
}
