/*
 * Runs the jobs that hand work to outside programs: deleting an exported language file through
 * FileOperations, and opening the data folder with an explorer program found on PATH.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// The jobs that hand work to the Windows shell, run here against the stand-ins in stubs/.
/// </summary>
public class ShellTests
{
	[Fact]
	public void ExploresALanguageFileThroughShellExecute()
	{
		string folder = Ui.SampleFolder();
		PageBook book = new PageBook();
		book.LoadFromFiles(Directory.GetFiles(folder, "*.tlk").ToList());
		// Export writes the language files, so a file exists at index 0 to delete.
		book.ExportToFolder(folder);
		string path = book.BuildFilePath(folder, 0);

		Assert.True(File.Exists(path));
		Assert.True(FileOperations.DeleteItem(path));
	}

	[Fact]
	public void OpensTheDataFolderInExplorer()
	{
		string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs"));
		string bin = Ui.NewFolder();
		string output = Path.Combine(bin, "output");
		// A wrapper script named explorer forwards its arguments to the stubs folder's explorer
		// and captures its output. Putting the wrapper's folder first on the colon-separated PATH
		// makes it the program that OpenFileWith starts.
		File.WriteAllText(Path.Combine(bin, "explorer"), "#!/bin/sh\n'" + stubs + "/explorer' \"$@\" > '" + output + "'\n");
		System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "explorer")).WaitForExit();
		string path = Environment.GetEnvironmentVariable("PATH");
		Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
		try
		{
			string folder = Ui.SampleFolder();
			ProcessLauncher.OpenFileWith("explorer", folder);

			// The program runs separately, so events are pumped for up to ten seconds until the
			// output lists de.tlk.
			Ui.Pump(() => File.Exists(output) && File.ReadAllText(output).Contains("de.tlk"));
			Assert.Contains("open " + folder, File.ReadAllText(output));
		}
		finally
		{
			Environment.SetEnvironmentVariable("PATH", path);
		}
	}
}
