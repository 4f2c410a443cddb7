using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Runtime.InteropServices.ComTypes;

/// <summary>
/// Drag/Drop Helper
/// </summary>
public sealed class VirtualFileDataObject : System.Windows.Forms.DataObject,
                                   System.Runtime.InteropServices.ComTypes.IDataObject
{
    private VirtualFileDataObject.FileItem[] _files;

    public VirtualFileDataObject(VirtualFileDataObject.FileItem[] files)
    {
        _files = files;

        Logger.Instance.Log("MyDataObject.MyDataObject...");
    }

    /// <summary>
    /// Overrides the default implementation of GetData.
    /// Called through every step of the drag/drop process.
    /// Responsible for actual formatting of the data.
    /// </summary>
    /// <param name="format">The name of the format.</param>
    /// <param name="autoConvert">If set to <c>true</c> [automatic convert].</param>
    /// <returns>The formatted Data.</returns>
    public override object GetData(string format, bool autoConvert)
    {
        Logger.Instance.Log("MyDataObject.GetData of type '" + format);

        // Return the native file group descriptor. This is used by the operating system
        // to determine which formats are available for dropping on it.
        if (string.Compare(format, Strings.acl(124775657), StringComparison.OrdinalIgnoreCase) == 0 && _files != null)
        {
            base.SetData(Strings.acl(124775657), GetFileDescriptor(_files));
        }
        else if (string.Compare(format, Strings.acl(124775628), StringComparison.OrdinalIgnoreCase) == 0)
        {
            // Return a list of file names in the form of a string array.
            base.SetData(DataFormats.FileDrop, new string[] { Strings.acl(124775042) });
        }
        // All formats, including those just stored, are served by the base implementation.
        return base.GetData(format, autoConvert);
    }

    private MemoryStream GetFileDescriptor(VirtualFileDataObject.FileItem[] files)
    {
        Logger.Instance.Log("MyDataObject.GetFileDescriptor");

        //Create a MemoryStream.
        MemoryStream ms = new MemoryStream();

        //Write the number of files being dragged into the first 4 bytes of the stream.
        ms.Write(BitConverter.GetBytes(files.Length), 0, 4);

        //Filegroup descriptors should start on at the 5th byte.
        VirtualFileDataObject.FileDescriptor item;
        // One struct is reused for every file; each field the loop does not set keeps its default
        // of zero.
        item = default(VirtualFileDataObject.FileDescriptor);
        foreach (VirtualFileDataObject.FileItem aFile in files)
        {
            item.FileName = aFile.FileName;
            long lTime = aFile.LastWriteTime.ToFileTimeUtc();
            // A 64-bit FILETIME is split into two 32-bit halves, e.g. 0x0000000100000002 gives
            // high 1 and low 2.
            item.LastWriteTime.dwHighDateTime = (Int32)(lTime >> 32);
            item.LastWriteTime.dwLowDateTime = (Int32)((lTime) & 0xffffffff);
            // The size is split the same way, so files over 4 GB keep their full length.
            item.FileSizeHigh = (UInt32)(aFile.FileSize >> 32);
            item.FileSizeLow = (UInt32)((aFile.FileSize) & 0xffffffff);
            // FD_WRITESTIME | FD_FILESIZE | FD_PROGRESSUI
            item.Flags = 0x4060u;

            //Allocate memory for the FILEDESCRIPTOR we have just created and obtain a 
            // pointer to the allocated memory.
            int fdSize = Marshal.SizeOf(item);
            // The struct goes through unmanaged memory so that its bytes match the native layout,
            // including the fixed 260-character name.
            IntPtr pFileDescriptor = Marshal.AllocHGlobal(fdSize);

            //Copy the FILEDESCRIPTOR from a managed memory location to an unmanaged memory location.
            Marshal.StructureToPtr(item, pFileDescriptor, true);

            // Create a managed Byte array.
            Byte[] fileDescriptor = new Byte[fdSize];

            // Move the FILEDESCRIPTOR from the unmanaged memory location to the managed Byte array.
            Marshal.Copy(pFileDescriptor, fileDescriptor, 0, fdSize);
            // Freed at once so no unmanaged block outlives its loop iteration.
            Marshal.FreeHGlobal(pFileDescriptor);

            // Write the managed Byte array into the output stream.
            ms.Write(fileDescriptor, 0, fileDescriptor.Length);
        }

        // The stream is returned with its position at the end, not rewound.
        return ms;
    }

    /// <summary>
    /// Field order and CharSet.Auto decide the record layout, so fields must not be reordered or
    /// retyped.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    private struct FileDescriptor
    {
        public uint Flags;
        public Guid ClassId;
        public System.Drawing.Size Size;
        public System.Drawing.Point Location;
        public uint FileAttributes;
        public System.Runtime.InteropServices.ComTypes.FILETIME CreationTime;
        public System.Runtime.InteropServices.ComTypes.FILETIME LastAccessTime;
        public System.Runtime.InteropServices.ComTypes.FILETIME LastWriteTime;
        public uint FileSizeHigh;
        public uint FileSizeLow;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string FileName;
    }

    public struct FileItem
    {
        public string FullPath;
        public string FileName;
        public DateTime LastWriteTime;
        public long FileSize;
    }
}
