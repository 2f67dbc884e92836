using System.Windows.Forms;

namespace PELRIMEX.Com
{
    // Double-buffered controls, repainted whole on resize, so gradient backgrounds don't flicker.

    public class ListViewX : ListView
    {
        public ListViewX()
        {
            // Setting DoubleBuffered on the ListView paints it off-screen first.
            DoubleBuffered = true;
        }
    }

    public class ListViewPlus : ListViewX
    {
    }

    public class PanelX : Panel
    {
        public PanelX()
        {
            // ResizeRedraw repaints the whole area on resize, so a gradient is redrawn in full
            // rather than only in the new strip.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }
    }

    public class FlowPanelX : FlowLayoutPanel
    {
        public FlowPanelX()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }
    }
}
