/*
 * Holds managed data for a 3D camera sensor: a camera's identity, per-frame result buffers, a
 * callback delegate that receives a filled result, and capture counters. The VSensorResultCLR
 * constructors allocate every buffer up front from the image size, so code that fills a frame only
 * writes into existing arrays. That filling code must index them with the same iWidth and iHeight.
 * The trailing struct has sequential layout with a fixed size for passing status across native
 * interop.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using VSENSOR;

namespace Dll_CSharp_VSensor
{
    /// <summary>
    /// Carries one camera's name, address string and instance number as plain public fields, with
    /// no checks on their values.
    /// </summary>
    public class VSensorCameraInfoCLR
    {
        public string CameraName;

        public string Address;

        public uint uInstance;
    }

    public class VSensorResultCLR    
    {
        /// <param name="flag">
        /// 标志位，0：所有数据，1：部分数据(无RGBMap、DepthMap里面的数据)。
        /// </param>
        public VSensorResultCLR(int w, int h, int w_rgb, int h_rgb, int flag)
        {
            // Flag 0 allocates the same set as the four-argument constructor. Flag 1 skips the
            // colour, depth, corrected-gray and RGB arrays, leaving them null and iWidthRgb and
            // iHeightRgb at 0. Any other flag allocates nothing, so every array stays null and
            // both widths stay 0.
            if (flag == 0)
            {
                iWidth = w;
                iHeight = h;

                iWidthRgb = w_rgb;
                iHeightRgb = h_rgb;

                // Per-pixel arrays hold one entry per pixel in row-major order, so a 640 by 480
                // frame gives 307200 entries each.
                pointx = new float[iWidth * iHeight];
                pointy = new float[iWidth * iHeight];
                pointz = new float[iWidth * iHeight];

                pointr = new byte[iWidth * iHeight];
                pointg = new byte[iWidth * iHeight];
                pointb = new byte[iWidth * iHeight];

                mask = new bool[iWidth * iHeight];

                DepthMap = new ushort[iWidth * iHeight];
                // Gray maps take two bytes per pixel, so a 640 by 480 frame needs 614400 bytes.
                GraySrcMap = new byte[iWidth * iHeight * 2];
                GrayCorMap = new byte[iWidth * iHeight * 2];

                // RGBMap is sized from the RGB dimensions, not the depth dimensions, at three
                // bytes per pixel: 1280 by 720 gives 2764800 bytes.
                RGBMap = new byte[iWidthRgb* iHeightRgb * 3];

                // posx and posy get one entry per row (iHeight), not one per pixel.
                posx = new int[iHeight];
                posy = new int[iHeight];
            }
            else if (flag == 1)
            {
                iWidth = w;
                iHeight = h;

                // Only the point coordinates, mask, source gray map and row arrays exist in this
                // mode, so readers must null-check the rest.
                pointx = new float[iWidth * iHeight];
                pointy = new float[iWidth * iHeight];
                pointz = new float[iWidth * iHeight];

                mask = new bool[iWidth * iHeight];

                GraySrcMap = new byte[iWidth * iHeight * 2];

                posx = new int[iHeight];
                posy = new int[iHeight];
            }
        }

        /// <summary>
        /// Always allocates the full buffer set, with separately sized depth and RGB images.
        /// </summary>
        public VSensorResultCLR(int w, int h, int w_rgb,int h_rgb)
        {
            iWidth = w;
            iHeight = h;

            iWidthRgb = w_rgb;
            iHeightRgb = h_rgb;

            pointx = new float[iWidth * iHeight];
            pointy = new float[iWidth * iHeight];
            pointz = new float[iWidth * iHeight];

            pointr = new byte[iWidth * iHeight];
            pointg = new byte[iWidth * iHeight];
            pointb = new byte[iWidth * iHeight];

            mask = new bool[iWidth * iHeight];

            DepthMap = new ushort[iWidth * iHeight];
            GraySrcMap = new byte[iWidth * iHeight * 2];
            GrayCorMap = new byte[iWidth * iHeight * 2];

            RGBMap = new byte[iWidthRgb * iHeightRgb * 3];

            posx = new int[iHeight];
            posy = new int[iHeight];
        }

        /// <summary>
        /// Assumes the RGB image matches the depth image and reuses w and h for both.
        /// </summary>
        public VSensorResultCLR(int w, int h)
        {
            iWidth = w;
            iHeight = h;

            // With w and h reused, RGBMap holds w times h times 3 bytes.
            iWidthRgb = w;
            iHeightRgb = h;

            pointx = new float[iWidth * iHeight];
            pointy = new float[iWidth * iHeight];
            pointz = new float[iWidth * iHeight];

            pointr = new byte[iWidth * iHeight];
            pointg = new byte[iWidth * iHeight];
            pointb = new byte[iWidth * iHeight];

            mask = new bool[iWidth * iHeight];

            DepthMap = new ushort[iWidth * iHeight];
            GraySrcMap = new byte[iWidth * iHeight * 2];
            GrayCorMap = new byte[iWidth * iHeight * 2];

            RGBMap = new byte[iWidthRgb * iHeightRgb * 3];

            posx = new int[iHeight];
            posy = new int[iHeight];
        }

        /// <summary>
        /// 点云x坐标
        /// </summary>
        public float[] pointx;

        /// <summary>
        /// 点云y坐标
        /// </summary>
        public float[] pointy;

        /// <summary>
        /// 点云z坐标
        /// </summary>
        public float[] pointz;

        /// <summary>
        /// 点云颜色r
        /// </summary>
        public byte[] pointr;

        /// <summary>
        /// 点云颜色g
        /// </summary>
        public byte[] pointg;

        /// <summary>
        /// 点云颜色b
        /// </summary>
        public byte[] pointb;

        /// <summary>
        /// 点云有效点掩码
        /// 为true点云有效，为false点云无效
        /// 数组大小为image width * image height
        /// </summary>
        public bool[] mask;   

        /// <summary>
        /// 点云深度数据
        /// 数组大小为image width * image height
        /// </summary>
        public ushort[] DepthMap;

        /// <summary>
        /// 灰度矫正前灰度源图
        /// </summary>
        public byte[] GraySrcMap;

        /// <summary>
        /// 灰度矫正后灰度图
        /// </summary>
        public byte[] GrayCorMap;

        /// <summary>
        /// Bayer转换后的RGB图
        /// </summary>
        public byte[] RGBMap;



        /// <summary>
        /// 点数
        /// </summary>
        public int nPointNum;

        /// <summary>
        /// 第几帧
        /// </summary>
        public int nFrameNum;

        /// <summary>
        /// 数据宽度，代表一行
        /// </summary>
        public int iWidth;

        /// <summary>
        /// 数据高度，代表多少行
        /// </summary>
        public int iHeight;

        /// <summary>
        /// Width and height of RGBMap in pixels; they stay 0 when the flag constructor is called
        /// with flag 1.
        /// </summary>
        public int iWidthRgb;

        public int iHeightRgb;

        /// <summary>
        /// 时间戳
        /// </summary>
        public uint uTimeStamp;

        /// <summary>
        /// 缓存图像 x点数据
        /// </summary>
        public int[] posx;

        /// <summary>
        /// 缓存图像 y点数据
        /// </summary>
        public int[] posy;

        public int iRestructionMode;
    }

    /// <summary>
    /// 回调函数
    /// </summary>
    /// <param name="resultCLR"></param>
    public delegate void CallbackFuncGetResult(VSensorResultCLR resultCLR);

    public class VSensorCameraRunningStatusCLR
    {
        /// <summary>
        /// 已捕获图像数量
        /// </summary>
        public uint CapturedCount;

        /// <summary>
        /// 在队列中的待处理图像数量
        /// </summary>
        public uint PendingCount;
    }
}

/// <summary>
/// Size = 8 fixes the marshalled size at 8 bytes even though the only declared field is a 4-byte
/// int, so the remaining bytes are reserved padding in the layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
unsafe struct VSensorCameraRunningStatus
{
    /// <summary>
    /// Sits at offset 0 under sequential layout.
    /// </summary>
    int m_capturedCount;
}
