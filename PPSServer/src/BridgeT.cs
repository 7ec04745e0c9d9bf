using System;
using System.Runtime.InteropServices;

/// <summary>
/// What the managed side hands the native server: the callback root passed back as pObj, the
/// callbacks, the port and the settings. Laid out as BridgeT in stubs/ppsserver.c.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct BridgeT
{
    public gcroot<ICallback>* pObj;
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

/// <summary>
/// A native-held root of a managed object: the GCHandle value of it. gcroot&lt;ICallback&gt; is the
/// callback root, gcroot&lt;string&gt; the message of CrtImplementationDetails.LanguageSupport.
/// </summary>
internal struct gcroot<T>
{
    public int handle;
}
