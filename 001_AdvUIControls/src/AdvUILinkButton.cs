/*
 * A button that takes its normal, pressed and disabled colors from the shared ColorsSet palette
 * while AutoColors is on, and plays a beep on every mouse press. It subscribes to
 * ColorsSet.CurrentColorSetChanged when constructed and unsubscribes in Dispose. Palette changes
 * are marshalled to the UI thread before initColors reapplies the colors.
 */
using System;

using System.Drawing;
using System.Windows.Forms;
using AdvUIControls.Drawing;

namespace AdvUIControls
{
    public class AdvUILinkButton : Renvaren.UIElements.UIButton, IColorsSet
    {
        #region Fields
        private bool pAutoColors;
        #endregion

        public AdvUILinkButton() : base()
        {
            this.initColors();
            ColorsSet.CurrentColorSetChanged += new EventHandler(currentColorSetChanged);
        }

        #region Event Handlers
        protected override void OnMouseDown(Renvaren.UIElements.UIMouseEventArgs e)
        {
            base.OnMouseDown(e);
            // The beep plays after the base press handling has run, whatever AutoColors is set to.
            AdvUIControls.Media.Beeper.Instance.Play();
        }

        #endregion

        #region Properties
        /// <summary>
        /// Specifies if the control should have colors assigned based
        /// on current color set
        /// </summary>
        public bool AutoColors
        {
            get { return pAutoColors; }
            set
            {
                pAutoColors = value;
                // initColors does nothing when the flag is false, so switching it off keeps the
                // current colors.
                this.initColors();
            }
        }

        #endregion

        #region Implementation

        private void initColors()
        {
            if (pAutoColors)
            {
                this.BackColor = ColorsSet.DataBackColor;
                this.ForeColor = ColorsSet.DataForeColor;
                // A transparent pressed background with the palette's selected text color makes a
                // press show only as a text color change.
                this.PressedBackground.BackColor = Color.Transparent;
                this.PressedText.ForeColor = ColorsSet.DataSelectedForeColor;
                this.DisabledForeColor = Color.DarkGray;
            }
        }
        
        protected override void OnForeColorChanged()
        {
            // While AutoColors is on, an outside ForeColor assignment is overridden with the
            // palette color. The inequality check ends the loop if this set raises the override
            // again.
            if (pAutoColors && base.ForeColor != ColorsSet.DataForeColor)
                base.ForeColor = ColorsSet.DataForeColor;
            base.OnForeColorChanged();
        }

        protected override void Dispose(bool disposing)
        {
            // An equal delegate built from the same method and instance is needed for the removal
            // to match the constructor's subscription.
            ColorsSet.CurrentColorSetChanged -= new EventHandler(currentColorSetChanged);
            base.Dispose(disposing);
        }

        private void currentColorSetChanged(object sender, EventArgs e)
        {
            if (!pAutoColors) return;
            // Events raised on another thread are forwarded with a synchronous Invoke so the
            // colors change on the control's own thread.
            if (this.InvokeRequired)
            {
                EventHandler func = currentColorSetChanged;
                Invoke(func, new object[] { sender, e });
                return;
            }
            initColors();
        }

        #endregion


    }
}
