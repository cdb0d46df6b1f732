/*
 * Tests PageBook's model of languages and keys on temporary folders of .tlk files, covering
 * loading and merging, adding and removing languages and keys, and exporting. Each test loads a
 * folder through Load and changes the book with the calls the main window uses. It then checks the
 * per-key Values arrays, whose positions follow the language order given by GetCount and GetName.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// The data model's rules, through PageBook as the main window drives it.
/// </summary>
public class PageBookTests
{
	/// <summary>
	/// Sorting the paths gives languages their indices in file-name order, and every assertion on a
	/// Values position relies on that order.
	/// </summary>
	private static PageBook Load(string folder)
	{
		PageBook book = new PageBook();
		book.LoadFromFiles(Directory.GetFiles(folder, "*.tlk").OrderBy(f => f).ToList());
		return book;
	}

	/// <summary>
	/// Finds a top-level category by key, ignoring case; Single throws if no category matches or if
	/// more than one does.
	/// </summary>
	private static PageBook.Category Category(PageBook book, string path)
	{
		return book.GetCategories().Single(c => string.Equals(c.Key, path, System.StringComparison.OrdinalIgnoreCase));
	}

	[Fact]
	public void MergesKeysAcrossFilesAndSkipsFilesItCannotRead()
	{
		string folder = Ui.NewFolder();
		Ui.WriteLanguage(folder, "a.tlk", "English", "greeting", "Hello", "Farewell", "Bye");
		// This key differs from a.tlk's only in case, so the two merge into one key.
		Ui.WriteLanguage(folder, "b.tlk", "Deutsch", "GREETING", "Hallo");
		string declaration = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n";
		// The XML declaration prepended here must not stop b.tlk from loading.
		File.WriteAllText(Path.Combine(folder, "b.tlk"), declaration + File.ReadAllText(Path.Combine(folder, "b.tlk")));
		string several = ResourceDecoder.DecodeString(1622382818);
		// This root's decoded name differs from Ui.Root, and it holds one named section followed
		// by an empty s element. Only the named section adds a language, so three languages load
		// in all.
		File.WriteAllText(Path.Combine(folder, "c.tlk"), declaration + "<" + several + "><s name=\"Français\"><e key=\"farewell\">Salut</e></s><s/></" + several + ">");
		// Neither this file nor e.tlk adds a language: one is not XML and the other has a
		// different root, and loading goes on past both.
		File.WriteAllText(Path.Combine(folder, "d.tlk"), "not xml");
		File.WriteAllText(Path.Combine(folder, "e.tlk"), "<other name=\"Other\"/>");

		PageBook book = Load(folder);

		Assert.Equal(new[] { "English", "Deutsch", "Français" }, Enumerable.Range(0, book.GetCount()).Select(book.GetName));
		Assert.Equal(new[] { "farewell", "greeting" }, book.GetCategories().Select(c => c.Name.ToLowerInvariant()));
		// A key that a language lacks reads as an empty string at that language's position, so
		// Deutsch gets "" for farewell.
		Assert.Equal(new[] { "Bye", "", "Salut" }, Category(book, "Farewell").Values);
		Assert.Equal(new[] { "Hello", "Hallo", "" }, Category(book, "greeting").Values);
	}

	[Fact]
	public void KeepsValuesAlignedWithLanguagesAsTheyAreAddedAndRemoved()
	{
		string folder = Ui.SampleFolder();
		PageBook book = Load(folder);
		// Files load in name order: de.tlk (Deutsch) first, then en.tlk (English).
		PageBook.Category open = Category(book, "ui").Children[0].Children[0];

		// AddEntry returns 0 when it appends a language. A code differing only in case from fr_
		// returns 2, and an empty name returns 1. Neither of those adds a language, so each Values
		// array grows from two entries to three.
		Assert.Equal(0, book.AddEntry("fr_", "Français"));
		Assert.Equal(2, book.AddEntry("FR_", "Other"));
		Assert.Equal(1, book.AddEntry("es_", ""));
		Assert.Equal(new[] { "Hallo", "Hello", "" }, Category(book, "greeting").Values);
		Assert.Equal(new[] { "Öffnen", "Open", "" }, open.Values);
		// ui exists only as the parent of ui-title and ui-menu-open, so it holds no values.
		Assert.Empty(Category(book, "ui").Values);

		string file = book.BuildFilePath(folder, 0);
		File.WriteAllText(file, "old");
		// Removing language 0 (Deutsch) deletes its file and drops index 0 from every Values
		// array, nested ones included.
		Assert.True(book.RemoveEntry(folder, 0));
		Assert.False(File.Exists(file));
		Assert.Equal(new[] { "Hello", "" }, Category(book, "greeting").Values);
		Assert.Equal(new[] { "Open", "" }, open.Values);
	}

	[Fact]
	public void AddsCategoriesOnceAndRemovesOneWithItsChildren()
	{
		string folder = Ui.SampleFolder();
		PageBook book = Load(folder);
		PageBook.Category added;

		// Returns 2 for a key already present in another case and 0 for a new key. A new key gets
		// one empty value per language when the flag is true, and no values when it is false.
		Assert.Equal(2, book.AddCategory("GREETING", true, out added));
		Assert.Equal(0, book.AddCategory("status", true, out added));
		Assert.Equal(new[] { "", "" }, added.Values);
		Assert.Equal(0, book.AddCategory("group", false, out added));
		Assert.Empty(added.Values);

		// Removal ignores case and takes ui's children with it; the new categories follow the
		// loaded ones in the order they were added.
		Assert.True(book.RemoveCategory("UI"));
		Assert.Equal(new[] { "greeting", "status", "group" }, book.GetCategories().Select(c => c.Name));
		Assert.True(book.ExportToFolder(folder));
		string saved = File.ReadAllText(book.BuildFilePath(folder, 1));
		Assert.Contains("key=\"status\"", saved);
		Assert.DoesNotContain("key=\"ui", saved);
	}

	[Fact]
	public void ExportsEveryValueInTheEntryFormItReads()
	{
		string folder = Ui.SampleFolder();
		PageBook book = Load(folder);
		Category(book, "greeting").Values[0] = "<Grüß & \"Gott\">";
		string token = ResourceDecoder.DecodeString(1622384215);

		// Export fails on a folder that does not exist.
		Assert.False(book.ExportToFolder(folder + "-missing"));
		Assert.True(book.ExportToFolder(folder));
		// Each file is written at the folder path with the decoded token and the file name
		// appended directly.
		Assert.True(File.Exists(folder + token + "en.tlk"));
		// GetText writes each category's language-0 value as entry elements, escaping the markup
		// characters set above.
		string lines = string.Concat(book.GetCategories().Select(c => c.GetText(0, Ui.Entry)));
		Assert.Contains(lines, File.ReadAllText(folder + token + "de.tlk"));

		// Rebuilding de.tlk from those lines and reloading it shows the text reads back as the
		// same values, nested keys included.
		File.WriteAllText(Path.Combine(folder, "de.tlk"), "<" + Ui.Root + " name=\"Deutsch\">" + lines + "</" + Ui.Root + ">");
		PageBook reread = Load(folder);
		Assert.Equal("<Grüß & \"Gott\">", Category(reread, "greeting").Values[0]);
		Assert.Equal("Öffnen", Category(reread, "ui_1622382751menu_1622382751open").Values[0]);
	}
}
