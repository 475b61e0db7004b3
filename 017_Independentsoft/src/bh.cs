/*
 * Builds a table of typed entries from one node's byte buffer. Init finds a header through the
 * descriptor map built from the buffer. It then gathers the record bytes, either from a single
 * heap item or by joining the leaf items that an index lists, and walks those records in 8-byte
 * steps. Each record yields a TableEntry whose value is copied inline, taken from another heap
 * item, or read from a sub-node through TryReadSubNode. The static helpers bound-check descriptors
 * before copying, and any failed check before the record loop returns without adding entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Independentsoft.Pst;

internal class bh : Independentsoft.Pst.Table
{
    internal bh() : base()
    {
    }

    /// <summary>
    /// Parses at construction. file supplies the 64-bit flag, the text encoding and the block
    /// lookup, and subNodes resolves values stored outside the buffer; node is passed on but Init
    /// never reads it.
    /// </summary>
    internal bh(az file, byte[] data, at subNodes, aj node) : base()
    {
        Init(file, data, subNodes, node);
    }

    private void Init(az file, byte[] data, at subNodes, aj node)
    {
        // At least the 8 bytes holding the two values read next are required; a null or shorter
        // buffer gives a table with no entries.
        if (data == null || data.Length < 8)
        {
            return;
        }

        // Bytes 0-1 give the value handed to the map and bytes 4-7 the identifier of the header
        // item; bytes 2-3 are not read.
        ushort id = BitConverter.ToUInt16(data, 0);
        uint headerId = BitConverter.ToUInt32(data, 4);
        bm map = new bm(data, id, file.hoj.Is64Bit);
        bn localHeaderDescriptor = map.fql(headerId);

        // The header copy below takes 8 bytes from the descriptor's start, so a start within 8
        // bytes of the buffer's end is rejected.
        if (localHeaderDescriptor == null || localHeaderDescriptor.hpw + 8 > data.Length)
        {
            return;
        }

        byte[] localHeaderBuffer = new byte[8];
        Array.Copy(data, localHeaderDescriptor.hpw, localHeaderBuffer, 0, 8);
        // The same 8 bytes are read two ways: bl supplies the checked tag and root identifier,
        // while ah supplies the mode in hmj and the index identifier in hmk.
        bl localHeader = new bl(localHeaderBuffer);
        ah treeHeader = new ah(localHeaderBuffer);

        if (localHeader.hpp != 181)
        {
            return;
        }

        if (localHeader.hps == 0)
        {
            return;
        }

        uint rootId = localHeader.hps;
        byte[] records = null;

        // Mode 2 yields no records, mode 1 gathers leaves through an index, and any other mode
        // reads the root item directly.
        if (treeHeader.hmj == 2)
        {
            return;
        }

        if (treeHeader.hmj == 1)
        {
            // hmk.hmu is used as a position in the map's descriptor list rather than looked up
            // through fql, so an out-of-range value gives null and ends parsing.
            bn indexDescriptor = GetDescriptor(map.hpu, (int)treeHeader.hmk.hmu);

            if (!IsWithin(data, indexDescriptor))
            {
                return;
            }

            byte[] index = new byte[indexDescriptor.hpx - indexDescriptor.hpw];
            Array.Copy(data, indexDescriptor.hpw, index, 0, index.Length);

            MemoryStream stream = new MemoryStream();
            int end = 0;

            // Index entries are 6 bytes with the leaf identifier in bytes 2-5, and a trailing
            // partial entry is ignored: an 18- or 20-byte index both give three leaves, at 0, 6
            // and 12. Leaves are appended in index order, and one leaf outside the buffer drops
            // every record.
            while (end + 6 <= index.Length)
            {
                byte[] start = new byte[4];
                Array.Copy(index, end + 2, start, 0, 4);
                am leafId = new am(start);
                bn leafDescriptor = GetDescriptor(map.hpu, (int)leafId.hmu);

                if (!IsWithin(data, leafDescriptor))
                {
                    return;
                }

                byte[] leaf = new byte[leafDescriptor.hpx - leafDescriptor.hpw];
                Array.Copy(data, leafDescriptor.hpw, leaf, 0, leaf.Length);
                stream.Write(leaf, 0, leaf.Length);
                end += 6;
            }

            records = stream.ToArray();
        }
        else
        {
            // If the root item fails the bounds check, records stays null and nothing is added.
            bn rootDescriptor = map.fql(rootId);

            if (IsWithin(data, rootDescriptor))
            {
                records = new byte[rootDescriptor.hpx - rootDescriptor.hpw];
                Array.Copy(data, rootDescriptor.hpw, records, 0, records.Length);
            }
        }

        if (records == null)
        {
            return;
        }

        int offset = 0;

        // Each record is 8 bytes: property id in bytes 0-1, type in bytes 2-3, and an inline value
        // or a reference in bytes 4-7. For example, the record at offset 16 reads its value from
        // bytes 20-23, and a trailing partial record is skipped.
        while (offset + 8 <= records.Length)
        {
            ushort propertyId = BitConverter.ToUInt16(records, offset);
            ushort propertyType = BitConverter.ToUInt16(records, offset + 2);
            TableEntry entry = new TableEntry(file.hoj.Encoding);
            entry.PropertyTag = new PropertyTag(propertyId, propertyType);
            PropertyType type = entry.PropertyTag.Type;

            // Booleans take 4 bytes in the record but are normalized to a 2-byte short, so any
            // nonzero value becomes 1.
            if (type == PropertyType.Boolean)
            {
                int value = BitConverter.ToInt32(records, offset + 4);

                if (value != 0)
                {
                    entry.ValueBuffer = BitConverter.GetBytes((short)1);
                }
                else
                {
                    entry.ValueBuffer = BitConverter.GetBytes((short)0);
                }
            }
            else if (type == PropertyType.Short)
            {
                entry.ValueBuffer = new byte[2];
                Array.Copy(records, offset + 4, entry.ValueBuffer, 0, 2);
            }
            else if (type == PropertyType.Integer || type == PropertyType.Float)
            {
                entry.ValueBuffer = new byte[4];
                Array.Copy(records, offset + 4, entry.ValueBuffer, 0, 4);
            }
            else if (type == PropertyType.Object)
            {
                uint valueId = BitConverter.ToUInt32(records, offset + 4);

                // A zero reference drops the record entirely, since continue skips Entries.Add.
                if (valueId == 0)
                {
                    offset += 8;
                    continue;
                }

                byte[] subNodeData;

                // When bq.fsq accepts the reference, it names a heap item in this buffer. If that
                // item's first 4 bytes match a sub-node key, the sub-node's data replaces the heap
                // copy; otherwise the heap copy is kept. Any other reference is tried directly as
                // a sub-node key.
                if (bq.fsq(valueId))
                {
                    bn valueDescriptor = map.fql(valueId);

                    if (IsWithin(data, valueDescriptor) && valueDescriptor.hpx > valueDescriptor.hpw)
                    {
                        entry.ValueBuffer = CopyHeapItem(data, valueDescriptor);

                        if (entry.ValueBuffer.Length >= 4 && TryReadSubNode(file, subNodes, BitConverter.ToUInt32(entry.ValueBuffer, 0), out subNodeData))
                        {
                            entry.ValueBuffer = subNodeData;
                        }
                    }
                }
                else if (TryReadSubNode(file, subNodes, valueId, out subNodeData))
                {
                    entry.ValueBuffer = subNodeData;
                }
            }
            else if (type == PropertyType.Long || type == PropertyType.Double || type == PropertyType.Currency || type == PropertyType.ShortArray || type == PropertyType.IntegerArray || type == PropertyType.FloatArray || type == PropertyType.LongArray || type == PropertyType.DoubleArray || type == PropertyType.CurrencyArray || type == PropertyType.String || type == PropertyType.String8 || type == PropertyType.StringArray || type == PropertyType.String8Array || type == PropertyType.Binary || type == PropertyType.BinaryArray || type == PropertyType.Guid || type == PropertyType.GuidArray || type == PropertyType.ApplicationTime || type == PropertyType.SystemTime)
            {
                // For these types bytes 4-7 always hold a reference, resolved as in the object
                // case but without the second sub-node step. Types matching no branch are still
                // added, with ValueBuffer left unset.
                uint valueId = BitConverter.ToUInt32(records, offset + 4);

                if (valueId == 0)
                {
                    offset += 8;
                    continue;
                }

                if (bq.fsq(valueId))
                {
                    bn valueDescriptor = map.fql(valueId);

                    // Only a missing descriptor or an empty or reversed range is rejected here;
                    // CopyHeapItem returns a zero-filled buffer when the range runs past the data.
                    if (valueDescriptor != null && valueDescriptor.hpx > valueDescriptor.hpw)
                    {
                        entry.ValueBuffer = CopyHeapItem(data, valueDescriptor);
                    }
                }
                else
                {
                    byte[] subNodeData;

                    if (TryReadSubNode(file, subNodes, valueId, out subNodeData))
                    {
                        entry.ValueBuffer = subNodeData;
                    }
                }
            }

            Entries.Add(entry);
            offset += 8;
        }
    }

    /// <summary>
    /// Indexes the list by position, returning null for a null list or for an index outside 0 to
    /// Count-1.
    /// </summary>
    private static bn GetDescriptor(IList<bn> descriptors, int index)
    {
        if (descriptors == null || index < 0 || index >= descriptors.Count)
        {
            return null;
        }

        return descriptors[index];
    }

    /// <summary>
    /// True when the descriptor exists, its end is at or after its start, and its end is no further
    /// than the buffer's length.
    /// </summary>
    private static bool IsWithin(byte[] data, bn descriptor)
    {
        return descriptor != null && descriptor.hpx >= descriptor.hpw && descriptor.hpx <= data.Length;
    }

    /// <summary>
    /// Returns a buffer of the descriptor's length. If data is too short for the whole range, the
    /// buffer comes back zero-filled instead of partly copied.
    /// </summary>
    private static byte[] CopyHeapItem(byte[] data, bn descriptor)
    {
        byte[] buffer = new byte[descriptor.hpx - descriptor.hpw];

        if (data.Length >= descriptor.hpw + buffer.Length)
        {
            Array.Copy(data, descriptor.hpw, buffer, 0, buffer.Length);
        }

        return buffer;
    }

    /// <summary>
    /// Resolves key through the sub-node dictionary, then the block lookup on file, then reads that
    /// block with bq.fsk. The result is false and value stays null when subNodes, the dictionary
    /// entry or the block is missing.
    /// </summary>
    private static bool TryReadSubNode(az file, at subNodes, uint key, out byte[] value)
    {
        value = null;

        if (subNodes == null)
        {
            return false;
        }

        au descriptor = subNodes.hnt.ContainsKey(key) ? subNodes.hnt[key] : null;

        if (descriptor == null)
        {
            return false;
        }

        aj block = file.hoj.hog.fgt(descriptor.hnv);

        if (block == null)
        {
            return false;
        }

        value = bq.fsk(file, block);
        return true;
    }
}
