/*
 * Program entry point. It loads settings from a file named by the executable path plus a decoded
 * suffix, initializes the translator with the stored source name and runs the main form.
 */
using System;
using System.Windows.Forms;

internal static class Launcher
{
	[STAThread]
	private static void Main()
	{
		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);
		
		AppSettings.GetInstance().LoadFromFile(Application.ExecutablePath + ResourceDecoder.DecodeString(1622383566));
		Translator.Initialize(AppSettings.GetInstance().GetSourceName());
		
		Application.Run(new MainForm());
		// This runs only after the main form closes, because Application.Run blocks until then.
		AppSettings.GetInstance().SaveToFile(Application.ExecutablePath + ResourceDecoder.DecodeString(1622383566));
	}
}
