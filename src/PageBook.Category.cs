using System.Security;
using System.Text;

public sealed partial class PageBook
{
	public sealed partial class Category
	{
		/// <summary>
		/// One line per category that holds values, this one and every one beneath it, in the
		/// entry form that XmlSettingsTable.LoadSection reads: the key, the value at index.
		/// </summary>
		public string GetText(int index, string tag)
		{
			StringBuilder text = new StringBuilder();
			if (Values.Count > index)
			{
				text.Append("<" + tag + " key=\"" + SecurityElement.Escape(Key) + "\">" + SecurityElement.Escape(Values[index]) + "</" + tag + ">\n");
			}
			foreach (Category child in Children)
			{
				text.Append(child.GetText(index, tag));
			}
			return text.ToString();
		}
	}

	public sealed partial class CategoryList
	{
		/// <summary>
		/// The index of the category with this key, without regard to case; -1 when none.
		/// </summary>
		public int IndexOfKey(string key)
		{
			return FindIndex(delegate(Category c) { return string.Compare(c.Key, key, true) == 0; });
		}

		/// <summary>
		/// Adds one empty value to every category, at every depth, that holds values.
		/// </summary>
		public void AddValue()
		{
			foreach (Category category in this)
			{
				if (category.Values.Count > 0)
				{
					category.Values.Add(string.Empty);
				}
				category.Children.AddValue();
			}
		}

		/// <summary>
		/// Removes value index from every category, at every depth, that holds values.
		/// </summary>
		public void RemoveValue(int index)
		{
			foreach (Category category in this)
			{
				if (category.Values.Count > index)
				{
					category.Values.RemoveAt(index);
				}
				category.Children.RemoveValue(index);
			}
		}
	}
}
