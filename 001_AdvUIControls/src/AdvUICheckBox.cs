/*
 * A check box that beeps on mouse down and, when AutoColors is on, uses the ColorsSet data back
 * and fore colors and repaints. It follows palette changes through the static
 * ColorsSet.CurrentColorSetChanged event, which it subscribes to in the constructor and leaves in
 * Dispose.
 */
using System;
using System.Drawing;
using Renvaren.UIElements;
using AdvUIControls.Drawing;

namespace AdvUIControls
{
    public class AdvUICheckBox : Renvaren.UIElements.UICheckBox
    {
        private bool pAutoColors = false;

        public AdvUICheckBox()
        {
            initColors();
            ColorsSet.CurrentColorSetChanged
                += new System.EventHandler(currentColorSetChanged);
        }

        #region UIMouseEventArgs

        protected override void OnMouseDown(UIMouseEventArgs e)
        {
            base.OnMouseDown(e);
            // The beep comes after the base handler has processed the press.
            Media.Beeper.Instance.Play();
        }

        #endregion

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
                this.BackColor = ColorsSet.DataBackColor;
                this.ForeColor = ColorsSet.DataForeColor;
                this.DisabledForeColor = Color.DarkGray;
                // Refresh is called so the newly assigned colors are redrawn.
                this.Refresh();
            }
        }

        protected override void OnForeColorChanged()
        {
            // A foreground other than the data color is replaced and redrawn; when it already
            // matches, nothing is reassigned, which stops re-entry.
            if (pAutoColors && (this.ForeColor != ColorsSet.DataForeColor))
            {
                this.ForeColor = ColorsSet.DataForeColor;
                this.Refresh();
            }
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
            // Marshals to the control's thread through Invoke before touching colors.
            if (this.InvokeRequired)
                this.Invoke(new System.EventHandler(currentColorSetChanged),
                    new Object[] { sender, e });
            else
                initColors();
        }
    }
}
