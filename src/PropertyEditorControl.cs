/*
 * Wraps a PropertyGrid that edits one category's values across chosen entries. ShowProperties
 * points the control at a Category and builds one string property per entry index. Grid reads and
 * writes come back through GridGetValue and GridSetValue, which parse the property name as that
 * index into category.Values. A successful write updates the value in place and calls the
 * value-changed callbacks with the row given to ShowProperties as sender.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

public sealed partial class PropertyEditorControl : UserControl
{
	private System.ComponentModel.IContainer components;
	private PropertyGrid pGrid;
	private EventHandler valueChanged;
	private PageBook.Category category;
	private ListViewItem listItem;
	private MELSALIO.Localization.Classes.PropertyGrid.PropertyBag propertyBag;
	
	public PropertyEditorControl()
	{
		propertyBag = new MELSALIO.Localization.Classes.PropertyGrid.PropertyBag();
		InitializeComponent();
		propertyBag.AddGetValueHandler(new PropertyBagHandler(GridGetValue));
		propertyBag.AddSetValueHandler(new PropertyBagHandler(GridSetValue));
		pGrid.SelectedObject = propertyBag;
		pGrid.PropertySort = PropertySort.Categorized;
	}
	
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	
	private void InitializeComponent()
	{
		pGrid = new PropertyGrid();
		SuspendLayout();
		pGrid.Dock = DockStyle.Fill;
		pGrid.HelpVisible = false;
		pGrid.Location = new System.Drawing.Point(0, 0);
		pGrid.Name = ResourceDecoder.DecodeString(1622383592);
		pGrid.PropertySort = PropertySort.NoSort;
		pGrid.Size = new System.Drawing.Size(329, 301);
		pGrid.TabIndex = 0;
		pGrid.ToolbarVisible = false;
		AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(pGrid);
		Name = ResourceDecoder.DecodeString(1622383612);
		Size = new System.Drawing.Size(329, 301);
		ResumeLayout(false);
	}
	
	/// <summary>
	/// Synchronized locks on the instance, so adding and removing callbacks cannot interleave.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddValueChangedHandler(EventHandler handler)
	{
		valueChanged += handler;
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveValueChangedHandler(EventHandler handler)
	{
		valueChanged -= handler;
	}
	
	private void GridGetValue(object sender, ValueChangedEventArgs e)
	{
		int index;
		if (category == null)
		{
			return;
		}
		try
		{
			index = -1;
			// A name that is not an integer, or is out of range, leaves the value unset.
			if (int.TryParse(e.GetItem().Name(), NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out index) && index >= 0 && index < category.Values.Count)
			{
				e.SetValue(category.Values[index]);
			}
		}
		catch {}
	}
	
	private void GridSetValue(object sender, ValueChangedEventArgs e)
	{
		int index;
		
		try
		{
			index = -1;
			if (int.TryParse(e.GetItem().Name(), NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out index) && index >= 0 && index < category.Values.Count)
			{
				// The value is stored as text; a null value throws inside the try, so nothing is
				// stored and no callback runs.
				category.Values[index] = e.GetValue().ToString();
				if (valueChanged != null)
				{
					// The sender is the ListViewItem row, not this control, and the event args are
					// null.
					valueChanged(listItem, null);
				}
			}
		}
		catch {}
	}
	
	/// <summary>
	/// entries lists the entries to display; each one becomes a string property named by its index,
	/// grouped under the entry's name and described by the category key.
	/// </summary>
	public void ShowProperties(PageBook book, PageBook.Category item, ListViewItem row, List<int> entries)
	{
		category = item;
		listItem = row;
		// The bag's property list is rebuilt from scratch on every call.
		propertyBag.PropertySectionsInfo().Clear();
		if (category != null && entries.Count > 0)
		{
			for (int i = 0; i < entries.Count; i++)
			{
				int j = entries[i];
				// j must be a valid index into both the book's entries and item.Values; its
				// invariant text becomes the property name that the get and set handlers parse
				// back.
				propertyBag.PropertySectionsInfo().Add(new MemberDescriptor(j.ToString(NumberFormatInfo.InvariantInfo), book.GetName(j), typeof(string), category.Key, string.Empty, item.Values[j], typeof(MultilineStringEditor), string.Empty));
			}
		}
		// SelectedObjects repopulates the grid even for the same bag; Mono's SelectedObject skips it.
		pGrid.SelectedObjects = new object[] { propertyBag };
	}
	
	/// <summary>
	/// Climbs from the selected row to the enclosing non-property item, then selects its first
	/// child whose value is null or empty; if none is empty, the selection stays as it was.
	/// </summary>
	public void SelectFirstEmptyItem()
	{
		GridItem group;
		int i;
		
		try
		{
			group = pGrid.SelectedGridItem;
			if (group == null)
			{
				return;
			}
			while (group.Parent != null && group.GridItemType == GridItemType.Property)
			{
				group = group.Parent;
			}
			for (i = 0;i < group.GridItems.Count;i++)
			{
				if (group.GridItems[i].Value == null || ((string)group.GridItems[i].Value).Length < 1)
				{
					pGrid.SelectedGridItem = group.GridItems[i];
					return;
				}
			}
		}
		catch {}
	}
}
