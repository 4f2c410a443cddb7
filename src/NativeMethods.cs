/*
 * Declares the User32 DestroyIcon import, which frees native icon handles.
 */
using System;
using System.Runtime.InteropServices;

public sealed class NativeMethods
{
    [DllImport("User32.dll", EntryPoint = "DestroyIcon")]
    public static extern int DestroyIcon(IntPtr hIcon);

    public NativeMethods()
    {
    }
}
