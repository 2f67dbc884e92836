using System.Drawing;
using System.Drawing.Drawing2D;

namespace PELRIMEX.Graph
{
    public static class Im
    {
        /// <summary>
        /// A new image of the given size with the image drawn stretched into it.
        /// </summary>
        public static Image Resize(Image image, int width, int height)
        {
            Bitmap b = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(b))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(image, 0, 0, width, height);
            }
            return b;
        }
    }
}
