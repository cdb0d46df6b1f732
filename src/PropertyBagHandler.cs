/// <summary>
/// Signature shared by the property bag's read and write callbacks.
/// </summary>
public delegate void PropertyBagHandler(object o, ValueChangedEventArgs e);
