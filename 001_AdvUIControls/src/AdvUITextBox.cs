/*
 * Edits text or a number through a shared AdvKeyboard given by SetVirtualKeyboard. A tap, the
 * focus when ShowKeyboardOnFocus is set, or a ToggleKeyboard button points the keyboard at this
 * box. Accept checks a typed value against DataType and the MinValue..MaxValue range before it
 * sets Text. Theme colours follow ColorsSet while AutoColors is on, and a switch of the set is
 * marshalled to the UI thread. Dispose unsubscribes from the theme event and hides the keyboard if
 * it still serves this box.
 */
using System;
using System.Drawing;
using System.Globalization;
using Renvaren.UIElements;
using AdvUIControls.Drawing;

namespace AdvUIControls
{
    /// <summary>
    /// Touch text box for text or numbers. A tap (or the focus, with ShowKeyboardOnFocus) opens
    /// its AdvKeyboard; the value typed there is taken only if it fits DataType and, for numbers,
    /// the MinValue..MaxValue range. An empty entry takes DefaultText. Colours follow the data
    /// colours of the shared set while AutoColors is true.
    /// </summary>
    public class AdvUITextBox : UITextBox, IColorsSet
    {
        public enum DataTypeEnum
        {
            Text,
            Integer,
            NonnegativeInteger,
            Number
        }

        public enum KeyboardPositionEnum
        {
            Default,
            UseDefault,
            Bottom,
            Left
        }

        public enum WeightUoM
        {
            kg,
            g,
            t
        }

        public enum VolumeUoM
        {
            l,
            dl,
            ml
        }

        private bool pAutoColors = false;
        private AdvKeyboard pKeyboard;
        /// <summary>
        /// The bounds default to the whole int range, so a numeric entry such as 3000000000 is
        /// refused even when no limits are set.
        /// </summary>
        private int pMinValue = int.MinValue;
        private int pMaxValue = int.MaxValue;

        public AdvUITextBox()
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

        public DataTypeEnum DataType { get; set; }

        public KeyboardPositionEnum KeyboardPosition { get; set; }

        public bool ShowKeyboardOnFocus { get; set; }

        public string DefaultText { get; set; }

        public WeightUoM DefaultUoM { get; set; }

        public VolumeUoM DefaultVolumeUoM { get; set; }

        public int MinValue
        {
            get { return pMinValue; }
            set { pMinValue = value; }
        }

        public int MaxValue
        {
            get { return pMaxValue; }
            set { pMaxValue = value; }
        }

        public void SetVirtualKeyboard(AdvKeyboard keyboard)
        {
            pKeyboard = keyboard;
        }

        /// <summary>
        /// Takes a value typed on the keyboard if it fits the data type and range; returns false
        /// and leaves Text unchanged otherwise.
        /// </summary>
        internal bool Accept(string value)
        {
            // The default replaces an empty entry before the checks, so it must itself fit the
            // type and range. With no DefaultText, an empty entry is accepted for Text and fails
            // the parse for the numeric types.
            if (value.Length == 0 && !string.IsNullOrEmpty(DefaultText))
                value = DefaultText;
            if (DataType != DataTypeEnum.Text)
            {
                decimal number;
                // Integer style allows no decimal point, so "2.5" fails for Integer and
                // NonnegativeInteger. Number also allows the current culture's group and decimal
                // separators. Parsing to decimal lets values outside int still be compared with
                // the int bounds.
                NumberStyles style = DataType == DataTypeEnum.Number ? NumberStyles.Number : NumberStyles.Integer;
                // Example: with MinValue 0 and MaxValue 50, "60" returns false and Text keeps its
                // old value. "-3" is refused for NonnegativeInteger even when MinValue is
                // negative.
                if (!decimal.TryParse(value, style, CultureInfo.CurrentCulture, out number)
                    || number < pMinValue || number > pMaxValue
                    || (DataType == DataTypeEnum.NonnegativeInteger && number < 0))
                    return false;
            }
            Text = value;
            return true;
        }

        private void showKeyboard()
        {
            // Skipped when the keyboard already serves this box, so a focus after a tap does not
            // show it again.
            if (pKeyboard != null && pKeyboard.Target != this)
                pKeyboard.Show(this);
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

        protected override void OnClick(UIMouseEventArgs e)
        {
            base.OnClick(e);
            showKeyboard();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (ShowKeyboardOnFocus)
                showKeyboard();
        }

        protected override void OnButtonClick(UITextBoxButton button)
        {
            base.OnButtonClick(button);
            if (pKeyboard == null)
                return;
            // HideKeyboard hides the keyboard whatever box it serves. ToggleKeyboard hides it when
            // it serves this box and otherwise brings it here.
            if (button.Action == TextBoxAction.HideKeyboard
                || (button.Action == TextBoxAction.ToggleKeyboard && pKeyboard.Target == this))
                pKeyboard.Hide();
            else if (button.Action == TextBoxAction.ToggleKeyboard)
                showKeyboard();
        }

        protected override void OnForeColorChanged()
        {
            // Setting ForeColor re-enters this method, and the second pass finds the colours
            // equal.
            if (pAutoColors && (this.ForeColor != ColorsSet.DataForeColor))
                this.ForeColor = ColorsSet.DataForeColor;
            base.OnForeColorChanged();
        }

        protected override void Dispose(bool disposing)
        {
            ColorsSet.CurrentColorSetChanged
                -= new System.EventHandler(currentColorSetChanged);
            // The keyboard is hidden only on explicit disposal and only while it still serves this
            // box, so a keyboard that has moved to another box stays open.
            if (disposing && pKeyboard != null && pKeyboard.Target == this)
                pKeyboard.Hide();
            base.Dispose(disposing);
        }

        private void currentColorSetChanged(object sender, EventArgs e)
        {
            if (!pAutoColors)
                return;
            // Invoke re-runs this handler on the UI thread, where InvokeRequired is false.
            if (this.InvokeRequired)
                this.Invoke(new System.EventHandler(currentColorSetChanged),
                    new Object[] { sender, e });
            else
                initColors();
        }
    }
}
