using System;
using System.Runtime.InteropServices;

/// <summary>Copies files with the Win32 API function CopyFileEx and keeps track of the progress.</summary>
public sealed class FileCopier
{
    long bytesTransferred = 0;
    long totalSize = 0;
    
	public FileCopier()
	{
	}

	public long GetBytesTransferred()
	{
		return bytesTransferred;
	}

	public long GetTotalSize()
	{
		return totalSize;
	}

		    
	/// <summary>
	/// Returns 0 (continue) to the copy after each chunk, so the copy is never stopped from here.
	/// </summary>
	uint HandleProgress(long totalFileSize, long totalBytesTransferred, long streamSize, long streamBytesTransferred, uint streamNumber, uint callbackReason, IntPtr sourceFile, IntPtr destinationFile, IntPtr data)
	{
		bytesTransferred = totalBytesTransferred;
		totalSize = totalFileSize;
		return 0;
	}
		    
	/// <summary>Copy a file, using the Win32 API CopyFileEx function.</summary>
	/// <param name="source">Path to source file</param>
	/// <param name="target">Path to destination</param>
	/// <returns>true if successful, false if failed</returns>
	public bool CopyFile(string source, string target)
	{				
		// Reset to 0 in case we're reusing a common FileCopier object:
		bytesTransferred = 0;
		totalSize = 0;
		// Stays false, so the copy is never cancelled through this flag.
		bool cancel = false;
			    
		// The delegate is created inline and only lives for this call; the copy runs synchronously
		// within it.
		return NativeMethods.CopyFileEx(source, target, new NativeMethods.CopyProgressRoutine(HandleProgress), IntPtr.Zero, ref cancel, 10);
	}

	#region Nested type: NativeMethods

	/// <summary>Wrapper for Win32 API access.
	/// From http://www.pinvoke.net/default.aspx/kernel32.CopyFileEx </summary>
	private sealed class NativeMethods
	{
		public delegate uint CopyProgressRoutine(long totalFileSize, long totalBytesTransferred, long streamSize, long streamBytesTransferred, uint streamNumber, uint callbackReason, IntPtr sourceFile, IntPtr destinationFile, IntPtr data);
			
		[DllImport("kernel32.dll", EntryPoint = "CopyFileEx", CharSet = CharSet.Unicode)]
		public static extern bool CopyFileEx(string source, string destination, NativeMethods.CopyProgressRoutine progressRoutine, IntPtr data, [In] ref bool cancel, uint flags);

		public NativeMethods()
		{
		}
	}

	#endregion
}
