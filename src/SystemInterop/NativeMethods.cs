/*
 * Declares Win32 entry points for icon extraction, mouse capture, messages, cursor position,
 * window focus and display, special folder paths and memory status. Two helpers wrap the memory
 * status call to report physical memory in megabytes. Each helper fills a zeroed MemoryStatus,
 * reads one field, converts it through its string form to a long and divides by 1024 twice.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace SystemInterop
{
	internal abstract class NativeMethods
	{
		[DllImport("shell32.dll", EntryPoint = "ExtractIconEx")]
		public static extern uint ExtractIconEx(string file, int id, int[] iconl, int[] icons, uint number);

		[DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
		public static extern bool ReleaseCapture();

		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		public static extern bool SendMessage(IntPtr hwnd, int Msg, int wParam, int lParam);

		/// <summary>
		/// The path is written into the caller's StringBuilder, so its capacity must be large
		/// enough to hold the result.
		/// </summary>
		[DllImport("shfolder.dll", EntryPoint = "SHGetFolderPath", CharSet = CharSet.Auto)]
		public static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken, int dwFlags, StringBuilder lpszPath);

		[DllImport("user32.dll", EntryPoint = "SetCursorPos")]
		public static extern int SetCursorPos(int x, int y);

		[DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
		public static extern bool SetForegroundWindow(IntPtr hwnd);

		[DllImport("user32.dll", EntryPoint = "ShowWindow", CharSet = CharSet.Auto)]
		public static extern int ShowWindow(IntPtr hwnd, int nCmdShow = 1);

		[DllImport("kernel32", EntryPoint = "GlobalMemoryStatus")]
		public static extern void GlobalMemoryStatus(ref NativeMethods.MemoryStatus meminfo);

		/// <summary>
		/// Example: a TotalPhysical of 2147483648 bytes gives 2147483648 / 1024 / 1024 = 2048.
		/// Integer division drops any remainder, so a value below one megabyte gives 0.
		/// </summary>
		public static int GetTotalPhysicalMemoryMb()
		{
			NativeMethods.MemoryStatus meminfo = default(NativeMethods.MemoryStatus);
			NativeMethods.GlobalMemoryStatus(ref meminfo);
			long megabytes = NativeMethods.ToLong(meminfo.TotalPhysical.ToString()) / 1024L / 1024L;
			return (int)megabytes;
		}

		public static int GetAvailablePhysicalMemoryMb()
		{
			NativeMethods.MemoryStatus meminfo = default(NativeMethods.MemoryStatus);
			NativeMethods.GlobalMemoryStatus(ref meminfo);
			long megabytes = NativeMethods.ToLong(meminfo.AvailablePhysical.ToString()) / 1024L / 1024L;
			return (int)megabytes;
		}

		/// <summary>
		/// The cast requires a string argument, so any other type throws InvalidCastException, and
		/// a non-numeric string makes Convert.ToInt64 throw FormatException.
		/// </summary>
		internal static long ToLong(object value)
		{
			return Convert.ToInt64((string)value);
		}

		public struct MemoryStatus
		{
			public uint Length;

			public uint MemoryLoad;

			public uint TotalPhysical;

			public uint AvailablePhysical;

			public uint TotalPageFile;

			public uint AvailablePageFile;

			public uint TotalVirtual;

			public uint AvailableVirtual;
		}
	}
}
