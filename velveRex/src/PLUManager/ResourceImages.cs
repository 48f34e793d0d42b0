/*
 * Gives the device forms short names for toolbar bitmaps; each property only forwards to the
 * generated Resources class. Several names differ from their resource entry, such as Create
 * reading Create1 and Save reading save, so a renamed resource must be changed here.
 */
using System.Drawing;
using velveRex.Properties;

namespace velveRex.PLUManager
{
    /// <summary>
    /// Toolbar pictures of the device forms, taken from the library's resources.
    /// </summary>
    public static class ResourceImages
    {
        public static Bitmap Add { get { return Resources.Add; } }
        /// <summary>
        /// This and the other properties ending in 1 read entries whose resource names carry that
        /// suffix.
        /// </summary>
        public static Bitmap Create { get { return Resources.Create1; } }
        public static Bitmap Delete { get { return Resources.Delete; } }
        public static Bitmap Edit { get { return Resources.Edit1; } }
        public static Bitmap Find { get { return Resources.Find1; } }
        public static Bitmap Folder { get { return Resources.Folder1; } }
        public static Bitmap Refresh { get { return Resources.Refresh1; } }
        public static Bitmap Save { get { return Resources.save; } }
        public static Bitmap Search_text { get { return Resources.Search_text; } }
        public static Bitmap Up { get { return Resources.Up1; } }
    }
}
