/*
 * Serializes a message into a compound file and hands it out as a byte array, a memory stream, a
 * file or a write to a caller's stream; every public path ends in BuildCompoundFile. That method
 * takes the entries BuildMessageStorage produces, plus the named property list it fills, and adds
 * a "__nameid_version1.0" storage. The storage holds a GUID stream, an entry stream, a string
 * stream and bucket streams keyed by a hash. The named property list is a field reset on each
 * build, so each save rebuilds it from scratch.
 */
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.IO;
using Independentsoft.IO.StructuredStorage;

namespace Independentsoft.Msg
{
    public partial class Message
    {
        public System.IO.Stream GetStream()
        {
            byte[] bytes = GetBytes();

            // The stream wraps a freshly built array and starts at position 0, so callers can read
            // it at once.
            return new MemoryStream(bytes);
        }

        public byte[] GetBytes()
        {
            return BuildCompoundFile();
        }

        public void Save(string filePath)
        {
            // Defaults to not overwriting, so FileMode.CreateNew makes the FileStream constructor
            // throw if the file already exists.
            Save(filePath, false);
        }

        public void Save(string filePath, bool overwrite)
        {
            FileMode mode;

            if (overwrite)
            {
                mode = FileMode.Create;
            }
            else
            {
                mode = FileMode.CreateNew;
            }

            using (FileStream stream = new FileStream(filePath, mode, FileAccess.Write))
            {
                Save(stream);
            }
        }

        /// <summary>
        /// Writes at the stream's current position and leaves flushing and disposal to the caller.
        /// </summary>
        public void Save(System.IO.Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            byte[] compoundFile = BuildCompoundFile();
            stream.Write(compoundFile, 0, compoundFile.Length);
        }

