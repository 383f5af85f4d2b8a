// Stand-in for the camera SDK's native classes VSensor and VSensorResult: the device they drive
// is not here, so each command answers 0 (success) and SetDeviceSysOption keeps what it was told.
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace VSENSOR
{
    public unsafe struct VSensor
    {
        /// <summary>
        /// Option values the device was told, by option name.
        /// </summary>
        public static Dictionary<string, string> SysOptions = new Dictionary<string, string>();

        public static VSensor* New()
        {
            return (VSensor*)NativeMemory.AllocZeroed((nuint)sizeof(VSensor));
        }

        public static void Delete(VSensor* pSensor)
        {
            NativeMemory.Free(pSensor);
        }

        public int SetDeviceSysOption(sbyte* optionName, sbyte* value)
        {
            SysOptions[Marshal.PtrToStringAnsi((nint)optionName)] = Marshal.PtrToStringAnsi((nint)value);
            return 0;
        }

        public int DeviceInitParam() { return 0; }

        public int ResetUserSettingData() { return 0; }

        public int SetCameraOnceWhiteBalance() { return 0; }

        public int ContinuousRestructionStop() { return 0; }

        public int ResetExternalTriggerCounterTriggers() { return 0; }

        public int ClearCloudBuffer() { return 0; }

        public int DeviceUnInit() { return 0; }
    }

    public unsafe struct VSensorResult
    {
        public static VSensorResult* New()
        {
            return (VSensorResult*)NativeMemory.AllocZeroed((nuint)sizeof(VSensorResult));
        }

        public static void Delete(VSensorResult* pResult)
        {
            NativeMemory.Free(pResult);
        }
    }
}
