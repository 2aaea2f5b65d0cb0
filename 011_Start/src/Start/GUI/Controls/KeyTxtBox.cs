/*
 * Displays a 24-character key as four 6-character groups in side-by-side labels, ordered F1, F2,
 * F3, F4 from the left by their x positions 0, 83, 166 and 249.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Start.GUI.Controls
{
	public class KeyTxtBox : System.Windows.Forms.UserControl
	{
		private string pText;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label F1;
		private System.Windows.Forms.Label F3;
		private System.Windows.Forms.Label F4;
		private System.Windows.Forms.Label F2;
		
		public KeyTxtBox()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		
	    /// <summary>
	    /// The setter stores the whole string but shows only characters 0 to 23; a value shorter
	    /// than 24 characters makes Substring throw after pText is already stored, and null throws.
	    /// For example, "AAAAAABBBBBBCCCCCCDDDDDD" puts "CCCCCC" in F3.
	    /// </summary>
	    public override string Text
	    {
	      	get
	      	{
	      		return pText;
	      	}
	      	
	      	set
	      	{
	      		pText = value;
		      	F1.Text = pText.Substring(0, 6);
		      	F2.Text = pText.Substring(6, 6);
		      	F3.Text = pText.Substring(12, 6);
		      	F4.Text = pText.Substring(18, 6);
	      	}
	    }
		
		/// <summary>
		/// Disposes resources used by the control.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.F1 = new System.Windows.Forms.Label();
			this.F3 = new System.Windows.Forms.Label();
			this.F4 = new System.Windows.Forms.Label();
			this.F2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// F1
			// 
			this.F1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.F1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.F1.ForeColor = System.Drawing.Color.Black;
			this.F1.Location = new System.Drawing.Point(0, 0);
			this.F1.Name = "F1";
			this.F1.Size = new System.Drawing.Size(80, 26);
			this.F1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// F3
			// 
			this.F3.BackColor = System.Drawing.Color.WhiteSmoke;
			this.F3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.F3.ForeColor = System.Drawing.Color.Black;
			this.F3.Location = new System.Drawing.Point(166, 0);
			this.F3.Name = "F3";
			this.F3.Size = new System.Drawing.Size(80, 26);
			this.F3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// F4
			// 
			this.F4.BackColor = System.Drawing.Color.WhiteSmoke;
			this.F4.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.F4.ForeColor = System.Drawing.Color.Black;
			this.F4.Location = new System.Drawing.Point(249, 0);
			this.F4.Name = "F4";
			this.F4.Size = new System.Drawing.Size(80, 26);
			this.F4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// F2
			// 
			this.F2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.F2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.F2.ForeColor = System.Drawing.Color.Black;
			this.F2.Location = new System.Drawing.Point(83, 0);
			this.F2.Name = "F2";
			this.F2.Size = new System.Drawing.Size(80, 26);
			this.F2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// KeyTxtBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(64, 108, 143);
			this.Controls.Add(this.F2);
			this.Controls.Add(this.F4);
			this.Controls.Add(this.F3);
			this.Controls.Add(this.F1);
			this.Name = "KeyTxtBox";
			this.Size = new System.Drawing.Size(329, 26);
			this.ResumeLayout(false);
		}
	}
}
