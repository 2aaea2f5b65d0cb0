/*
 * A full-screen touch dialog that shows the current time as text and lets the user change it with
 * step buttons. The constructor fills the display box from DateTime.Now in the culture's short
 * time format, picks out the separator character and 12-hour mode, then initTime splits the text
 * into hour, minute and designator boxes and updateTime joins them back. Tapping the display
 * toggles the edit panel; opening it re-splits the display, closing it rebuilds it. OK or Cancel
 * sets DialogResult and closes, and the caller reads Time.
 */
using System;
using Renvaren.Controls.CommonControls;
using Renvaren.Controls.OutlookControls;
// Both Renvaren namespaces above have a FillDirection; the touch panels take the CommonControls one.
using FillDirection = Renvaren.Controls.CommonControls.FillDirection;
using System.Globalization;

namespace AdvUIControls.DateTimeComponent
{
	public class TimeForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set only when the short time pattern contains " tt"; otherwise both stay null, and every
		/// 12-hour check tests whether either is non-empty.
		/// </summary>
		private string am;
		private string pm;
		private string new_hh;
		private string new_mm;
		private string new_AmPm;
		/// <summary>
		/// First non-digit in the initial display text, e.g. ':' in "9:05 PM", used to split and
		/// rejoin hours and minutes.
		/// </summary>
		private char ts;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Returns the display text itself, not a DateTime, so its shape follows the culture's
		/// pattern.
		/// </summary>
		public string Time
		{
			get { return maskedTextBoxTime.Text; }
		}

		public TimeForm()
		{
			InitializeComponent();

			initColors();

			initResources();

			// The separator scan, the designator lookup and initTime all read this text, so it
			// must be set before them.
			maskedTextBoxTime.Text = DateTime.Now.ToString("t");
			for (int i = 0; i < maskedTextBoxTime.Text.Length; i++)
			{
				if (!(Char.IsNumber(maskedTextBoxTime.Text[i])))
				{
					ts = maskedTextBoxTime.Text[i];
					break;
				}
			}
			if (CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern.IndexOf(" tt") != -1)
			{
				am = CultureInfo.CurrentCulture.DateTimeFormat.AMDesignator;
				pm = CultureInfo.CurrentCulture.DateTimeFormat.PMDesignator;
			}

			initTime();

			updateTime();
		}

		/// <summary>
		/// Replaces the designer's button texts and images with the Resource ones.
		/// </summary>
		private void initResources()
		{
			btnCancel.ImageDefault = Resource.Close;
			btnCancel.Text = Resource.uiButtonBack;
			btnOk.ImageDefault = Resource.Save;
			btnOk.Text = Resource.uiButtonSaveExit;
			imageButtonCloseTime.Text = Resource.uiButtonBack;
		}

		/// <summary>
		/// The window colour is applied only when it is not Transparent; the gradient is always
		/// applied to both panels.
		/// </summary>
		private void initColors()
		{
			if (Drawing.ColorsSet.WindowBack != System.Drawing.Color.Transparent)
			{
				touchPanelDate.BackColor = panelChangeTime.BackColor = Drawing.ColorsSet.WindowBack;
			}

			touchPanelDate.GradientBackColor.FillDirection = panelChangeTime.GradientBackColor.FillDirection = FillDirection.Vertical;
			touchPanelDate.GradientBackColor.StartColor = panelChangeTime.GradientBackColor.StartColor = Drawing.ColorsSet.WindowBackGradientStart;
			touchPanelDate.GradientBackColor.EndColor = panelChangeTime.GradientBackColor.EndColor = Drawing.ColorsSet.WindowBackGradientEnd;
		}

