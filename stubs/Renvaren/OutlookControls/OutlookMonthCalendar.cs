// Stand-in for the Renvaren toolkit's OutlookControls.OutlookMonthCalendar (outside code, no package serves it).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renvaren.Controls.OutlookControls
{
    /// <summary>
    /// Day picker for touch screens: a title with the month and its arrows, then a grid of the month's
    /// days (weeks from Monday); a tap on a day selects it, a tap on an arrow turns the month. Value is
    /// the selected day.
    /// </summary>
    public class OutlookMonthCalendar : Control
    {
        private DateTime pValue = DateTime.Today;
        private DateTime pMinDate = DateTimePicker.MinimumDateTime;
        private DateTime pMaxDate = DateTimePicker.MaximumDateTime;

        public OutlookMonthCalendar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = SystemColors.Window;
            TitleBackColor = SystemColors.Highlight;
            TitleForeColor = SystemColors.HighlightText;
            DaysGridColor = Color.Gray;
            WeekLettersForeColor = SystemColors.WindowText;
            TitleHeight = 40;
        }

        public DateTime Value
        {
            get { return pValue; }
            set
            {
                pValue = value < pMinDate ? pMinDate : value > pMaxDate ? pMaxDate : value;
                Invalidate();
            }
        }

        public DateTime MinDate
        {
            get { return pMinDate; }
            set { pMinDate = value < DateTimePicker.MinimumDateTime ? DateTimePicker.MinimumDateTime : value; }
        }

        public DateTime MaxDate
        {
            get { return pMaxDate; }
            set { pMaxDate = value > DateTimePicker.MaximumDateTime ? DateTimePicker.MaximumDateTime : value; }
        }

        public Color TitleBackColor { get; set; }
        public Color TitleForeColor { get; set; }
        public bool ShowToday { get; set; }
        public bool ShowTodayBorder { get; set; }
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

        private DateTime FirstCell
        {
            get
            {
                DateTime first = new DateTime(pValue.Year, pValue.Month, 1);
                return first.AddDays(-(((int)first.DayOfWeek + 6) % 7));
            }
        }

        private Rectangle Cell(int index)
        {
            int top = Math.Min(TitleHeight, Height / 4);
            return new Rectangle(index % 7 * Width / 7, top + index / 7 * (Height - top) / 6,
                Width / 7, (Height - top) / 6);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int top = Math.Min(TitleHeight, Height / 4);
            StringFormat center = new StringFormat();
            center.Alignment = StringAlignment.Center;
            center.LineAlignment = StringAlignment.Center;
            using (Brush title = new SolidBrush(TitleBackColor))
                g.FillRectangle(title, 0, 0, Width, top);
            using (Brush text = new SolidBrush(TitleForeColor))
            {
                g.DrawString(pValue.ToString("MMMM yyyy"), Font, text, new RectangleF(0, 0, Width, top), center);
                g.DrawString("<", Font, text, new RectangleF(0, 0, Width / 7, top), center);
                g.DrawString(">", Font, text, new RectangleF(Width - Width / 7, 0, Width / 7, top), center);
            }
            DateTime day = FirstCell;
            using (Pen grid = new Pen(DaysGridColor))
            using (Brush text = new SolidBrush(ForeColor))
            using (Brush other = new SolidBrush(SystemColors.GrayText))
            using (Brush selected = new SolidBrush(SystemColors.Highlight))
            {
                for (int i = 0; i < 42; i++, day = day.AddDays(1))
                {
                    Rectangle cell = Cell(i);
                    if (day == pValue.Date)
                        g.FillRectangle(selected, cell);
                    if (DaysGrid)
                        g.DrawRectangle(grid, cell);
                    g.DrawString(day.Day.ToString(), Font, day.Month == pValue.Month ? text : other, cell, center);
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Y < Math.Min(TitleHeight, Height / 4))
            {
                if (e.X < Width / 7)
                    Value = pValue.AddMonths(-1);
                else if (e.X >= Width - Width / 7)
                    Value = pValue.AddMonths(1);
                return;
            }
            for (int i = 0; i < 42; i++)
            {
                if (Cell(i).Contains(e.Location))
                    Value = FirstCell.AddDays(i).Add(pValue.TimeOfDay);
            }
        }
    }
}
