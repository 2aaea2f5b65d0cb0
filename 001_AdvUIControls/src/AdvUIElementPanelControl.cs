/*
 * A panel that, with AutoColors on, takes its back color, gradient end points, background image
 * and image layout from ColorsSet. The constructor subscribes to ColorsSet.CurrentColorSetChanged
 * and Dispose removes the handler. While the handler is subscribed and AutoColors is true, each
 * palette change rewrites all five settings on the panel's thread.
 */
using System;
using Renvaren.UIElements;
using AdvUIControls.Drawing;
using Renvaren.UIElements.Controls;

namespace AdvUIControls
{
    public class AdvUIElementPanelControl
        : Renvaren.UIElements.Controls.UIElementPanelControl, IColorsSet
    {
        private bool pAutoColors = false;

        public AdvUIElementPanelControl()
        {
            initColors();
            ColorsSet.CurrentColorSetChanged
                += new System.EventHandler(currentColorSetChanged);
        }

        public bool AutoColors
        {
            get { return pAutoColors; }
            set
            {
                pAutoColors = value;
                initColors();
            }
        }

        private void initColors()
        {
            if (pAutoColors)
            {
                this.BackColor = ColorsSet.WindowBack;
                this.BackgroundGradient.StartColor = ColorsSet.WindowBackGradientStart;
                this.BackgroundGradient.EndColor = ColorsSet.WindowBackGradientEnd;
                // The image and its layout come from ColorsSet as well, so a palette change also
                // replaces the background picture.
                this.BackgroundImage = ColorsSet.BackgroundImage;
                this.BackgroundImageLayout = ColorsSet.BackgroundImageLayout;
            }
        }

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            ColorsSet.CurrentColorSetChanged
                -= new System.EventHandler(currentColorSetChanged);
            base.Dispose(disposing);
        }

        #endregion

        private void currentColorSetChanged(object sender, EventArgs e)
        {
            if (!pAutoColors)
                return;
            // Invoke re-enters this handler on the owning thread, where InvokeRequired is false.
            if (this.InvokeRequired)
                this.Invoke(new System.EventHandler(currentColorSetChanged),
                    new Object[] { sender, e });
            else
                initColors();
        }
    }
}
