/*
 * Declares the P/Invoke entry points into BoardBridge.dll, each using the cdecl convention. They
 * open and close the bridge, find a device and query its type, read and write its byte or
 * wide-char data, and lock or unlock the device.
 */
using System;
using System.Runtime.InteropServices;
namespace ScanClient
{
	public class UseInterfaceClass
	{
		/// <summary>
		/// By default, bool parameters and returns are marshaled as 4-byte Win32 BOOL values.
		/// </summary>
		[DllImport("BoardBridge.dll", CallingConvention = CallingConvention.Cdecl)] 
		public static extern bool BreOpen(bool ignoreVS, bool ignoreHID, int deviceInsertDelay);
		[DllImport("BoardBridge.dll", CallingConvention = CallingConvention.Cdecl)] 
		public static extern void BreClose();
		/// <summary>
		/// specifyCOM is a raw pointer to UTF-16 chars, so callers need an unsafe context and must
		/// keep the buffer fixed for the duration of the call.
		/// </summary>
		[DllImport("BoardBridge.dll", CallingConvention = CallingConvention.Cdecl)] 
		public unsafe static extern int BreFindDevice(int baudRate, IntPtr mainWndHandle, bool ignoreCOM1, bool ignoreHID, bool ignoreVS, bool useSpecifyCOM, char* specifyCOM);
		[DllImport("BoardBridge.dll", CallingConvention = CallingConvention.Cdecl)] 
		public static extern int BreGetDeviceType(int device);
		[DllImport("BoardBridge.dll", CallingConvention = CallingConvention.Cdecl)] 
		public static extern int BreGetDeviceNumByType(int deviceType);
		/// <summary>
		/// By parameter name, BreWrite and BreRead take byte lengths and the W variants take char
		/// counts. The int results come straight back from the native side.
		/// </summary>
		[DllImport("BoardBridge.dll", CallingConvention = CallingConvention.Cdecl)] 
		public unsafe static extern int BreWrite(int device, byte* buf, int len);
		[DllImport("BoardBridge.dll", CallingConvention = CallingConvention.Cdecl)] 
		public unsafe static extern int BreWriteW(int device, char* buf, int charCount);
		[DllImport("BoardBridge.dll", CallingConvention = CallingConvention.Cdecl)] 
		public unsafe static extern int BreRead(int device, byte* buf, int len, int timeout);
		[DllImport("BoardBridge.dll", CallingConvention = CallingConvention.Cdecl)] 
		public unsafe static extern int BreReadW(int device, char* buf, int charCount, int timeout);
		[DllImport("BoardBridge.dll", CallingConvention = CallingConvention.Cdecl)] 
		public static extern bool BreLockDevice();
		[DllImport("BoardBridge.dll", CallingConvention = CallingConvention.Cdecl)] 
		public static extern bool BreUnlockDevice();
		
		public UseInterfaceClass()
		{
		}
	}
}
