using System.Drawing;
using System.Runtime.InteropServices;

public sealed class IconHelper
{
    /// <summary> 使用するsize </summary>
    public enum IconSize : uint
    {
        Large = 0,
        Small = 1
    }

    public IconHelper()
    {
    }

    public static Icon GetFileIcon(string path, IconHelper.IconSize uFlags, bool isLink)
    {
        NativeIcon.ShFileInfo mySHFILEINFO = default(NativeIcon.ShFileInfo);
        // 272 is the base flag set; 32768 is added for links and 1 for small icons, so a small
        // link icon gives 33041.
        uint num = 272u;
        if (isLink)
        {
            num += 32768u;
        }
        if (IconHelper.IconSize.Small == uFlags)
        {
            num += 1u;
        }
        else
        {
            num += 0u;
        }

        NativeIcon.GetFileInfo(path, 128u, ref mySHFILEINFO, (uint)Marshal.SizeOf(mySHFILEINFO), num);

        // The icon is cloned before the native handle is destroyed, so the returned Icon does not
        // depend on that handle.
        Icon result = (Icon)Icon.FromHandle(mySHFILEINFO.IconHandle).Clone();
        NativeMethods.DestroyIcon(mySHFILEINFO.IconHandle);

        return result;
    }

    public static Icon GetStockIcon(IconHelper.IconSize uFlags, IconHelper.FolderState typedit)
    {
        uint num = 272u;
        if (FolderState.Open == typedit)
        {
            num += 2u;
        }
        if (IconHelper.IconSize.Small == uFlags)
        {
            num += 1u;
        }
        else
        {
            num += 0u;
        }
        NativeIcon.ShFileInfo myStruct = default(NativeIcon.ShFileInfo);
        // The icon is looked up for the "*.txt" pattern with attribute value 16, and 2 is added to
        // the flags only for Open.
        NativeIcon.GetFileInfo("*.txt", 16u, ref myStruct, (uint)Marshal.SizeOf(myStruct), num);
        Icon.FromHandle(myStruct.IconHandle);
        Icon result = (Icon)Icon.FromHandle(myStruct.IconHandle).Clone();
        NativeMethods.DestroyIcon(myStruct.IconHandle);
        return result;
    }

    public enum FolderState : uint
    {
        Open = 0,
        Closed = 1
    }
}
