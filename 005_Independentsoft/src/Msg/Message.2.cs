/*
 * Serializes a Message into a compound-file byte image and hands it out as a byte array, a memory
 * stream, or a write to a file or a caller's stream. Every public entry point calls GetMsg, which
 * builds a new CompoundFile on each call. GetMsg takes the directory entries and the
 * named-property items from CreateDirectoryEntries. It then builds the __nameid_version1.0
 * storage: a table of 8-byte entries, a GUID stream, a stream of length-prefixed names, and hashed
 * bucket streams holding copies of each entry. That storage is added to the root after every other
 * entry, and then the file is turned into bytes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Globalization;

using Independentsoft.IO.StructuredStorage;

namespace Independentsoft.Msg
{
    public partial class Message
    {
        public Stream GetStream()
        {
            // The whole image is built in memory first, so the returned stream starts at position
            // 0 and the caller owns it.
            byte[] data = GetMsg();
            MemoryStream stream = new MemoryStream(data);
            return stream;
        }

        public byte[] GetBytes()
        {
            return GetMsg();
        }

        public void Save(string filePath)
        {
            Save(filePath, false);
        }

        public void Save(string filePath, bool overwrite)
        {
            // With CreateNew the FileStream constructor throws an IOException if the file already
            // exists; Create truncates an existing file instead.
            FileMode mode = FileMode.CreateNew;

            if (overwrite)
            {
                mode = FileMode.Create;
            }

            // The using block closes the file even when serialization throws, which can leave a
            // partly written or empty file.
            using (FileStream stream = new FileStream(filePath, mode, FileAccess.Write))
            {
                Save(stream);
            }
        }

        public void Save(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            byte[] data = GetMsg();

            // Writes at the stream's current position and leaves it open and unflushed, so
            // disposing it stays the caller's job.
            stream.Write(data, 0, data.Length);
        }

        private byte[] GetMsg()
        {
            // Runs before any building starts, so nothing is produced if this call throws.
            License.Check();

            MemoryStream dirStream = new MemoryStream();
            MemoryStream strStream = new MemoryStream();
            MemoryStream nameStream = new MemoryStream();

            IList<byte[]> guidStream = new List<byte[]>();
            IList<string> nameID = new List<string>();

            IDictionary<string, MemoryStream> propertyStreams = new Dictionary<string, MemoryStream>();

            CompoundFile compoundFile = new CompoundFile();
            compoundFile.MajorVersion = 4;    
            compoundFile.Root.ClassId = new byte[] {11, 13, 2, 0, 0, 0, 0, 0, 192, 0, 0, 0, 0, 0, 0, 70};

            // CreateDirectoryEntries fills dxd through the ref argument, and the loop below reads
            // it, so this call must come first.
            dxd = new List<RecipientAttachmentItem>();
            DirectoryEntryList directoryEntriesList = CreateDirectoryEntries(ref dxd);       
            
            // The first three slots are always taken by these entries. Only items whose GUID is
            // missing are appended, from index 3 on, and only those slots are written to the GUID
            // stream.
            guidStream.Add(new byte[16]);
            guidStream.Add(StandardPropertySet.Mapi);
            guidStream.Add(StandardPropertySet.PublicStrings);
            // Running byte offset of the next name in the name stream. It is recorded as the
            // entry's first field for named items.
            int offset = 0;

            for (int j = 0; j < dxd.Count; j++)
            {
                int storageID = FindGuidIndex(dxd[j].GuidStreamID, guidStream);

                if (storageID == -1)
                {
                    if (dxd[j].GuidStreamID != null)
                    {
                        guidStream.Add(dxd[j].GuidStreamID);
                        // The new GUID's index becomes its storage ID, so the order in which items
                        // appear fixes the GUID stream's layout.
                        storageID = guidStream.Count - 1;
                    }
                }

                uint nPID = 0;
                ushort nID = 0;

                if (dxd[j].Name != null)
                {
                    nameID.Add(dxd[j].Name);
                    nID = 1;
                    nPID = (uint)offset;
                }
                else
                {
                    nPID = dxd[j].LongID;
                }

                ushort value = (ushort)j;
                // The high 16 bits hold the item's position in dxd, and the low 16 bits hold the
                // storage ID doubled, plus 1 for a named item. For example, j=2 with storageID=1
                // gives 0x20002 if the item has no name, or 0x20003 if it has one.
                uint hID = ((uint)value << 16);
                ushort storageID2 = (ushort)(storageID << 1);

                if (nID == 1)
                {
                    storageID2++;
                }

                hID += storageID2;

                byte[] merged = new byte[8];
                byte[] bytes1 = BitConverter.GetBytes(nPID);
                byte[] bytes2 = BitConverter.GetBytes(hID);

                System.Array.Copy(bytes1, 0, merged, 0, 4);
                System.Array.Copy(bytes2, 0, merged, 4, 4);

                dirStream.Write(merged, 0, 8);

                if (nID == 0)
                {
                    // The modulo is applied before the addition. For example, LongID=0x8001 with
                    // storageID=1 gives 0x8001^2=32771, and 32771 % 31 = 4, so nIndex is 4100
                    // (0x1004).
                    uint nIndex = (uint)(4096 + ((long)dxd[j].LongID ^ (long)(storageID << 1)) % 0x1F);

                    while (true)
                    {
                        string propertyStreamName;

                        // Continuing the example, 0x1004 becomes 0x10040102, so the bucket is
                        // named "__substg1.0_10040102".
                        nIndex = (nIndex << 16) | 0x102;
                        propertyStreamName = String.Format(CultureInfo.InvariantCulture, "{0:X8}", nIndex);
                        propertyStreamName = "__substg1.0_" + propertyStreamName;

                        // Items that hash to the same name share one bucket, and their 8-byte
                        // entries are appended in dxd order.
                        if (propertyStreams.ContainsKey(propertyStreamName))
                        {
                            MemoryStream tempStream = propertyStreams[propertyStreamName];
                            tempStream.Write(merged, 0, merged.Length);
                            break;
                        }
                        else
                        {
                            MemoryStream tempStream = new MemoryStream();
                            tempStream.Write(merged, 0, merged.Length);

                            propertyStreams.Add(propertyStreamName, tempStream);
                            break;
                        }
                    }
                }
                else
                {
                    GuidMemoryStream guidMemoryStream = new GuidMemoryStream();

                    uint nIndex;
                    uint nameHashID;

                    while (true)
                    {
                        // For named items, the bucket copy's first four bytes are replaced with
                        // the name hash. The dirStream entry written above keeps the name offset.
                        guidMemoryStream.HashName(dxi.GetBytes(dxd[j].Name));
                        uint namePIDLongPart = guidMemoryStream.Hash;
                        System.Array.Copy(BitConverter.GetBytes(namePIDLongPart), 0, merged, 0, 4);

                        string propertyStreamName;

                        // Same bucket formula as for numeric items, but the storage ID part has
                        // its low bit set.
                        nameHashID = (uint)(4096 + ((long)namePIDLongPart ^ ((long)(storageID << 1) | 1)) % 0x1F);
                        nIndex = nameHashID;
                        nIndex = (nIndex << 16) | 0x102;
                        propertyStreamName = String.Format(CultureInfo.InvariantCulture, "{0:X8}", nIndex);
                        propertyStreamName = "__substg1.0_" + propertyStreamName;

                        if (propertyStreams.ContainsKey(propertyStreamName))
                        {
                            MemoryStream tempStream = propertyStreams[propertyStreamName];
                            tempStream.Write(merged, 0, merged.Length);
                            break;
                        }
                        else
                        {
                            MemoryStream tempStream = new MemoryStream();
                            tempStream.Write(merged, 0, merged.Length);

                            propertyStreams.Add(propertyStreamName, tempStream);
                            break;
                        }
                    }
                }

                if (dxd[j].Name != null)
                {                    
                    byte[] bytes = System.Text.Encoding.Unicode.GetBytes(dxd[j].Name);

                    // UTF-16 byte counts are even, so mod is 0 or 2. That makes the step a
                    // multiple of 4 and keeps it equal to the bytes the name loop writes: 6 name
                    // bytes add 4+6+2=12.
                    int mod = bytes.Length % 4;
                    offset = offset + bytes.Length + mod + 4;
                }
            }

            Storage stg = new Storage("__nameid_version1.0");
            Independentsoft.IO.StructuredStorage.Stream stm = new Independentsoft.IO.StructuredStorage.Stream("__substg1.0_00030102", dirStream.ToArray());

            for (int k = 3; k < guidStream.Count; k++)
            {
                byte[] bytes = guidStream[k];
                strStream.Write(bytes, 0, bytes.Length);
            }

            Independentsoft.IO.StructuredStorage.Stream ostm = new Independentsoft.IO.StructuredStorage.Stream("__substg1.0_00020102", strStream.ToArray());

            for (int i = 0; i < nameID.Count; i++)
            {
                byte[] bytes = System.Text.Encoding.Unicode.GetBytes(nameID[i]);
                // Each name is written as a 4-byte length of its UTF-16 bytes, then the bytes,
                // then mod zero bytes of padding.
                byte[] bl = BitConverter.GetBytes(bytes.Length);

                nameStream.Write(bl, 0, 4);
                nameStream.Write(bytes, 0, bytes.Length);

                int mod = bytes.Length % 4;

                if (mod > 0)
                {
                    byte[] paddingArray = new byte[mod];
                    nameStream.Write(paddingArray, 0, paddingArray.Length);
                }
            }

            Independentsoft.IO.StructuredStorage.Stream ostm2 = new Independentsoft.IO.StructuredStorage.Stream("__substg1.0_00040102", nameStream.ToArray());

            // The GUID stream, the entry stream and the name stream go in first, followed by the
            // bucket streams in dictionary enumeration order.
            stg.DirectoryEntries.Add(ostm);
            stg.DirectoryEntries.Add(stm);
            stg.DirectoryEntries.Add(ostm2);

            foreach (string key in propertyStreams.Keys)
            {
                MemoryStream dataStream = propertyStreams[key];
                Independentsoft.IO.StructuredStorage.Stream stw = new Independentsoft.IO.StructuredStorage.Stream(key, dataStream.ToArray());
                stg.DirectoryEntries.Add(stw);
            }

            for (int i = 0; i < directoryEntriesList.Count; i++)
            {
                compoundFile.Root.DirectoryEntries.Add(directoryEntriesList[i]);
            }

            // The named-property storage is added after all entries from CreateDirectoryEntries.
            compoundFile.Root.DirectoryEntries.Add(stg);

            return compoundFile.GetBytes();
        }
    }
}
