// Drives VSensorDLL on the camera SDK's stand-in (stubs/) as a caller would, printing each return code.
using System;
using Dll_CSharp_VSensor;
using VSENSOR;

// The constructor allocates the SDK, result and callback objects in native memory, and they stay
// allocated until Dispose at the end.
var dll = new VSensorDLL();
Console.WriteLine($"DeviceParameterInit: {dll.DeviceParameterInit()}");
Console.WriteLine($"SetDeviceSysOption(ExposureTime, 5000): {dll.SetDeviceSysOption("ExposureTime", "5000")}");
Console.WriteLine($"SetDeviceSysOption(TriggerMode, On): {dll.SetDeviceSysOption("TriggerMode", "On")}");
// SysOptions keeps the last value given for each option name, so both settings made above are
// listed here.
foreach (var option in VSensor.SysOptions)
    Console.WriteLine($"  the device was told {option.Key} = {option.Value}");
Console.WriteLine($"SetLimitArrayIndex(10, 200): {dll.SetLimitArrayIndex(10, 200)}");
// A min greater than max is rejected with -114, and the bounds from the previous call stay in
// place.
Console.WriteLine($"SetLimitArrayIndex(200, 10): {dll.SetLimitArrayIndex(200, 10)}");
Console.WriteLine($"setCallbackFuncGetResultBufferCount(10): {dll.setCallbackFuncGetResultBufferCount(10)}");
// 101 is above the accepted range of 0 to 100, so this prints -114.
Console.WriteLine($"setCallbackFuncGetResultBufferCount(101): {dll.setCallbackFuncGetResultBufferCount(101)}");
Console.WriteLine($"ResetUserSettingData: {dll.ResetUserSettingData()}");
Console.WriteLine($"SetCameraOnceWB: {dll.SetCameraOnceWB()}");
Console.WriteLine($"ContinuousRestructionStop: {dll.ContinuousRestructionStop()}");
Console.WriteLine($"ResetExternalTriggerCounterTriggers: {dll.ResetExternalTriggerCounterTriggers()}");
Console.WriteLine($"ClearCloudBuffer: {dll.ClearCloudBuffer()}");
byte[] img = null;
// CameraOut returns -117 for any input and leaves img null.
Console.WriteLine($"CameraOut: {dll.CameraOut(ref img)}");
Console.WriteLine($"DeviceUnInit: {dll.DeviceUnInit()}");
dll.Dispose();
Console.WriteLine("Disposed");
