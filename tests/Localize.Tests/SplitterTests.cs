/*
 * Checks the main splitter's right-click preset menu and its double-click reset by calling the
 * protected handlers directly.
 */
using System;
using System.Windows.Forms;
using Xunit;

public class SplitterTests
{
	[Fact]
	public void MovesTheSplitterToAPresetAndBackToTheMiddleOnDoubleClick()
	{
		MainForm form = Ui.OpenMain(Ui.SampleFolder());
		DraggableSplitContainer split = Ui.Find<DraggableSplitContainer>(form, "mainSplitContainer");

		// A right press opens the preset menu, and its first item is expected to set the split to
		// 20 percent.
		Ui.Raise(split, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
		ContextMenuStrip presets = (ContextMenuStrip)Ui.Field(split, "contextMenu");
		Ui.Raise(presets, "OnItemClicked", new ToolStripItemClickedEventArgs(presets.Items[0]));
		Assert.Equal(20, Math.Round(split.GetSplitPercent()));

		// A left press with a click count of 2 acts as a double click and returns the split to 50
		// percent.
		Ui.Raise(split, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
		Assert.Equal(50, Math.Round(split.GetSplitPercent()));
		Ui.Close(form);
	}
}
