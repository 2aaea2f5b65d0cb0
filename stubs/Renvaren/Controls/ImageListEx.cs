// Stand-in for the Renvaren toolkit (outside code): Renvaren.Controls.ImageListEx, an image list that keeps the images as given (alpha included).
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace Renvaren.Controls
{
    public class ImageListEx : Component, ISupportInitialize
    {
        private List<Image> pImages = new List<Image>();
        private Size pImageSize = new Size(16, 16);

        public List<Image> Images
        {
            get { return pImages; }
        }

        /// <summary>
        /// Size the images are drawn at.
        /// </summary>
        public Size ImageSize
        {
            get { return pImageSize; }
            set { pImageSize = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
