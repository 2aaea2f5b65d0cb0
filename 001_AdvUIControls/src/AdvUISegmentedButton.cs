/*
 * Segmented buttons whose colors, with AutoColors on, come from the ColorsSet button palette: a
 * transparent background, the button foreground, and pressed-item text, fill and gradient set
 * through ItemTemplate. Checking an item beeps. The constructor subscribes to
 * ColorsSet.CurrentColorSetChanged and Dispose unsubscribes. While the flag is set, each palette
 * change re-applies the colors on the control's thread.
 */
using System;
using System.Drawing;
using Renvaren.UIElements;
using AdvUIControls.Drawing;

namespace AdvUIControls
{
    public class AdvUISegmentedButton : Renvaren.UIElements.UISegmentedButtons, IColorsSet
    {
        private bool pAutoColors = false;

        public AdvUISegmentedButton()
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
                this.BackColor = Color.Transparent;
                this.ForeColor = ColorsSet.ButtonForeColor;
                // Pressed-state colors are written into ItemTemplate, not onto the control itself.
                this.ItemTemplate.PressedText.ForeColor
                    = ColorsSet.ButtonPressedForeColor;
                this.ItemTemplate.PressedBackground.BackColor =
                    ColorsSet.ButtonPressedBack;
                this.ItemTemplate.PressedBackground.Gradient.StartColor =
                    ColorsSet.ButtonPressedBackGradientStart;
                this.ItemTemplate.PressedBackground.Gradient.EndColor =
                    ColorsSet.ButtonPressedBackGradientEnd;
                this.DisabledForeColor = Color.DarkGray;
            }
        }

        protected override void OnForeColorChanged()
        {
            // Forces the button foreground back whenever another value is set; a matching value
            // skips the assignment, ending any re-entry.
            if (pAutoColors && (this.ForeColor != ColorsSet.ButtonForeColor))
                this.ForeColor = ColorsSet.ButtonForeColor;
            base.OnForeColorChanged();
        }

        #region OnItemCheckChanged

        protected override void OnItemCheckChanged(UIBaseButtonBar.UIBarItemEventArgs e)
        {
            // Only a change to checked beeps; unchecking is silent, and the beep happens before
            // the base handler runs.
            if (e.Item.Check)
                Media.Beeper.Instance.Play();

            base.OnItemCheckChanged(e);
        }

        #endregion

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
            // Invoke replays this handler with the same arguments on the owning thread.
            if (this.InvokeRequired)
                this.Invoke(new System.EventHandler(currentColorSetChanged),
                    new Object[] { sender, e });
            else
                initColors();
        }
    }
}
