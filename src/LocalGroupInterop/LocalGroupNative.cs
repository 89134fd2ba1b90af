/*
 * Declares bindings to the Windows netapi32 local-group functions, structs of pointer fields for
 * reading their output buffers, and a shared object that is reached through two static accessors.
 */
using System;
using System.Runtime.InteropServices;

namespace LocalGroupInterop;

internal class LocalGroupNative
{
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	internal struct NativeMemberInfo
	{
		public IntPtr AccountName;

		public IntPtr DomainName;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	internal struct NativeGroupInfo
	{
		public IntPtr GroupName;

		public IntPtr Comment;

		public IntPtr GroupSid;
	}

	internal static object SharedInstance;

	[DllImport("netapi32.dll", EntryPoint = "NetApiBufferFree")]
	internal static extern void NetApiBufferFree(IntPtr buffer);

	/// <summary>
	/// Returns a NET_API_STATUS code, zero on success; the system allocates the buffer written to
	/// bufferPtr, and it must be released with NetApiBufferFree.
	/// </summary>
	[DllImport("netapi32.dll", EntryPoint = "NetLocalGroupGetMembers")]
	internal static extern uint NetLocalGroupGetMembers(IntPtr serverName, IntPtr localGroupName, uint level, ref IntPtr bufferPtr, uint preferredMaxLength, ref uint entriesRead, ref uint totalEntries, IntPtr resumeHandle);

	[DllImport("netapi32.dll", EntryPoint = "NetLocalGroupEnum")]
	internal static extern uint NetLocalGroupEnum(IntPtr serverName, uint level, ref IntPtr bufferPtr, uint preferredMaxLength, ref uint entriesRead, ref uint totalEntries, IntPtr resumeHandle);

	internal static bool IsInstanceNull()
	{
		return SharedInstance == null;
	}

	internal static LocalGroupNative GetInstance()
	{
		// A null SharedInstance yields null, while a non-null value of another type throws
		// InvalidCastException.
		return (LocalGroupNative)SharedInstance;
	}
}
