using System;

/// <summary>
/// Class for passing values to form event handlers
/// </summary>
public sealed class ValueChangedEventArgs : EventArgs
{
	private MemberDescriptor item;
	private object value;

	public ValueChangedEventArgs(MemberDescriptor item, object value)
		: base()
	{
		this.item = item;
		this.value = value;
	}

	public MemberDescriptor GetItem()
	{
		return item;
	}

	public object GetValue() {
		return value;
	}

	public void SetValue(object v)
	{
		value = v;
	}
}
