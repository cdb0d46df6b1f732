/*
 * Backs a PropertyBag with a Hashtable keyed by item name, so grid reads fetch the stored value
 * and writes store it before the base handlers run.
 */
using System.Collections;

public sealed partial class HashtablePropertyBag : MELSALIO.Localization.Classes.PropertyGrid.PropertyBag
{
	private Hashtable values;

	public HashtablePropertyBag()
	{
		values = new Hashtable();
	}
	
	public object GetValue(string key)
	{
		// A key that was never set yields null.
		return values[key];
	}
	
	public void SetValue(string key, object value)
	{
		values[key] = value;
	}
	
	protected override void OnPropertyRead(ValueChangedEventArgs e)
	{
		e.SetValue(values[e.GetItem().Name()]);
		base.OnPropertyRead(e);
	}
	
	protected override void OnPropertyWrite(ValueChangedEventArgs e)
	{
		values[e.GetItem().Name()] = e.GetValue();
		base.OnPropertyWrite(e);
	}
}
