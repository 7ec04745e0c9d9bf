/*
 * Builds a native BridgeT that the native server is started with and later tears it down. The
 * constructor allocates the bridge outside the managed heap and fills it with a root to the
 * callback object, native-callable pointers to Module1's tie_* functions, the port and three
 * native copies of the given strings. ServerStart hands that bridge to Module1.server_start, and
 * Dispose releases everything the constructor allocated. The calls must come in that order,
 * because ServerStart and Dispose both read fields the constructor set.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The managed face of the native server: builds the BridgeT it is started with, holding the
/// callback root and the tie_* functions of Module1 as native-callable pointers.
/// </summary>
internal unsafe class PPSServer : IDisposable
{
    /// <summary>
    /// Cdecl on each delegate fixes the calling convention the native side uses through the
    /// pointers; every parameter list must match the one the bridge's pointer is called with.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate void FileReceiverFn(void* pObj, sbyte* imgFilePath, sbyte* wkf, sbyte* path, sbyte* filename, int result);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate void ShowWindowFn(void* pObj, sbyte* processIds);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate void SetConflictFn(void* pObj);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate int AuthFn(void* pObj, sbyte* uname, sbyte* pwd, sbyte* domain);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate void EnumPrintersFn(void* pObj, sbyte** ppList);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate void FreeMemFn(sbyte* data_ptr);

    /// <summary>
    /// The bridge lives in native memory, so the garbage collector never moves it and the pointer
    /// stays valid until Dispose frees it.
    /// </summary>
    private readonly BridgeT* m_bridge;
    // The delegates behind the bridge's pointers, kept alive while the server may call them.
    private readonly Delegate[] m_callbacks =
    {
        new FileReceiverFn(Module1.tie_FileReceiverFn),
        new ShowWindowFn(Module1.tie_ShowWindowFn),
        new SetConflictFn(Module1.tie_SetConflictFn),
        new AuthFn(Module1.tie_AuthFn),
        new EnumPrintersFn(Module1.tie_EnumPrintersFn),
        new FreeMemFn(Module1.tie_FreeMem),
    };

    public PPSServer(ICallback callback, int port, string wkfFolder, string certFolder, string userName)
    {
        // sizeof(BridgeT) follows the sequential layout, so the block is exactly one bridge.
        m_bridge = (BridgeT*)Module1.AllocateNative((uint)sizeof(BridgeT));
        // Allocates room for one root, constructs it, stores the callback in it and keeps the
        // resulting root pointer as pObj.
        m_bridge->pObj = Module1.AssignCallbackRoot(Module1.ConstructCallbackRoot((gcroot<ICallback>*)Module1.@new((uint)sizeof(gcroot<ICallback>))), callback);
        // The constructor reads m_callbacks by index, so the array order decides which tie_*
        // function each bridge field points at.
        m_bridge->FileReceiverFn = Marshal.GetFunctionPointerForDelegate(m_callbacks[0]);
        m_bridge->ShowWindowFn = Marshal.GetFunctionPointerForDelegate(m_callbacks[1]);
        m_bridge->SetConflictFn = Marshal.GetFunctionPointerForDelegate(m_callbacks[2]);
        m_bridge->AuthFn = Marshal.GetFunctionPointerForDelegate(m_callbacks[3]);
        m_bridge->EnumPrintersFn = Marshal.GetFunctionPointerForDelegate(m_callbacks[4]);
        m_bridge->FreeMem = Marshal.GetFunctionPointerForDelegate(m_callbacks[5]);
        m_bridge->port = port;
        // Each string becomes a native C string owned by the bridge, and Dispose frees each of
        // them.
        m_bridge->wkfFolder = Module1.String2CStr(wkfFolder);
        m_bridge->certFolder = Module1.String2CStr(certFolder);
        m_bridge->userName = Module1.String2CStr(userName);
    }

    /// <summary>0 once the server listens; non-zero, after SetConflict, when the port is taken.</summary>
    public int ServerStart()
    {
        return Module1.server_start(m_bridge);
    }

    public void Dispose()
    {
        // Module1.Dispose runs first while every bridge field is still set, and the bridge itself
        // is freed last because the steps before it read its fields.
        Module1.Dispose(m_bridge);
        Module1.FreeNative(m_bridge->wkfFolder);
        Module1.FreeNative(m_bridge->certFolder);
        Module1.FreeNative(m_bridge->userName);
        Module1.DeleteCallbackRoot(m_bridge->pObj, 1);
        Module1.FreeNative(m_bridge);
    }
}
