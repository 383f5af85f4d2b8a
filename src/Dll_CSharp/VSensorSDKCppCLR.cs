/*
 * Keeps a managed VSensorResultListOperate reachable from unmanaged memory: New roots it with a
 * GCHandle kept in storage, set_arraySize reaches it through that handle, and Delete disposes it
 * and frees both the handle and the block, so New must come first and Delete last, once.
 */
using Dll_CSharp;
using Dll_CSharp_VSensor;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace Dll_CSharp
{
    /// <summary>
    /// Callback handler for  VSensorResult
    /// </summary>
    public delegate void CallbackFuncGetResult(VSensorResultCLR resultCLR);
}

[global::System.Runtime.CompilerServices.NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 24)]
public struct VSensorCallbackFunc
{
    private long storage;

    /// <summary>
    /// Allocates the holder from unmanaged memory; its storage keeps the GCHandle of the result buffer.
    /// </summary>
    public static unsafe VSensorCallbackFunc* New()
    {
        VSensorCallbackFunc* pFunc = (VSensorCallbackFunc*)NativeMemory.AllocZeroed((nuint)sizeof(VSensorCallbackFunc));
        // The handle is kept as a long so the struct holds no managed reference, and the object
        // stays alive until Delete frees the handle.
        pFunc->storage = (long)GCHandle.ToIntPtr(GCHandle.Alloc(new VSensorResultListOperate()));
        return pFunc;
    }

    public unsafe void set_arraySize(int count)
    {
        ((VSensorResultListOperate)GCHandle.FromIntPtr((nint)storage).Target).setBufferCount((uint*)&count);
    }

    public static unsafe void Delete(VSensorCallbackFunc* pFunc)
    {
        GCHandle handle = GCHandle.FromIntPtr((nint)pFunc->storage);
        ((VSensorResultListOperate)handle.Target).Dispose();
        handle.Free();
        NativeMemory.Free(pFunc);
    }
}
