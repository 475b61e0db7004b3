/*
 * Parses table structures out of a node's byte buffer. Each parser reads an 8-byte prefix: a
 * ushort page-map offset at 0, a ushort at 2 and a uint root id at 4. It builds a bm from the
 * buffer and turns ids into bn spans, each of which is the bytes from hpw up to hpx.
 * ColumnHeapTable reads column descriptors and one row, then fills Entries with one TableEntry per
 * column. To pull a single value out of sub-node data it uses HeapAllocationTable. Every read is
 * checked first with HasRange, and any failed check ends Parse early, leaving only the entries
 * added so far.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Pst
{
	/// <summary>
	/// Reaches its tree by two hops: the root id leads to an allocation, and that allocation's
	/// first 4 bytes give the id of the tree header.
	/// </summary>
	internal class BTreeHeapTable : Table
	{
		internal BTreeHeapTable()
		{
		}

		internal BTreeHeapTable(az file, byte[] buffer, at subnodes, aj node)
		{
			Parse(file, buffer, subnodes, node);
		}

		private void Parse(az file, byte[] buffer, at subnodes, aj node)
		{
			// A buffer shorter than the 8-byte prefix gives an empty table instead of an
			// exception.
			if (!HasRange(buffer, 0, 8))
			{
				return;
			}

			ushort pageMapOffset = BitConverter.ToUInt16(buffer, 0);
			BitConverter.ToUInt16(buffer, 2);
			uint userRootId = BitConverter.ToUInt32(buffer, 4);
			bm heap = new bm(buffer, pageMapOffset, file.hoj.Is64Bit);
			bn userRoot = heap.fql(userRootId);

			if (userRoot == null || !HasRange(buffer, userRoot.hpw, 4))
			{
				return;
			}

			uint headerId = BitConverter.ToUInt32(buffer, userRoot.hpw);
			bn headerAllocation = heap.fql(headerId);

			if (headerAllocation == null || !HasRange(buffer, headerAllocation.hpw, headerAllocation.hpx - headerAllocation.hpw))
			{
				return;
			}

			byte[] header = new byte[headerAllocation.hpx - headerAllocation.hpw];
			Array.Copy(buffer, headerAllocation.hpw, header, 0, header.Length);
			bl treeHeader = new bl(header);

			// Parsing continues only if the header carries the value 181 and a non-zero hps;
			// otherwise the table stays empty.
			if (treeHeader.hpp != 181 || treeHeader.hps == 0)
			{
				return;
			}

			bn treeRoot = heap.fql(treeHeader.hps);

			if (treeRoot == null || !HasRange(buffer, treeRoot.hpw, treeRoot.hpx - treeRoot.hpw))
			{
				return;
			}

			// Records are 20 bytes apart, and each one reads 18 bytes: a 16-byte key and a ushort.
			// For a 50-byte span the records start at 0, 20 and 40. The range check is made
			// against the whole buffer, not the span.
			for (int position = 0; position < treeRoot.hpx - treeRoot.hpw; position += 20)
			{
				int recordOffset = treeRoot.hpw + position;

				if (!HasRange(buffer, recordOffset, 18))
				{
					break;
				}

				byte[] key = new byte[16];
				Array.Copy(buffer, recordOffset, key, 0, 16);
				BitConverter.ToUInt16(buffer, recordOffset + 16);
			}
		}

		/// <summary>
		/// The sum is done in long arithmetic, so a large start plus length cannot wrap past int. A
		/// negative length, which happens when hpx is below hpw, is rejected.
		/// </summary>
		private static bool HasRange(byte[] data, long start, long length)
		{
			return data != null && start >= 0 && length >= 0 && start + length <= data.Length;
		}
	}

	internal class HeapAllocationTable : Table
	{
		/// <summary>
		/// Stays null unless the signature at byte 2 is 165. While it is null, GetAllocation always
		/// returns null.
		/// </summary>
		private bm heap;

		/// <summary>
		/// Kept from the constructor because GetAllocation copies bytes out of this same buffer
		/// after Parse has finished.
		/// </summary>
		private byte[] buffer;

		internal HeapAllocationTable()
		{
		}

		internal HeapAllocationTable(az file, byte[] buffer)
		{
			this.buffer = buffer;
			Parse(file, buffer);
		}

		private void Parse(az file, byte[] buffer)
		{
			if (!HasRange(buffer, 0, 8))
			{
				return;
			}

			ushort pageMapOffset = BitConverter.ToUInt16(buffer, 0);
			ushort signature = BitConverter.ToUInt16(buffer, 2);
			BitConverter.ToUInt32(buffer, 4);

			if (signature == 165)
			{
				heap = new bm(buffer, pageMapOffset, file.hoj.Is64Bit);
			}
		}

		/// <summary>
		/// Returns a fresh copy of the allocation's bytes, so callers may change it freely. It
		/// returns null when the heap is missing, when id is above the entry count, when id is
		/// absent or when the span does not fit in the buffer.
		/// </summary>
		internal byte[] GetAllocation(int id)
		{
			if (heap == null || id > heap.hpu.Count)
			{
				return null;
			}

			bn allocation = heap.hpu.ContainsKey(id) ? heap.hpu[id] : null;

			if (allocation == null || !HasRange(buffer, allocation.hpw, allocation.hpx - allocation.hpw))
			{
				return null;
			}

			byte[] data = new byte[allocation.hpx - allocation.hpw];
			Array.Copy(buffer, allocation.hpw, data, 0, data.Length);
			return data;
		}

		private static bool HasRange(byte[] data, long start, long length)
		{
			return data != null && start >= 0 && length >= 0 && start + length <= data.Length;
		}
	}

	internal class ColumnHeapTable : Table
	{
		internal ColumnHeapTable()
		{
		}

		internal ColumnHeapTable(az file, byte[] buffer, at subnodes, aj node)
		{
			Parse(file, buffer, subnodes, node);
		}

		private void Parse(az file, byte[] buffer, at subnodes, aj node)
		{
			if (!HasRange(buffer, 0, 8))
			{
				return;
			}

			ushort pageMapOffset = BitConverter.ToUInt16(buffer, 0);
			BitConverter.ToUInt16(buffer, 2);
			uint userRootId = BitConverter.ToUInt32(buffer, 4);
			bm heap = new bm(buffer, pageMapOffset, file.hoj.Is64Bit);
			bn userRoot = heap.fql(userRootId);

			if (userRoot == null || !HasRange(buffer, userRoot.hpw, userRoot.hpx - userRoot.hpw))
			{
				return;
			}

			byte[] headerBuffer = new byte[userRoot.hpx - userRoot.hpw];
			Array.Copy(buffer, userRoot.hpw, headerBuffer, 0, headerBuffer.Length);
			bk header = new bk(headerBuffer);

			// The user-root allocation is read as a bk header, and it must carry 172.
			if (header.hpj != 172)
			{
				return;
			}

			byte[] columnData = null;

			// Ids below 32768 are looked up in this node's own heap. Larger ids are looked up in
			// the sub-node list, and that node's data is read through bq.fsk.
			if (header.hpo < 32768u)
			{
				bn columnAllocation = heap.fql(header.hpo);

				if (columnAllocation == null || !HasRange(buffer, columnAllocation.hpw, columnAllocation.hpx - columnAllocation.hpw))
				{
					return;
				}

				columnData = new byte[columnAllocation.hpx - columnAllocation.hpw];
				Array.Copy(buffer, columnAllocation.hpw, columnData, 0, columnData.Length);
			}
			else
			{
				aj columnNode = FindSubnode(file, subnodes, header.hpo);

				if (columnNode != null)
				{
					columnData = bq.fsk(file, columnNode);
				}
			}

			if (columnData == null)
			{
				return;
			}

			IList<ColumnDescriptor> columns = new List<ColumnDescriptor>();

			// Each descriptor takes 16 bytes. For i = 2 they start at byte 32: Type at 32, Id at
			// 34, Offset at 36, Field6 at 38, Field8 at 40 and SubnodeId at 44, while bytes 42 and
			// 43 are not read. A short final descriptor stops the loop.
			for (int i = 0; i < header.hpn; i++)
			{
				if (!HasRange(columnData, i * 16L, 16))
				{
					break;
				}

				ColumnDescriptor column = new ColumnDescriptor();
				column.Type = BitConverter.ToUInt16(columnData, i * 16);
				column.Id = BitConverter.ToUInt16(columnData, i * 16 + 2);
				column.Offset = BitConverter.ToUInt16(columnData, i * 16 + 4);
				column.Field6 = BitConverter.ToUInt16(columnData, i * 16 + 6);
				column.Field8 = BitConverter.ToUInt16(columnData, i * 16 + 8);
				column.SubnodeId = BitConverter.ToUInt32(columnData, i * 16 + 12);
				columns.Add(column);
			}

			// Only the first 8 bytes of this allocation are copied before the 181 check. The check
			// rejects the table before any entries are built.
			bn treeHeaderAllocation = heap.fql(header.hpl);

			if (treeHeaderAllocation == null || !HasRange(buffer, treeHeaderAllocation.hpw, 8))
			{
				return;
			}

			byte[] treeHeaderBuffer = new byte[8];
			Array.Copy(buffer, treeHeaderAllocation.hpw, treeHeaderBuffer, 0, 8);
			bl treeHeader = new bl(treeHeaderBuffer);

			if (treeHeader.hpp != 181)
			{
				return;
			}

			byte[] rowData = null;

			// A zero row id ends parsing with no entries at all.
			if (header.hpm == 0)
			{
				return;
			}

			// The row id is looked up in the sub-node list first; when no list is given or it has
			// no entry for the id, the row data is read from this node's own heap.
			{
				au rowEntry = subnodes != null && subnodes.hnt.ContainsKey(header.hpm) ? subnodes.hnt[header.hpm] : null;

				if (rowEntry != null)
				{
					aj rowNode = file.hoj.hog.fgt(rowEntry.hnv);

					if (rowNode != null)
					{
						rowData = bq.fsk(file, rowNode);
					}
				}
				else
				{
					bn rowAllocation = heap.fql(header.hpm);

					if (rowAllocation == null || !HasRange(buffer, rowAllocation.hpw, rowAllocation.hpx - rowAllocation.hpw))
					{
						return;
					}

					rowData = new byte[rowAllocation.hpx - rowAllocation.hpw];
					Array.Copy(buffer, rowAllocation.hpw, rowData, 0, rowData.Length);
				}
			}

			if (rowData == null)
			{
				return;
			}

			// A column whose fixed-size value does not fit, or whose inline id is zero, is skipped
			// with no entry. Other columns are always added, even when no value buffer could be
			// found, and so are columns of unlisted types.
			for (int i = 0; i < columns.Count; i++)
			{
				ColumnDescriptor column = columns[i];
				TableEntry entry = new TableEntry(file.hoj.Encoding);
				entry.PropertyTag = new PropertyTag((int)column.Id, (int)column.Type);
				PropertyType type = entry.PropertyTag.Type;

				if (type == PropertyType.Short || type == PropertyType.Boolean)
				{
					if (!HasRange(rowData, column.Offset, 2))
					{
						continue;
					}

					entry.ValueBuffer = new byte[2];
					Array.Copy(rowData, (int)column.Offset, entry.ValueBuffer, 0, 2);
				}
				else if (type == PropertyType.Integer || type == PropertyType.Float)
				{
					if (!HasRange(rowData, column.Offset, 4))
					{
						continue;
					}

					entry.ValueBuffer = new byte[4];
					Array.Copy(rowData, (int)column.Offset, entry.ValueBuffer, 0, 4);
				}
				else if (type == PropertyType.Long || type == PropertyType.Double || type == PropertyType.Currency || type == PropertyType.ApplicationTime || type == PropertyType.SystemTime)
				{
					if (!HasRange(rowData, column.Offset, 8))
					{
						continue;
					}

					entry.ValueBuffer = new byte[8];
					Array.Copy(rowData, (int)column.Offset, entry.ValueBuffer, 0, 8);
				}
				else if (type == PropertyType.ShortArray || type == PropertyType.IntegerArray || type == PropertyType.FloatArray || type == PropertyType.LongArray || type == PropertyType.DoubleArray || type == PropertyType.CurrencyArray || type == PropertyType.String || type == PropertyType.String8 || type == PropertyType.StringArray || type == PropertyType.String8Array || type == PropertyType.Object || type == PropertyType.Binary || type == PropertyType.BinaryArray || type == PropertyType.Guid || type == PropertyType.GuidArray)
				{
					// A non-zero SubnodeId takes priority over the row bytes. The value then comes
					// from that sub-node, read through ReadValue with the column's Offset.
					if (column.SubnodeId > 0u)
					{
						aj valueNode = FindSubnode(file, subnodes, column.SubnodeId);

						if (valueNode != null)
						{
							entry.ValueBuffer = ReadValue(file, valueNode, column.Offset);
						}
					}
					else
					{
						if (!HasRange(rowData, column.Offset, 4))
						{
							continue;
						}

						uint valueId = BitConverter.ToUInt32(rowData, (int)column.Offset);

						if (valueId == 0u)
						{
							continue;
						}

						// bq.fsq chooses between two sources. For true, the id is looked up in
						// this node's heap; for false, it is looked up in the sub-node list.
						if (bq.fsq(valueId))
						{
							bn valueAllocation = heap.fql(valueId);

							if (valueAllocation != null && valueAllocation.hpx > valueAllocation.hpw)
							{
								entry.ValueBuffer = new byte[valueAllocation.hpx - valueAllocation.hpw];

								// If the span runs past the buffer, ValueBuffer stays a
								// zero-filled array of the allocation's length rather than null.
								if (buffer.Length >= valueAllocation.hpw + entry.ValueBuffer.Length)
								{
									Array.Copy(buffer, valueAllocation.hpw, entry.ValueBuffer, 0, entry.ValueBuffer.Length);
								}
							}
						}
						else
						{
							aj valueNode = FindSubnode(file, subnodes, valueId);

							if (valueNode != null)
							{
								entry.ValueBuffer = ReadValue(file, valueNode, column.Offset);
							}
						}
					}
				}

				Entries.Add(entry);
			}
		}

		/// <summary>
		/// Returns null when there is no list or no entry for id. Otherwise it resolves the entry's
		/// hnv through file.hoj.hog.fgt.
		/// </summary>
		private static aj FindSubnode(az file, at subnodes, uint id)
		{
			if (subnodes == null)
			{
				return null;
			}

			au subnode = subnodes.hnt.ContainsKey(id) ? subnodes.hnt[id] : null;

			if (subnode == null)
			{
				return null;
			}

			return file.hoj.hog.fgt(subnode.hnv);
		}

		/// <summary>
		/// The data is returned unchanged unless it is longer than 3 bytes and bytes 2 and 3 hold
		/// 165. In that case it is parsed as a HeapAllocationTable and only the allocation for
		/// allocationId is returned, which may be null.
		/// </summary>
		private static byte[] ReadValue(az file, aj node, int allocationId)
		{
			byte[] data = bq.fsk(file, node);

			if (data != null && data.Length > 3)
			{
				ushort signature = BitConverter.ToUInt16(data, 2);

				if (signature == 165)
				{
					HeapAllocationTable table = new HeapAllocationTable(file, data);
					data = table.GetAllocation(allocationId);
				}
			}

			return data;
		}

		private static bool HasRange(byte[] data, long start, long length)
		{
			return data != null && start >= 0 && length >= 0 && start + length <= data.Length;
		}
	}

	/// <summary>
	/// Holds one 16-byte column descriptor as read by ColumnHeapTable.Parse. Type and Id together
	/// form the entry's PropertyTag, with Id passed first.
	/// </summary>
	internal class ColumnDescriptor
	{
		private ushort type;

		private ushort id;

		private ushort offset;

		private ushort field6;

		private ushort field8;

		private uint subnodeId;

		internal ColumnDescriptor()
		{
		}

		internal ushort Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		internal ushort Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		/// <summary>
		/// Byte position inside the row data, where either a fixed-size value or a 4-byte value id
		/// is read. It is also passed as the allocation id when a value comes from a sub-node.
		/// </summary>
		internal ushort Offset
		{
			get
			{
				return offset;
			}
			set
			{
				offset = value;
			}
		}

		internal ushort Field6
		{
			get
			{
				return field6;
			}
			set
			{
				field6 = value;
			}
		}

		internal ushort Field8
		{
			get
			{
				return field8;
			}
			set
			{
				field8 = value;
			}
		}

		internal uint SubnodeId
		{
			get
			{
				return subnodeId;
			}
			set
			{
				subnodeId = value;
			}
		}
	}
}
