// Stand-in for the Renvaren toolkit (outside code, no package serves it): label and button elements of Renvaren.UIElements.
using System.Drawing;
using System.Drawing.Imaging;
using Renvaren.Drawing;

namespace Renvaren.UIElements
{
    /// <summary>
    /// Text with an optional image placed by TextImageRelation.
    /// </summary>
    public class UILabel : UIControl
    {
        private Thickness pTextPadding;
        private Image pImage;
        private Color pImageTransparentColor = Color.Empty;
        private TextImageRelation pTextImageRelation = TextImageRelation.ImageBeforeText;
        private Alignment pImageAlignment = Alignment.MiddleCenter;
        private int pTextImageSpacing = 3;

        public UILabel()
        {
            TextAlignment = Alignment.MiddleLeft;
        }

        public Thickness TextPadding
        {
            get { return pTextPadding; }
            set { pTextPadding = value; Invalidate(); }
        }

        public Image Image
        {
            get { return pImage; }
            set { pImage = value; Invalidate(); }
        }

        public Color ImageTransparentColor
        {
            get { return pImageTransparentColor; }
            set { pImageTransparentColor = value; Invalidate(); }
        }

        public TextImageRelation TextImageRelation
        {
            get { return pTextImageRelation; }
            set { pTextImageRelation = value; Invalidate(); }
        }

        /// <summary>
        /// Where the image sits when it overlays the text.
        /// </summary>
        public Alignment ImageAlignment
        {
            get { return pImageAlignment; }
            set { pImageAlignment = value; Invalidate(); }
        }

        public int TextImageSpacing
        {
            get { return pTextImageSpacing; }
            set { pTextImageSpacing = value; Invalidate(); }
        }

        protected override bool PassesTaps
        {
            get { return true; }
        }

        protected virtual Image PaintImage
        {
            get { return pImage; }
        }

        protected virtual Size PaintImageSize
        {
            get { return pImage != null ? pImage.Size : Size.Empty; }
        }

        /// <summary>
        /// Pixels the content moves while pressed.
        /// </summary>
        protected virtual int ContentOffset
        {
            get { return 0; }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle rect = pTextPadding.Deflate(ContentRectangle);
            rect.Offset(ContentOffset, ContentOffset);
            Image image = PaintImage;
            if (image == null)
            {
                DrawText(e.Graphics, Text, rect, TextAlignment);
                return;
            }
            Size imageSize = PaintImageSize;
            if (pTextImageRelation == TextImageRelation.Overlay || string.IsNullOrEmpty(Text))
            {
                DrawImage(e.Graphics, image, Place(rect, imageSize, pImageAlignment), imageSize);
                DrawText(e.Graphics, Text, rect, TextAlignment);
                return;
            }
            // The image and the text form one block, placed by TextAlignment.
            Size textSize = GraphicsEx.MeasureStringEx(e.Graphics, Text, PaintFont);
            bool above = pTextImageRelation == TextImageRelation.ImageAboveText;
            Size block = above
                ? new Size(System.Math.Max(imageSize.Width, textSize.Width), imageSize.Height + pTextImageSpacing + textSize.Height)
                : new Size(imageSize.Width + pTextImageSpacing + textSize.Width, System.Math.Max(imageSize.Height, textSize.Height));
            Rectangle place = Place(rect, block, TextAlignment);
            Rectangle imageRect = above
                ? new Rectangle(place.X + (place.Width - imageSize.Width) / 2, place.Y, imageSize.Width, imageSize.Height)
                : new Rectangle(place.X, place.Y + (place.Height - imageSize.Height) / 2, imageSize.Width, imageSize.Height);
            Rectangle textRect = above
                ? new Rectangle(place.X, imageRect.Bottom + pTextImageSpacing, place.Width, textSize.Height)
                : new Rectangle(imageRect.Right + pTextImageSpacing, place.Y, textSize.Width + 2, place.Height);
            DrawImage(e.Graphics, image, imageRect, imageSize);
            DrawText(e.Graphics, Text, textRect, Alignment.MiddleCenter);
        }

        private static Rectangle Place(Rectangle rect, Size size, Alignment alignment)
        {
            int a = (int)alignment;
            int x = rect.X + (rect.Width - size.Width) * (a % 3) / 2;
            int y = rect.Y + (rect.Height - size.Height) * (a / 3) / 2;
            return new Rectangle(x, y, size.Width, size.Height);
        }

        private void DrawImage(Graphics g, Image image, Rectangle dest, Size size)
        {
            using (ImageAttributes attributes = new ImageAttributes())
            {
                if (pImageTransparentColor.A > 0) attributes.SetColorKey(pImageTransparentColor, pImageTransparentColor);
                g.DrawImage(image, dest, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            }
        }
    }

    /// <summary>
    /// A label that shows a pressed look and raises Click; its image may come from an ImageList.
    /// </summary>
    public class UIButton : UILabel
    {
        private Renvaren.Controls.ImageListEx pImageList;
        private int pImageIndex = -1;
        private int pPressedContentOffset = 1;

        public UIButton()
        {
            TextAlignment = Alignment.MiddleCenter;
            BackColor = Color.Gainsboro;
            BorderColor = Color.Gray;
            RoundedCornerRadius = 5;
            PressedBackground.BackColor = Color.SteelBlue;
            PressedText.ForeColor = Color.White;
        }

        public Renvaren.Controls.ImageListEx ImageList
        {
            get { return pImageList; }
            set { pImageList = value; Invalidate(); }
        }

        /// <summary>
        /// Index in ImageList; -1 shows no list image.
        /// </summary>
        public int ImageIndex
        {
            get { return pImageIndex; }
            set { pImageIndex = value; Invalidate(); }
        }

        public int PressedContentOffset
        {
            get { return pPressedContentOffset; }
            set { pPressedContentOffset = value; }
        }

        protected override bool PassesTaps
        {
            get { return false; }
        }

        protected override bool ShowPressed
        {
            get { return IsPressed; }
        }

        protected override int ContentOffset
        {
            get { return IsPressed ? pPressedContentOffset : 0; }
        }

        protected override Image PaintImage
        {
            get
            {
                if (pImageList != null && pImageIndex >= 0 && pImageIndex < pImageList.Images.Count)
                    return pImageList.Images[pImageIndex];
                return base.PaintImage;
            }
        }

        protected override Size PaintImageSize
        {
            get
            {
                if (pImageList != null && pImageIndex >= 0 && pImageIndex < pImageList.Images.Count)
                    return pImageList.ImageSize;
                return base.PaintImageSize;
            }
        }
    }
}
