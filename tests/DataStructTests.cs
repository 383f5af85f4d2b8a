/*
 * Checks the array sizes that VSensorResultCLR allocates for given constructor arguments, and
 * checks that an empty VSensorResultListOperate returns null.
 */
using Dll_CSharp_VSensor;
using Xunit;

public class DataStructTests
{
    [Fact]
    public void ResultConstructorsAllocateByFlagAndRgbSize()
    {
        // With first arguments 4 and 3 and flag 0, the per-point arrays hold 12 entries,
        // GrayCorMap holds 24, RGBMap holds 8*6*3 = 144, and posy holds 3.
        var all = new VSensorResultCLR(4, 3, 8, 6, 0);
        Assert.Equal(12, all.pointx.Length);
        Assert.Equal(12, all.pointb.Length);
        Assert.Equal(12, all.DepthMap.Length);
        Assert.Equal(24, all.GrayCorMap.Length);
        Assert.Equal(8 * 6 * 3, all.RGBMap.Length);
        Assert.Equal(3, all.posy.Length);

        // Flag 1 allocates the pointz, mask, GraySrcMap and posx arrays but leaves pointr,
        // DepthMap, GrayCorMap and RGBMap null.
        var part = new VSensorResultCLR(4, 3, 8, 6, 1);
        Assert.Equal(12, part.pointz.Length);
        Assert.Equal(12, part.mask.Length);
        Assert.Equal(24, part.GraySrcMap.Length);
        Assert.Equal(3, part.posx.Length);
        Assert.Null(part.pointr);
        Assert.Null(part.DepthMap);
        Assert.Null(part.GrayCorMap);
        Assert.Null(part.RGBMap);

        Assert.Equal(8 * 6 * 3, new VSensorResultCLR(4, 3, 8, 6).RGBMap.Length);
        // Without the third and fourth arguments, RGBMap is sized from the first two: 4*3*3 = 36.
        Assert.Equal(4 * 3 * 3, new VSensorResultCLR(4, 3).RGBMap.Length);
    }

    [Fact]
    public void EmptyResultBufferGivesNull()
    {
        using var list = new VSensorResultListOperate();
        Assert.Null(list.getResult());
    }
}
