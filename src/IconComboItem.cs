/// <summary>
/// A combo box entry that pairs a caption with an image index. The index is -1 when no image is
/// given, and ToString returns the caption so the list displays it.
/// </summary>
public sealed class IconComboItem
{
	private string text = string.Empty;
	private int imageIndex = -1;

	public			IconComboItem()
		: this(string.Empty)
	{
	}
	
	public			IconComboItem(string caption) 
		: this(caption, -1)
	{
	}

	public IconComboItem(string caption, int index)
	{
		text = caption;
		imageIndex = index;
	}

	public int GetImageIndex()
	{
		return imageIndex;
	}

	public override string ToString()
	{
		return text;
	}
}
