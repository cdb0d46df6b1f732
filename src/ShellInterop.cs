using System;
using System.Runtime.InteropServices;

/// <summary>
/// Shell API signatures.
/// </summary>

public sealed class ShellInterop
{
	[DllImport("shell32", EntryPoint = "SHGetFileInfo", CharSet = CharSet.Auto)]
	public static extern IntPtr SHGetFileInfo(string path, uint attrib, ref FileInfo psfi, uint cbSizeFileInfo, uint uFlags) ;
	[DllImport("shell32", EntryPoint = "ShellExecuteEx", CharSet=CharSet.Auto)]
	public static extern int ShellExecuteEx(ref ExecuteInfo lpExecInfo) ;
	[DllImport("shell32", EntryPoint = "SHFileOperation", CharSet=CharSet.Auto)]
	public static extern int SHFileOperation(ref FileOperation lpFileOp) ;

	public ShellInterop()
	{
	}
	
	#region Nested type: FileInfo
	
	/// <summary>
	/// Layout mirrors the shell file info structure; the fixed string sizes must match it for
	/// marshalling.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
	public struct FileInfo
	{
		// Handle to the icon of the item
		public IntPtr IconHandle;

		// Index of the icon image in the system image list
		public int IconIndex;

		// File attributes
		public uint Attributes;

		// Display name for the file
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
		public string DisplayName;

		// Type name of the file
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=80)]
		public string TypeName;
	}

	#endregion

	#region Nested type: ExecuteInfo

	// SHELLEXECUTEINFO struct used by Shell API
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
	public struct ExecuteInfo
	{
		/// <summary>
		/// Must be set to the marshalled size of this struct before the call.
		/// </summary>
		public int StructSize;
		public uint Mask;
		public IntPtr WindowHandle;
		public string Verb;
		public string File;
		public string Parameters;
		public string Directory;
		public uint ShowCommand;
		public IntPtr InstanceApp;
		public IntPtr IdList;
		public string ClassName;
		public IntPtr ClassKey;
		public uint HotKey;
		public IntPtr Monitor;
		public IntPtr Process;
	}

	#endregion

	#region Nested type: FileOperation

	// SHFILEOPSTRUCT's Operations
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
	public struct FileOperation
	{
		public IntPtr OwnerWindow;
		[MarshalAs(UnmanagedType.U4)]
		public int Operation;
		/// <summary>
		/// Multiple paths in one string are separated by null characters and the list ends with an
		/// extra null.
		/// </summary>
		public string SourcePaths;
		public string DestinationPaths;
		public short Flags;
		[MarshalAs(UnmanagedType.Bool)]
		public bool AnyOperationsAborted;
		public IntPtr NameMappings;
		public string ProgressTitle;
	}

	#endregion
}
