/*
 * A full-screen date picker dialog. Callers may preset the calendar through Date and show the
 * form. Save and Exit returns DialogResult.Yes and fills DateTimeValue with the chosen day at
 * midnight, plus Date as its short-date string. Exit returns Cancel and clears Date.
 */
using System;
using System.Windows.Forms;
using AdvUIControls.Drawing;


namespace AdvUIControls.DateTimeComponent
{
    public partial class DateForm : Form
    {

        /// <summary>
        /// Set only by Save and Exit; until then it holds default(DateTime).
        /// </summary>
        private DateTime pDateTime;
        /// <summary>
        /// Only the button handlers change this, so setting Date does not change what Date returns.
        /// </summary>
        private string pDate;

        public DateForm()
        {
            InitializeComponent();
            initColors();
            initResources();
        }

        private void initResources()
        {
            imageButtonExit.Text = Resource.uiButtonBack;
            imageButtonExit.ImageDefault = Resource.Close;
            imageButtonSaveAndExit.Text = Resource.uiButtonSaveExit;
            imageButtonSaveAndExit.ImageDefault = Resource.Save;
        }

        private void imageButtonExit_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            // pDateTime is left as it was, so DateTimeValue can still hold a value from an earlier
            // save.
            pDate = null;
            Close();
        }

        public string Date
        {
            get { return pDate; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    // DateTime.Parse uses the current culture and throws FormatException on
                    // unparsable text. Rebuilding from Ticks drops the parsed DateTimeKind. Null
                    // or empty input leaves the calendar unchanged.
                    outlookMonthCalendarDate.Value = new DateTime(DateTime.Parse(value).Ticks);
                }
            }
        }

        public DateTime DateTimeValue
        {
            get { return pDateTime; }
        }

        private void imageButtonSaveAndExit_Click(object sender, EventArgs e)
        {
            // The dialog reports Yes, not OK, so callers must test for Yes.
            DialogResult = DialogResult.Yes;
            // .Date removes the time of day, so the stored value is midnight of the chosen day.
            pDateTime = outlookMonthCalendarDate.Value.Date;
            pDate = pDateTime.ToShortDateString();
            Close();
        }

        private void initColors()
        {
            outlookMonthCalendarDate.TitleBackColor = ColorsSet.DataBackColor;
            outlookMonthCalendarDate.TitleForeColor = ColorsSet.DataForeColor;
            // A transparent palette background is skipped, which keeps the panel's existing
            // BackColor. The gradient below is applied in every case.
            if (ColorsSet.WindowBack != System.Drawing.Color.Transparent)
            {
                touchPanel.BackColor = ColorsSet.WindowBack;
            }
            touchPanel.GradientBackColor.FillDirection = Renvaren.Controls.CommonControls.FillDirection.Vertical;
            touchPanel.GradientBackColor.StartColor = ColorsSet.WindowBackGradientStart;
            touchPanel.GradientBackColor.EndColor = ColorsSet.WindowBackGradientEnd;
        }

    }

}
