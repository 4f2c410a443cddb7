/*
 * Checks the virtual file data object's output: a descriptor stream holding a count and one
 * fixed-size record per file, and the file-drop list it reports after another format is read.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

public sealed class VirtualFileDataObjectTests
{
    // Under Mono CharSet.Auto is ANSI: a record is 332 bytes, its sizes at 64 and 68 and its name at 72.
    private const int RecordSize = 332;

    private static VirtualFileDataObject.FileItem File(string name, long size)
    {
        VirtualFileDataObject.FileItem item = new VirtualFileDataObject.FileItem();
        item.FileName = name;
        item.FileSize = size;
        item.LastWriteTime = new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc);
        return item;
    }

    [Fact]
    public void FileGroupDescriptorHoldsCountSizesAndNames()
    {
        VirtualFileDataObject data = new VirtualFileDataObject(new[] { File("a.txt", 10), File("big.iso", 0x100000002L) });

        byte[] bytes = ((MemoryStream)data.GetData(Strings.acl(124775657), true)).ToArray();

        // Four bytes of count, then 332 per record: 668 for two files.
        Assert.Equal(4 + 2 * RecordSize, bytes.Length);
        Assert.Equal(2, BitConverter.ToInt32(bytes, 0));
        AssertRecord(bytes, 4, 0u, 10u, "a.txt");
        // 0x100000002 splits into high word 1 and low word 2, so sizes over 4 GB survive.
        AssertRecord(bytes, 4 + RecordSize, 1u, 2u, "big.iso");
    }

    private static void AssertRecord(byte[] bytes, int offset, uint high, uint low, string name)
    {
        Assert.Equal(high, BitConverter.ToUInt32(bytes, offset + 64));
        Assert.Equal(low, BitConverter.ToUInt32(bytes, offset + 68));
        // The name fills a 260-byte field padded with zeros, trimmed here before comparing.
        Assert.Equal(name, Encoding.ASCII.GetString(bytes, offset + 72, 260).TrimEnd('\0'));
    }

    [Fact]
    public void FileListIsStoredAsFileDrop()
    {
        VirtualFileDataObject data = new VirtualFileDataObject(new[] { File("a.txt", 10) });

        // Only this read precedes the FileDrop check, which expects a single entry.
        data.GetData(Strings.acl(124775628), true);

        Assert.Equal(new[] { Strings.acl(124775042) }, (string[])data.GetData(DataFormats.FileDrop, true));
    }
}
