// Stand-in for the Renvaren toolkit's OutlookControls.OutlookMonthCalendar (outside code, no package serves it).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renvaren.Controls.OutlookControls
{
    /// <summary>
    /// Day picker for touch screens, built on the WinForms month calendar; Value is the selected day.
    /// </summary>
    public class OutlookMonthCalendar : Control
    {
        private MonthCalendar pCalendar = new MonthCalendar();

        public OutlookMonthCalendar()
        {
            pCalendar.MaxSelectionCount = 1;
            pCalendar.Dock = DockStyle.Fill;
            Controls.Add(pCalendar);
        }

        public DateTime Value
        {
            get { return pCalendar.SelectionStart; }
            set { pCalendar.SetDate(value); }
        }

        public DateTime MinDate
        {
            get { return pCalendar.MinDate; }
            set { pCalendar.MinDate = value < DateTimePicker.MinimumDateTime ? DateTimePicker.MinimumDateTime : value; }
        }

        public DateTime MaxDate
        {
            get { return pCalendar.MaxDate; }
            set { pCalendar.MaxDate = value > DateTimePicker.MaximumDateTime ? DateTimePicker.MaximumDateTime : value; }
        }

        public Color TitleBackColor
        {
            get { return pCalendar.TitleBackColor; }
            set { pCalendar.TitleBackColor = value; }
        }

        public Color TitleForeColor
        {
            get { return pCalendar.TitleForeColor; }
            set { pCalendar.TitleForeColor = value; }
        }

        public bool ShowToday
        {
            get { return pCalendar.ShowToday; }
            set { pCalendar.ShowToday = value; }
        }

        public bool ShowTodayBorder
        {
            get { return pCalendar.ShowTodayCircle; }
            set { pCalendar.ShowTodayCircle = value; }
        }

        public override Font Font
        {
            get { return base.Font; }
            set { base.Font = value; pCalendar.Font = value; }
        }

        public int TitleHeight { get; set; }
        public bool DaysGrid { get; set; }
        public Color DaysGridColor { get; set; }
        public Alignment DayTextAlignment { get; set; }
        public bool MonthsGrid { get; set; }
        public Font FontWeekLetters { get; set; }
        public Color WeekLettersForeColor { get; set; }
        public bool ShowWeekLetters { get; set; }
        public Color ArrowsBackColor { get; set; }
        public Color SelectedCellBorderColor { get; set; }
        public bool EnableYearUpDown { get; set; }
    }
}
