using System;
using System.Runtime.InteropServices;

/// <summary>
/// What the managed side hands the native server: the callback root passed back as pObj, the
/// callbacks, the port and the settings. Laid out as BridgeT in stubs/ppsserver.c.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct BridgeT
{
    public u* pObj;
    public IntPtr FileReceiverFn;
    public IntPtr ShowWindowFn;
    public IntPtr SetConflictFn;
    public IntPtr AuthFn;
    public IntPtr EnumPrintersFn;
    public IntPtr FreeMem;
    public int port;
    public sbyte* wkfFolder;
    public sbyte* certFolder;
    public sbyte* userName;
}

/// <summary>The callback root: the GCHandle value of the ICallback.</summary>
internal struct u
{
    public int handle;
}

/// <summary>The message root of b.LanguageSupport: the GCHandle value of its message.</summary>
internal struct fd
{
    public int handle;
}
