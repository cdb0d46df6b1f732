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
	private EventHandler OP_Changed_;
	private PageBook.Category info_;
	private ListViewItem lvi;
	private MELSALIO.Localization.Classes.PropertyGrid.PropertyBag areaData_;
	
	public PropertyEditorControl()
	{
		areaData_ = new MELSALIO.Localization.Classes.PropertyGrid.PropertyBag();
		InitializeComponent();
		areaData_.AddGetValueHandler(new PropertyBagHandler(AreaGridGetValue));
		areaData_.AddSetValueHandler(new PropertyBagHandler(AreaToGridSetValue));
		pGrid.SelectedObject = areaData_;
		pGrid.PropertySort = PropertySort.Categorized;
	}
	
	protected override void Dispose(bool flag)
	{
		if (flag && components != null)
		{
			components.Dispose();
		}
		base.Dispose(flag);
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
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddValueChangedHandler(EventHandler tArea)
	{
		OP_Changed_ += tArea;
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveValueChangedHandler(EventHandler tArea)
	{
		OP_Changed_ -= tArea;
	}
	
	private void AreaGridGetValue(object sender, ValueChangedEventArgs e)
	{
		int value;
		// Grid properties are named by entry index, so the name is parsed back to an index into
		// the category values.
		if (info_ == null)
		{
			return;
		}
		try
		{
			value = -1;
			if (int.TryParse(e.GetItem().Name(), NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out value) && value >= 0 && value < info_.Values.Count)
			{
				e.SetValue(info_.Values[value]);
			}
		}
		catch {}
	}
	
	private void AreaToGridSetValue(object sender, ValueChangedEventArgs e)
	{
		int index;
		
		try
		{
			index = -1;
			// Also checks the index against the value count, so an out-of-range name is ignored
			// instead of throwing.
			if (int.TryParse(e.GetItem().Name(), NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out index) && index >= 0 && index < info_.Values.Count)
			{
				info_.Values[index] = e.GetValue().ToString();
				if (OP_Changed_ != null)
				{
					// The list item shown is passed as sender so handlers know which row changed.
					OP_Changed_(lvi, null);
				}
			}
		}
		catch {}
	}
	
	/// <summary>
	/// index lists the entries to display; each one becomes a string property named by its index
	/// and grouped under the category path.
	/// </summary>
	public void ShowProperties(PageBook info, PageBook.Category area, ListViewItem key_, List<int> index)
	{
		info_ = area;
		lvi = key_;
		areaData_.PropertySectionsInfo().Clear();
		if (info_ != null && index.Count > 0)
		{
			for (int i = 0; i < index.Count; i++)
			{
				int j = index[i];
				areaData_.PropertySectionsInfo().Add(new MemberDescriptor(j.ToString(NumberFormatInfo.InvariantInfo), info.GetName(j), typeof(string), info_.Key, string.Empty, area.Values[j], typeof(MultilineStringEditor), string.Empty));
			}
		}
		// SelectedObjects repopulates the grid even for the same bag; Mono's SelectedObject skips it.
		pGrid.SelectedObjects = new object[] { areaData_ };
	}
	
	public void SelectFirstEmptyItem()
	{
		GridItem selectobj;
		int i;
		
		try
		{
			selectobj = pGrid.SelectedGridItem;
			if (selectobj == null)
			{
				return;
			}
			// Climbs from a selected property to its group so the search covers the whole group's
			// items.
			while (selectobj.Parent != null && selectobj.GridItemType == GridItemType.Property)
			{
				selectobj = selectobj.Parent;
			}
			for (i = 0;i < selectobj.GridItems.Count;i++)
			{
				if (selectobj.GridItems[i].Value == null || ((string)((string)selectobj.GridItems[i].Value)).Length < 1)
				{
					pGrid.SelectedGridItem = selectobj.GridItems[i];
					return;
				}
			}
		}
		catch {}
	}
}
