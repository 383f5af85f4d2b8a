/*
 * Keeps a list of VSensorResultCLR items with a stored count; setBufferCount resets the list and
 * getResult reads its last entry.
 */
using System;
using System.Collections.Generic;
using Dll_CSharp;
using Dll_CSharp_VSensor;

public class VSensorResultListOperate: IDisposable
{
    private List<VSensorResultCLR> listResult_;
    private int listCount_ = 20;
    public VSensorResultListOperate()
    {
        listResult_ = new List<VSensorResultCLR>();   
    }
    private void ReleaseResources()
    {
    }
    /// <summary>
    /// Reads the caller's uint as an int and empties the list, so earlier results are dropped
    /// whenever the count is set.
    /// </summary>
    public unsafe void setBufferCount(uint * count)
    {
        listCount_ = *((int *)count);
        listResult_.Clear();
        GC.KeepAlive(this);
    }
    /// <summary>
    /// Returns the last element without removing it, so repeated calls return the same object; an
    /// empty list gives null.
    /// </summary>
    public VSensorResultCLR getResult()
    {
            if (listResult_.Count > 0)
            {
                VSensorResultCLR result = listResult_[listResult_.Count - 1];
                GC.KeepAlive(this);
                return result;
            }        
        GC.KeepAlive(this);
            return null;
    }

    protected virtual void Dispose(Boolean disposing)

    {
        if (disposing)
        {
            ReleaseResources();
        }
    }
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }

}
