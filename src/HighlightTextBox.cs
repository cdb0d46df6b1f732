//
// 名称空间引用部分
//


using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;


/// <summary>
/// 自定义工具栏文本框类实现文件
/// </summary>
public sealed class HighlightTextBox : ToolStripTextBox
{
    // 边框画笔
    private Pen borderPen = null;

    // 自定义文本框的列表内容
    private List<string> suggestions = new List<string>();

    /// <summary>
    /// 类构造函数
    /// </summary>
    public HighlightTextBox()
    {
        // 初始化文本框控件
        this.Padding = new Padding(2);
        // These values describe the custom look that OnPaint draws. If no pen can be made, OnPaint
        // swaps them for a standard 3D border.
        this.Margin = new Padding(4, 0, 1, 0);
        this.BorderStyle = BorderStyle.None;
    }

    /// <summary>
    /// 获取列表内容
    /// </summary>
    /// <returns>列表内容</returns>
    public List<string> Suggestions()
    {
        // This returns the stored list itself, so callers edit the live list. The setter accepts
        // null, and then this returns null.
        return suggestions;
    }

    /// <summary>
    /// 设置列表内容
    /// </summary>
    /// <param name="value_list">更新列表内容</param>
    public void Suggestions(List<string> value_list)
    {
        // The list is stored by reference with no copy made. Later changes the caller makes to it
        // are seen here.
        this.suggestions = value_list;
    }
    
    // Mono's ToolStripTextBox reports a preferred width of 0 and the toolbar lays items out by
    // their preferred size, so the box would get no room: the size the code set is the one it wants.
    public override Size GetPreferredSize(Size constrainingSize)
    {
        return this.Size;
    }

    // The cached border pen goes with the control.
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.borderPen != null)
        {
            this.borderPen.Dispose();
            this.borderPen = null;
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// 重写绘制事件
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
        // The pen is created once and then cached, so a renderer colour that changes later is not
        // picked up. If creating it fails, the pen stays null and the next paint tries again.
        if (this.borderPen == null)
        {
            // 突出边界颜色
            Color borderColor = ProfessionalColors.ButtonSelectedHighlightBorder;

            // 从渲染器获取边界颜色
            if (this.Owner != null && this.Owner.Renderer != null && this.Owner.Renderer is ToolStripProfessionalRenderer)
            {
                // 获取边界颜色
                borderColor = (this.Owner.Renderer as ToolStripProfessionalRenderer).ColorTable.ButtonSelectedHighlightBorder;
            }

            // 初始化笔刷
            try
            {
                // 创建新笔刷
                this.borderPen = new Pen(borderColor, 1.0f);
            }
            catch
            {
                // 置空笔刷
                this.borderPen = null;
            }
        }

        // 设置样式
        if (this.borderPen != null)
        {
            // 填充矩形，在绘制边界的时候填充
            e.Graphics.FillRectangle(SystemBrushes.Window, 0, 2, this.Bounds.Width - 1, this.Bounds.Height - 5);

            // 绘制边界
            e.Graphics.DrawRectangle(this.borderPen, 0, 2, this.Bounds.Width - 1, this.Bounds.Height - 5);
        }
        else
        {
            // 外边距
            this.Padding = new Padding(0);

            // 内边距
            this.Margin = new Padding(1, 0, 1, 0);

            // 边界样式
            this.BorderStyle = BorderStyle.Fixed3D;

            // 使用默认的OnPaint
            base.OnPaint(e);
        }
    }
}
