/*
 * Shows, for each slot, the type that OptManager returns from GetExpType and a status image
 * comparing it with GetRegType, then writes the resulting SlotStatus back to OptManager. The
 * constructor fills slots 1 and 2, and slot 3 unless the device is a DD1010; in that case slot 3's
 * panel is hidden and its status is never set. All label texts come from StartResourceManager, so
 * the keys used here must exist there.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Start.GUI {
	public class OptPanel : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label pLblJesp1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label pLblJesp2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label pLblText;
		/// <summary>
		/// Image 1 marks an OK slot and image 0 marks every other status; these indices follow the
		/// Add order in InitializeComponent.
		/// </summary>
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.PictureBox status1;
		private System.Windows.Forms.PictureBox status2;
		private System.Windows.Forms.PictureBox status3;
		private System.Windows.Forms.Label pLblJesp3;
		
		/// <summary>
		/// Shared by all three panels, this draws a one-pixel WhiteSmoke outline around the area
		/// being repainted, shrinking width and height by 1 so the right and bottom edges fall
		/// inside it.
		/// </summary>
		void panel_Paint(object sender, PaintEventArgs e)
		{
			e.Graphics.DrawRectangle(new Pen(Color.WhiteSmoke), e.ClipRectangle.Left, e.ClipRectangle.Top, e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);
		}

		public OptPanel()
		{
			// InitializeComponent must run first, since showOption writes to the labels and reads
			// imageList1.
			InitializeComponent();
			pLblText.Text = StartResourceManager.Instance.GetString("Tool");
			showOption(1, pLblJesp1, status1);
			showOption(2, pLblJesp2, status2);
			if (DeviceTypeManager.Device == DeviceTypeManager.DeviceType.DD1010) {
				panel3.Visible = false;
			}
			else {
				showOption(3, pLblJesp3, status3);
			}
		}

		private void showOption(int pos, Label labelesp, PictureBox statusFlag)
		{
			OptType exp = OptManager.Instance.GetExpType(pos);
			OptType reg = OptManager.Instance.GetRegType(pos);
			switch (exp) {
				case OptType.INVALID_EXP:
					labelesp.Text = StartResourceManager.Instance.GetString("Opt_notAvailable");
					break;
				case OptType.ESPANSIONE_6OUPUT_4INPUT:
					labelesp.Text = StartResourceManager.Instance.GetString("Opt_4In6Out");
					break;
				case OptType.ESPANSIONE_SERIALE:
					labelesp.Text = StartResourceManager.Instance.GetString("Opt_serial");
					break;
				case OptType.ESPANSIONE_HMS:
					labelesp.Text= StartResourceManager.Instance.GetString("Opt_HMS");
					break;
				case OptType.ESPANSIONE_DAC_ADC_IMPCOUNT:
					labelesp.Text = StartResourceManager.Instance.GetString("Opt_IMPCOUNT");
					break;
				case OptType.ESPANSIONE_AUDIO:
					// An audio type is accepted only at position 2; elsewhere the label turns red,
					// though the status set below still depends only on the type comparison.
					if (pos == 2) {
						labelesp.Text = StartResourceManager.Instance.GetString("Opt_sound");
					}
					else {
						labelesp.Text = StartResourceManager.Instance.GetString("Opt_wrongSound");
						labelesp.ForeColor = System.Drawing.Color.Red;
					}
					break;
				case OptType.ESPANSIONE_12OUPUT_8INPUT:
					labelesp.Text = StartResourceManager.Instance.GetString("Opt_8In12Out");
					break;
				default:
					labelesp.Text = StartResourceManager.Instance.GetString("Opt_unrecognized");
					break;
			}
			// Both types INVALID_EXP gives OK; only the registered type set gives REMOVE; only the
			// detected type set gives INSTALL; equal types give OK; different types give REFRESH,
			// for example ESPANSIONE_SERIALE detected with ESPANSIONE_HMS registered.
			if (exp == OptType.INVALID_EXP) {
				if (reg == OptType.INVALID_EXP) {
					OptManager.Instance.SetStatus(pos, SlotStatus.OK);
					statusFlag.Image = imageList1.Images[1];
				}
				else {
					OptManager.Instance.SetStatus(pos, SlotStatus.REMOVE);
					statusFlag.Image = imageList1.Images[0];
				}
			}
			else {
				if (reg == OptType.INVALID_EXP) {
					OptManager.Instance.SetStatus(pos, SlotStatus.INSTALL);
					statusFlag.Image = imageList1.Images[0];
				}
				else if (reg == exp) {
					OptManager.Instance.SetStatus(pos, SlotStatus.OK);
					statusFlag.Image = imageList1.Images[1];
				}
				else {
					OptManager.Instance.SetStatus(pos, SlotStatus.REFRESH);
					statusFlag.Image = imageList1.Images[0];
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptPanel));
			this.pLblJesp1 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.status1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.status2 = new System.Windows.Forms.PictureBox();
			this.label2 = new System.Windows.Forms.Label();
			this.pLblJesp2 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.status3 = new System.Windows.Forms.PictureBox();
			this.label4 = new System.Windows.Forms.Label();
			this.pLblText = new System.Windows.Forms.Label();
			this.imageList1 = new System.Windows.Forms.ImageList();
			this.pLblJesp3 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// pLblJesp1
			// 
			this.pLblJesp1.BackColor = System.Drawing.SystemColors.Window;
			this.pLblJesp1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.pLblJesp1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.pLblJesp1.Location = new System.Drawing.Point(128, 19);
			this.pLblJesp1.Name = "pLblJesp1";
			this.pLblJesp1.Size = new System.Drawing.Size(380, 22);
			this.pLblJesp1.Text = "label1";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.Window;
			this.panel1.Controls.Add(this.status1);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.pLblJesp1);
			this.panel1.Location = new System.Drawing.Point(20, 80);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(600, 60);
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Paint);
			// 
			// status1
			// 
			this.status1.Location = new System.Drawing.Point(545, 5);
			this.status1.Name = "status1";
			this.status1.Size = new System.Drawing.Size(50, 50);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.SystemColors.Window;
			this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.label1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.label1.Location = new System.Drawing.Point(19, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(103, 22);
			this.label1.Text = "Jesp1";
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.SystemColors.Window;
			this.panel2.Controls.Add(this.status2);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.pLblJesp2);
			this.panel2.Location = new System.Drawing.Point(20, 159);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(600, 60);
			this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Paint);
			// 
			// status2
			// 
			this.status2.Location = new System.Drawing.Point(545, 5);
			this.status2.Name = "status2";
			this.status2.Size = new System.Drawing.Size(50, 50);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.SystemColors.Window;
			this.label2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.label2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.label2.Location = new System.Drawing.Point(19, 20);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(103, 22);
			this.label2.Text = "Jesp2";
			// 
			// pLblJesp2
			// 
			this.pLblJesp2.BackColor = System.Drawing.SystemColors.Window;
			this.pLblJesp2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.pLblJesp2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.pLblJesp2.Location = new System.Drawing.Point(128, 20);
			this.pLblJesp2.Name = "pLblJesp2";
			this.pLblJesp2.Size = new System.Drawing.Size(380, 22);
			this.pLblJesp2.Text = "label1";
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.SystemColors.Window;
			this.panel3.Controls.Add(this.status3);
			this.panel3.Controls.Add(this.label4);
			this.panel3.Controls.Add(this.pLblJesp3);
			this.panel3.Location = new System.Drawing.Point(20, 237);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(600, 60);
			this.panel3.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Paint);
			// 
			// status3
			// 
			this.status3.Location = new System.Drawing.Point(545, 5);
			this.status3.Name = "status3";
			this.status3.Size = new System.Drawing.Size(50, 50);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.SystemColors.Window;
			this.label4.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.label4.ForeColor = System.Drawing.SystemColors.WindowText;
			this.label4.Location = new System.Drawing.Point(19, 20);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(103, 22);
			this.label4.Text = "Jesp3";
			// 
			// pLblText
			// 
			this.pLblText.BackColor = System.Drawing.SystemColors.Highlight;
			this.pLblText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.pLblText.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.pLblText.Location = new System.Drawing.Point(0, 20);
			this.pLblText.Name = "pLblText";
			this.pLblText.Size = new System.Drawing.Size(400, 30);
			this.pLblText.Text = "label1";
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(50, 50);
			this.imageList1.Images.Clear();
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
			// 
			// pLblJesp3
			// 
			this.pLblJesp3.BackColor = System.Drawing.SystemColors.Window;
			this.pLblJesp3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.pLblJesp3.ForeColor = System.Drawing.SystemColors.WindowText;
			this.pLblJesp3.Location = new System.Drawing.Point(128, 20);
			this.pLblJesp3.Name = "pLblJesp3";
			this.pLblJesp3.Size = new System.Drawing.Size(380, 22);
			this.pLblJesp3.Text = "label1";
			// 
			// OptPanel
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.pLblText);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.ForeColor = System.Drawing.SystemColors.WindowText;
			this.Name = "OptPanel";
			this.Size = new System.Drawing.Size(640, 358);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
