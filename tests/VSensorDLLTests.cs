/*
 * Exercises the argument checks, fixed return codes and disposal of VSensorDLL. Most tests wrap
 * the object in using so its native memory is freed. Device commands are expected to return 0, and
 * SetDeviceSysOption is checked through VSensor.SysOptions.
 */
using Dll_CSharp_VSensor;
using VSENSOR;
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
        // All three rejections leave the flag false, which shows that bad input changes no state.
        Assert.False(dll.m_isLimitArrayOpen);

        Assert.Equal(0, dll.SetLimitArrayIndex(3, 3));
        Assert.True(dll.m_isLimitArrayOpen);
        // A rejected call after a successful one keeps the earlier bounds of 3 and 3.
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

    [Fact]
    public void DeviceCommandsReturnSdkCodeAndOptionsReachSdk()
    {
        using var dll = new VSensorDLL();
        Assert.Equal(0, dll.DeviceParameterInit());
        Assert.Equal(0, dll.SetDeviceSysOption("GainLevel", "3"));
        // SysOptions is static, so this entry persists across tests and across instances.
        Assert.Equal("3", VSensor.SysOptions["GainLevel"]);
        Assert.Equal(0, dll.ResetUserSettingData());
        Assert.Equal(0, dll.SetCameraOnceWB());
        Assert.Equal(0, dll.ContinuousRestructionStop());
        Assert.Equal(0, dll.ResetExternalTriggerCounterTriggers());
        Assert.Equal(0, dll.ClearCloudBuffer());
        Assert.Equal(0, dll.DeviceUnInit());
    }

    [Fact]
    public void ResultBufferCountTakesZeroToHundred()
    {
        using var dll = new VSensorDLL();
        // Both ends of the range, 0 and 100, are accepted, and one step past either end returns
        // -114.
        Assert.Equal(0, dll.setCallbackFuncGetResultBufferCount(0));
        Assert.Equal(0, dll.setCallbackFuncGetResultBufferCount(100));
        Assert.Equal(-114, dll.setCallbackFuncGetResultBufferCount(-1));
        Assert.Equal(-114, dll.setCallbackFuncGetResultBufferCount(101));
    }

    [Fact]
    public void SecondDisposeReleasesNothingTwice()
    {
        // Dispose is called twice by hand here; the second call finds null pointers and frees
        // nothing.
        var dll = new VSensorDLL();
        dll.Dispose();
        dll.Dispose();
    }
}
