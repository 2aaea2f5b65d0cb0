/*
 * A label that, with AutoColors on, takes caption back and fore colors from ColorsSet and refuses
 * any other foreground. It subscribes to ColorsSet.CurrentColorSetChanged in the constructor and
 * unsubscribes in Dispose, re-applying colors on each palette change while the flag is set.
 */
using System;
using AdvUIControls.Drawing;
using System.Drawing;
using Renvaren.UIElements;

namespace AdvUIControls
{
    public class AdvUICaption : Renvaren.UIElements.UILabel, IColorsSet
    {
        private bool pAutoColors = false;

        public AdvUICaption()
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
                this.BackColor = ColorsSet.CaptionBackColor;
                this.ForeColor = ColorsSet.CaptionForeColor;
                this.DisabledForeColor = Color.DarkGray;
            }
        }

        protected override void OnForeColorChanged()
        {
            // Snaps any other foreground back to the caption color; if that assignment re-enters
            // here, the inequality check ends the loop.
            if (pAutoColors && (this.ForeColor != ColorsSet.CaptionForeColor))
                this.ForeColor = ColorsSet.CaptionForeColor;
            base.OnForeColorChanged();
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
            // Off the control's thread, this re-calls the same handler through Invoke with the
            // same arguments, so initColors runs on the owning thread.
            if (this.InvokeRequired)
                this.Invoke(new System.EventHandler(currentColorSetChanged),
                    new Object[] { sender, e });
            else
                initColors();
        }
    }
}
