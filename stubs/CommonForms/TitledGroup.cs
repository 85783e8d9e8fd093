// Stand-in for the common forms library's titled group (Vector.Common.Forms): the library cannot
// be had, so this is a small working control written from its callers.
using System.Drawing;
using System.Windows.Forms;

namespace Vector.Common.Forms
{
  /// <summary>
  /// A group of controls under a title strip that shows an optional image and the group's Text.
  /// With AutoSizeGroup the group takes the height its controls need.
  /// </summary>
  public class TitledGroup : Panel
  {
    private const int cTitleHeight = 20;

    public TitledGroup()
    {
      Padding = new Padding(3, cTitleHeight + 3, 3, 3);
      SetStyle(ControlStyles.ResizeRedraw, true);
    }

    public bool AutoSizeGroup { get; set; }

    public Image Image { get; set; }

    protected override void OnLayout(LayoutEventArgs levent)
    {
      base.OnLayout(levent);
      if (AutoSizeGroup && Controls.Count > 0)
      {
        int bottom = 0;
        foreach (Control control in Controls)
        {
          bottom = System.Math.Max(bottom, control.Bottom);
        }
        Height = bottom + Padding.Bottom;
      }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      Rectangle title = new Rectangle(0, 0, Width, cTitleHeight);
      e.Graphics.FillRectangle(SystemBrushes.Control, title);
      int x = 4;
      if (Image != null)
      {
        e.Graphics.DrawImage(Image, x, (cTitleHeight - 16) / 2, 16, 16);
        x += 20;
      }
      TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(x, 0, Width - x, cTitleHeight),
        SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
    }
  }
}
