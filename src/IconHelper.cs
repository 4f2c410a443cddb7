/*
 * Fetches file and stock icons through NativeIcon.GetFileInfo, building a flag word from the
 * requested size and options. Each method clones the returned handle into a managed Icon and then
 * destroys the native handle, so callers hold only the clone.
 */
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
        NativeIcon.ShFileInfo info = default(NativeIcon.ShFileInfo);
        uint flags = 272u;
        if (isLink)
        {
            flags += 32768u;
        }
        // A small size adds 1 to the flag word, and a large size leaves it unchanged.
        if (IconHelper.IconSize.Small == uFlags)
        {
            flags += 1u;
        }

        NativeIcon.GetFileInfo(path, 128u, ref info, (uint)Marshal.SizeOf(info), flags);

        // The clone is taken before DestroyIcon because an Icon made by FromHandle does not own
        // the handle and becomes unusable once the handle is destroyed.
        Icon result = (Icon)Icon.FromHandle(info.IconHandle).Clone();
        NativeMethods.DestroyIcon(info.IconHandle);

        return result;
    }

    public static Icon GetStockIcon(IconHelper.IconSize uFlags, IconHelper.FolderState folderState)
    {
        uint flags = 272u;
        if (FolderState.Open == folderState)
        {
            flags += 2u;
        }
        if (IconHelper.IconSize.Small == uFlags)
        {
            flags += 1u;
        }
        NativeIcon.ShFileInfo info = default(NativeIcon.ShFileInfo);
        NativeIcon.GetFileInfo("*.txt", 16u, ref info, (uint)Marshal.SizeOf(info), flags);
        Icon result = (Icon)Icon.FromHandle(info.IconHandle).Clone();
        NativeMethods.DestroyIcon(info.IconHandle);
        return result;
    }

    public enum FolderState : uint
    {
        Open = 0,
        Closed = 1
    }
}
