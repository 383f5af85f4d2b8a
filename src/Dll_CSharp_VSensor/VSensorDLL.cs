/*
 * Wraps a native VSensor SDK object in a managed class that returns the SDK's integer codes
 * unchanged. The constructor allocates the SDK, result and callback objects as native pointers.
 * Each device command calls through the SDK pointer and then calls GC.KeepAlive(this), so the
 * object cannot be collected in the middle of a call. SetLimitArrayIndex and
 * setCallbackFuncGetResultBufferCount check their arguments first and return -114 on bad input
 * without changing any state. Dispose frees the pointers and sets them to null, so a second
 * Dispose does nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using VSENSOR;

namespace Dll_CSharp_VSensor 
{
	public unsafe class VSensorDLL : IDisposable
	{
		public VSensorDLL()
		{
			m_pVSensorSDK = VSensor.New();
			m_pResult = VSensorResult.New();
			m_pVSensorCallbackFunc = VSensorCallbackFunc.New();
		}

		/// <summary>
		/// Both strings are copied into unmanaged ANSI buffers for the SDK call. The finally block
		/// frees them even if the call throws, so the SDK cannot use these pointers after it
		/// returns.
		/// </summary>
		public int SetDeviceSysOption(String optionName, String value)
		{
			IntPtr optionNamePtr = Marshal.StringToHGlobalAnsi(optionName);
			IntPtr valuePtr = Marshal.StringToHGlobalAnsi(value);
			try
			{
				var ret = m_pVSensorSDK->SetDeviceSysOption((sbyte*)optionNamePtr.ToPointer(),
					(sbyte*)valuePtr.ToPointer());
				GC.KeepAlive(this);
				return ret;
			}
			finally
			{
				Marshal.FreeHGlobal(optionNamePtr);
				Marshal.FreeHGlobal(valuePtr);
			}
		}

		public int DeviceParameterInit()
		{
			var ret = m_pVSensorSDK->DeviceInitParam();
			GC.KeepAlive(this);
			return ret;
		}


		public int ResetUserSettingData()
		{
			var ret = m_pVSensorSDK->ResetUserSettingData();
			GC.KeepAlive(this);
			return ret;
		}


		public int SetCameraOnceWB()
		{
			var ret = m_pVSensorSDK->SetCameraOnceWhiteBalance();
			GC.KeepAlive(this);
			return ret;
		}


		public int ContinuousRestructionStop()
		{
			var ret = m_pVSensorSDK->ContinuousRestructionStop();
			GC.KeepAlive(this);
			return ret;
		}

		public int ResetExternalTriggerCounterTriggers()
		{
			var ret = m_pVSensorSDK->ResetExternalTriggerCounterTriggers();
			GC.KeepAlive(this);
			return ret;
		}

		public int ClearCloudBuffer()
		{
			var ret = m_pVSensorSDK->ClearCloudBuffer();
			GC.KeepAlive(this);
			return ret;
		}

		/// <summary>
		/// Returns -117 without calling the SDK or touching imgBuffer.
		/// </summary>
		public int CameraOut(ref byte[] imgBuffer)
		{
			return -117;
		}

		public int DeviceUnInit()
		{
			var ret = m_pVSensorSDK->DeviceUnInit();
			GC.KeepAlive(this);
			return ret;
		}

		/// <summary>
		/// The checks run in order: negative min, then negative max, then min &gt; max, so (200,
		/// 10) fails the last one. Equal bounds such as (3, 3) pass. Any rejection leaves the
		/// earlier bounds and the open flag as they were.
		/// </summary>
		public int SetLimitArrayIndex(int min, int max)
		{
			if (min<0)
				return -114;
			else if (max < 0)
				return -114;
			else if (min > max)
				return -114;

			m_limitArrayMin = min;
			m_limitArrayMax = max;

			// Set only after both bounds are stored, and never cleared in this class.
			m_isLimitArrayOpen = true;

			return 0;
		}

		/* -------- 事件 周期(决定回调函数的运作方式，防止数据覆盖) ----------*/

		public int setCallbackFuncGetResultBufferCount(int count)
		{

			// Accepts 0 through 100 inclusive, and the count reaches the callback object only
			// after passing both checks.
			if (count < 0)
				return -114;
			else if (count > 100)
				return -114;

			m_pVSensorCallbackFunc->set_arraySize(count);
			GC.KeepAlive(this);

			return 0;
		}

		/// <summary>
		/// Native memory is released only when disposing is true.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				ReleaseNativeResources();

			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Each pointer is set to null after deletion, so a repeated call skips the objects already
		/// freed.
		/// </summary>
		private void ReleaseNativeResources()
		{
			if (m_pVSensorSDK != null)
			{
				VSensor.Delete(m_pVSensorSDK);
				m_pVSensorSDK = null;
			}

			if (m_pResult != null)
			{
				VSensorResult.Delete(m_pResult);
				m_pResult = null;
			}

			if (m_pVSensorCallbackFunc != null)
			{
				VSensorCallbackFunc.Delete(m_pVSensorCallbackFunc);
				m_pVSensorCallbackFunc = null;
			}
		}

		/// <summary>
		/// SDK实例 交互API
		/// </summary>
		public VSensor* m_pVSensorSDK;

		/// <summary>
		/// 数据结果
		/// </summary>
		public VSensorResult*  m_pResult;

		/// <summary>
		/// 测试过程，缩小数据量
		/// </summary>
		public int m_limitArrayMin;

		/// <summary>
		/// 测试过程，缩小数据量
		/// </summary>
		public int m_limitArrayMax;

		/// <summary>
		/// False until the first accepted SetLimitArrayIndex call.
		/// </summary>
		public bool m_isLimitArrayOpen;

		/// <summary>
		/// 是否可见光输出标志位(-1,0,1);-1:未初始化;1:可见光输出;0:灰度图输出;默认:0
		/// </summary>
		public int m_capFlag;

		/// <summary>
		/// 回调函数注册
		/// </summary>
		public VSensorCallbackFunc* m_pVSensorCallbackFunc;
	}
}
