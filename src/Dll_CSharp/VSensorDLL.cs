/*
 * Wraps a native sensor object held through two unmanaged pointers. Each forwarding method passes
 * pVSensorSDK to an underscore-prefixed native call and returns its integer status unchanged.
 * GC.KeepAlive after each call keeps this instance reachable until the native call has returned.
 * Dispose releases both pointers through cleanup. SetLimitArrayIndex only records a range in
 * fields.
 */
using System;
using VSENSOR;

namespace Dll_CSharp
{
    public partial class VSensorDLL : IDisposable
    {
        private unsafe VSensor* pVSensorSDK;
        private unsafe VSensorResult* pResult;
        /// <summary>
        /// Stored only by SetLimitArrayIndex together with m_limitArrayMax and m_isLimitArrayOpen.
        /// </summary>
        private int m_limitArrayMin;
        private int m_limitArrayMax;
        private bool m_isLimitArrayOpen;

        private int m_capFlag;

        /// <summary>
        /// Each pointer is set to null after release, so a repeated call skips it and no pointer is
        /// released twice.
        /// </summary>
        private unsafe void cleanup()
        {
            if (pVSensorSDK != null)
            {
                _delete(pVSensorSDK);
                pVSensorSDK = null;
            }
            if (pResult != null)
            {
                _delete(pResult, 84u);
                pResult = null;
            }
        }

        public unsafe int DeviceParameterInit()
        {
            int tmpVar = _DeviceParameterInit(pVSensorSDK);
            GC.KeepAlive(this);
            return tmpVar;
        }
        public unsafe int ResetUserSettingData()
        {
            int tmpVar = _ResetUserSettingData(pVSensorSDK);
            GC.KeepAlive(this);
            return tmpVar;
        }
        public unsafe int SetCameraOnceWB()
        {
            int tmpVar = _SetCameraOnceWB(pVSensorSDK);
            GC.KeepAlive(this);
            return tmpVar;
        }
        public unsafe int ContinuousRestructionStop()
        {
            int tmpVar = _ContinuousRestructionStop(pVSensorSDK);
            GC.KeepAlive(this);
            return tmpVar;
        }
        public unsafe int ClearCloudBuffer()
        {
            int tmpVar = _ClearCloudBuffer(pVSensorSDK);
            GC.KeepAlive(this);
            return tmpVar;
        }
        public int CameraOut(ref byte[] imgBuffer)
        {
            return -117;
        }

        public unsafe int DeviceUnInit()
        {
            int tmpVar = _DeviceUnInit(pVSensorSDK);
            GC.KeepAlive(this);
            return tmpVar;
        }
        /// <summary>
        /// Returns -114 for a negative bound or for min greater than max, leaving the stored range
        /// and flag as they were. For example, (3, 2) fails and (2, 2) is accepted.
        /// </summary>
        public int SetLimitArrayIndex(int min, int max)
        {
            if (min < 0)
            {
                return -114;
            }
            if (max < 0)
            {
                return -114;
            }
            if (min > max)
            {
                return -114;
            }
            m_limitArrayMin = min;
            m_limitArrayMax = max;
            m_isLimitArrayOpen = true;
            return 0;
        }
        /// <summary>
        /// Native pointers are released only when disposing is true; a false argument does nothing
        /// here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                cleanup();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
