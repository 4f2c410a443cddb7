using System;
using System.Runtime.InteropServices;

public sealed class NativeIcon
{
    /// <summary>
    /// Laid out as the shell's SHFILEINFO; the icon handle comes first.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct ShFileInfo
    {
        public IntPtr IconHandle;
        public int IconIndex;
        public uint Attributes;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string DisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string TypeName;
    }

    /// <summary>
    /// The shell's SHGetFileInfo: fills info for the path and returns nonzero on success.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "SHGetFileInfo", CharSet = CharSet.Auto)]
    public static extern IntPtr GetFileInfo(string path, uint attributes, ref ShFileInfo info, uint size, uint flags);
}
