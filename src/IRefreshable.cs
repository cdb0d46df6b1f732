/// <summary>
/// Marks objects that Translator refreshes after a language change.
/// </summary>
public interface IRefreshable
{
	void Refresh();
}
