// Stand-in for the Renvaren toolkit (outside code): four-colour gradient of Renvaren.Drawing.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Renvaren.Drawing
{
    public class GradientColor
    {
        private Color pStartColor;
        private Color pMiddleColor1;
        private Color pMiddleColor2;
        private Color pEndColor;
        private int pOffset1;
        private FillDirection pFillDirection;

        /// <summary>
        /// Start to middleColor1 over the first offset1 percent, then middleColor2 to end (offset2
        /// is kept for the designer only).
        /// </summary>
        public GradientColor(Color startColor, Color middleColor1, Color middleColor2, Color endColor, int offset1, int offset2, FillDirection fillDirection)
        {
            pStartColor = startColor;
            pMiddleColor1 = middleColor1;
            pMiddleColor2 = middleColor2;
            pEndColor = endColor;
            pOffset1 = offset1 < 1 ? 1 : (offset1 > 98 ? 98 : offset1);
            pFillDirection = fillDirection;
        }

        public Color StartColor { get { return pStartColor; } set { pStartColor = value; } }
        public Color MiddleColor1 { get { return pMiddleColor1; } set { pMiddleColor1 = value; } }
        public Color MiddleColor2 { get { return pMiddleColor2; } set { pMiddleColor2 = value; } }
        public Color EndColor { get { return pEndColor; } set { pEndColor = value; } }
        public FillDirection FillDirection { get { return pFillDirection; } set { pFillDirection = value; } }

        /// <summary>
        /// Fills rect with the gradient. A transparent middle colour means a plain start-to-end
        /// gradient; all four transparent draws nothing.
        /// </summary>
        public void Fill(Graphics gr, Rectangle rect)
        {
            if (rect.Width <= 0 || rect.Height <= 0) return;
            bool twoColors = pMiddleColor1.A == 0 && pMiddleColor2.A == 0;
            if (twoColors && pStartColor.A == 0 && pEndColor.A == 0) return;
            float angle = pFillDirection == FillDirection.Vertical ? 90f : 0f;
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, pStartColor, pEndColor, angle))
            {
                if (!twoColors)
                {
                    ColorBlend blend = new ColorBlend(4);
                    float p1 = pOffset1 / 100f;
                    blend.Colors = new Color[] { pStartColor, pMiddleColor1, pMiddleColor2, pEndColor };
                    blend.Positions = new float[] { 0f, p1, p1 + 0.001f, 1f };
                    brush.InterpolationColors = blend;
                }
                gr.FillRectangle(brush, rect);
            }
        }
    }
}