		/// <summary>
		/// The caller uses DialogResult to decide whether to take Time.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Close();
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}

		#region Time Selection

		/// <summary>
		/// Each tap toggles the edit panel, and closing it writes the edited values back into the
		/// display.
		/// </summary>
		private void maskedTextBoxTime_Click(object sender, EventArgs e)
		{
			if (!panelChangeTime.Visible)
			{
				showTimePanel();
			}
			else
			{
				hideTimePanel();
			}
		}

		private void updateTime()
		{
			// These stay hidden until initTime shows them again in 12-hour mode.
			imageButtonPM.Visible = false;
			imageButtonAM.Visible = false;
			maskedTextBoxAMPM.Visible = false;

			// Pads the hour only when the separator sits at index 2 of the pattern: "HH:mm" turns
			// "9" into "09", while "h:mm tt" keeps "9".
			if (maskedTextBoxHH.Text.Length < 2 && CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern.IndexOf(ts) == 2)
			{

				new_hh = "0" + maskedTextBoxHH.Text;
			}
			else
			{
				new_hh = maskedTextBoxHH.Text;
			}

			if (maskedTextBoxMM.Text.Length < 2)
			{
				new_mm = "0" + maskedTextBoxMM.Text;
			}
			else
			{
				new_mm = maskedTextBoxMM.Text;
			}

			new_AmPm = maskedTextBoxAMPM.Text;

			// In 12-hour mode the designator follows a space, e.g. "9", "5", "PM" become "9:05
			// PM".
			if (!String.IsNullOrEmpty(pm) || !String.IsNullOrEmpty(am))
			{
				maskedTextBoxTime.Text = new_hh + ts + new_mm + " " + new_AmPm;
			}
			else
			{
				maskedTextBoxTime.Text = new_hh + ts + new_mm;
			}
		}

		private void hideTimePanel()
		{
			panelChangeTime.Visible = false;
			updateTime();
		}

		/// <summary>
		/// Trace "09:05 PM": the separator is at 2 and the first space at 5, so hours are "09",
		/// minutes Substring(3, 2) = "05" and the designator "PM". Without a designator the minutes
		/// run to the end of the text.
		/// </summary>
		private void initTime()
		{
			int firstTSIndex = maskedTextBoxTime.Text.IndexOf(ts);
			int lastTSIndex;

			if (!String.IsNullOrEmpty(pm) || !String.IsNullOrEmpty(am))
			{
				lastTSIndex = maskedTextBoxTime.Text.IndexOf(' ');

				new_AmPm = maskedTextBoxTime.Text.Substring(lastTSIndex + 1, maskedTextBoxTime.Text.Length - (lastTSIndex + 1));
			}
			else
			{
				lastTSIndex = maskedTextBoxTime.Text.Length;
				new_AmPm = null;
			}

			new_hh = maskedTextBoxTime.Text.Substring(0, firstTSIndex);
			new_mm = maskedTextBoxTime.Text.Substring(firstTSIndex + 1, (lastTSIndex - (firstTSIndex + 1)));

			// The boxes keep no leading zero because the step handlers compare their text with
			// plain numbers like "12", "59" and "0".
			if (new_hh.Length == 2 && new_hh[0] == '0')
			{
				this.maskedTextBoxHH.Text = new_hh.Substring(1, new_hh.Length - 1);
			}
			else
			{
				this.maskedTextBoxHH.Text = new_hh;
			}

			if (new_mm.Length == 2 && new_mm[0] == '0')
			{
				this.maskedTextBoxMM.Text = new_mm.Substring(1, new_mm.Length - 1);
			}
			else
			{
				this.maskedTextBoxMM.Text = new_mm;
			}

			this.maskedTextBoxAMPM.Text = new_AmPm;

			this.imageButtonPM.Text = pm;
			this.imageButtonAM.Text = am;
			if (!String.IsNullOrEmpty(pm) || !String.IsNullOrEmpty(am))
			{
				imageButtonPM.Visible = true;
				imageButtonAM.Visible = true;
				maskedTextBoxAMPM.Visible = true;
			}


		}

		/// <summary>
		/// Re-reading the display first makes the panel always start from the value currently
		/// shown.
		/// </summary>
		private void showTimePanel()
		{
			initTime();

			panelChangeTime.Visible = true;
			panelChangeTime.BringToFront();
		}

		/// <summary>
		/// The hour runs 1..12 when the designator box has text and 0..23 otherwise, wrapping from
		/// the top to the bottom, e.g. "12" becomes "1".
		/// </summary>
		private void imageButtonHpiu_Click(object sender, EventArgs e)
		{
			int Min = 0;
			int Max = 23;
			if (!String.IsNullOrEmpty(maskedTextBoxAMPM.Text))
			{
				Min = 1;
				Max = 12;
			}
			if (this.maskedTextBoxHH.Text == Convert.ToString(Max))
			{
				this.maskedTextBoxHH.Text = Convert.ToString(Min);
			}
			else
			{
				this.maskedTextBoxHH.Text = Convert.ToString(Convert.ToInt32(this.maskedTextBoxHH.Text) + 1);
			}
		}

		/// <summary>
		/// At the bottom it wraps to the top: "1" becomes "12" in 12-hour mode, "0" becomes "23"
		/// otherwise; the designator is left as it is.
		/// </summary>
		private void imageButtonHmeno_Click(object sender, EventArgs e)
		{
			int Min = 0;
			int Max = 23;
			if (!String.IsNullOrEmpty(maskedTextBoxAMPM.Text))
			{
				Min = 1;
				Max = 12;
			}
			if (this.maskedTextBoxHH.Text == Convert.ToString(Min))
			{
				this.maskedTextBoxHH.Text = Convert.ToString(Max);
			}
			else
			{
				this.maskedTextBoxHH.Text = Convert.ToString(Convert.ToInt32(this.maskedTextBoxHH.Text) - 1);
			}
		}

		/// <summary>
		/// Wraps 59 to 0 by string comparison, which relies on the box holding no leading zero.
		/// </summary>
		private void imageButtonMpiu_Click(object sender, EventArgs e)
		{
			if (this.maskedTextBoxMM.Text == "59")
			{
				this.maskedTextBoxMM.Text = "0";
			}
			else
			{
				this.maskedTextBoxMM.Text = Convert.ToString(Convert.ToInt32(this.maskedTextBoxMM.Text) + 1);
			}
		}

		private void imageButtonMmeno_Click(object sender, EventArgs e)
		{
			if (this.maskedTextBoxMM.Text == "0")
			{
				this.maskedTextBoxMM.Text = "59";
			}
			else
			{
				this.maskedTextBoxMM.Text = Convert.ToString(Convert.ToInt32(this.maskedTextBoxMM.Text) - 1);
			}
		}

		/// <summary>
		/// Sets only the designator box; the display changes when the panel closes.
		/// </summary>
		private void imageButtonPM_Click(object sender, EventArgs e)
		{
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

		#endregion Time Selection

		protected override void Dispose(bool disposing)
		{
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeForm));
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
			this.btnCancel = new AdvUIControls.AdvImageButton();
			this.btnOk = new AdvUIControls.AdvImageButton();
			this.maskedTextBoxTime = new AdvUIControls.AdvTouchTextBox();
			this.panelChangeTime.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imageButtonCloseTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageButtonDecMM)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageButtonIncMM)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageButtonDecHH)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageButtonIncHH)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageButtonAM)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageButtonPM)).BeginInit();
			this.touchPanelDate.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
			this.SuspendLayout();
			// 
			// panelChangeTime
			// 
			this.panelChangeTime.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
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
			this.panelChangeTime.GradientBackColor = new Renvaren.Controls.CommonControls.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, Renvaren.Controls.CommonControls.FillDirection.Vertical);
			this.panelChangeTime.HScrollBarProperties.Bounds = new System.Drawing.Rectangle(0, 0, 16, 16);
			this.panelChangeTime.HScrollBarProperties.LargeChange = 1;
			this.panelChangeTime.HScrollBarProperties.Maximum = 0;
			this.panelChangeTime.HScrollBarProperties.Minimum = 0;
			this.panelChangeTime.HScrollBarProperties.Value = 0;
			this.panelChangeTime.Location = new System.Drawing.Point(0, 0);
			this.panelChangeTime.Name = "panelChangeTime";
			this.panelChangeTime.Size = new System.Drawing.Size(640, 480);
			this.panelChangeTime.TouchScrollBounceMode = Renvaren.Controls.CommonControls.TouchScrollBounceMode.None;
			this.panelChangeTime.TouchScrollMode = Renvaren.Controls.CommonControls.TouchScrollMode.None;
			this.panelChangeTime.Visible = false;
			this.panelChangeTime.VScrollBarProperties.Bounds = new System.Drawing.Rectangle(0, 0, 16, 16);
			this.panelChangeTime.VScrollBarProperties.LargeChange = 1;
			this.panelChangeTime.VScrollBarProperties.Maximum = 0;
			this.panelChangeTime.VScrollBarProperties.Minimum = 0;
			this.panelChangeTime.VScrollBarProperties.Value = 0;
			// 
			// imageButtonCloseTime
			// 
			this.imageButtonCloseTime.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.imageButtonCloseTime.AutoColors = true;
			this.imageButtonCloseTime.BorderColor = System.Drawing.Color.Black;
			this.imageButtonCloseTime.BorderCornerSize = 10;
			this.imageButtonCloseTime.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.Double;
			this.imageButtonCloseTime.FocusedBorderColor = System.Drawing.Color.Transparent;
			this.imageButtonCloseTime.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
			this.imageButtonCloseTime.ForeColor = System.Drawing.Color.Black;
			this.imageButtonCloseTime.ImageAlignment = Renvaren.Controls.OutlookControls.Alignment.Left;
			this.imageButtonCloseTime.ImageDefault = ((System.Drawing.Image)(resources.GetObject("imageButtonCloseTime.ImageDefault")));
			this.imageButtonCloseTime.Location = new System.Drawing.Point(6, 393);
			this.imageButtonCloseTime.Name = "imageButtonCloseTime";
			this.imageButtonCloseTime.PressedBackColor = System.Drawing.Color.Transparent;
			this.imageButtonCloseTime.PressedBorderColor = System.Drawing.Color.Transparent;
			this.imageButtonCloseTime.PressedForeColor = System.Drawing.Color.Black;
			this.imageButtonCloseTime.Size = new System.Drawing.Size(628, 84);
			this.imageButtonCloseTime.TabIndex = 17;
			this.imageButtonCloseTime.Text = "Close";
			this.imageButtonCloseTime.TextAlignment = Renvaren.Controls.OutlookControls.Alignment.Center;
			this.imageButtonCloseTime.VistaButtonInflate = new System.Drawing.Size(-1, -1);
			this.imageButtonCloseTime.Click += new System.EventHandler(this.imageButtonCloseTime_Click);
			// 
			// imageButtonDecMM
			// 
			this.imageButtonDecMM.AutoColors = true;
			this.imageButtonDecMM.BackColor = System.Drawing.Color.WhiteSmoke;
			this.imageButtonDecMM.BorderColor = System.Drawing.Color.Transparent;
			this.imageButtonDecMM.BorderCornerSize = 12;
			this.imageButtonDecMM.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.Double;
			this.imageButtonDecMM.FocusedBorderColor = System.Drawing.Color.Transparent;
			this.imageButtonDecMM.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
			this.imageButtonDecMM.ForeColor = System.Drawing.Color.Black;
			this.imageButtonDecMM.Location = new System.Drawing.Point(330, 215);
			this.imageButtonDecMM.Name = "imageButtonDecMM";
			this.imageButtonDecMM.PressedBackColor = System.Drawing.Color.Transparent;
			this.imageButtonDecMM.PressedBorderColor = System.Drawing.Color.Transparent;
			this.imageButtonDecMM.PressedForeColor = System.Drawing.Color.Black;
			this.imageButtonDecMM.Size = new System.Drawing.Size(120, 80);
			this.imageButtonDecMM.TabIndex = 8;
			this.imageButtonDecMM.Text = "mm-";
			this.imageButtonDecMM.Click += new System.EventHandler(this.imageButtonMmeno_Click);
			// 
			// imageButtonIncMM
			// 
			this.imageButtonIncMM.AutoColors = true;
			this.imageButtonIncMM.BackColor = System.Drawing.Color.WhiteSmoke;
			this.imageButtonIncMM.BorderColor = System.Drawing.Color.Transparent;
			this.imageButtonIncMM.BorderCornerSize = 12;
			this.imageButtonIncMM.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.Double;
			this.imageButtonIncMM.FocusedBorderColor = System.Drawing.Color.Transparent;
			this.imageButtonIncMM.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
			this.imageButtonIncMM.ForeColor = System.Drawing.Color.Black;
			this.imageButtonIncMM.Location = new System.Drawing.Point(330, 3);
			this.imageButtonIncMM.Name = "imageButtonIncMM";
			this.imageButtonIncMM.PressedBackColor = System.Drawing.Color.Transparent;
			this.imageButtonIncMM.PressedBorderColor = System.Drawing.Color.Transparent;
			this.imageButtonIncMM.PressedForeColor = System.Drawing.Color.Black;
			this.imageButtonIncMM.Size = new System.Drawing.Size(120, 80);
			this.imageButtonIncMM.TabIndex = 7;
			this.imageButtonIncMM.Text = "mm+";
			this.imageButtonIncMM.Click += new System.EventHandler(this.imageButtonMpiu_Click);
			// 
			// imageButtonDecHH
			// 
			this.imageButtonDecHH.AutoColors = true;
			this.imageButtonDecHH.BackColor = System.Drawing.Color.WhiteSmoke;
			this.imageButtonDecHH.BorderColor = System.Drawing.Color.Transparent;
			this.imageButtonDecHH.BorderCornerSize = 12;
			this.imageButtonDecHH.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.Double;
			this.imageButtonDecHH.FocusedBorderColor = System.Drawing.Color.Transparent;
			this.imageButtonDecHH.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
			this.imageButtonDecHH.ForeColor = System.Drawing.Color.Black;
			this.imageButtonDecHH.Location = new System.Drawing.Point(185, 215);
			this.imageButtonDecHH.Name = "imageButtonDecHH";
			this.imageButtonDecHH.PressedBackColor = System.Drawing.Color.Transparent;
			this.imageButtonDecHH.PressedBorderColor = System.Drawing.Color.Transparent;
			this.imageButtonDecHH.PressedForeColor = System.Drawing.Color.Black;
			this.imageButtonDecHH.Size = new System.Drawing.Size(120, 80);
			this.imageButtonDecHH.TabIndex = 6;
			this.imageButtonDecHH.Text = "hh-";
			this.imageButtonDecHH.Click += new System.EventHandler(this.imageButtonHmeno_Click);
			// 
			// imageButtonIncHH
			// 
			this.imageButtonIncHH.AutoColors = true;
			this.imageButtonIncHH.BackColor = System.Drawing.Color.WhiteSmoke;
			this.imageButtonIncHH.BorderColor = System.Drawing.Color.Transparent;
			this.imageButtonIncHH.BorderCornerSize = 12;
			this.imageButtonIncHH.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.Double;
			this.imageButtonIncHH.FocusedBorderColor = System.Drawing.Color.Transparent;
			this.imageButtonIncHH.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
			this.imageButtonIncHH.ForeColor = System.Drawing.Color.Black;
			this.imageButtonIncHH.Location = new System.Drawing.Point(185, 3);
			this.imageButtonIncHH.Name = "imageButtonIncHH";
			this.imageButtonIncHH.PressedBackColor = System.Drawing.Color.Transparent;
			this.imageButtonIncHH.PressedBorderColor = System.Drawing.Color.Transparent;
			this.imageButtonIncHH.PressedForeColor = System.Drawing.Color.Black;
			this.imageButtonIncHH.Size = new System.Drawing.Size(120, 80);
			this.imageButtonIncHH.TabIndex = 5;
			this.imageButtonIncHH.Text = "hh+";
			this.imageButtonIncHH.Click += new System.EventHandler(this.imageButtonHpiu_Click);
			// 
			// maskedTextBoxAMPM
			// 
			this.maskedTextBoxAMPM.AutoColors = true;
			this.maskedTextBoxAMPM.BorderColor = System.Drawing.Color.Transparent;
			this.maskedTextBoxAMPM.BorderCornerSize = 12;
			this.maskedTextBoxAMPM.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.Double;
			this.maskedTextBoxAMPM.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
			this.maskedTextBoxAMPM.ForeColor = System.Drawing.Color.Black;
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
			this.imageButtonAM.BackColor = System.Drawing.Color.WhiteSmoke;
			this.imageButtonAM.BorderColor = System.Drawing.Color.Transparent;
			this.imageButtonAM.BorderCornerSize = 12;
			this.imageButtonAM.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.Double;
			this.imageButtonAM.FocusedBorderColor = System.Drawing.Color.Transparent;
			this.imageButtonAM.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
			this.imageButtonAM.ForeColor = System.Drawing.Color.Black;
			this.imageButtonAM.Location = new System.Drawing.Point(479, 215);
			this.imageButtonAM.Name = "imageButtonAM";
			this.imageButtonAM.PressedBackColor = System.Drawing.Color.Transparent;
			this.imageButtonAM.PressedBorderColor = System.Drawing.Color.Transparent;
			this.imageButtonAM.PressedForeColor = System.Drawing.Color.Black;
			this.imageButtonAM.Size = new System.Drawing.Size(120, 80);
			this.imageButtonAM.TabIndex = 3;
			this.imageButtonAM.Visible = false;
			this.imageButtonAM.Click += new System.EventHandler(this.imageButtonAM_Click);
			// 
			// imageButtonPM
			// 
			this.imageButtonPM.AutoColors = true;
			this.imageButtonPM.BackColor = System.Drawing.Color.WhiteSmoke;
			this.imageButtonPM.BorderColor = System.Drawing.Color.Transparent;
			this.imageButtonPM.BorderCornerSize = 12;
			this.imageButtonPM.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.Double;
			this.imageButtonPM.FocusedBorderColor = System.Drawing.Color.Transparent;
			this.imageButtonPM.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
			this.imageButtonPM.ForeColor = System.Drawing.Color.Black;
			this.imageButtonPM.Location = new System.Drawing.Point(479, 3);
			this.imageButtonPM.Name = "imageButtonPM";
			this.imageButtonPM.PressedBackColor = System.Drawing.Color.Transparent;
			this.imageButtonPM.PressedBorderColor = System.Drawing.Color.Transparent;
			this.imageButtonPM.PressedForeColor = System.Drawing.Color.Black;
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
			this.maskedTextBoxMM.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.Double;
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
			this.maskedTextBoxHH.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.Double;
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
			this.touchPanelDate.Controls.Add(this.btnCancel);
			this.touchPanelDate.Controls.Add(this.btnOk);
			this.touchPanelDate.Controls.Add(this.maskedTextBoxTime);
			this.touchPanelDate.Dock = System.Windows.Forms.DockStyle.Fill;
			this.touchPanelDate.GradientBackColor = new Renvaren.Controls.CommonControls.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, Renvaren.Controls.CommonControls.FillDirection.Vertical);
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
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnCancel.AutoColors = true;
			this.btnCancel.BorderColor = System.Drawing.Color.Black;
			this.btnCancel.BorderCornerSize = 10;
			this.btnCancel.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.Double;
			this.btnCancel.FocusedBorderColor = System.Drawing.Color.Transparent;
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
			this.btnCancel.ImageAlignment = Renvaren.Controls.OutlookControls.Alignment.Left;
			this.btnCancel.ImageDefault = ((System.Drawing.Image)(resources.GetObject("btnCancel.ImageDefault")));
			this.btnCancel.Location = new System.Drawing.Point(72, 195);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.PressedBackColor = System.Drawing.Color.Transparent;
			this.btnCancel.PressedBorderColor = System.Drawing.Color.Transparent;
			this.btnCancel.PressedForeColor = System.Drawing.Color.Black;
			this.btnCancel.Size = new System.Drawing.Size(155, 80);
			this.btnCancel.TabIndex = 16;
			this.btnCancel.Text = "Close";
			this.btnCancel.TextAlignment = Renvaren.Controls.OutlookControls.Alignment.Center;
			this.btnCancel.VistaButtonInflate = new System.Drawing.Size(-1, -1);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOk
			// 
			this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnOk.AutoColors = true;
			this.btnOk.BorderColor = System.Drawing.Color.Black;
			this.btnOk.BorderCornerSize = 10;
			this.btnOk.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.Double;
			this.btnOk.FocusedBorderColor = System.Drawing.Color.Transparent;
			this.btnOk.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
			this.btnOk.ImageAlignment = Renvaren.Controls.OutlookControls.Alignment.Left;
			this.btnOk.ImageDefault = ((System.Drawing.Image)(resources.GetObject("btnOk.ImageDefault")));
			this.btnOk.Location = new System.Drawing.Point(404, 195);
			this.btnOk.Name = "btnOk";
			this.btnOk.PressedBackColor = System.Drawing.Color.Transparent;
			this.btnOk.PressedBorderColor = System.Drawing.Color.Transparent;
			this.btnOk.PressedForeColor = System.Drawing.Color.Black;
			this.btnOk.Size = new System.Drawing.Size(155, 80);
			this.btnOk.TabIndex = 15;
			this.btnOk.Text = "Save and exit";
			this.btnOk.TextAlignment = Renvaren.Controls.OutlookControls.Alignment.Center;
			this.btnOk.VistaButtonInflate = new System.Drawing.Size(-1, -1);
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// maskedTextBoxTime
			// 
			this.maskedTextBoxTime.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.maskedTextBoxTime.AutoColors = true;
			this.maskedTextBoxTime.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.Double;
			this.maskedTextBoxTime.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
			this.maskedTextBoxTime.Location = new System.Drawing.Point(161, 33);
			this.maskedTextBoxTime.Name = "maskedTextBoxTime";
			this.maskedTextBoxTime.ReadOnly = true;
			this.maskedTextBoxTime.Size = new System.Drawing.Size(312, 80);
			this.maskedTextBoxTime.TabIndex = 14;
			this.maskedTextBoxTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.maskedTextBoxTime.Click += new System.EventHandler(this.maskedTextBoxTime_Click);
			// 
			// TimeForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Desktop;
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.ControlBox = false;
			this.Controls.Add(this.touchPanelDate);
			this.Controls.Add(this.panelChangeTime);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "TimeForm";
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
			((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// panelChangeTime has the same location and size as touchPanelDate and is brought to the
		/// front when shown, covering it.
		/// </summary>
		private Renvaren.Controls.CommonControls.TouchPanel panelChangeTime;
		private AdvUIControls.AdvTouchTextBox maskedTextBoxHH;
		private AdvUIControls.AdvTouchTextBox maskedTextBoxMM;
		private AdvUIControls.AdvImageButton imageButtonAM;
		private AdvUIControls.AdvImageButton imageButtonPM;
		private AdvUIControls.AdvImageButton imageButtonIncHH;
		private AdvUIControls.AdvTouchTextBox maskedTextBoxAMPM;
		private AdvUIControls.AdvImageButton imageButtonDecMM;
		private AdvUIControls.AdvImageButton imageButtonIncMM;
		private AdvUIControls.AdvImageButton imageButtonDecHH;
		private Renvaren.Controls.CommonControls.TouchPanel touchPanelDate;
		private AdvUIControls.AdvImageButton btnCancel;
		private AdvUIControls.AdvImageButton btnOk;
		private AdvUIControls.AdvTouchTextBox maskedTextBoxTime;
		private AdvUIControls.AdvImageButton imageButtonCloseTime;
	}
}
