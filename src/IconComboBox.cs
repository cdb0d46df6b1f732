using System.Drawing;
using System.Windows.Forms;

public sealed class IconComboBox : ComboBox
{
	private ImageList images;
	private StringFormat format = new StringFormat();

	public IconComboBox()
	{
		DrawMode = DrawMode.OwnerDrawFixed;
		format.Alignment = StringAlignment.Near;
		format.LineAlignment = StringAlignment.Center;
	}

	// The method that actually does the drawing:
	protected override void OnDrawItem(DrawItemEventArgs e)
	{
		// An index outside Items happens when drawing the edit portion with nothing selected; only
		// the current Text is drawn then.
		if (e.Index < 0 || e.Index >= Items.Count)
		{
			if (Text != null)
			{
				using (SolidBrush brush = new SolidBrush(e.ForeColor))
				{
					e.Graphics.DrawString(Text, e.Font, brush, e.Bounds, format);
				}
			}
			return;
		}
		try
		{
			// Draw the background of the item.
			e.DrawBackground();
			e.DrawFocusRectangle();
			object o = Items[e.Index];
			string text = o.ToString();
			// We must detect if the object stored in the Items list is an IconComboItem object.
			// If it is then we draw the image on it on the left. Otherwise we just draw the text.
			if (o.GetType() == typeof(IconComboItem) && images != null && ((IconComboItem)o).GetImageIndex() >= 0)
			{
				images.Draw(e.Graphics, e.Bounds.Left, e.Bounds.Top, ((IconComboItem)o).GetImageIndex());
				Rectangle rt = e.Bounds;
				// The text rectangle is shifted right by the image width, e.g. 16 pixel images
				// move the text 16 pixels and shrink it by 16.
				rt.X = rt.X + images.ImageSize.Width;
				rt.Width = rt.Width - images.ImageSize.Width;
				using (SolidBrush brush = new SolidBrush(e.ForeColor))
				{
					e.Graphics.DrawString(text, e.Font, brush, rt, format);
				}
			}
			else
			{
				using (SolidBrush brush = new SolidBrush(e.ForeColor))
				{
					e.Graphics.DrawString(text, e.Font, brush, e.Bounds, format);
				}
				// Returns before the base call, so subscribers to DrawItem only see items drawn
				// with an image.
				return;
			}
		}
		catch
		{
		}
		base.OnDrawItem (e);
	}

	public ImageList GetImageList()
	{
		return images;
	}

	public void SetImageList(ImageList v)
	{
		images = v;
	}
}
