/*
 * Extends an image button so its normal, pressed and disabled colors can follow the shared
 * ColorsSet palette, and so each mouse press beeps. The constructor subscribes to the static
 * ColorsSet.CurrentColorSetChanged event and Dispose unsubscribes. While AutoColors is true, a
 * palette change re-applies the colors on the control's own thread.
 */
using System;
using System.Drawing;
using Renvaren.Controls.OutlookControls;
using System.Windows.Forms;

using AdvUIControls.Drawing;
using AdvUIControls.Media;



namespace AdvUIControls
{
    internal class AdvImageButton : Renvaren.Controls.OutlookControls.ImageButton, IColorsSet
    {
        private bool pAutoColors = false;

        public AdvImageButton()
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
                // Colors are copied only while the flag is true; setting it to false keeps the
                // last applied colors.
                pAutoColors = value;
                initColors();
            }
        }

        private void initColors()
        {
            if (pAutoColors)
            {
                this.BackColor = ColorsSet.ButtonBack;
                this.ForeColor = ColorsSet.ButtonForeColor;
                this.PressedBackColor = ColorsSet.ButtonPressedBack;
                this.PressedForeColor = ColorsSet.ButtonPressedForeColor;
                this.DisabledForeColor = Color.LightGray;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Paints any pending invalidated area immediately, before the beep call.
            this.Update();
            Beeper.Instance.Play();
        }


        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // An equal delegate removes the constructor's handler, so the static event stops
            // referencing this disposed control.
            ColorsSet.CurrentColorSetChanged
                -= new System.EventHandler(currentColorSetChanged);
            base.Dispose(disposing);
        }

        #endregion


        private void currentColorSetChanged(object sender, EventArgs e)
        {
            if (!pAutoColors)
                return;
            if (this.InvokeRequired)
                this.Invoke(new System.EventHandler(currentColorSetChanged),
                    new Object[] { sender, e });
            else
                initColors();
        }
    }
}
