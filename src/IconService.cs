/*
 * Lazily creates one shared 32-bit ImageList and lets callers add bitmaps to it, getting back each
 * icon's position in that list.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Vector.MOST.FCatExplorer
{
    class IconService
    {

        #region C'tor
        private IconService() 
        {
            ImageList = new ImageList() { ColorDepth = ColorDepth.Depth32Bit };
        } 
        #endregion

        #region Singleton

        private static IconService sSingleton;
        public static IconService Singleton
        {
            // Created on first access; the getter takes no lock.
            get { return sSingleton ?? (sSingleton = new IconService()); }
        }
        #endregion

        #region Public Methods
        public int AddIcon(Bitmap icon)
        {
            // White pixels of the bitmap are treated as transparent; the return value is the index
            // in ImageList.Images.
            return ImageList.Images.Add(icon, Color.White);
        }

        #endregion

        ///<summary>
        /// Gets the image lst used in the tree-view 
        ///</summary>
        public ImageList ImageList { get; private set; }
    }
}
