using System;
using System.Windows.Forms;

public sealed class DraggableSplitContainer : SplitContainer
{
	private bool isDragging = false;
	private ToolTip toolTip;
	private ContextMenuStrip contextMenu;

	// Constructor
	public DraggableSplitContainer()
	{
        // Double buffering
        this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        // Tool tip init
        toolTip = new ToolTip();
        toolTip.InitialDelay = 10;
        toolTip.ReshowDelay = 10000;
        toolTip.AutoPopDelay = 10000;

			contextMenu = new ContextMenuStrip();
			// Each preset item's Tag holds its split percentage as an int, read back on click.
			contextMenu.Items.Add(new ToolStripMenuItem(ResourceDecoder.DecodeString(1622384313)));contextMenu.Items[0].Tag = 20;
			contextMenu.Items.Add(new ToolStripMenuItem(ResourceDecoder.DecodeString(1622384311)));contextMenu.Items[1].Tag = 30;
			contextMenu.Items.Add(new ToolStripMenuItem(ResourceDecoder.DecodeString(1622384261)));contextMenu.Items[2].Tag = 40;
			contextMenu.Items.Add(new ToolStripMenuItem(ResourceDecoder.DecodeString(1622384275)));contextMenu.Items[3].Tag = 50;
			contextMenu.Items.Add(new ToolStripMenuItem(ResourceDecoder.DecodeString(1622384353)));contextMenu.Items[4].Tag = 60;
			contextMenu.Items.Add(new ToolStripMenuItem(ResourceDecoder.DecodeString(1622384383)));contextMenu.Items[5].Tag = 70;
			contextMenu.Items.Add(new ToolStripMenuItem(ResourceDecoder.DecodeString(1622384333)));contextMenu.Items[6].Tag = 80;
        contextMenu.ItemClicked += new ToolStripItemClickedEventHandler(HandleMenuItemClicked);
    }

	// Is called when the mouse is clicked over an item of ContextMenuStrip
	private void HandleMenuItemClicked(object sender, ToolStripItemClickedEventArgs e)
	{
		if (e.ClickedItem == null || e.ClickedItem.Tag == null)
			return;
		try
		{
			// The Tag is unboxed as int first; unboxing straight to double would throw.
			SetSplitPercent((double)((int)e.ClickedItem.Tag));
		}
		catch
		{
		}
	}

	// Called when the user presses one of the mouse's buttons
    protected override void OnMouseDown(MouseEventArgs e)
    {
        // A fixed splitter gets default mouse handling only.
        if (IsSplitterFixed)
        {
            base.OnMouseDown(e);
            return;
        }
        // [Double click] -> reset to 50% of splitter
        if (e.Button == MouseButtons.Left && e.Clicks > 1)
        {
            base.OnMouseDown(e);
            SetSplitPercent(50);
            return;
        }
        // [Right Mouse Click] -> Show the context menu
        if (e.Button == MouseButtons.Right && e.Clicks == 1)
        {
            base.OnMouseDown(e);
            contextMenu.Show(Cursor.Position);
            return;
        }
        // Sets the value of the IsSplitterFixed property to true (can move the splitter)
        this.IsSplitterFixed = true;
        // Sets to true
        this.isDragging = true;
        // Show the tool tip
        UpdateToolTip();
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        // Is it possible to move the splitter?
        if (this.isDragging == false)
        {
            base.OnMouseMove(e);
            return;
        }
        // Can the splitter be moved?
        if (this.IsSplitterFixed)
        {
            // Is the left mouse button pressed?
            if (e.Button.Equals(MouseButtons.Left))
            {
                // Vertical
                if (Orientation.Equals(Orientation.Vertical))
                {
                    // Positions on or past the edge are ignored, keeping the distance inside the
                    // control.
                    if (e.X > 0 && e.X < this.Width)
                    {
                        this.SplitterDistance = e.X;
                    }
                }
                else
                {
                    // Horizontal
                    if (e.Y > 0 && e.Y < this.Height)
                    {
                        this.SplitterDistance = e.Y;
                    }
                }
                this.Refresh();
                // Update the tool tip
                UpdateToolTip();
            }
            else
            {
                // Movement without the left button ends the drag state started on mouse down.
                this.IsSplitterFixed = false;
            }
        }
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        // Is it possible to move the splitter?
        if (this.isDragging == false)
        {
            base.OnMouseUp(e);
            return;
        }
        // Sets the value of the IsSplitterFixed property to false (it is not possible to move the splitter)
        this.IsSplitterFixed = false;
        // Sets to false
        this.isDragging = false;
        // Hides the tool tip
        try
        {
            // Zeroing the delays before hiding keeps the tooltip from reappearing after release.
            toolTip.AutomaticDelay = 0;
            toolTip.InitialDelay = 0;
            toolTip.ReshowDelay = 0;
            toolTip.AutoPopDelay = 0;
            toolTip.Hide(this);
        }
        catch
        {
        }
    }

	// Hide
	public void HidePanel()
	{
		this.Visible = false;
	}

	// Show
	public void ShowPanel()
	{
		this.Visible = true;
	}

        // Show/Update the tool tip
    private void UpdateToolTip()
    {
        try
        {
            // Gets the size of the location (panel2/panel1)
            int sz = (int)Math.Round(GetSplitPercent());
            // We update the text to be displayed in the tool tip
            string mess = sz.ToString() + " %";
            // Update the tool tip
            if (!toolTip.Active)
                toolTip.Active = true;
            toolTip.AutomaticDelay = 500;
            toolTip.InitialDelay = 10;
            toolTip.ReshowDelay = 10000;
            toolTip.AutoPopDelay = 10000;
            toolTip.SetToolTip(this, mess);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Result is clamped to 0 through 100; 50 is returned if the calculation fails.
    /// </summary>
    public double GetSplitPercent()
    {
        try
        {
            double v = 0;
            if (Orientation == Orientation.Vertical)
            {
                // Vertical
                v = (100d * SplitterDistance) / this.Width;
            }
            else
            {
                // Horizontal
                v = (100d * SplitterDistance) / this.Height;
            }
            if (v < 0)
            {
                v = 0;
            }
            if (v > 100)
            {
                v = 100;
            }
            return v;
        }
        catch
        {
        }
        return 50;
    }

    public void SetSplitPercent(double v)
    {
        try
        {
            // Change required value to be within expected values
            if (v < 5)
            {
                v = 5;
            }
            if (v > 95)
            {
                v = 95;
            }
            int d = 0;
            if (Orientation == Orientation.Vertical)
            {
                // Vertical
                d = (int)Math.Round((this.Width * v) / 100);
            }
            else
            {
                // Horizontal
                d = (int)Math.Round((this.Height * v) / 100);
            }
            // Never below Panel1MinSize; SplitterDistance errors are swallowed.
            if (d < Panel1MinSize)
            {
                d = Panel1MinSize;
            }
            if (SplitterDistance != d)
            {
                SplitterDistance = d;
            }
        }
        catch
        {
        }
    }
}
