/*
 * Stand-in for the C++ runtime and standard-library pieces that the mixed-mode image of Module1
 * brings along and C# lacks: the std types it points at, the module-initialisation support of
 * namespace CrtImplementationDetails, and the members of Module1 that the C++/CLI startup code and
 * std::string supply. Layouts are the ones Module1's pointer arithmetic reads. Nothing starts the
 * module initialisation here (the program starts at main).
 */
using System;
using System.Runtime.InteropServices;

namespace std
{
    internal struct exception { }
    internal struct exception_ptr { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _Iterator_base12 { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _Container_base12 { }
    internal struct ar { }
    internal struct runtime_error { }
    internal struct error_category { }
    // the value at 0, the category at 4
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct error_code { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct error_condition { }
    internal struct _System_error { }
    internal struct system_error { }
    internal struct ios_base { internal struct failure { } }
    // std::string: a 16-byte buffer, or the pointer to a longer one, the size at 16, the capacity at 20
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct basic_string { }
    internal struct allocator { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct _String_alloc { }
    internal struct _Wrap_alloc { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct _String_val { }
    internal struct cn { }
}

namespace CrtImplementationDetails
{
    internal static class Progress
    {
        internal enum State { NotStarted, Started, Completed }
    }

    internal struct LanguageSupport
    {
        public gcroot<string> message;
    }

    internal class ModuleLoadException : Exception
    {
        public ModuleLoadException(string message) : base(message) { }
        public ModuleLoadException(string message, Exception innerException) : base(message, innerException) { }
    }

    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
            : base(message, innerException)
        {
            NestedException = nestedException;
        }

        public Exception NestedException { get; }
    }

    internal class ModuleUninitializer
    {
        internal static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

        internal void AddHandler(EventHandler handler)
        {
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }
    }

    internal class ThisModule { }
}

[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct _GUID { }
internal struct _s__ThrowInfo { }
internal struct _EXCEPTION_POINTERS { }
internal enum __enative_startup_state { __uninitialized, __initializing, __initialized }

internal partial class Module1
{
    internal static uint __native_dllmain_reason = uint.MaxValue;
    internal static __enative_startup_state __native_startup_state;
    // per-process (default domain) state initialised, vtables initialised, native code initialised,
    // native startup run from here and so owing _cexit
    internal static bool perProcessInitialized, vtablesInitialized, defaultDomainNativeInitialized, nativeInitializedFromCctor;
    // domains that use the module
    internal static int domainCount;
    // the process exit list: its size, begin and end
    internal static uint __exit_list_size_m;
    internal static unsafe delegate*<void>* __onexitbegin_m;
    internal static unsafe delegate*<void>* __onexitend_m;

    internal static bool HasPerProcess() { return AppDomain.CurrentDomain.IsDefaultAppDomain(); }
    internal static bool HasNative() { return IsSafeToRunManagedCode(); }
    internal static void InitializeDefaultDomain() { perProcessInitialized = true; }
    internal static unsafe void UninitializeDefaultDomain() { NativeExitCallback(null); }

    internal static unsafe void InitializeLanguageSupport(CrtImplementationDetails.LanguageSupport* t)
    {
        if (IsInitializationNeeded())
            InitializeDefaultAppDomain(t);
        vtablesInitialized = true;
        InitializeUninitializer(t);
        domainInitialized = 1;
    }

    internal static unsafe void SetLockHandle(object value)
    {
        lockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
    }

    internal static unsafe object GetLockObject()
    {
        return lockHandle == null ? null : GCHandle.FromIntPtr(new IntPtr(lockHandle)).Target;
    }

    internal static unsafe void FreeLockHandle()
    {
        GCHandle.FromIntPtr(new IntPtr(lockHandle)).Free();
        lockHandle = null;
    }

    internal static unsafe void _app_exit_callback()
    {
        RunExitList((delegate*<void>*) DecodePointer(__onexitbegin_app_domain), (delegate*<void>*) DecodePointer(__onexitend_app_domain));
        __onexitbegin_app_domain = __onexitend_app_domain = null;
    }

    internal static unsafe void _exit_callback()
    {
        RunExitList((delegate*<void>*) DecodePointer(__onexitbegin_m), (delegate*<void>*) DecodePointer(__onexitend_m));
        __onexitbegin_m = __onexitend_m = null;
    }

    // Calls the functions registered by _atexit_helper, the last first, and frees the list.
    private static unsafe void RunExitList(delegate*<void>* begin, delegate*<void>* end)
    {
        if (begin == null)
            return;
        while (--end >= begin)
            if (*end != null)
                (*end)();
        Marshal.FreeHGlobal(new IntPtr(begin));
    }

    private static unsafe sbyte* StringData(std.basic_string* t)
    {
        return *(uint*) ((long) t + 20L) >= 16U ? *(sbyte**) t : (sbyte*) t;
    }

    // std::string's tidy: frees a heap buffer, keeping its first newSize chars when built, and
    // leaves the string in its own buffer with newSize chars.
    internal static unsafe void TidyString(std.basic_string* t, bool built, uint newSize)
    {
        if (built && *(uint*) ((long) t + 20L) >= 16U)
        {
            sbyte* heap = *(sbyte**) t;
            MoveChars((sbyte*) t, heap, newSize);
            delete((void*) heap);
        }
        *(int*) ((long) t + 20L) = 15;
        *(int*) ((long) t + 16L) = (int) newSize;
        ((sbyte*) t)[newSize] = 0;
    }

    // std::string's assign of count chars of right from offset on.
    internal static unsafe std.basic_string* AssignString(std.basic_string* t, std.basic_string* _Right, uint _Roff, uint _Count)
    {
        uint size = StringSize(_Right);
        if (_Roff > size)
            throw new ArgumentOutOfRangeException(nameof(_Roff), "invalid string position");
        return AssignString(t, StringData(_Right) + _Roff, Math.Min(_Count, size - _Roff));
    }

    // std::string's assign of count chars at ptr, which may lie inside the string itself.
    internal static unsafe std.basic_string* AssignString(std.basic_string* t, sbyte* _Ptr, uint _Count)
    {
        if (*(uint*) ((long) t + 20L) < _Count)
        {
            sbyte* buffer = AllocateRaw(_Count + 1U, null);
            MoveChars(buffer, _Ptr, _Count);
            TidyString(t, true, 0U);
            *(sbyte**) t = buffer;
            *(int*) ((long) t + 20L) = (int) _Count;
        }
        else
        {
            MoveChars(StringData(t), _Ptr, _Count);
        }
        *(int*) ((long) t + 16L) = (int) _Count;
        StringData(t)[_Count] = 0;
        return t;
    }
}
