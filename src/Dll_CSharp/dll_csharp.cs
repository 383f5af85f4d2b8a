/*
 * Wraps a native laser sensor SDK instance and its result block for managed callers. It also
 * copies native camera info into managed fields and preallocates managed arrays sized for a scan
 * result. The two native pointers belong to VSensorLaserDLL and are freed only by Dispose(true).
 */
using System;

namespace Dll_CSharp
{
    public class VSensorLaserCameraInfoCLR
    {
        public string CameraName;
        public string Address;
        public uint uInstance;

        public unsafe void UnmanagedPtr2ManagedStru(IntPtr ptr)
        {
            VSensorLaserCameraInfo* pCameraInfo =
                (VSensorLaserCameraInfo*)ptr.ToPointer();
            // A zero IntPtr casts to a null pointer, so the method returns and leaves all three
            // fields unchanged.
            if (pCameraInfo == null)
                return;

            // The native struct is read at fixed byte offsets: the name at 0, the address at 32
            // and the instance as a 32-bit uint at 64. These offsets must match the native layout
            // exactly.
            CameraName = Module1.ToManagedString((NativeString*)pCameraInfo);
            Address = Module1.ToManagedString((NativeString*)((byte*)pCameraInfo + 32));
            uInstance = *(uint*)((byte*)pCameraInfo + 64);
        }
    }

    public class VSensorLaserResultCLR
    {
        public float[] pointx;
        public float[] pointy;
        public float[] pointz;
        public bool[] mask;
        public int[] posx;
        public int[] posy;
        public byte[] GraySrcMap;
        public int nPointNum;
        public int nFrameNum;
        public int iWidth;
        public int iHeight;

        /// <summary>
        /// Each per-point array gets one entry per image column, so w=2048 gives 2048 points.
        /// GraySrcMap holds one byte per pixel (w*h). A negative size throws, and w*h can overflow
        /// int.
        /// </summary>
        public VSensorLaserResultCLR(int w, int h)
        {
            iWidth = w;
            iHeight = h;
            pointx = new float[iWidth];
            pointy = new float[iWidth];
            pointz = new float[iWidth];
            mask = new bool[iWidth];
            posx = new int[iWidth];
            posy = new int[iWidth];
            GraySrcMap = new byte[iWidth * iHeight];
        }
    }

    public class VSensorLaserDLL : IDisposable
    {
        private unsafe VSENSORLASER.VSensorLaser* pVSensorLaserSDK;
        private unsafe VSensorLaserResult* pResult;

        private unsafe void ReleaseNative()
        {
            if (pVSensorLaserSDK != null)
            {
                VSENSORLASER.VSensorLaser* sdk = pVSensorLaserSDK;
                if (sdk != null)
                    Module1.DeleteVSensorLaser(sdk, 1u);
                // Setting the pointer to null after release makes a repeated Dispose skip this
                // block.
                pVSensorLaserSDK = null;
            }
            if (pResult != null)
            {
                // The 44-byte size passed here must match how the result block was allocated.
                Module1.delete((void*)pResult, 44u);
                pResult = null;
            }
        }

        /// <summary>
        /// These four wrappers pass the held SDK pointer and return the native int status. After
        /// Dispose that pointer is null.
        /// </summary>
        public unsafe int ResetUserSettingData()
        {
            return Module1.ResetUserSettingData(pVSensorLaserSDK);
        }

        public unsafe int ContinuousRestructionStop()
        {
            return Module1.ContinuousRestructionStop(pVSensorLaserSDK);
        }

        public unsafe int ClearCloudBuffer()
        {
            return Module1.ClearCloudBuffer(pVSensorLaserSDK);
        }

        public unsafe int DeviceUnInit()
        {
            return Module1.DeviceUnInit(pVSensorLaserSDK);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Native memory is released only when disposing is true; Dispose(false) frees nothing.
            if (disposing)
                ReleaseNative();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