        private byte[] BuildCompoundFile()
        {
            // Runs before any building work, so it can stop every save path.
            TrialExpiryChecker.Check();

            CompoundFile compoundFile = new CompoundFile();
            compoundFile.MajorVersion = 4;

            compoundFile.Root.ClassId = new byte[] { 0x0B, 0x0D, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46 };

            MemoryStream streamPropertyStream = new MemoryStream();
            MemoryStream entryPropertyStream = new MemoryStream();
            MemoryStream stringPropertyStream = new MemoryStream();
            IList<byte[]> streamProperties = new List<byte[]>();
            // The list is seeded with three sets that are never written to the GUID stream. A
            // set's list position shifted left one bit is stored in each record, so custom sets
            // start at index 3.
            streamProperties.Add(new byte[16]);
            streamProperties.Add(StandardPropertySet.Mapi);
            streamProperties.Add(StandardPropertySet.PublicStrings);
            IList<string> strings = new List<string>();
            IDictionary<string, MemoryStream> dirEntries = new Dictionary<string, MemoryStream>();

            namedPropertyEntries = new List<NamedPropertyEntry>();
            // BuildMessageStorage receives the fresh list by ref, and the loop below reads the
            // entries it holds.
            DirectoryEntryList messageEntries = BuildMessageStorage(ref namedPropertyEntries);

            int stringDataSize = 0;
            int index;

            for (int i = 0; i < namedPropertyEntries.Count; i++)
            {
                // Sets not yet in the list are appended, so each distinct GUID is stored once and
                // reused by later entries.
                index = Pos(namedPropertyEntries[i].PropertySet, streamProperties);

                if (index == -1 && namedPropertyEntries[i].PropertySet != null)
                {
                    streamProperties.Add(namedPropertyEntries[i].PropertySet);
                    index = streamProperties.Count - 1;
                }

                uint first;
                ushort signature = 0x0;

                if (namedPropertyEntries[i].Name != null)
                {
                    strings.Add(namedPropertyEntries[i].Name);
                    signature = 1;
                    // String-named entries record the byte offset of their name in the string
                    // stream, not an id.
                    first = (uint)stringDataSize;
                }
                else
                {
                    first = namedPropertyEntries[i].Id;
                }

                ushort second = (ushort)i;

                // The high 16 bits hold the entry's position in the list and the low 16 bits hold
                // the set index times two plus the kind bit. For example, entry 2 with set index 3
                // and a string name gives 0x00020007.
                uint listIndex = (uint)second << 16;

                ushort i1 = (ushort)(index << 1);

                if (signature == 1)
                {
                    i1 += 1;
                }

                listIndex += i1;

                byte[] recipient = new byte[8];
                byte[] firstA = BitConverter.GetBytes(first);
                byte[] listIndexA = BitConverter.GetBytes(listIndex);

                Array.Copy(firstA, 0, recipient, 0, 4);
                Array.Copy(listIndexA, 0, recipient, 4, 4);

                // Each entry adds one 8-byte record, so the entry stream holds eight bytes per
                // named property, in list order.
                entryPropertyStream.Write(recipient, 0, 8);

                if (signature == 0)
                {
                    // This picks one of 31 bucket streams. For example, id 0x8001 with set index 1
                    // gives 0x8003 % 31 = 4, so prop is 4100 (0x1004), and after the shift prop is
                    // 0x10040102.
                    uint prop = (uint)(4096L + ((long)namedPropertyEntries[i].Id ^ (index << 1)) % 31L);
                    prop = (prop << 16) | 0x0102u;
                    string name = String.Format(StringTable.GetString(34607), prop);
                    name = StringTable.GetString(34642) + name;

                    // Entries that hash to the same name share one stream, and each adds its
                    // record there.
                    if (dirEntries.ContainsKey(name))
                    {
                        MemoryStream e = dirEntries[name];
                        e.Write(recipient, 0, recipient.Length);
                    }
                    else
                    {
                        MemoryStream e = new MemoryStream();
                        e.Write(recipient, 0, recipient.Length);
                        dirEntries.Add(name, e);
                    }
                }
                else
                {
                    Crc32 crc = new Crc32();
                    // The CRC is taken over the name in messageEncoding, while the string stream
                    // stores the name as UTF-16.
                    crc.Update(messageEncoding.GetBytes(namedPropertyEntries[i].Name), 0, messageEncoding.GetByteCount(namedPropertyEntries[i].Name));
                    uint nameCrc = crc.Value;
                    // The bucket record holds the name's CRC where the entry stream holds its offset.
                    Array.Copy(BitConverter.GetBytes(nameCrc), 0, recipient, 0, 4);

                    // Same bucket formula as for numeric ids, but it hashes the CRC and sets the
                    // kind bit in the XOR operand.
                    uint prop = (uint)(4096L + ((long)nameCrc ^ (index << 1 | 0x1)) % 31L);
                    prop = (prop << 16) | 0x0102u;
                    string name = String.Format(StringTable.GetString(34607), prop);
                    name = StringTable.GetString(34642) + name;

                    if (dirEntries.ContainsKey(name))
                    {
                        MemoryStream e = dirEntries[name];
                        e.Write(recipient, 0, recipient.Length);
                    }
                    else
                    {
                        MemoryStream e = new MemoryStream();
                        e.Write(recipient, 0, recipient.Length);
                        dirEntries.Add(name, e);
                    }
                }

                if (namedPropertyEntries[i].Name != null)
                {
                    byte[] bytes = System.Text.Encoding.Unicode.GetBytes(namedPropertyEntries[i].Name);
                    int paddingBytes = bytes.Length % 4;
                    // Advances the running offset by the length prefix, the name bytes and the
                    // same padding the string stream writes below. For example, "Ab" is 4 UTF-16
                    // bytes with no padding, so the next name starts 8 bytes later.
                    stringDataSize += bytes.Length + paddingBytes + 4;
                }
            }

            Independentsoft.IO.StructuredStorage.Storage substorage = new Independentsoft.IO.StructuredStorage.Storage("__nameid_version1.0");

            Independentsoft.IO.StructuredStorage.Stream substream = new Independentsoft.IO.StructuredStorage.Stream("__substg1.0_00030102", entryPropertyStream.ToArray());

            // Only sets from index 3 on are written, each as its raw bytes, so the seeded sets
            // stay implicit.
            for (int i = 3; i < streamProperties.Count; i++)
            {
                byte[] bytes = streamProperties[i];
                streamPropertyStream.Write(bytes, 0, bytes.Length);
            }

            Independentsoft.IO.StructuredStorage.Stream streamPropertyStreamStream = new Independentsoft.IO.StructuredStorage.Stream("__substg1.0_00020102", streamPropertyStream.ToArray());

            // Strings are written in the same order the loop added them, so the offsets stored in
            // the entry stream line up with this layout.
            for (int i = 0; i < strings.Count; i++)
            {
                byte[] bytes = System.Text.Encoding.Unicode.GetBytes(strings[i]);
                byte[] stringLength = BitConverter.GetBytes(bytes.Length);
                stringPropertyStream.Write(stringLength, 0, 4);
                stringPropertyStream.Write(bytes, 0, bytes.Length);

                int paddingBytes = bytes.Length % 4;

                if (paddingBytes > 0)
                {
                    byte[] padding = new byte[paddingBytes];
                    stringPropertyStream.Write(padding, 0, padding.Length);
                }
            }

            Independentsoft.IO.StructuredStorage.Stream stringStream = new Independentsoft.IO.StructuredStorage.Stream("__substg1.0_00040102", stringPropertyStream.ToArray());

            substorage.DirectoryEntries.Add(streamPropertyStreamStream);
            substorage.DirectoryEntries.Add(substream);
            substorage.DirectoryEntries.Add(stringStream);

            // One stream is added for each bucket that received at least one record.
            foreach (string key in dirEntries.Keys)
            {
                MemoryStream dirEntryStream = dirEntries[key];

                Independentsoft.IO.StructuredStorage.Stream dirEntry = new Independentsoft.IO.StructuredStorage.Stream(key, dirEntryStream.ToArray());
                substorage.DirectoryEntries.Add(dirEntry);
            }

            // The message's own entries go into the root first, then the named property storage.
            for (int i = 0; i < messageEntries.Count; i++)
            {
                compoundFile.Root.DirectoryEntries.Add(messageEntries[i]);
            }

            compoundFile.Root.DirectoryEntries.Add(substorage);

            return compoundFile.GetBytes();
        }
    }
}
#pragma warning restore 1591
