internal partial class Module1 {
    /// <summary>
    /// Marks that the unload path has begun. DomainUnload sets it with Interlocked.Exchange, so
    /// only the first caller runs the exit callbacks. FixedAddressValueType gives this field and
    /// the others below one storage location that does not move, so a raw address taken to them
    /// stays valid.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int domainUnloadStarted;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State nativeState;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool nativeInitialized;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State processState;
    /// <summary>
    /// DomainUnload does nothing while this is zero, so an unload event that arrives before
    /// initialization finished triggers no exit callbacks and does not touch domainCount.
    /// ResetDomainInitialized puts it back to zero.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int domainInitialized;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State appDomainState;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State vtableState;
    /// <summary>
    /// Capacity of the app-domain exit list, counted in 4-byte entries rather than bytes.
    /// _initatexit_app_domain sets it to 32 for a 128-byte block, and _atexit_helper raises it when
    /// the list is full.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;
    /// <summary>
    /// Start of the app-domain exit list. The pointer is stored in the form EncodePointer returns,
    /// and every reader must pass it through DecodePointer before doing arithmetic or
    /// dereferencing.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;
    /// <summary>
    /// One past the last registered entry, also stored encoded. When it equals the decoded begin
    /// pointer the list is empty. This is the state _initatexit_app_domain sets up.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;
    /// <summary>
    /// Holds the IntPtr value of a GCHandle to the shared lock object. Null means no lock exists
    /// yet, and IsLockCreated returns false in that state.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe void* lockHandle;
    /// <summary>
    /// Reference count for the lock object. AddLockReference increments it and RemoveLockReference
    /// decrements it; when the count reaches zero, RemoveLockReference calls FreeLockHandle.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int lockCount;
    /// <summary>
    /// DecodePointer reverses EncodePointer. The exit-list begin and end pointers are kept only in
    /// encoded form between calls to _atexit_helper.
    /// </summary>
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [System.Security.SecurityCritical]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* DecodePointer( void* Ptr );
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [System.Security.SecurityCritical]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* EncodePointer( void* Ptr );
    /// <summary>
    /// Allocates raw bytes on the native side. AllocateChars, AllocateAllocatorChars and
    /// AllocateRaw check the result for null and then call ThrowBadAlloc.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ppsserver", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* @new( uint p0 );
    [System.Runtime.InteropServices.DllImport("ppsserver", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();
    [System.Runtime.InteropServices.DllImport("ppsserver", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxDetectRethrow( void* p0 );
    [System.Runtime.InteropServices.DllImport("ppsserver", CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError=true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _CxxThrowException( void* p0, _s__ThrowInfo* p1 );
    [System.Runtime.InteropServices.DllImport("ppsserver", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern double _hypot( double p0, double p1 );
    /// <summary>
    /// Receives the native bridge pointer. The Dispose import below takes the same pointer type.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ppsserver", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int server_start( BridgeT* p0 );
    [System.Runtime.InteropServices.DllImport("ppsserver", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __CxxUnregisterExceptionObject( void* p0, int p1 );
    [System.Runtime.InteropServices.DllImport("ppsserver", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete( void* p0 );
    [System.Runtime.InteropServices.DllImport("ppsserver", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxExceptionFilter( void* p0, void* p1, int p2, void* p3 );
    [System.Runtime.InteropServices.DllImport("ppsserver", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreeNative( void* p0 );
    [System.Runtime.InteropServices.DllImport("ppsserver", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Dispose( BridgeT* p0 );
    [System.Runtime.InteropServices.DllImport("ppsserver", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxRegisterExceptionObject( void* p0, void* p1 );
    /// <summary>
    /// Every buffer that String2CStr and String2WStr return comes from this allocator. tie_FreeMem
    /// passes such buffers back to FreeNative.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ppsserver", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* AllocateNative( uint p0 );
    [System.Runtime.InteropServices.DllImport("ppsserver", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memmove( void* p0, void* p1, uint p2 );
    [System.Runtime.InteropServices.DllImport("ppsserver", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrCopy( void* p0, void* p1 );
    [System.Runtime.InteropServices.DllImport("ppsserver", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ThrowLengthError( sbyte* p0 );
    [System.Runtime.InteropServices.DllImport("ppsserver", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ThrowOutOfRange( sbyte* p0 );
    [System.Runtime.InteropServices.DllImport("ppsserver", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.exception* CopyException( std.exception* p0, std.exception* p1 );
    /// <summary>
    /// The runtime_error, _System_error, system_error and ios_base.failure destroy wrappers further
    /// down each cast their pointer to std.exception and call this one routine.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ppsserver", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyException( std.exception* p0 );
    [System.Runtime.InteropServices.DllImport("ppsserver", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ThrowBadAlloc();
    [System.Runtime.InteropServices.DllImport("ppsserver", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* SyserrorMap( int p0 );
    [System.Runtime.InteropServices.DllImport("ppsserver", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* WinerrorMap( int p0 );
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _getFiberPtrId();
    [System.Runtime.InteropServices.DllImport("ppsserver", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _amsg_exit( int p0 );
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();
    [System.Runtime.InteropServices.DllImport("ppsserver", CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError=true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep( uint p0 );
    [System.Runtime.InteropServices.DllImport("ppsserver", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();
    [System.Runtime.InteropServices.DllImport("ppsserver", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __FrameUnwindFilter( _EXCEPTION_POINTERS* p0 );
    [System.Runtime.InteropServices.DllImport("ppsserver", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();
    /// <summary>
    /// Thin forwarder, so callers can use the plain name while the native _hypot does the work.
    /// </summary>
    internal static double hypot(double x, double y) { return _hypot(x, y); }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.exception_ptr* CopyExceptionPtr(std.exception_ptr* t, std.exception_ptr* _Rhs) {
      __ExceptionPtrCopy(t, _Rhs);
      return t;
    }
    /// <summary>
    /// Placement form: returns the supplied address and allocates nothing, so construction happens
    /// in memory the caller already owns.
    /// </summary>
    internal static unsafe void* @new(uint __unnamed000, void* _Where) { return _Where; }
    /// <summary>
    /// Matching placement release. It frees nothing, because the placement new above allocated
    /// nothing. The construct helpers call it from their finally blocks when the copy did not
    /// complete.
    /// </summary>
    internal static unsafe void delete(void* A_0, void* A_1) { }
    /// <summary>
    /// Counts bytes up to the terminating zero. For "abc" the scan stops at offset 3 and the method
    /// returns 3. An empty string returns 0 without entering the loop. The pointer must not be
    /// null.
    /// </summary>
    internal static unsafe uint StringLength(sbyte* _First) {
      sbyte* ptr;
      if (*_First == 0)
      {
        ptr = _First;
      }
      else
      {
        sbyte* ptr1 = _First;
        do {
          ptr1 = ptr1 + 1;
        } while (*ptr1 != 0);
        ptr = ptr1;
      }
      return (uint) (ptr - _First);
    }
    internal static unsafe sbyte* MoveChars(sbyte* _First1, sbyte* _First2, uint _Count) {
      // A zero count skips the native call and returns the destination unchanged. Otherwise
      // memmove copies the bytes, which also handles overlapping source and destination ranges.
      return _Count == 0U ? _First1 : (sbyte*) memmove((void*) _First1, (void*) _First2, _Count);
    }
    /// <summary>
    /// Copies exactly one byte from the right pointer to the left pointer.
    /// </summary>
    internal static unsafe void AssignChar(sbyte* _Left, sbyte* _Right) { *_Left = *_Right; }
    internal static unsafe void AdoptIterator(std._Iterator_base12* t, std._Container_base12* _Parent) {
      // When the parent is null the iterator is left untouched. Otherwise the first 32-bit word of
      // the container is copied into the iterator's first word.
      if (_Parent == null)
        return;
      *(int*) t = *(int*) _Parent;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.ar* AssignAr(std.ar* t, std.ar* A_0) { return t; }
    internal static unsafe void DestroyRuntimeError(std.runtime_error* t) { DestroyException((std.exception*) t); }
    internal static unsafe bool CategoryEquals(std.error_category* t, std.error_category* _Right) {
      // Two categories are equal only when they are the same object; contents are never compared.
      return t == _Right;
    }
    /// <summary>
    /// An error_code is laid out as a 32-bit value at offset 0 followed by the category pointer at
    /// offset 4. The accessors below depend on that layout.
    /// </summary>
    internal static unsafe int ErrorCodeValue(std.error_code* t) { return *(int*) t; }
    internal static unsafe std.error_category* ErrorCodeCategory(std.error_code* t) {
      return *(std.error_category**) ((long) t + 4L);
    }
    internal static unsafe std.error_condition* ConstructErrorCondition(std.error_condition* t, int _Val, std.error_category* _Cat) {
      *(int*) t = _Val;
      *(std.error_category**) ((long) t + 4L) = _Cat;
      return t;
    }
    internal static unsafe int ErrorConditionValue(std.error_condition* t) { return *(int*) t; }
    internal static unsafe std.error_category* ErrorConditionCategory(std.error_condition* t) {
      return *(std.error_category**) ((long) t + 4L);
    }
    internal static unsafe bool ErrorConditionEquals(std.error_condition* t, std.error_condition* _Right) {
      // Compares the 32-bit words at offset 4 first and returns false as soon as they differ. Only
      // when they match are the values at offset 0 compared.
      if (*(int*) ((long) t + 4L) != *(int*) ((long) _Right + 4L))
        return false;
      return *(int*) t == *(int*) _Right;
    }
    internal static unsafe std.error_condition* DefaultErrorCondition(std.error_category* t, std.error_condition* _Result, int _Errval) {
      *(int*) _Result = _Errval;
      *(std.error_category**) ((long) _Result + 4L) = t;
      return _Result;
    }
    internal static unsafe bool CategoryEquivalent(std.error_category* t, std.error_code* _Code, int _Errval) {
      // Returns true only when the code carries this exact category and its value equals _Errval.
      // With category C, the code {5, C} and _Errval 5 give true; the code {5, D} gives false.
      if (t != *(std.error_category**) ((long) _Code + 4L))
        return false;
      return *(int*) _Code == _Errval;
    }
    /// <summary>
    /// These classes start with the std.exception base, so the plain cast is enough to destroy them
    /// through DestroyException.
    /// </summary>
    internal static unsafe void DestroySystemErrorBase(std._System_error* t) { DestroyException((std.exception*) t); }
    internal static unsafe void DestroySystemError(std.system_error* t) { DestroyException((std.exception*) t); }
    internal static unsafe void DestroyIosFailure(std.ios_base.failure* t) { DestroyException((std.exception*) t); }
    /// <summary>
    /// Native code calls this with pObj pointing at a gcroot that holds the ICallback. Each string
    /// pointer is handled the same way: null becomes string.Empty, otherwise the bytes are counted
    /// up to the terminator and decoded as UTF-8. For example, the bytes of "ab" followed by 0 give
    /// length 2 and the string "ab". The four strings and the integer result are then passed on,
    /// with the method name spelled as it stands.
    /// </summary>
    internal static unsafe void tie_FileReceiverFn(void* pObj, sbyte* imgFilePath, sbyte* wkf, sbyte* path, sbyte* filename, int result) {
      string filenameString;
      if (filename != null)
      {
        sbyte* end = filename;
        // An empty C string skips the scan, leaves end equal to the start, and yields a
        // zero-length string.
        if (*filename != 0)
        {
          do {
            ++end;
          } while (*end != 0);
        }
        filenameString = new string(filename, 0, (int) (end - filename), System.Text.Encoding.UTF8);
      }
      else
        filenameString = string.Empty;
      string pathString;
      if (path != null)
      {
        sbyte* end = path;
        if (*path != 0)
        {
          do {
            ++end;
          } while (*end != 0);
        }
        pathString = new string(path, 0, (int) (end - path), System.Text.Encoding.UTF8);
      }
      else
        pathString = string.Empty;
      string wkfString;
      if (wkf != null)
      {
        sbyte* end = wkf;
        if (*wkf != 0)
        {
          do {
            ++end;
          } while (*end != 0);
        }
        wkfString = new string(wkf, 0, (int) (end - wkf), System.Text.Encoding.UTF8);
      }
      else
        wkfString = string.Empty;
      string imgFilePathString;
      if (imgFilePath != null)
      {
        sbyte* end = imgFilePath;
        if (*imgFilePath != 0)
        {
          do {
            ++end;
          } while (*end != 0);
        }
        imgFilePathString = new string(imgFilePath, 0, (int) (end - imgFilePath), System.Text.Encoding.UTF8);
      }
      else
        imgFilePathString = string.Empty;
      // If the gcroot's target is not an ICallback, the cast inside GetCallback throws. A null
      // target makes this member call throw.
      GetCallback((gcroot<ICallback>*) pObj).ReceieveFile(imgFilePathString, wkfString, pathString, filenameString, result);
    }
    internal static unsafe void tie_ShowWindowFn(void* pObj, sbyte* processIds) {
      // Unlike the other callbacks, this one converts with the string(sbyte*) constructor rather
      // than the explicit UTF-8 path, and it does not handle a null pointer.
      GetCallback((gcroot<ICallback>*) pObj).ShowWindow(new string(processIds));
    }
    internal static unsafe void tie_SetConflictFn(void* pObj) { GetCallback((gcroot<ICallback>*) pObj).SetConflict(); }
    /// <summary>
    /// Uses the same null-to-empty UTF-8 conversion as tie_FileReceiverFn. The integer that
    /// Authenticate returns goes straight back to the native caller.
    /// </summary>
    internal static unsafe int tie_AuthFn(void* pObj, sbyte* uname, sbyte* pwd, sbyte* domain) {
      string domainString;
      if (domain != null)
      {
        sbyte* end = domain;
        if (*domain != 0)
        {
          do {
            ++end;
          } while (*end != 0);
        }
        domainString = new string(domain, 0, (int) (end - domain), System.Text.Encoding.UTF8);
      }
      else
        domainString = string.Empty;
      string pwdString;
      if (pwd != null)
      {
        sbyte* end = pwd;
        if (*pwd != 0)
        {
          do {
            ++end;
          } while (*end != 0);
        }
        pwdString = new string(pwd, 0, (int) (end - pwd), System.Text.Encoding.UTF8);
      }
      else
        pwdString = string.Empty;
      string unameString;
      if (uname != null)
      {
        sbyte* end = uname;
        if (*uname != 0)
        {
          do {
            ++end;
          } while (*end != 0);
        }
        unameString = new string(uname, 0, (int) (end - uname), System.Text.Encoding.UTF8);
      }
      else
        unameString = string.Empty;
      return GetCallback((gcroot<ICallback>*) pObj).Authenticate(unameString, pwdString, domainString);
    }
    internal static unsafe sbyte* String2CStr(string str) {
      // Copies a managed string into a NUL-terminated ANSI buffer from AllocateNative.
      // StringToHGlobalAnsi produces a temporary copy, which is measured, duplicated and then
      // freed. The caller owns the returned buffer.
      System.IntPtr hglobal = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(str);
      sbyte* char_buffer = (sbyte*) hglobal.ToPointer();
      sbyte* ptr1 = char_buffer;
      if (*char_buffer != 0)
      {
        do {
          ptr1 = ptr1 + 1;
        } while (*ptr1 != 0);
      }
      // Allocates the length plus one byte for the terminator. For "abc" the scan gives 3, so 4
      // bytes are requested.
      sbyte* ptr2 = (sbyte*) AllocateNative((uint) ((long) ptr1 - (long) char_buffer + 1L));
      sbyte* ptr3 = char_buffer;
      // index is the distance between the two buffers. Adding it to ptr3 writes each byte to the
      // same offset in the new buffer.
      int index = (int) ((long) ptr2 - (long) char_buffer);
      sbyte value;
      // A do-while loop, so the terminating zero is copied before the loop stops. For "abc" it
      // copies 'a', 'b', 'c' and then 0.
      do {
        value = *ptr3;
        *(sbyte*) (index + (long) ptr3) = value;
        ++ptr3;
      } while (value != 0);
      // The temporary HGlobal copy is released here. Only the AllocateNative buffer outlives the
      // call.
      System.Runtime.InteropServices.Marshal.FreeHGlobal(hglobal);
      return ptr2;
    }
    internal static unsafe char* String2WStr(string str) {
      // The wide-character counterpart of String2CStr. It works in 16-bit units and returns a
      // buffer from AllocateNative that the caller owns.
      System.IntPtr hglobal = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(str);
      char* char_buffer = (char*) hglobal.ToPointer();
      char* chPtr1 = char_buffer;
      if (*(short*) char_buffer != 0)
      {
        do {
          chPtr1 = chPtr1 + 1;
        } while (*(short*) chPtr1 != 0);
      }
      // The byte distance shifted right by one gives the number of characters, and 1 is added for
      // the terminator. For "hi" the distance is 4 bytes, so 2 characters and num is 3.
      uint num = (uint) (int) (((long) chPtr1 - (long) char_buffer >> 1) + 1L);
      // Doubles the character count to get bytes, giving 6 for "hi". Counts above int.MaxValue are
      // clamped to uint.MaxValue so the shift cannot wrap.
      uint Count = num <= (uint) int.MaxValue ? num << 1 : uint.MaxValue;
      char* chPtr2 = (char*) AllocateNative(Count);
      char* chPtr3 = char_buffer;
      int index = (int) ((long) chPtr2 - (long) char_buffer);
      short value;
      // Copies 16-bit units up to and including the zero terminator, using the same offset trick
      // as String2CStr.
      do {
        value = *(short*) chPtr3;
        *(short*) (index + (long) chPtr3) = value;
        ++chPtr3;
      } while (value != 0);
      System.Runtime.InteropServices.Marshal.FreeHGlobal(hglobal);
      return chPtr2;
    }
    internal static unsafe void tie_EnumPrintersFn(void* pObj, sbyte** ppList) {
      *ppList = String2CStr(GetCallback((gcroot<ICallback>*) pObj).EnumPrinters());
    }
    /// <summary>
    /// Releases buffers that String2CStr or String2WStr produced, since those come from
    /// AllocateNative.
    /// </summary>
    internal static unsafe void tie_FreeMem(sbyte* data_ptr) { FreeNative(data_ptr); }
    internal static unsafe void* DeleteCallbackRoot(gcroot<ICallback>* t, uint _Flags) {
      // The GCHandle is freed before any memory is released. If bit 0 of _Flags is set, the
      // gcroot's own storage is also released through native delete. The pointer is returned in
      // both cases.
      DestroyCallbackRoot(t);
      if ((_Flags & 1) != 0)
        delete((void*) t);
      return (void*) t;
    }
    /// <summary>
    /// Builds a server with a new CallbackClass, port 9443 and fixed directory and identity
    /// strings, starts it, and then blocks on console input. Returning 0 follows the Enter key.
    /// </summary>
    internal static int main(string[] args) {
      PPSServer ppsServer = new PPSServer(new CallbackClass(), 9443, "C:\\Temp\\Wkf", "C:\\Code\\PinpointScan\\svr\\HttpServer\\certs", "John Doe");
      ppsServer.ServerStart();
      System.Console.Out.WriteLine("Press Enter to exit");
      System.Console.In.ReadLine();
      return 0;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.basic_string* ConstructString(std.basic_string* t, std.basic_string* _Right) {
      *(int*) ((long) t + 16L) = 0;
      *(int*) ((long) t + 20L) = 0;
      TidyString(t, false, 0U);
      // Starts at offset 0 and passes the largest count, so the whole of _Right is requested.
      AssignString(t, _Right, 0U, uint.MaxValue);
      return t;
    }
    /// <summary>
    /// The same setup as the copy constructor, but the source length comes from scanning the C
    /// string up to its terminator. An empty string gives a count of 0.
    /// </summary>
    internal static unsafe std.basic_string* ConstructString(std.basic_string* t, sbyte* _Ptr) {
      *(int*) ((long) t + 16L) = 0;
      *(int*) ((long) t + 20L) = 0;
      TidyString(t, false, 0U);
      uint _Count;
      if ((int) *_Ptr == 0)
      {
        _Count = 0U;
      }
      else
      {
        sbyte* ptr1 = _Ptr;
        sbyte* ptr2 = _Ptr;
        do {
          ++ptr2;
        } while (*ptr2 != 0);
        _Count = (uint) (ptr2 - ptr1);
      }
      AssignString(t, _Ptr, _Count);
      return t;
    }
    internal static unsafe void DestroyString(std.basic_string* t) {
      // Passes true to TidyString, while the constructors pass false on an object they have just
      // zeroed.
      TidyString(t, true, 0U);
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe gcroot<ICallback>* ConstructCallbackRoot(gcroot<ICallback>* t) {
      // Allocates a GCHandle with no target and stores its value as a 32-bit int in the gcroot's
      // first word. AssignCallbackRoot sets the target later, and DestroyCallbackRoot frees the
      // handle.
      System.IntPtr handle = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(null));
      *(int*) t = handle.ToInt32();
      return t;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void DestroyCallbackRoot(gcroot<ICallback>* t) {
      // Frees the handle and zeroes the stored word. Rebuilding a handle from that zero afterwards
      // would not give a valid handle, so the root must not be used again after this call.
      System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(int*) t)).Free();
      *(int*) t = 0;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe gcroot<ICallback>* AssignCallbackRoot(gcroot<ICallback>* t, ICallback _Value) {
      // Changes the target of the existing handle rather than allocating a new one.
      // ConstructCallbackRoot must have run first.
      System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(int*) t));
      handle.Target = _Value;
      return t;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe ICallback GetCallback(gcroot<ICallback>* t) {
      // Returns null when no target has been assigned. A target of another type makes the cast
      // throw.
      return (ICallback) System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(int*) t)).Target;
    }
    /// <summary>
    /// Measures the C string the same way the constructor does, then defers to the counted
    /// overload.
    /// </summary>
    internal static unsafe std.basic_string* AssignString(std.basic_string* t, sbyte* _Ptr) {
      uint _Count;
      if ((int) *_Ptr == 0)
      {
        _Count = 0U;
      }
      else
      {
        sbyte* ptr1 = _Ptr;
        sbyte* ptr2 = _Ptr;
        do {
          ++ptr2;
        } while (*ptr2 != 0);
        _Count = (uint) (ptr2 - ptr1);
      }
      return AssignString(t, _Ptr, _Count);
    }
    /// <summary>
    /// The character count lives at offset 16 of the string object. The capacity, read by IsInside,
    /// lives at offset 20.
    /// </summary>
    internal static unsafe uint StringSize(std.basic_string* t) { return (uint) *(int*) ((long) t + 16L); }
    /// <summary>
    /// The allocator types carry no state, so these construct, copy and select helpers simply
    /// return one of their pointers.
    /// </summary>
    internal static unsafe std.allocator* ConstructAllocator(std.allocator* t) { return t; }
    internal static unsafe std._String_alloc* ConstructStringVal(std._String_alloc* t, std.allocator* A_0) {
      *(int*) ((long) t + 16L) = 0;
      *(int*) ((long) t + 20L) = 0;
      return t;
    }
    internal static unsafe std._Wrap_alloc* GetStringValAllocator(std._String_alloc* t, std._Wrap_alloc* _Right) { return _Right; }
    internal static unsafe std._Wrap_alloc* GetCharAllocator(std._Wrap_alloc* t, std._Wrap_alloc* _Right) { return _Right; }
    /// <summary>
    /// Reports whether _Ptr points into the string's current characters. A capacity of 16 or more
    /// means the data sits behind a pointer stored at offset 0; smaller capacities keep it inline
    /// at the start of the object. The range checked is [data, data + size). For an inline string
    /// of size 5 at address A, A+4 is inside and A+5 is not. A null pointer always gives false.
    /// </summary>
    internal static unsafe bool IsInside(std.basic_string* t, sbyte* _Ptr) {
      if (_Ptr != null)
      {
        uint num1 = (uint) *(int*) ((long) t + 20L);
        sbyte* ptr1;
        if (16U <= num1)
        {
          ptr1 = *(sbyte**) t;
        }
        else
        {
          ptr1 = (sbyte*) t;
        }
        if ((nuint) _Ptr >= (nuint) ptr1)
        {
          uint num2 = (uint) *(int*) ((long) t + 16L);
          sbyte* ptr2;
          if (16U <= num1)
          {
            ptr2 = *(sbyte**) t;
          }
          else
          {
            ptr2 = (sbyte*) t;
          }
          nuint num3 = (nuint) (num2 + (long) ptr2);
          if (num3 > (nuint) _Ptr)
            return true;
        }
      }
      return false;
    }
    internal static unsafe std._Wrap_alloc* ConstructCharAllocator(std._Wrap_alloc* t) { return t; }
    internal static unsafe std._Wrap_alloc* ConstructCharAllocator(std._Wrap_alloc* t, std.allocator* _Right) { return t; }
    /// <summary>
    /// The count is ignored; the native delete needs only the pointer.
    /// </summary>
    internal static unsafe void DeallocateChars(std._Wrap_alloc* t, sbyte* _Ptr, uint _Count) { delete((void*) _Ptr); }
    internal static unsafe std.allocator* CopyAllocator(std.allocator* t, std.allocator* _Al) { return t; }
    internal static unsafe std._String_val* ConstructStringStorage(std._String_val* t) {
      *(int*) ((long) t + 16L) = 0;
      *(int*) ((long) t + 20L) = 0;
      return t;
    }
    /// <summary>
    /// Reports one less than uint.MaxValue.
    /// </summary>
    internal static unsafe uint StringMaxSize(std.basic_string* t) { return 4294967294U; }
    internal static unsafe std.allocator* SelectAllocator(std.allocator* t, std.allocator* _Right) { return _Right; }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.allocator* ConstructAllocator(std.allocator* t, std.allocator* _0) { return t; }
    internal static unsafe void DeallocateAllocatorChars(std.allocator* t, sbyte* _Ptr, uint _1) { delete((void*) _Ptr); }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.cn* AssignCn(std.cn* t, std.cn* A_0) { return t; }
    internal static unsafe sbyte* AllocateChars(std._Wrap_alloc* t, uint _Count) {
      void* voidPtr = null;
      if (_Count != 0U)
      {
        if (uint.MaxValue < _Count)
        {
          ThrowBadAlloc();
          return null;
        }
        voidPtr = @new(_Count);
        if (voidPtr == null)
        {
          ThrowBadAlloc();
          return null;
        }
      }
      return (sbyte*) voidPtr;
    }
    /// <summary>
    /// Every max-size helper here reports uint.MaxValue.
    /// </summary>
    internal static unsafe uint CharAllocatorMaxSize(std._Wrap_alloc* t) { return uint.MaxValue; }
    internal static unsafe sbyte* AllocateAllocatorChars(std.allocator* t, uint _Count) {
      void* voidPtr = null;
      if (_Count != 0U)
      {
        if (uint.MaxValue < _Count)
        {
          ThrowBadAlloc();
          return null;
        }
        voidPtr = @new(_Count);
        if (voidPtr == null)
        {
          ThrowBadAlloc();
          return null;
        }
      }
      return (sbyte*) voidPtr;
    }
    internal static unsafe uint AllocatorTraitsMaxSize(std.allocator* _Al) { return uint.MaxValue; }
    internal static unsafe uint AllocatorMaxSize(std.allocator* t) { return uint.MaxValue; }
    /// <summary>
    /// Stores *_Right into *_Ptr, and does nothing when _Ptr is null. flag1 stays false only if the
    /// copy throws. In that case the finally block calls the placement delete, which releases
    /// nothing.
    /// </summary>
    internal static unsafe void ConstructCharPointer(std._Wrap_alloc* t, sbyte** _Ptr, sbyte** _Right) {
      sbyte** __Ptr = _Ptr;
      bool flag1 = false;
      try
      {
        if (_Ptr == null)
        {
          flag1 = true;
        }
        else
        {
          *_Ptr = *_Right;
          flag1 = true;
        }
      }
      finally
      {
        if (!flag1)
          delete((void*) __Ptr, (void*) _Ptr);
      }
    }
    /// <summary>
    /// Raw pointers need no destruction, so this and the other destroy helpers are empty.
    /// </summary>
    internal static unsafe void DestroyCharPointer(std._Wrap_alloc* t, sbyte** _Ptr) { }
    internal static unsafe sbyte* ForwardChars(sbyte* _Val) { return _Val; }
    /// <summary>
    /// Same allocation path as AllocateChars. The second argument is ignored.
    /// </summary>
    internal static unsafe sbyte* AllocateRaw(uint _Count, sbyte* _2) {
      void* voidPtr = null;
      if (_Count != 0U)
      {
        if (uint.MaxValue < _Count)
        {
          ThrowBadAlloc();
          return null;
        }
        voidPtr = @new(_Count);
        if (voidPtr == null)
        {
          ThrowBadAlloc();
          return null;
        }
      }
      return (sbyte*) voidPtr;
    }
    internal static unsafe sbyte** ForwardPointer(sbyte** _Arg) { return _Arg; }
    /// <summary>
    /// Same guarded copy as ConstructCharPointer, reached through the allocator-traits form.
    /// </summary>
    internal static unsafe void TraitsConstruct(std.allocator* _Al, sbyte** _Ptr, sbyte** _Right) {
      sbyte** __Ptr = _Ptr;
      bool flag1 = false;
      try
      {
        if (_Ptr == null)
        {
          flag1 = true;
        }
        else
        {
          *_Ptr = *_Right;
          flag1 = true;
        }
      }
      finally
      {
        if (!flag1)
          delete((void*) __Ptr, (void*) _Ptr);
      }
    }
    internal static unsafe void TraitsDestroy(std.allocator* _Al, sbyte** _Ptr) { }
    /// <summary>
    /// A third copy of the same guarded pattern, for the plain allocator.
    /// </summary>
    internal static unsafe void AllocatorConstruct(std.allocator* t, sbyte** _Ptr, sbyte** _Right) {
      sbyte** __Ptr = _Ptr;
      bool flag1 = false;
      try
      {
        if (_Ptr == null)
        {
          flag1 = true;
        }
        else
        {
          *_Ptr = *_Right;
          flag1 = true;
        }
      }
      finally
      {
        if (!flag1)
          delete((void*) __Ptr, (void*) _Ptr);
      }
    }
    internal static unsafe void AllocatorDestroy(std.allocator* t, sbyte** _Ptr) { }
    /// <summary>
    /// uint.MaxValue marks the DllMain reason as not yet known. The values 1 and 0 are the standard
    /// Windows process-attach and process-detach reasons.
    /// </summary>
    internal static bool IsDllMainReasonKnown() { return __native_dllmain_reason != uint.MaxValue; }
    internal static bool IsProcessAttach() { return __native_dllmain_reason == 1U; }
    internal static bool IsProcessDetach() { return __native_dllmain_reason == 0U; }
    /// <summary>
    /// Managed code is treated as unsafe to run only while DllMain is handling process attach or
    /// detach. An unknown reason, or any other reason, returns true.
    /// </summary>
    internal static bool IsSafeToRunManagedCode() {
      if (__native_dllmain_reason == uint.MaxValue)
        return true;
      return !(__native_dllmain_reason == 1U || __native_dllmain_reason == 0U);
    }
    /// <summary>
    /// Carries both the exception that made loading fail and the one raised during cleanup, so
    /// neither is lost.
    /// </summary>
    internal static void ThrowNestedModuleLoadException(System.Exception innerException, System.Exception nestedException) {
      throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }
    internal static void ThrowModuleLoadException(string errorMessage) { throw new CrtImplementationDetails.ModuleLoadException(errorMessage); }
    internal static void ThrowModuleLoadException(string errorMessage, System.Exception innerException) {
      throw new CrtImplementationDetails.ModuleLoadException(errorMessage, innerException);
    }
    /// <summary>
    /// Registers the handler with the module uninitializer. InitializeUninitializer uses it to hook
    /// DomainUnload.
    /// </summary>
    internal static void RegisterModuleUninitializer(System.EventHandler handler) {
      CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }
    /// <summary>
    /// Reads the native GUID layout: a 32-bit field at offset 0, 16-bit fields at offsets 4 and 6,
    /// and single bytes at offsets 8 through 15.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Guid ToGuid(_GUID* guid) {
      return new System.Guid(*(uint*) guid, *(ushort*) ((long) guid + 4L), *(ushort*) ((long) guid + 6L), *(byte*) ((long) guid + 8L), *(byte*) ((long) guid + 9L), *(byte*) ((long) guid + 10L), *(byte*) ((long) guid + 11L), *(byte*) ((long) guid + 12L), *(byte*) ((long) guid + 13L), *(byte*) ((long) guid + 14L), *(byte*) ((long) guid + 15L));
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe int DefaultDomainCallback(void* cookie) {
      System.GC.KeepAlive(int.MaxValue);
      return 0;
    }
    [System.Security.SecuritySafeCritical]
    internal static bool IsInitializationNeeded() {
      // True when per-process setup is still pending, or when native setup is pending and the
      // native startup state is still uninitialized.
      return HasPerProcess() && !perProcessInitialized || HasNative() && !defaultDomainNativeInitialized && __native_startup_state == __enative_startup_state.__uninitialized;
    }
    internal static bool IsVtableInitialized() { return vtablesInitialized; }
    /// <summary>
    /// These Reset methods return each flag or progress state to its starting value.
    /// </summary>
    internal static void ResetDomainInitialized() { domainInitialized = 0; }
    internal static void ResetDomainUnloadStarted() { domainUnloadStarted = 0; }
    internal static void ResetNativeInitialized() { nativeInitialized = false; }
    internal static void ResetAppDomainState() { appDomainState = CrtImplementationDetails.Progress.State.NotStarted; }
    internal static void ResetProcessState() { processState = CrtImplementationDetails.Progress.State.NotStarted; }
    internal static void ResetVtableState() { vtableState = CrtImplementationDetails.Progress.State.NotStarted; }
    internal static void ResetNativeState() { nativeState = CrtImplementationDetails.Progress.State.NotStarted; }
    [System.Security.SecurityCritical]
    internal static unsafe void InitializeDefaultAppDomain(CrtImplementationDetails.LanguageSupport* t) {
      // The message goes into t before the step runs. If InitializeDefaultDomain throws and the
      // exception reaches Initialize's handler, the ModuleLoadException carries this text.
      SetMessage((gcroot<string>*) t, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
      InitializeDefaultDomain();
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void InitializeUninitializer(CrtImplementationDetails.LanguageSupport* t) {
      // Uses the same message-first pattern, so a failure while registering DomainUnload is
      // reported with this text.
      SetMessage((gcroot<string>*) t, "The C++ module failed to load during registration for the unload events.\n");
      RegisterModuleUninitializer(new System.EventHandler(DomainUnload));
    }
    [System.Security.SecurityCritical]
    internal static unsafe void RunAppExitCallbacks() { _app_exit_callback(); }
    [System.Security.SecurityCritical]
    internal static unsafe int NativeExitCallback(void* cookie) {
      _exit_callback();
      perProcessInitialized = false;
      if (nativeInitializedFromCctor)
      {
        _cexit();
        __native_startup_state = __enative_startup_state.__uninitialized;
        nativeInitializedFromCctor = false;
      }
      defaultDomainNativeInitialized = false;
      return 0;
    }
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Runtime.ConstrainedExecution.PrePrepareMethod]
    [System.Security.SecurityCritical]
    internal static void DomainUnload(object source, System.EventArgs arguments) {
      // The Exchange lets only the first call through. A second unload event finds 1 already set
      // and does nothing.
      if (domainInitialized != 0 && System.Threading.Interlocked.Exchange(ref domainUnloadStarted, 1) == 0)
      {
        // Decrementing domainCount shows whether this was the last domain. App exit callbacks
        // always run first, and default-domain teardown happens only for the last domain. For
        // example, with a count of 2 the first unload leaves 1 and skips the teardown.
        bool lastDomain = System.Threading.Interlocked.Decrement(ref domainCount) == 0;
        RunAppExitCallbacks();
        if (lastDomain)
          UninitializeDefaultDomain();
      }
    }
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void Cleanup(CrtImplementationDetails.LanguageSupport* t, System.Exception innerException) {
      try
      {
        bool lastDomain = System.Threading.Interlocked.Decrement(ref domainCount) == 0;
        RunAppExitCallbacks();
        if (lastDomain)
          UninitializeDefaultDomain();
      }
      catch (System.Exception ex)
      {
        ThrowNestedModuleLoadException(innerException, ex);
      }
      catch
      {
        ThrowNestedModuleLoadException(innerException, null);
      }
    }
    [System.Security.SecurityCritical]
    internal static unsafe CrtImplementationDetails.LanguageSupport* ConstructLanguageSupport(CrtImplementationDetails.LanguageSupport* t) {
      ConstructMessageRoot((gcroot<string>*) t);
      return t;
    }
    [System.Security.SecurityCritical]
    internal static unsafe void DestroyLanguageSupport(CrtImplementationDetails.LanguageSupport* t) {
      DestroyMessageRoot((gcroot<string>*) t);
    }
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void Initialize(CrtImplementationDetails.LanguageSupport* t) {
      // flag records whether domainCount was incremented, so Cleanup runs only when there is a
      // count to undo.
      bool flag = false;
      System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
      try
      {
        SetMessage((gcroot<string>*) t, "The C++ module failed to load.\n");
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        // The increment sits in the finally block of an empty try inside a constrained region.
        // Code there is not interrupted partway, so the count and flag1 change together.
        try {
        }
        finally
        {
          System.Threading.Interlocked.Increment(ref domainCount);
          flag = true;
        }
        InitializeLanguageSupport(t);
      }
      catch (System.Exception ex)
      {
        // Cleanup runs before the ModuleLoadException is thrown. The exception carries whichever
        // message was last set in t, which identifies the step that failed.
        if (flag)
          Cleanup(t, ex);
        ThrowModuleLoadException(GetMessage((gcroot<string>*) t), ex);
      }
      catch
      {
        if (flag)
          Cleanup(t, null);
        ThrowModuleLoadException(GetMessage((gcroot<string>*) t), null);
      }
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe gcroot<string>* ConstructMessageRoot(gcroot<string>* t) {
      // Same handle scheme as ConstructCallbackRoot: a GCHandle with no target, stored as a 32-bit
      // int in the first word.
      System.IntPtr handle = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(null));
      *(int*) t = handle.ToInt32();
      return t;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void DestroyMessageRoot(gcroot<string>* t) {
      System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(int*) t)).Free();
      *(int*) t = 0;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe gcroot<string>* SetMessage(gcroot<string>* t, string _Value) {
      // Changes the target of the existing handle. ConstructMessageRoot must have run first.
      System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(int*) t));
      handle.Target = _Value;
      return t;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe string GetMessage(gcroot<string>* t) {
      return (string) System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(int*) t)).Target;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe System.ValueType GetLockHandle() {
      if (lockHandle != null)
      {
        System.IntPtr intPtr = new System.IntPtr(lockHandle);
        return System.Runtime.InteropServices.GCHandle.FromIntPtr(intPtr);
      }
      return null;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void SetLockObject(object value) {
      // Clears the field before SetLockHandle stores the new one.
      lockHandle = null;
      SetLockHandle(value);
    }
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static bool IsLockCreated() {
      return GetLockObject() != null;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void AddLockReference() {
      // The first reference creates the lock object and resets the count, and every call then adds
      // one. For example, two AddLockReference calls followed by one RemoveLockReference leave a
      // count of 1 and keep the lock.
      if (!IsLockCreated())
      {
        SetLockObject(new object());
        lockCount = 0;
      }
      lockCount = lockCount + 1;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void RemoveLockReference() {
      // When the count drops to zero the handle is freed, and IsLockCreated reports false until
      // the next AddLockReference.
      --lockCount;
      if (lockCount != 0)
        return;
      FreeLockHandle();
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void EnterLock() {
      System.Threading.Monitor.Enter(GetLockObject());
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void ExitLock() {
      System.Threading.Monitor.Exit(GetLockObject());
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static bool TryEnterLock() {
      bool flag = false;
      if (IsLockCreated())
      {
        EnterLock();
        flag = true;
      }
      return flag;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static bool TryExitLock() {
      bool flag = false;
      if (IsLockCreated())
      {
        ExitLock();
        flag = true;
      }
      return flag;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static bool InitializeLock() {
      // Adds a reference, then reports whether a lock object now exists.
      AddLockReference();
      return IsLockCreated();
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void ReleaseLock() {
      RemoveLockReference();
    }
    [System.Security.SecurityCritical]
    internal static unsafe int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e) {
      if (func == null)
        return -1;
      delegate*<void> registered = null;
      if (TryEnterLock())
      {
        try
        {
          try
          {
            // Both pointers are decoded before any arithmetic, because they are stored encoded.
            delegate*<void>* functionPtr1 = (delegate*<void>*) DecodePointer(*__ponexitbegin_e);
            delegate*<void>* functionPtr2 = (delegate*<void>*) DecodePointer(*__ponexitend_e);
            int num1 = (int) ((long) functionPtr2 - (long) functionPtr1);
            // num1 is the used size in bytes, so num1 >> 2 is the entry count. The branch runs
            // when the used entries reach the capacity, for example 32 used out of 32.
            if (*__pexit_list_size - 1U < (uint) num1 >> 2)
            {
              try
              {
                // Grows by the current byte size, capped at 2048 bytes, and raises the capacity by
                // up to 512 entries. From 32 entries, a 128-byte block becomes 256 bytes and the
                // capacity becomes 64.
                uint num2 = *__pexit_list_size * 4U;
                uint num3 = num2 < 2048U ? num2 : 2048U;
                System.IntPtr intPtr = System.Runtime.InteropServices.Marshal.ReAllocHGlobal(new System.IntPtr((void*) functionPtr1), new System.IntPtr((int) (num2 + num3)));
                // ReAllocHGlobal may move the block, so the end pointer is rebuilt from the new
                // base plus the saved byte offset.
                functionPtr2 = (delegate*<void>*) ((long) intPtr.ToPointer() + num1);
                functionPtr1 = (delegate*<void>*) intPtr.ToPointer();
                uint num4 = *__pexit_list_size;
                uint num5 = 512U < num4 ? 512U : num4;
                *__pexit_list_size = num4 + num5;
              }
              catch (System.OutOfMemoryException)
              {
                // Fallback after an OutOfMemoryException: it tries a smaller growth of 16 bytes,
                // which is 4 entries, and rebases the end pointer in the same way.
                System.IntPtr intPtr = System.Runtime.InteropServices.Marshal.ReAllocHGlobal(new System.IntPtr((void*) functionPtr1), new System.IntPtr((int) (*__pexit_list_size * 4U + 16U)));
                functionPtr2 = (delegate*<void>*) ((long) intPtr.ToPointer() - (long) functionPtr1 + (long) functionPtr2);
                functionPtr1 = (delegate*<void>*) intPtr.ToPointer();
                *__pexit_list_size = *__pexit_list_size + 4U;
              }
            }
            *functionPtr2 = func;
            ++functionPtr2;
            // registered is set only after the entry has been written. If a second
            // OutOfMemoryException is swallowed by the outer catch, it stays null and the method
            // returns -1.
            registered = func;
            *__ponexitbegin_e = (delegate*<void>*) EncodePointer((void*) functionPtr1);
            *__ponexitend_e = (delegate*<void>*) EncodePointer((void*) functionPtr2);
          }
          catch (System.OutOfMemoryException)
          {
          }
        }
        finally
        {
          // Runs even when an exception occurs, so the monitor entered by TryEnterLock is always
          // exited.
          TryExitLock();
        }
        if (registered != null)
          return 0;
      }
      return -1;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int _initatexit_m() {
      // Returns 1 only when the lock is available. The list starts with a 128-byte block, capacity
      // 32, and begin equal to end, meaning empty.
      int num = 0;
      if (InitializeLock())
      {
        System.IntPtr intPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
        __onexitbegin_m = (delegate*<void>*) EncodePointer(intPtr.ToPointer());
        __onexitend_m = __onexitbegin_m;
        __exit_list_size_m = 32U;
        num = 1;
      }
      return num;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain() {
      // Same setup as _initatexit_m for the app-domain list, except that it returns 1 even when
      // the lock is not available.
      if (InitializeLock())
      {
        System.IntPtr intPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
        __onexitbegin_app_domain = (delegate*<void>*) EncodePointer(intPtr.ToPointer());
        __onexitend_app_domain = __onexitbegin_app_domain;
        __exit_list_size_app_domain = 32U;
      }
      return 1;
    }
    [System.Diagnostics.DebuggerStepThrough]
    internal static System.ModuleHandle GetThisModuleHandle() {
      // Takes the module from a type defined in this module, so method tokens below resolve
      // against this module's metadata.
      return typeof (CrtImplementationDetails.ThisModule).Module.ModuleHandle;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken) {
      // Treats the pointer value as a metadata method token, resolves it in this module and
      // returns the native entry point of the method.
      return (delegate*<void*>) GetThisModuleHandle().ResolveMethodHandle((int) (void*) methodToken).GetFunctionPointer().ToPointer();
    }
}
