using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace XDF
{
    internal static class Draw
    {
        /// <summary>
        /// Fills the control's client area with a linear gradient at the given angle.
        /// </summary>
        public static void Gradient(Control control, Color from, Color to, float angle, PaintEventArgs e)
        {
            Rectangle r = control.ClientRectangle;
            if (r.Width > 0 && r.Height > 0)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(r, from, to, angle))
                {
                    e.Graphics.FillRectangle(brush, r);
                }
            }
        }
    }
}
