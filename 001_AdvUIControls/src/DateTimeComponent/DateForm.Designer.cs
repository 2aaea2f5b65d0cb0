namespace AdvUIControls.DateTimeComponent
{
    partial class DateForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DateForm));
            this.outlookMonthCalendarDate = new Renvaren.Controls.OutlookControls.OutlookMonthCalendar();
            this.imageButtonExit = new AdvUIControls.AdvImageButton();
            this.imageButtonSaveAndExit = new AdvUIControls.AdvImageButton();
            this.touchPanel = new Renvaren.Controls.CommonControls.TouchPanel();
            ((System.ComponentModel.ISupportInitialize)(this.imageButtonExit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageButtonSaveAndExit)).BeginInit();
            this.touchPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // outlookMonthCalendarDate
            // 
            this.outlookMonthCalendarDate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.outlookMonthCalendarDate.DaysGrid = true;
            this.outlookMonthCalendarDate.DayTextAlignment = Renvaren.Controls.OutlookControls.Alignment.MiddleCenter;
            this.outlookMonthCalendarDate.Font = new System.Drawing.Font("Tahoma", 16F);
            this.outlookMonthCalendarDate.FontWeekLetters = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.outlookMonthCalendarDate.Location = new System.Drawing.Point(5, 5);
            this.outlookMonthCalendarDate.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.outlookMonthCalendarDate.MinDate = new System.DateTime(((long)(0)));
            this.outlookMonthCalendarDate.MonthsGrid = true;
            this.outlookMonthCalendarDate.Name = "outlookMonthCalendarDate";
            this.outlookMonthCalendarDate.ShowToday = false;
            this.outlookMonthCalendarDate.ShowWeekLetters = false;
            this.outlookMonthCalendarDate.Size = new System.Drawing.Size(630, 326);
            this.outlookMonthCalendarDate.TabIndex = 0;
            this.outlookMonthCalendarDate.TitleHeight = 80;
            // 
            // imageButtonExit
            // 
            this.imageButtonExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.imageButtonExit.AutoColors = true;
            this.imageButtonExit.BorderColor = System.Drawing.Color.Black;
            this.imageButtonExit.BorderCornerSize = 10;
            this.imageButtonExit.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.Round;
            this.imageButtonExit.Font = new System.Drawing.Font("Tahoma", 16F);
            this.imageButtonExit.ImageAlignment = Renvaren.Controls.OutlookControls.Alignment.TopCenter;
            this.imageButtonExit.ImageDefault = ((System.Drawing.Image)(resources.GetObject("imageButtonExit.ImageDefault")));
            this.imageButtonExit.Location = new System.Drawing.Point(7, 395);
            this.imageButtonExit.Name = "imageButtonExit";
            this.imageButtonExit.PressedBackColor = System.Drawing.Color.Transparent;
            this.imageButtonExit.Size = new System.Drawing.Size(315, 80);
            this.imageButtonExit.TabIndex = 1;
            this.imageButtonExit.Text = "Exit";
            this.imageButtonExit.TextAlignment = Renvaren.Controls.OutlookControls.Alignment.BottomCenter;
            this.imageButtonExit.Click += new System.EventHandler(this.imageButtonExit_Click);
            // 
            // imageButtonSaveAndExit
            // 
            this.imageButtonSaveAndExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.imageButtonSaveAndExit.AutoColors = true;
            this.imageButtonSaveAndExit.BorderColor = System.Drawing.Color.Black;
            this.imageButtonSaveAndExit.BorderCornerSize = 10;
            this.imageButtonSaveAndExit.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.Round;
            this.imageButtonSaveAndExit.Font = new System.Drawing.Font("Tahoma", 16F);
            this.imageButtonSaveAndExit.ImageAlignment = Renvaren.Controls.OutlookControls.Alignment.TopCenter;
            this.imageButtonSaveAndExit.ImageDefault = ((System.Drawing.Image)(resources.GetObject("imageButtonSaveAndExit.ImageDefault")));
            this.imageButtonSaveAndExit.Location = new System.Drawing.Point(328, 395);
            this.imageButtonSaveAndExit.Name = "imageButtonSaveAndExit";
            this.imageButtonSaveAndExit.PressedBackColor = System.Drawing.Color.Transparent;
            this.imageButtonSaveAndExit.Size = new System.Drawing.Size(305, 80);
            this.imageButtonSaveAndExit.TabIndex = 2;
            this.imageButtonSaveAndExit.Text = "Save and Exit";
            this.imageButtonSaveAndExit.TextAlignment = Renvaren.Controls.OutlookControls.Alignment.BottomCenter;
            this.imageButtonSaveAndExit.Click += new System.EventHandler(this.imageButtonSaveAndExit_Click);
            // 
            // touchPanel
            // 
            this.touchPanel.Controls.Add(this.outlookMonthCalendarDate);
            this.touchPanel.Controls.Add(this.imageButtonSaveAndExit);
            this.touchPanel.Controls.Add(this.imageButtonExit);
            this.touchPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.touchPanel.HScrollBarProperties.Bounds = new System.Drawing.Rectangle(0, 0, 16, 16);
            this.touchPanel.HScrollBarProperties.LargeChange = 1;
            this.touchPanel.HScrollBarProperties.Maximum = 0;
            this.touchPanel.HScrollBarProperties.Minimum = 0;
            this.touchPanel.HScrollBarProperties.Value = 0;
            this.touchPanel.Location = new System.Drawing.Point(0, 0);
            this.touchPanel.Name = "touchPanel";
            this.touchPanel.Size = new System.Drawing.Size(640, 480);
            this.touchPanel.VScrollBarProperties.Bounds = new System.Drawing.Rectangle(0, 0, 16, 16);
            this.touchPanel.VScrollBarProperties.LargeChange = 1;
            this.touchPanel.VScrollBarProperties.Maximum = 0;
            this.touchPanel.VScrollBarProperties.Minimum = 0;
            this.touchPanel.VScrollBarProperties.Value = 0;
            // 
            // DateForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this.touchPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DateForm";
            this.Text = "FormSetDate";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.imageButtonExit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageButtonSaveAndExit)).EndInit();
            this.touchPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Renvaren.Controls.OutlookControls.OutlookMonthCalendar outlookMonthCalendarDate;
        private AdvUIControls.AdvImageButton imageButtonExit;
        private AdvUIControls.AdvImageButton imageButtonSaveAndExit;
        private Renvaren.Controls.CommonControls.TouchPanel touchPanel;
    }
}
