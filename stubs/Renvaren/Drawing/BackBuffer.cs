// Stand-in for the Renvaren toolkit (outside code): shared off-screen buffers and the background interface of Renvaren.Drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Renvaren.Drawing
{
    /// <summary>
    /// A parent that can paint its own background under a see-through child.
    /// </summary>
    public interface IDrawBackground
    {
        event EventHandler BackgroundInvalidated;

        /// <summary>
        /// Draws the background under bounds (in the parent's client coordinates) at the origin of gr.
        /// </summary>
        void DrawBackground(Graphics gr, Rectangle bounds);
    }

    /// <summary>
    /// One off-screen bitmap shared by name; it remembers the control that drew into it last.
    /// </summary>
    public class BackBuffer
    {
        private Bitmap pImage;
        private Graphics pGraphics;
        private Control pOwner;

        /// <summary>
        /// A graphics of the control's size for control; what another control drew is lost.
        /// </summary>
        public Graphics GetGraphics(Control control)
        {
            Size size = new Size(Math.Max(1, control.Width), Math.Max(1, control.Height));
            if (pImage == null || pImage.Size != size)
            {
                if (pGraphics != null) pGraphics.Dispose();
                if (pImage != null) pImage.Dispose();
                pImage = new Bitmap(size.Width, size.Height);
                pGraphics = Graphics.FromImage(pImage);
            }
            pGraphics.ResetClip();
            pGraphics.ResetTransform();
            pOwner = control;
            return pGraphics;
        }

        public Image GetImage(Control control)
        {
            if (pImage == null || pOwner != control) GetGraphics(control);
            pGraphics.Flush();
            return pImage;
        }

        /// <summary>
        /// True while the buffer still holds what control drew last at its current size.
        /// </summary>
        public bool IsValid(Control control)
        {
            return pImage != null && pOwner == control && pImage.Size == control.Size;
        }
    }

    public static class BackBufferManager
    {
        private static Dictionary<string, BackBuffer> pBuffers = new Dictionary<string, BackBuffer>();

        public static BackBuffer GetBackBuffer(string name)
        {
            BackBuffer buffer;
            if (!pBuffers.TryGetValue(name, out buffer))
            {
                buffer = new BackBuffer();
                pBuffers[name] = buffer;
            }
            return buffer;
        }
    }
}
