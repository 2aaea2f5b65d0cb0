/*
 * Keeps a touch text box in the data colours of the current ColorsSet while AutoColors is on. The
 * constructor subscribes to the static CurrentColorSetChanged event and Dispose unsubscribes from
 * it. A theme switch or an AutoColors assignment reapplies the colours through initColors, and
 * another fore colour set meanwhile is put back.
 */
using System;
using AdvUIControls.Drawing;

namespace AdvUIControls
{
    /// <summary>
    /// Touch text box using the data colors from the shared set while AutoColors is true; the
    /// pickers use it for their read-only time boxes.
    /// </summary>
    public class AdvTouchTextBox : Renvaren.Controls.CommonControls.TouchTextBox, IColorsSet
    {
        private bool pAutoColors = false;

        public AdvTouchTextBox()
        {
            // pAutoColors is still false here, so nothing is set until AutoColors becomes true.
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
            }
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            // Setting ForeColor re-enters this method; on that pass the colours match, so it stops
            // there.
            if (pAutoColors && (this.ForeColor != ColorsSet.DataForeColor))
                this.ForeColor = ColorsSet.DataForeColor;
            base.OnForeColorChanged(e);
        }

        protected override void Dispose(bool disposing)
        {
            // A new delegate for the same method and instance equals the one added in the
            // constructor, so this removes it.
            ColorsSet.CurrentColorSetChanged
                -= new System.EventHandler(currentColorSetChanged);
            base.Dispose(disposing);
        }

        private void currentColorSetChanged(object sender, EventArgs e)
        {
            if (!pAutoColors)
                return;
            // The event may be raised on any thread; Invoke re-enters this handler on the UI
            // thread, where initColors runs.
            if (this.InvokeRequired)
                this.Invoke(new System.EventHandler(currentColorSetChanged),
                    new Object[] { sender, e });
            else
                initColors();
        }
    }
}
