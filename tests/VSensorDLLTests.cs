using Dll_CSharp_VSensor;
using Xunit;

public class VSensorDLLTests
{
    [Fact]
    public void SetLimitArrayIndexRejectsBadBoundsAndKeepsOldOnes()
    {
        using var dll = new VSensorDLL();
        Assert.Equal(-114, dll.SetLimitArrayIndex(-1, 5));
        Assert.Equal(-114, dll.SetLimitArrayIndex(1, -5));
        Assert.Equal(-114, dll.SetLimitArrayIndex(6, 5));
        Assert.False(dll.m_isLimitArrayOpen);

        Assert.Equal(0, dll.SetLimitArrayIndex(3, 3));
        Assert.True(dll.m_isLimitArrayOpen);
        Assert.Equal(-114, dll.SetLimitArrayIndex(7, 2));
        Assert.Equal(3, dll.m_limitArrayMin);
        Assert.Equal(3, dll.m_limitArrayMax);
    }

    [Fact]
    public void CameraOutIsNotSupported()
    {
        using var dll = new VSensorDLL();
        byte[] img = null;
        Assert.Equal(-117, dll.CameraOut(ref img));
    }
}
