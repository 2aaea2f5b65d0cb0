/*
 * A label that, with AutoColors on, uses the ColorsSet data back and fore colors and holds its
 * foreground at the data color. It subscribes to ColorsSet.CurrentColorSetChanged in the
 * constructor, unsubscribes in Dispose, and re-applies colors on palette changes while the flag is
 * set.
 */
using System;
using System.Drawing;
using AdvUIControls.Drawing;
using Renvaren.UIElements;

namespace AdvUIControls
{
    public class AdvUILabel : Renvaren.UIElements.UILabel, IColorsSet
    {
        private bool pAutoColors = false;

        public AdvUILabel()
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
                this.BackColor = ColorsSet.DataBackColor;
                this.ForeColor = ColorsSet.DataForeColor;
                this.DisabledForeColor = Color.DarkGray;
            }
        }

        protected override void OnForeColorChanged()
        {
            // Any other foreground is overwritten with the data color before the base handler
            // runs, so the base sees the palette color.
            if (pAutoColors && (this.ForeColor != ColorsSet.DataForeColor))
                this.ForeColor = ColorsSet.DataForeColor;
            base.OnForeColorChanged();
        }

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // Unsubscribing first stops the static event from keeping this label alive or calling
            // it after disposal.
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
