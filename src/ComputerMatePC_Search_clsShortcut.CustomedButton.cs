/*
 * Clips the button's hit and paint area to an ellipse filling its bounds, so it draws round.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

internal sealed class RoundedButton : Button
{
	protected override void OnPaint(PaintEventArgs pe)
	{
		GraphicsPath path = new GraphicsPath();
		path.AddEllipse(0, 0, base.Size.Width, base.Size.Height);
		base.Region = new Region(path);
		base.OnPaint(pe);
	}
}
