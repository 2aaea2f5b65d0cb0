/*
 * Shows a full-screen touch dialog where a date is picked on a month calendar and a time is set on
 * a second panel that can cover it; on Save it can also set the system clock. At construction the
 * current short time is shown, its separator is captured, and so are the AM/PM designators if the
 * culture pattern contains " tt". initTime then splits the displayed text into the hour, minute
 * and designator boxes, and updateTime joins them back. The time buttons edit the boxes in place,
 * and closing the time panel copies the boxes into new_hh, new_mm and new_AmPm. setTime reads
 * those fields, builds the result from the calendar day, and, unless the constructor got false,
 * writes it in UTC through SetSystemTime.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renvaren.Controls.CommonControls;
using DesignPatterns;
using Renvaren.Controls.OutlookControls;
// Both Renvaren namespaces above have a FillDirection; the touch panels take the CommonControls one.
using FillDirection = Renvaren.Controls.CommonControls.FillDirection;
using AdvUIControls.Drawing;
using System.Runtime.InteropServices;
using System.Globalization;
#endregion


namespace AdvUIControls.DateTimeComponent
{
    public class DateTimeForm : System.Windows.Forms.Form
    {
        #region Declaration Section

        /// <summary>
        /// Culture designators, left null when the short time pattern has no " tt"; every
        /// 12/24-hour branch below tests whether either is non-empty.
        /// </summary>
        private string am;
        private string pm;
        /// <summary>
        /// Hour, minute and designator text last set by initTime or updateTime; setTime parses
        /// these rather than the boxes, so box edits count only after hideTimePanel has run
        /// updateTime.
        /// </summary>
        private string new_hh;
        private string new_mm;
        private string new_AmPm;
        /// <summary>
        /// Passed by reference to native SetSystemTime, so the field order and ushort widths must
        /// stay as declared; Sequential keeps that order in memory.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct SYSTEMTIME
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;	
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;
        }

        [DllImport("coredll.dll")]
        private static extern void GetSystemTime(ref SYSTEMTIME lpSystemTime);
        /// <summary>
        /// SetSystemTime takes UTC, which is why setTime converts the local value before filling
        /// pSystemTime.
        /// </summary>
        [DllImport("coredll.dll")]
        private static extern uint SetSystemTime(ref SYSTEMTIME lpSystemTime);
        private SYSTEMTIME pSystemTime = new SYSTEMTIME();
        private System.DateTime pDateTimeValue;
        private string pDateValue;
        /// <summary>
        /// When false, OK still fills DateTimeValue and Date but leaves the system clock untouched.
        /// </summary>
        private bool save_new_DateTime = true;
		/// <summary>
		/// First non-digit character of the current short time string, e.g. ':' in "14:30"; used
		/// both to split and to rejoin hour and minute.
		/// </summary>
		private char ts;
       

		public string Time
        {
            get { return this.maskedTextBoxTime.Text; }
        }
        /// <summary>
        /// Null after Cancel; after OK, pDateTimeValue.ToString() in the current culture.
        /// </summary>
        public string Date
        {
            get { return pDateValue; }
        }
        /// <summary>
        /// Local time; holds default(DateTime) until OK runs setTime.
        /// </summary>
        public System.DateTime DateTimeValue
        {
            get { return pDateTimeValue; }
        }

        private System.ComponentModel.IContainer components = null;
        private Renvaren.Controls.CommonControls.TouchPanel panelChangeTime;
        private AdvTouchTextBox maskedTextBoxHH;
        private AdvTouchTextBox maskedTextBoxMM;
        private AdvImageButton imageButtonAM;
        private AdvImageButton imageButtonPM;
        private AdvImageButton imageButtonIncHH;
        private AdvTouchTextBox maskedTextBoxAMPM;
        private AdvImageButton imageButtonDecMM;
        private AdvImageButton imageButtonIncMM;
        private AdvImageButton imageButtonDecHH;
        private Renvaren.Controls.CommonControls.TouchPanel touchPanelDate;
        private Renvaren.Controls.OutlookControls.OutlookMonthCalendar monthCalendar;
        private AdvImageButton imageButtonAddYear;
        private AdvImageButton imageButtonDecYear;
        private AdvImageButton btnCancel;
        private AdvImageButton btnOk;
        private AdvTouchTextBox maskedTextBoxTime;
        private AdvImageButton imageButtonCloseTime;
        #endregion

        /// <summary>
        /// True lets OK write the chosen time to the system clock; false only returns it through
        /// the properties.
        /// </summary>
        public DateTimeForm(bool flag)
        {
            save_new_DateTime = flag;
            InitializeComponent();
            management_DateTimeForm();
        }

		public DateTimeForm()
		{
            save_new_DateTime = true;
            InitializeComponent();
            management_DateTimeForm();
		}
        /// <summary>
        /// Order matters: ts, am and pm must be known before initTime splits the display text, and
        /// updateTime then rebuilds it with padding.
        /// </summary>
        private void management_DateTimeForm()
        {
            initColors();
            initResources();
            // "t" is the culture's short time, e.g. "9:05 PM" with "h:mm tt" or "09:05" with
            // "HH:mm".
            maskedTextBoxTime.Text = System.DateTime.Now.ToString("t");
            // If no non-digit were found, ts would stay '\0', IndexOf in initTime would return -1
            // and its Substring would throw into the catch.
            for (int i = 0; i < maskedTextBoxTime.Text.Length; i++)
            {
                if (!char.IsNumber(maskedTextBoxTime.Text[i]))
                {
                    ts = maskedTextBoxTime.Text[i];
                    break;
                }
            }
            // Only a designator preceded by a space counts as 12-hour; patterns such as "tt h:mm"
            // leave am and pm null.
            if (System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern.IndexOf(" tt") != -1)
            {
                am = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.AMDesignator;
                pm = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.PMDesignator;
            }
            initTime();
            updateTime();
        }

        private void initResources()
        {
            btnCancel.ImageDefault = Resource.Close;
            this.btnCancel.Text = Resource.uiButtonBack;
            btnOk.ImageDefault = Resource.Save;
            this.btnOk.Text = Resource.uiButtonSaveExit;
            imageButtonCloseTime.Text = Resource.uiButtonBack;
        }

        private void initColors()
        {
                this.monthCalendar.TitleBackColor = ColorsSet.DataBackColor;
                this.monthCalendar.TitleForeColor = ColorsSet.DataForeColor;
            // Transparent is treated as unset, so the panels keep their designer background.
            if ((ColorsSet.WindowBack != Color.Transparent))
            {
                touchPanelDate.BackColor = panelChangeTime.BackColor = ColorsSet.WindowBack;
            }
        
            touchPanelDate.GradientBackColor.FillDirection = panelChangeTime.GradientBackColor.FillDirection = FillDirection.LeftToRight;
            touchPanelDate.GradientBackColor.StartColor = panelChangeTime.GradientBackColor.StartColor = ColorsSet.WindowBackGradientStart;
            touchPanelDate.GradientBackColor.EndColor = panelChangeTime.GradientBackColor.EndColor = ColorsSet.WindowBackGradientEnd;
        }

        #region Events and Methodi

        #region Eventi Bottoni

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // A null Date tells callers reading it that nothing was chosen.
            this.DialogResult = DialogResult.Cancel;
            pDateValue = null;
            Close();
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // setTime runs first so Date and DateTimeValue are filled before the caller sees OK.
            setTime();
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void incrementa_anno(object sender, System.EventArgs e)
        {
            changeYear(+1);
        }

        private void decrementa_anno(object sender, System.EventArgs e)
        {
            changeYear(-1);
        }
       
        /// <summary>
        /// Only steps of ±1 are accepted; e.g. year 1980 with step -1 gives 1979 &lt; 1980 and
        /// returns false, and +1 is refused once the year equals MaxDate.Year.
        /// </summary>
        private bool changeYear(int step)
        {
            switch (step)
            {
                case -1:
                    if (monthCalendar.Value.Year + step < 1980)
                        return false;
                    break;
                case +1:
                    if (monthCalendar.Value.Year + step > monthCalendar.MaxDate.Year)
                        return false;
                    break;
                default:
                    return false;
            }
            // Any exception from the calendar call is logged and reported as false.
            try
            {
                monthCalendar.Value.AddYears(step);
                return true;
            }
            catch (Exception e)
            {
                Log.LogFile.StoreError(e); 
                return false;
            }
        }

        #endregion

        private void setTime()
        {
             int hh = int.Parse(new_hh);
             int mm = int.Parse(new_mm);
             // 12-hour conversion: PM adds 12 below 12 (3 PM → 15, 12 PM stays 12); any other
             // designator subtracts 12 at 12 or above (12 AM → 0).
             if (!string.IsNullOrEmpty(pm) || !string.IsNullOrEmpty(am))
             {
                 if (new_AmPm == pm)
                 {
                     if (hh < 12)
                     {
                         hh += 12;
                     }
                 }
                 else
                 {
                     if (hh >= 12)
                     {
                         hh -= 12;
                     }
                 }
             } pDateTimeValue = new DateTime(monthCalendar.Value.Year, monthCalendar.Value.Month, monthCalendar.Value.Day, hh, mm, 0);
             
             pDateValue = pDateTimeValue.ToString();
            // The built value counts as local, so e.g. 00:30 at UTC+1 becomes 23:30 on the
            // previous day; every SYSTEMTIME field comes from this UTC value.
            var utc_date = pDateTimeValue.ToUniversalTime();
            if(save_new_DateTime == true)
                {
                    pSystemTime.wYear = (UInt16)utc_date.Year;
                    pSystemTime.wMonth = (UInt16)utc_date.Month;
                    // DayOfWeek numbers Sunday as 0, the same numbering SYSTEMTIME uses.
                    pSystemTime.wDayOfWeek = (UInt16)utc_date.DayOfWeek;
                    pSystemTime.wDay = (UInt16)utc_date.Day;
                    pSystemTime.wHour = (UInt16)utc_date.Hour;
                    pSystemTime.wMinute = (UInt16)utc_date.Minute;
                    pSystemTime.wSecond = (UInt16)utc_date.Second;
                    pSystemTime.wMilliseconds = (UInt16)utc_date.Millisecond;
            
                    SetSystemTime(ref pSystemTime);
                }
        }

        private void maskedTextBoxTime_Click(object sender, EventArgs e)
        {
            if (!this.panelChangeTime.Visible)
            {
                showTimePanel();
            }
            else
            {
                hideTimePanel();
            }
        }
        /// <summary>
        /// The designator controls are shown only on the time panel; initTime makes them visible
        /// again when it reopens.
        /// </summary>
        private void updateTime()
        {
            imageButtonPM.Visible = false;
            imageButtonAM.Visible = false;
            this.maskedTextBoxAMPM.Visible = false;
			// The hour is padded only when the separator sits at index 2 of the pattern, as in
			// "HH:mm"; with "h:mm tt" the ':' is at 1, so "9" stays "9". Minutes are always
			// padded: "5" → "05".
			if (maskedTextBoxHH.Text.Length < 2 && CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern.IndexOf(ts) == 2)
                new_hh = ("0" + maskedTextBoxHH.Text);
            else
                new_hh = maskedTextBoxHH.Text;
            if (maskedTextBoxMM.Text.Length < 2)
                new_mm = "0" + maskedTextBoxMM.Text;
            else
                new_mm = maskedTextBoxMM.Text;
            new_AmPm = maskedTextBoxAMPM.Text;
            // E.g. "9" + ':' + "05" + " " + "PM" gives "9:05 PM", the same form initTime parses
            // next time.
            if (!string.IsNullOrEmpty(pm) || !string.IsNullOrEmpty(am))
                maskedTextBoxTime.Text = new_hh + ts + new_mm + " " + new_AmPm;
            else
                maskedTextBoxTime.Text = new_hh + ts + new_mm;
        }     
        private void hideTimePanel()
        {
            this.panelChangeTime.Visible = false;
            // Runs after hiding so the summary box and the new_ fields pick up the box edits
            // before OK can be pressed.
            updateTime();
        }
        private void initTime()
        {
            try
            {
                // Trace for "9:05 PM": pos_ts 1, space at 4, new_AmPm "PM", new_hh "9", new_mm
                // "05"; in 24-hour mode length is the whole text.
                int pos_ts = maskedTextBoxTime.Text.IndexOf(ts);
                int length;
                if (!string.IsNullOrEmpty(pm) || !string.IsNullOrEmpty(am))
                {
                    int pos_am_pm = maskedTextBoxTime.Text.IndexOf(' ');
                    new_AmPm = maskedTextBoxTime.Text.Substring(pos_am_pm + 1, maskedTextBoxTime.Text.Length - (pos_am_pm + 1));
                    length = pos_am_pm;
                }
                else
                {
                    length = maskedTextBoxTime.Text.Length;
                    new_AmPm = null;
                }
                new_hh = maskedTextBoxTime.Text.Substring(0, pos_ts);
                new_mm = maskedTextBoxTime.Text.Substring((pos_ts + 1), length - (pos_ts + 1));
                // One leading zero is stripped so the boxes hold the same text Convert.ToString
                // produces, which the button handlers compare against: "08" → "8", "00" → "0".
                if (new_hh.Length == 2 && new_hh[0] == '0')
                {
                    maskedTextBoxHH.Text = new_hh.Substring(1, new_hh.Length - 1);
                }
                else
                {
                    maskedTextBoxHH.Text = new_hh;
                }
                if (new_mm.Length == 2 && new_mm[0] == '0')
                {
                    maskedTextBoxMM.Text = new_mm.Substring(1, new_mm.Length - 1);
                }
                else
                {
                    maskedTextBoxMM.Text = new_mm;
                }
                maskedTextBoxAMPM.Text = new_AmPm;
                imageButtonPM.Text = pm;
                imageButtonAM.Text = am;
                if (!string.IsNullOrEmpty(pm) || !string.IsNullOrEmpty(am))
                {
                    imageButtonPM.Visible = true;
                    imageButtonAM.Visible = true;
                    maskedTextBoxAMPM.Visible = true;
                }
            }
            catch (Exception ex)
            {
                // A parse failure leaves the boxes as they were and is only logged.
                Log.LogFile.StoreError(ex);
            }
        }
        private void showTimePanel()
        {
            // Re-splits the summary text, so the boxes start from the last applied time.
            initTime();
            this.panelChangeTime.Visible = true;
            // Both panels are docked Fill at the same size, so bringing this one forward covers
            // the calendar and OK/Cancel while editing.
            this.panelChangeTime.BringToFront();
            
        }

        private void imageButtonHpiu_Click(object sender, EventArgs e)
        {
            try
            {
                // Range 0–23, or 1–12 while a designator is shown; wraps "23" → "0" and "12" → "1"
                // without toggling AM/PM. Non-numeric box text makes Convert throw and is only
                // logged.
                int min = 0;
                int max = 23;
                if (!string.IsNullOrEmpty(maskedTextBoxAMPM.Text))
                {
                    min = 1;
                    max = 12;
                }
                if (maskedTextBoxHH.Text == Convert.ToString(max))
                    maskedTextBoxHH.Text = Convert.ToString(min);
                else
                    maskedTextBoxHH.Text = Convert.ToString(Convert.ToInt32(maskedTextBoxHH.Text) + 1);
            }
            catch (Exception ex)
            {
                Log.LogFile.StoreError(ex);
            }
           
        }
        private void imageButtonHmeno_Click(object sender, EventArgs e)
        {
            try
            {
                int min = 0;
                int max = 23;
                if (!string.IsNullOrEmpty(maskedTextBoxAMPM.Text))
                {
                    min = 1;
                    max = 12;
                }
                // Wraps downward: "0" → "23" in 24-hour mode, "1" → "12" in 12-hour mode.
                if (maskedTextBoxHH.Text == Convert.ToString(min))
                    maskedTextBoxHH.Text = Convert.ToString(max);
                else
                    maskedTextBoxHH.Text = Convert.ToString(Convert.ToInt32(maskedTextBoxHH.Text) - 1);
            }
            catch (Exception ex)
            {
                Log.LogFile.StoreError(ex);
            }
        }

        private void imageButtonMpiu_Click(object sender, EventArgs e)
        {
            // Wraps 59 → 0 without carrying into the hour.
            if (maskedTextBoxMM.Text == "59")
                maskedTextBoxMM.Text = "0";
            else
                maskedTextBoxMM.Text = Convert.ToString(Convert.ToInt32(maskedTextBoxMM.Text) + 1);
            
        }
        private void imageButtonMmeno_Click(object sender, EventArgs e)
        {
            // Wraps 0 → 59 without borrowing from the hour.
            if (maskedTextBoxMM.Text == "0")
                maskedTextBoxMM.Text = "59";
            else
                maskedTextBoxMM.Text = Convert.ToString(Convert.ToInt32(maskedTextBoxMM.Text) - 1);
        }
        private void imageButtonPM_Click(object sender, EventArgs e)
        {
            // Changes only the designator box; setTime sees it after updateTime copies it into
            // new_AmPm.
            maskedTextBoxAMPM.Text = pm;
        }
        private void imageButtonAM_Click(object sender, EventArgs e)
        {
            maskedTextBoxAMPM.Text = am;
        }
        private void imageButtonCloseTime_Click(object sender, EventArgs e)
        {
            hideTimePanel();
        }
        #endregion Metodi Prima versione

        #region Form Template Code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is false when called from the finalizer, where managed objects must not be
            // touched.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelChangeTime = new Renvaren.Controls.CommonControls.TouchPanel();
            this.imageButtonCloseTime = new AdvUIControls.AdvImageButton();
            this.imageButtonDecMM = new AdvUIControls.AdvImageButton();
            this.imageButtonIncMM = new AdvUIControls.AdvImageButton();
            this.imageButtonDecHH = new AdvUIControls.AdvImageButton();
            this.imageButtonIncHH = new AdvUIControls.AdvImageButton();
            this.maskedTextBoxAMPM = new AdvUIControls.AdvTouchTextBox();
            this.imageButtonAM = new AdvUIControls.AdvImageButton();
            this.imageButtonPM = new AdvUIControls.AdvImageButton();
            this.maskedTextBoxMM = new AdvUIControls.AdvTouchTextBox();
            this.maskedTextBoxHH = new AdvUIControls.AdvTouchTextBox();
            this.touchPanelDate = new Renvaren.Controls.CommonControls.TouchPanel();
            this.imageButtonAddYear = new AdvUIControls.AdvImageButton();
            this.imageButtonDecYear = new AdvUIControls.AdvImageButton();
            this.btnCancel = new AdvUIControls.AdvImageButton();
            this.btnOk = new AdvUIControls.AdvImageButton();
            this.maskedTextBoxTime = new AdvUIControls.AdvTouchTextBox();
            this.monthCalendar = new Renvaren.Controls.OutlookControls.OutlookMonthCalendar();
            this.panelChangeTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageButtonCloseTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageButtonDecMM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageButtonIncMM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageButtonDecHH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageButtonIncHH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageButtonAM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageButtonPM)).BeginInit();
            this.touchPanelDate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageButtonAddYear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageButtonDecYear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            this.SuspendLayout();
            // 
            // panelChangeTime
            // 
            this.panelChangeTime.Controls.Add(this.imageButtonCloseTime);
            this.panelChangeTime.Controls.Add(this.imageButtonDecMM);
            this.panelChangeTime.Controls.Add(this.imageButtonIncMM);
            this.panelChangeTime.Controls.Add(this.imageButtonDecHH);
            this.panelChangeTime.Controls.Add(this.imageButtonIncHH);
            this.panelChangeTime.Controls.Add(this.maskedTextBoxAMPM);
            this.panelChangeTime.Controls.Add(this.imageButtonAM);
            this.panelChangeTime.Controls.Add(this.imageButtonPM);
            this.panelChangeTime.Controls.Add(this.maskedTextBoxMM);
            this.panelChangeTime.Controls.Add(this.maskedTextBoxHH);
            this.panelChangeTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelChangeTime.GradientBackColor = new Renvaren.Controls.CommonControls.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, Renvaren.Controls.CommonControls.FillDirection.LeftToRight);
            this.panelChangeTime.HScrollBarProperties.Bounds = new System.Drawing.Rectangle(0, 0, 16, 16);
            this.panelChangeTime.HScrollBarProperties.LargeChange = 1;
            this.panelChangeTime.HScrollBarProperties.Maximum = 0;
            this.panelChangeTime.HScrollBarProperties.Minimum = 0;
            this.panelChangeTime.HScrollBarProperties.Value = 0;
            this.panelChangeTime.Location = new System.Drawing.Point(0, 0);
            this.panelChangeTime.Name = "panelChangeTime";
            this.panelChangeTime.Size = new System.Drawing.Size(640, 480);
            this.panelChangeTime.VScrollBarProperties.Bounds = new System.Drawing.Rectangle(0, 0, 16, 16);
            this.panelChangeTime.VScrollBarProperties.LargeChange = 1;
            this.panelChangeTime.VScrollBarProperties.Maximum = 0;
            this.panelChangeTime.VScrollBarProperties.Minimum = 0;
            this.panelChangeTime.VScrollBarProperties.Value = 0;
            this.panelChangeTime.Visible = false;
            // 
            // imageButtonCloseTime
            // 
            this.imageButtonCloseTime.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            this.imageButtonCloseTime.AutoColors = true;
            this.imageButtonCloseTime.BorderColor = System.Drawing.Color.Black;
            this.imageButtonCloseTime.BorderCornerSize = 10;
            this.imageButtonCloseTime.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.RoundRect;
            this.imageButtonCloseTime.FocusedBorderColor = System.Drawing.Color.Transparent;
            this.imageButtonCloseTime.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.imageButtonCloseTime.Location = new System.Drawing.Point(6, 393);
            this.imageButtonCloseTime.Name = "imageButtonCloseTime";
            this.imageButtonCloseTime.PressedBackColor = System.Drawing.Color.Transparent;
            this.imageButtonCloseTime.PressedBorderColor = System.Drawing.Color.Transparent;
            this.imageButtonCloseTime.Size = new System.Drawing.Size(628, 84);
            this.imageButtonCloseTime.TabIndex = 17;
            this.imageButtonCloseTime.Text = "Close";
            this.imageButtonCloseTime.VistaButtonInflate = new System.Drawing.Size(-1, -1);
            this.imageButtonCloseTime.Click += new System.EventHandler(this.imageButtonCloseTime_Click);
            // 
            // imageButtonDecMM
            // 
            this.imageButtonDecMM.AutoColors = true;
            this.imageButtonDecMM.BorderColor = System.Drawing.Color.Black;
            this.imageButtonDecMM.BorderCornerSize = 12;
            this.imageButtonDecMM.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.RoundRect;
            this.imageButtonDecMM.FocusedBorderColor = System.Drawing.Color.Transparent;
            this.imageButtonDecMM.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.imageButtonDecMM.Location = new System.Drawing.Point(330, 215);
            this.imageButtonDecMM.Name = "imageButtonDecMM";
            this.imageButtonDecMM.PressedBackColor = System.Drawing.Color.Transparent;
            this.imageButtonDecMM.PressedBorderColor = System.Drawing.Color.Transparent;
            this.imageButtonDecMM.Size = new System.Drawing.Size(120, 80);
            this.imageButtonDecMM.TabIndex = 8;
            this.imageButtonDecMM.Text = "mm-";
            this.imageButtonDecMM.Click += new System.EventHandler(this.imageButtonMmeno_Click);
            // 
            // imageButtonIncMM
            // 
            this.imageButtonIncMM.AutoColors = true;
            this.imageButtonIncMM.BorderColor = System.Drawing.Color.Black;
            this.imageButtonIncMM.BorderCornerSize = 12;
            this.imageButtonIncMM.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.RoundRect;
            this.imageButtonIncMM.FocusedBorderColor = System.Drawing.Color.Transparent;
            this.imageButtonIncMM.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.imageButtonIncMM.Location = new System.Drawing.Point(330, 3);
            this.imageButtonIncMM.Name = "imageButtonIncMM";
            this.imageButtonIncMM.PressedBackColor = System.Drawing.Color.Transparent;
            this.imageButtonIncMM.PressedBorderColor = System.Drawing.Color.Transparent;
            this.imageButtonIncMM.Size = new System.Drawing.Size(120, 80);
            this.imageButtonIncMM.TabIndex = 7;
            this.imageButtonIncMM.Text = "mm+";
            this.imageButtonIncMM.Click += new System.EventHandler(this.imageButtonMpiu_Click);
            // 
            // imageButtonDecHH
            // 
            this.imageButtonDecHH.AutoColors = true;
            this.imageButtonDecHH.BorderColor = System.Drawing.Color.Black;
            this.imageButtonDecHH.BorderCornerSize = 12;
            this.imageButtonDecHH.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.RoundRect;
            this.imageButtonDecHH.FocusedBorderColor = System.Drawing.Color.Transparent;
            this.imageButtonDecHH.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.imageButtonDecHH.Location = new System.Drawing.Point(185, 215);
            this.imageButtonDecHH.Name = "imageButtonDecHH";
            this.imageButtonDecHH.PressedBackColor = System.Drawing.Color.Transparent;
            this.imageButtonDecHH.PressedBorderColor = System.Drawing.Color.Transparent;
            this.imageButtonDecHH.Size = new System.Drawing.Size(120, 80);
            this.imageButtonDecHH.TabIndex = 6;
            this.imageButtonDecHH.Text = "hh-";
            this.imageButtonDecHH.Click += new System.EventHandler(this.imageButtonHmeno_Click);
            // 
            // imageButtonIncHH
            // 
            this.imageButtonIncHH.AutoColors = true;
            this.imageButtonIncHH.BorderColor = System.Drawing.Color.Black;
            this.imageButtonIncHH.BorderCornerSize = 12;
            this.imageButtonIncHH.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.RoundRect;
            this.imageButtonIncHH.FocusedBorderColor = System.Drawing.Color.Transparent;
            this.imageButtonIncHH.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.imageButtonIncHH.Location = new System.Drawing.Point(185, 3);
            this.imageButtonIncHH.Name = "imageButtonIncHH";
            this.imageButtonIncHH.PressedBackColor = System.Drawing.Color.Transparent;
            this.imageButtonIncHH.PressedBorderColor = System.Drawing.Color.Transparent;
            this.imageButtonIncHH.Size = new System.Drawing.Size(120, 80);
            this.imageButtonIncHH.TabIndex = 5;
            this.imageButtonIncHH.Text = "hh+";
            this.imageButtonIncHH.Click += new System.EventHandler(this.imageButtonHpiu_Click);
            // 
            // maskedTextBoxAMPM
            // 
            this.maskedTextBoxAMPM.AutoColors = true;
            this.maskedTextBoxAMPM.BorderColor = System.Drawing.Color.Black;
            this.maskedTextBoxAMPM.BorderCornerSize = 12;
            this.maskedTextBoxAMPM.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.RoundRect;
            this.maskedTextBoxAMPM.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.maskedTextBoxAMPM.Location = new System.Drawing.Point(479, 109);
            this.maskedTextBoxAMPM.Name = "maskedTextBoxAMPM";
            this.maskedTextBoxAMPM.ReadOnly = true;
            this.maskedTextBoxAMPM.Size = new System.Drawing.Size(120, 80);
            this.maskedTextBoxAMPM.TabIndex = 4;
            this.maskedTextBoxAMPM.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.maskedTextBoxAMPM.Visible = false;
            // 
            // imageButtonAM
            // 
            this.imageButtonAM.AutoColors = true;
            this.imageButtonAM.BorderColor = System.Drawing.Color.Black;
            this.imageButtonAM.BorderCornerSize = 12;
            this.imageButtonAM.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.RoundRect;
            this.imageButtonAM.FocusedBorderColor = System.Drawing.Color.Transparent;
            this.imageButtonAM.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.imageButtonAM.Location = new System.Drawing.Point(479, 215);
            this.imageButtonAM.Name = "imageButtonAM";
            this.imageButtonAM.PressedBackColor = System.Drawing.Color.Transparent;
            this.imageButtonAM.PressedBorderColor = System.Drawing.Color.Transparent;
            this.imageButtonAM.Size = new System.Drawing.Size(120, 80);
            this.imageButtonAM.TabIndex = 3;
            this.imageButtonAM.Visible = false;
            this.imageButtonAM.Click += new System.EventHandler(this.imageButtonAM_Click);
            // 
            // imageButtonPM
            // 
            this.imageButtonPM.AutoColors = true;
            this.imageButtonPM.BorderColor = System.Drawing.Color.Black;
            this.imageButtonPM.BorderCornerSize = 12;
            this.imageButtonPM.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.RoundRect;
            this.imageButtonPM.FocusedBorderColor = System.Drawing.Color.Transparent;
            this.imageButtonPM.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.imageButtonPM.Location = new System.Drawing.Point(479, 3);
            this.imageButtonPM.Name = "imageButtonPM";
            this.imageButtonPM.PressedBackColor = System.Drawing.Color.Transparent;
            this.imageButtonPM.PressedBorderColor = System.Drawing.Color.Transparent;
            this.imageButtonPM.Size = new System.Drawing.Size(120, 80);
            this.imageButtonPM.TabIndex = 2;
            this.imageButtonPM.Visible = false;
            this.imageButtonPM.Click += new System.EventHandler(this.imageButtonPM_Click);
            // 
            // maskedTextBoxMM
            // 
            this.maskedTextBoxMM.AutoColors = true;
            this.maskedTextBoxMM.BorderColor = System.Drawing.Color.Transparent;
            this.maskedTextBoxMM.BorderCornerSize = 12;
            this.maskedTextBoxMM.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.RoundRect;
            this.maskedTextBoxMM.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.maskedTextBoxMM.ForeColor = System.Drawing.Color.Black;
            this.maskedTextBoxMM.Location = new System.Drawing.Point(330, 109);
            this.maskedTextBoxMM.Name = "maskedTextBoxMM";
            this.maskedTextBoxMM.ReadOnly = true;
            this.maskedTextBoxMM.Size = new System.Drawing.Size(120, 80);
            this.maskedTextBoxMM.TabIndex = 1;
            this.maskedTextBoxMM.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // maskedTextBoxHH
            // 
            this.maskedTextBoxHH.AutoColors = true;
            this.maskedTextBoxHH.BorderColor = System.Drawing.Color.Transparent;
            this.maskedTextBoxHH.BorderCornerSize = 12;
            this.maskedTextBoxHH.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.RoundRect;
            this.maskedTextBoxHH.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.maskedTextBoxHH.ForeColor = System.Drawing.Color.Black;
            this.maskedTextBoxHH.Location = new System.Drawing.Point(185, 109);
            this.maskedTextBoxHH.Name = "maskedTextBoxHH";
            this.maskedTextBoxHH.ReadOnly = true;
            this.maskedTextBoxHH.Size = new System.Drawing.Size(120, 80);
            this.maskedTextBoxHH.TabIndex = 0;
            this.maskedTextBoxHH.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // touchPanelDate
            // 
            this.touchPanelDate.Controls.Add(this.imageButtonAddYear);
            this.touchPanelDate.Controls.Add(this.imageButtonDecYear);
            this.touchPanelDate.Controls.Add(this.btnCancel);
            this.touchPanelDate.Controls.Add(this.btnOk);
            this.touchPanelDate.Controls.Add(this.maskedTextBoxTime);
            this.touchPanelDate.Controls.Add(this.monthCalendar);
            this.touchPanelDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.touchPanelDate.GradientBackColor = new Renvaren.Controls.CommonControls.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, Renvaren.Controls.CommonControls.FillDirection.LeftToRight);
            this.touchPanelDate.HScrollBarProperties.Bounds = new System.Drawing.Rectangle(0, 0, 16, 16);
            this.touchPanelDate.HScrollBarProperties.LargeChange = 1;
            this.touchPanelDate.HScrollBarProperties.Maximum = 0;
            this.touchPanelDate.HScrollBarProperties.Minimum = 0;
            this.touchPanelDate.HScrollBarProperties.Value = 0;
            this.touchPanelDate.Location = new System.Drawing.Point(0, 0);
            this.touchPanelDate.Name = "touchPanelDate";
            this.touchPanelDate.Size = new System.Drawing.Size(640, 480);
            this.touchPanelDate.VScrollBarProperties.Bounds = new System.Drawing.Rectangle(0, 0, 16, 16);
            this.touchPanelDate.VScrollBarProperties.LargeChange = 1;
            this.touchPanelDate.VScrollBarProperties.Maximum = 0;
            this.touchPanelDate.VScrollBarProperties.Minimum = 0;
            this.touchPanelDate.VScrollBarProperties.Value = 0;
            // 
            // imageButtonAddYear
            // 
            this.imageButtonAddYear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.imageButtonAddYear.AutoColors = true;
            this.imageButtonAddYear.BorderColor = System.Drawing.Color.Transparent;
            this.imageButtonAddYear.BorderCornerSize = 10;
            this.imageButtonAddYear.FocusedBorderColor = System.Drawing.Color.Transparent;
            this.imageButtonAddYear.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
            this.imageButtonAddYear.Location = new System.Drawing.Point(482, 18);
            this.imageButtonAddYear.Name = "imageButtonAddYear";
            this.imageButtonAddYear.PressedBackColor = System.Drawing.Color.Transparent;
            this.imageButtonAddYear.Size = new System.Drawing.Size(68, 53);
            this.imageButtonAddYear.TabIndex = 18;
            this.imageButtonAddYear.Text = "Y+";
            this.imageButtonAddYear.Visible = false;
            this.imageButtonAddYear.Click += new System.EventHandler(this.incrementa_anno);
            // 
            // imageButtonDecYear
            // 
            this.imageButtonDecYear.AutoColors = true;
            this.imageButtonDecYear.BorderColor = System.Drawing.Color.Black;
            this.imageButtonDecYear.BorderCornerSize = 10;
            this.imageButtonDecYear.FocusedBorderColor = System.Drawing.Color.Transparent;
            this.imageButtonDecYear.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
            this.imageButtonDecYear.Location = new System.Drawing.Point(90, 18);
            this.imageButtonDecYear.Name = "imageButtonDecYear";
            this.imageButtonDecYear.PressedBackColor = System.Drawing.Color.Transparent;
            this.imageButtonDecYear.Size = new System.Drawing.Size(68, 53);
            this.imageButtonDecYear.TabIndex = 17;
            this.imageButtonDecYear.Text = "Y-";
            this.imageButtonDecYear.Visible = false;
            this.imageButtonDecYear.Click += new System.EventHandler(this.decrementa_anno);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.AutoColors = true;
            this.btnCancel.BorderColor = System.Drawing.Color.Black;
            this.btnCancel.BorderCornerSize = 10;
            this.btnCancel.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.RoundRect;
            this.btnCancel.FocusedBorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.btnCancel.ImageAlignment = Renvaren.Controls.OutlookControls.Alignment.TopCenter;
            this.btnCancel.Location = new System.Drawing.Point(3, 397);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PressedBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.PressedBorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.Size = new System.Drawing.Size(155, 80);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "Close";
            this.btnCancel.TextAlignment = Renvaren.Controls.OutlookControls.Alignment.BottomCenter;
            this.btnCancel.VistaButtonInflate = new System.Drawing.Size(-1, -1);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.AutoColors = true;
            this.btnOk.BorderColor = System.Drawing.Color.Black;
            this.btnOk.BorderCornerSize = 10;
            this.btnOk.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.RoundRect;
            this.btnOk.FocusedBorderColor = System.Drawing.Color.Transparent;
            this.btnOk.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.btnOk.ImageAlignment = Renvaren.Controls.OutlookControls.Alignment.TopCenter;
            this.btnOk.Location = new System.Drawing.Point(482, 397);
            this.btnOk.Name = "btnOk";
            this.btnOk.PressedBackColor = System.Drawing.Color.Transparent;
            this.btnOk.PressedBorderColor = System.Drawing.Color.Transparent;
            this.btnOk.Size = new System.Drawing.Size(155, 80);
            this.btnOk.TabIndex = 15;
            this.btnOk.Text = "Save and Exit";
            this.btnOk.TextAlignment = Renvaren.Controls.OutlookControls.Alignment.BottomCenter;
            this.btnOk.VistaButtonInflate = new System.Drawing.Size(-1, -1);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // maskedTextBoxTime
            // 
            this.maskedTextBoxTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.maskedTextBoxTime.AutoColors = true;
            this.maskedTextBoxTime.BorderColor = System.Drawing.Color.Transparent;
            this.maskedTextBoxTime.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.RoundRect;
            this.maskedTextBoxTime.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.maskedTextBoxTime.ForeColor = System.Drawing.Color.Black;
            this.maskedTextBoxTime.Location = new System.Drawing.Point(164, 397);
            this.maskedTextBoxTime.Name = "maskedTextBoxTime";
            this.maskedTextBoxTime.ReadOnly = true;
            this.maskedTextBoxTime.Size = new System.Drawing.Size(312, 80);
            this.maskedTextBoxTime.TabIndex = 14;
            this.maskedTextBoxTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.maskedTextBoxTime.Click += new System.EventHandler(this.maskedTextBoxTime_Click);
            // 
            // monthCalendar
            // 
            this.monthCalendar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.monthCalendar.ArrowsBackColor = System.Drawing.SystemColors.WindowText;
            this.monthCalendar.DaysGrid = true;
            this.monthCalendar.DaysGridColor = System.Drawing.Color.Gray;
            this.monthCalendar.DayTextAlignment = Renvaren.Controls.OutlookControls.Alignment.MiddleCenter;
            this.monthCalendar.EnableYearUpDown = false;
            this.monthCalendar.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.monthCalendar.FontWeekLetters = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.monthCalendar.Location = new System.Drawing.Point(3, 3);
            this.monthCalendar.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.monthCalendar.MinDate = new System.DateTime(((long)(0)));
            this.monthCalendar.Name = "monthCalendar";
            this.monthCalendar.SelectedCellBorderColor = System.Drawing.SystemColors.WindowFrame;
            this.monthCalendar.ShowToday = false;
            this.monthCalendar.ShowTodayBorder = false;
            this.monthCalendar.Size = new System.Drawing.Size(634, 339);
            this.monthCalendar.TabIndex = 7;
            this.monthCalendar.TitleHeight = 80;
            this.monthCalendar.WeekLettersForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // DateTimeForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Desktop;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this.touchPanelDate);
            this.Controls.Add(this.panelChangeTime);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DateTimeForm";
            this.Text = "Form1";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.panelChangeTime.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageButtonCloseTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageButtonDecMM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageButtonIncMM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageButtonDecHH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageButtonIncHH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageButtonAM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageButtonPM)).EndInit();
            this.touchPanelDate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageButtonAddYear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageButtonDecYear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
