/*
 * Supplies the program's icon and pictures as properties. Each one is built on request from an
 * empty square bitmap of a fixed pixel size: 64 for the icon, 48 and 32 for the large pictures,
 * and 20 for the toolbar ones.
 */
using System.Drawing;

namespace XDF.Properties
{
    /// <summary>
    /// The program's icon and pictures. No art came with the code: each is a blank placeholder.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Every property call creates a new bitmap, so each caller gets its own object rather than
        /// a shared one.
        /// </summary>
        private static Bitmap Blank(int size)
        {
            return new Bitmap(size, size);
        }

        internal static Icon edf64 { get { return Icon.FromHandle(Blank(64).GetHicon()); } }
        internal static Image im_ask { get { return Blank(48); } }
        internal static Image im_warn { get { return Blank(48); } }
        internal static Image im_options { get { return Blank(32); } }
        internal static Image im_del { get { return Blank(20); } }
        internal static Image im_next { get { return Blank(20); } }
        internal static Image im_rem { get { return Blank(20); } }
        internal static Image im_cancel { get { return Blank(20); } }
        internal static Image im_stats { get { return Blank(20); } }
        internal static Image im_select { get { return Blank(20); } }
    }
}
