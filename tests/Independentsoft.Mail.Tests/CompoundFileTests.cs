using System;
using System.IO;
using System.Text;
using Independentsoft.IO.StructuredStorage;
using Xunit;
using CfStream = Independentsoft.IO.StructuredStorage.Stream;

public class CompoundFileTests
{
    static CompoundFile ReadBack(CompoundFile file)
    {
        return new CompoundFile(new MemoryStream(file.GetBytes()));
    }

    [Theory]
    [InlineData((ushort)3)]
    [InlineData((ushort)4)]
    public void WritesStoragesAndStreamsAndReadsThemBack(ushort version)
    {
        CompoundFile file = new CompoundFile();
        file.MajorVersion = version;
        Storage storage = new Storage("Folder");
        storage.DirectoryEntries.Add(new CfStream("Small", Encoding.UTF8.GetBytes("short")));
        storage.DirectoryEntries.Add(new CfStream("Large", new byte[5000]));
        storage.DirectoryEntries.Add(new Storage("Empty"));
        file.Root.DirectoryEntries.Add(storage);
        file.Root.DirectoryEntries.Add(new CfStream("Top", new byte[] { 1, 2, 3 }));

        CompoundFile read = ReadBack(file);

        Assert.Equal(2, read.Root.DirectoryEntries.Count);
        Storage folder = (Storage)read.Root.DirectoryEntries["Folder"];
        Assert.Equal("short", Encoding.UTF8.GetString(((CfStream)folder.DirectoryEntries["Small"]).Buffer));
        Assert.Equal(5000, ((CfStream)folder.DirectoryEntries["Large"]).Buffer.Length);
        Assert.IsType<Storage>(folder.DirectoryEntries["Empty"]);
        Assert.Equal(new byte[] { 1, 2, 3 }, ((CfStream)read.Root.DirectoryEntries["Top"]).Buffer);
    }

    [Fact]
    public void ManyEntriesKeepTheirContentThroughTheDirectoryTree()
    {
        CompoundFile file = new CompoundFile();

        for (int i = 0; i < 40; i++)
        {
            file.Root.DirectoryEntries.Add(new CfStream("s" + i, new byte[] { (byte)i }));
        }

        CompoundFile read = ReadBack(file);

        Assert.Equal(40, read.Root.DirectoryEntries.Count);

        for (int i = 0; i < 40; i++)
        {
            Assert.Equal((byte)i, ((CfStream)read.Root.DirectoryEntries["s" + i]).Buffer[0]);
        }
    }

    [Fact]
    public void SatBeyondTheHeaderIsChainedThroughMSatSectors()
    {
        // 110 SAT sectors of 128 entries need more than the 109 slots of the header.
        byte[] content = new byte[110 * 128 * 512];
        content[content.Length - 1] = 7;
        CompoundFile file = new CompoundFile();
        file.Root.DirectoryEntries.Add(new CfStream("Big", content));

        CompoundFile read = ReadBack(file);

        byte[] buffer = ((CfStream)read.Root.DirectoryEntries["Big"]).Buffer;
        Assert.Equal(content.Length, buffer.Length);
        Assert.Equal(7, buffer[buffer.Length - 1]);
    }

    [Fact]
    public void SectorChainThatLoopsIsRejected()
    {
        CompoundFile file = new CompoundFile();
        file.Root.DirectoryEntries.Add(new CfStream("Large", new byte[5000]));
        byte[] bytes = file.GetBytes();

        // The stream's chain starts at sector 0; pointing its first SAT entry at itself loops.
        uint satSector = BitConverter.ToUInt32(bytes, 76);
        Array.Copy(BitConverter.GetBytes(0u), 0, bytes, (int)(satSector + 1) * 512, 4);

        Assert.Throws<InvalidFileFormatException>(() => new CompoundFile(new MemoryStream(bytes)));
    }

    [Fact]
    public void SectorOutsideTheFileIsRejected()
    {
        CompoundFile file = new CompoundFile();
        file.Root.DirectoryEntries.Add(new CfStream("Large", new byte[5000]));
        byte[] bytes = file.GetBytes();

        uint satSector = BitConverter.ToUInt32(bytes, 76);
        Array.Copy(BitConverter.GetBytes(100000u), 0, bytes, (int)(satSector + 1) * 512, 4);

        Assert.Throws<InvalidFileFormatException>(() => new CompoundFile(new MemoryStream(bytes)));
    }

    [Fact]
    public void WrongSignatureIsRejected()
    {
        byte[] bytes = new CompoundFile().GetBytes();
        bytes[0] = 0;

        Assert.Throws<InvalidFileFormatException>(() => new CompoundFile(new MemoryStream(bytes)));
    }
}
