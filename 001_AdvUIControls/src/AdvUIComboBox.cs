/*
 * Keeps a combo box's colors in step with the shared ColorsSet palette while AutoColors is on. The
 * constructor subscribes to ColorsSet.CurrentColorSetChanged, Dispose unsubscribes, and every
 * palette change funnels through initColors on the UI thread.
 */
using System;

using System.Drawing;
using System.Windows.Forms;
using AdvUIControls.Drawing;

namespace AdvUIControls
{
    public class AdvUIComboBox : Renvaren.UIElements.UIComboBox
    {
        #region Fields
        /// <summary>
        /// Starts false, so palette colors are applied only once AutoColors is set to true.
        /// </summary>
        private bool pAutoColors;
        #endregion

        public AdvUIComboBox()
            : base()
        {
            this.initColors();
            ColorsSet.CurrentColorSetChanged += new EventHandler(currentColorSetChanged);
        }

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
                // Turning the flag off leaves the colors already applied rather than restoring
                // earlier ones.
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
                this.DisabledForeColor = Color.DarkGray;
            }
        }

        protected override void OnForeColorChanged()
        {
            // While AutoColors is on, any foreground other than the palette's is forced back. The
            // inequality check stops endless re-entry if this assignment raises the override
            // again.
            if (pAutoColors && base.ForeColor != ColorsSet.DataForeColor)
                base.ForeColor = ColorsSet.DataForeColor;
            base.OnForeColorChanged();
        }

        protected override void Dispose(bool disposing)
        {
            // This removes the constructor's subscription. A new delegate for the same method and
            // instance compares equal, so the removal matches it.
            ColorsSet.CurrentColorSetChanged -= new EventHandler(currentColorSetChanged);
            base.Dispose(disposing);
        }

        private void currentColorSetChanged(object sender, EventArgs e)
        {
            if (!pAutoColors) return;
            // The event may be raised off the UI thread. Invoke re-runs this handler synchronously
            // on the control's thread, where the AutoColors check repeats.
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
