using Dll_CSharp;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace Dll_CSharp
{
    /// <summary>
    /// Callback handler for  VSensorResult
    /// </summary>
    public delegate void CallbackFuncGetResult(VSensorResultCLR resultCLR);
}

/// <summary>
/// Size fixes the native layout at 24 bytes; the long covers eight.
/// </summary>
[global::System.Runtime.CompilerServices.NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 24)]
public struct VSensorCallbackFunc
{
    private long storage;
}
