/*
 * Drives program start, settings persistence and the settings dialog through files placed beside
 * the executable. The tests share the AppSettings and Translator singletons, so each one clears or
 * restores what it changes. Windows are answered from WinForms timers on the test thread while the
 * modal loops run.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// Start and close through Launcher, the settings it keeps, and the interface language.
/// </summary>
public class SettingsTests
{
	/// <summary>
	/// The settings path is the executable's path with a decoded suffix appended.
	/// </summary>
	private static readonly string SettingsFile = Application.ExecutablePath + ResourceDecoder.DecodeString(1622383566);

	[Fact]
	public void StartsWithTheSavedSettingsAndSavesThemAfterClosing()
	{
		File.WriteAllText(SettingsFile, "<settings><sourceName>Pirate</sourceName><showHidden>True</showHidden><maxRecentItems>150</maxRecentItems><recentFile>/nowhere</recentFile></settings>");
		bool itemsShown = false;
		Timer timer = new Timer();
		timer.Interval = 50;
		// Polls every 50 ms until the main window is visible. It then records whether the add item
		// is shown, adds a recent folder and closes the window, which lets Main return.
		timer.Tick += delegate
		{
			foreach (Form form in Application.OpenForms)
			{
				if (form is MainForm && form.Visible)
				{
					timer.Dispose();
					itemsShown = Ui.Item(form, "addItemMenuItem").Available;
					AppSettings.GetInstance().AddRecentFile("/elsewhere");
					form.Close();
					return;
				}
			}
		};
		timer.Start();
		try
		{
			// Launcher.Main is private and static, so it is called through reflection; it starts
			// up with the settings written above.
			typeof(MainForm).Assembly.GetType("Launcher").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

			Assert.True(itemsShown);
			AppSettings settings = AppSettings.GetInstance();
			// Clearing the in-memory values before reloading means the asserts read what closing
			// saved, with the folder added last coming first.
			settings.SetShowHidden(false);
			settings.GetRecentFiles().Clear();
			settings.LoadFromFile(SettingsFile);
			Assert.Equal("Pirate", settings.GetSourceName());
			Assert.True(settings.GetShowHidden());
			Assert.Equal(150, settings.GetMaxRecentItems());
			Assert.Equal(new[] { "/elsewhere", "/nowhere" }, settings.GetRecentFiles());
		}
		finally
		{
			File.Delete(SettingsFile);
		}
	}

	[Fact]
	public void KeepsRecentFoldersUniqueNewestFirstAndWithinTheLimit()
	{
		AppSettings settings = AppSettings.GetInstance();
		settings.GetRecentFiles().Clear();
		settings.SetMaxRecentItems(2);
		settings.AddRecentFile("/a");
		settings.AddRecentFile("/b");
		// "/A" matches "/a" ignoring case, so "/a" is dropped and "/A" moves to the front; "/c"
		// then pushes "/b" past the limit of 2.
		settings.AddRecentFile("/A");
		settings.AddRecentFile("/c");
		Assert.Equal(new[] { "/c", "/A" }, settings.GetRecentFiles());

		// A missing file leaves the list unchanged.
		settings.LoadFromFile(Path.Combine(Ui.NewFolder(), "missing"));
		Assert.Equal(new[] { "/c", "/A" }, settings.GetRecentFiles());
		// Restores a large limit, since later tests share this singleton.
		settings.SetMaxRecentItems(200);
	}

	[Fact]
	public void SwitchesTheInterfaceLanguageAndShowHiddenFromTheSettingsDialog()
	{
		string languages = Application.ExecutablePath + ResourceDecoder.DecodeString(1622383446);
		string root = ResourceDecoder.DecodeString(1622382818);
		// Defines two interface languages: Pirate translates the key Data, and Plain has no
		// entries.
		File.WriteAllText(languages, "<" + root + "><s name=\"Pirate\"><e key=\"Data\">Booty</e></s><s name=\"Plain\"/></" + root + ">");
		try
		{
			Translator.Instance.Reset();
			Translator.Initialize("");
			AppSettings.GetInstance().SetShowHidden(false);
			MainForm form = Ui.OpenMain(Ui.SampleFolder());
			Assert.False(Ui.Item(form, "addItemMenuItem").Available);
			// The dialog's controls are found by decoded names: a language list, a check box and
			// the button that accepts.
			Ui.OnNextDialog(dialog =>
			{
				Ui.Find<ComboBox>(dialog, ResourceDecoder.DecodeString(1622384146)).SelectedItem = "Pirate";
				Ui.Find<CheckBox>(dialog, ResourceDecoder.DecodeString(1622384249)).Checked = true;
				Ui.Find<Button>(dialog, ResourceDecoder.DecodeString(1622383767)).PerformClick();
			});

			// Opens the settings dialog modally. The handler above answers it, and once it returns
			// the menus are retranslated and the add item is shown.
			Ui.Item(form, "settingsMenuItem").PerformClick();

			Assert.Equal("Booty", Ui.Item(form, "dataMenuItem").Text);
			Assert.Equal("Pirate", AppSettings.GetInstance().GetSourceName());
			Assert.True(Ui.Item(form, "addItemMenuItem").Available);
			Ui.Close(form);
		}
		finally
		{
			File.Delete(languages);
			// Resetting the translator and the source name keeps Pirate out of later tests.
			Translator.Instance.Reset();
			AppSettings.GetInstance().SetSourceName(string.Empty);
		}
	}
}
