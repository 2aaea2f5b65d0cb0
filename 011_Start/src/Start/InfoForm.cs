/*
 * Shows a borderless dialog of version information. The constructor pulls firmware codes and
 * system details through ProcessManager out parameters and formats them into value labels under
 * localized captions. It adds the running assembly's name and version, then centers the form in
 * the primary screen's working area. Because the border is removed, a Paint handler draws a
 * one-pixel black frame, and the OK button closes the form.
 */
using Release_Manager;
using Start.GUI.Utilities;
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace Start
{
    /// <summary>
    /// Summary description for InfoForm.
    /// </summary>
    public class InfoForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label pBSPcode;
        private System.Windows.Forms.Label pSWcode;
        private System.Windows.Forms.Label pPATCHcode;
        private System.Windows.Forms.Label txtBSPcode;
        private System.Windows.Forms.Label txtSWcode;
        private System.Windows.Forms.Label txtPATCHcode;
        private System.Windows.Forms.Label txtSTARTcode;
        private System.Windows.Forms.Label pSTARTcode;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button button1;


        /// <summary>
        /// Shows firmware, system and program version information, centered on screen
        /// </summary>
        public InfoForm()
        {
            InitializeComponent();


            String sblocCode, sblocSubsetCode;

            //Reload firmare info
            ProcessManager.loadFirmwareInfo(out sblocCode, out sblocSubsetCode);

            //Reload system info
            String bspCode, bspDate, target, swSetting;
            // Everything is fetched before any label is written, since the value labels each
            // combine several of these outputs.
            ProcessManager.loadSystemInfo(out bspCode, out bspDate, out target, out swSetting);

            //START code
            AssemblyName assemblyName = Assembly.GetExecutingAssembly().GetName();

            // A null or empty setting is shown as --- rather than as a blank label.
            if (String.IsNullOrEmpty(swSetting)) { swSetting = "---"; }

            pBSPcode.Text = StartResourceManager.Instance.GetString("BSPcode");
            pSWcode.Text = StartResourceManager.Instance.GetString("SWcode");
            pPATCHcode.Text = StartResourceManager.Instance.GetString("PATCHcode");
            pSTARTcode.Text = assemblyName.Name;

            // Joins code, date and target as, e.g., A D (T) for bspCode A, bspDate D and target T.
            txtBSPcode.Text = String.Format("{0} {1} ({2})", bspCode, bspDate, target);
            txtSWcode.Text = String.Format("{0} ({1})", sblocCode, sblocSubsetCode);
            txtPATCHcode.Text = swSetting;
            // Version.ToString with no argument gives all four parts, e.g. 1.2.3.4.
            txtSTARTcode.Text = assemblyName.Version.ToString();

            Rectangle r = Screen.PrimaryScreen.WorkingArea;
            // Centers within the working area, which leaves out taskbar space; e.g. an 800x480
            // area and a 400x350 form give (200, 65).
            this.Location = new Point((r.Width - this.Width) / 2, (r.Height - this.Height) / 2);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }


        private void InfoForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Width-1 and Height-1 keep the right and bottom edges of the frame inside the form;
            // with FormBorderStyle None, this frame is the only visible edge.
            Rectangle rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            e.Graphics.DrawRectangle(new Pen(Color.Black), rect);
        }

        #region Designers Auto Code
        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            pBSPcode = new System.Windows.Forms.Label();
            pSWcode = new System.Windows.Forms.Label();
            pPATCHcode = new System.Windows.Forms.Label();
            txtBSPcode = new System.Windows.Forms.Label();
            txtSWcode = new System.Windows.Forms.Label();
            txtPATCHcode = new System.Windows.Forms.Label();
            button1 = new System.Windows.Forms.Button();
            txtSTARTcode = new System.Windows.Forms.Label();
            pSTARTcode = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // pBSPcode
            // 
            pBSPcode.BackColor = System.Drawing.SystemColors.Window;
            pBSPcode.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            pBSPcode.ForeColor = System.Drawing.SystemColors.WindowText;
            pBSPcode.Location = new System.Drawing.Point(5, 15);
            pBSPcode.Name = "pBSPcode";
            pBSPcode.Size = new System.Drawing.Size(390, 25);
            pBSPcode.Text = "BSPcode";
            pBSPcode.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pSWcode
            // 
            pSWcode.BackColor = System.Drawing.SystemColors.Window;
            pSWcode.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            pSWcode.ForeColor = System.Drawing.SystemColors.WindowText;
            pSWcode.Location = new System.Drawing.Point(5, 85);
            pSWcode.Name = "pSWcode";
            pSWcode.Size = new System.Drawing.Size(390, 25);
            pSWcode.Text = "SWcode";
            pSWcode.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pPATCHcode
            // 
            pPATCHcode.BackColor = System.Drawing.SystemColors.Window;
            pPATCHcode.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            pPATCHcode.ForeColor = System.Drawing.SystemColors.WindowText;
            pPATCHcode.Location = new System.Drawing.Point(5, 155);
            pPATCHcode.Name = "pPATCHcode";
            pPATCHcode.Size = new System.Drawing.Size(390, 25);
            pPATCHcode.Text = "PATCHcode";
            pPATCHcode.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // txtBSPcode
            // 
            txtBSPcode.BackColor = System.Drawing.SystemColors.Window;
            txtBSPcode.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            txtBSPcode.ForeColor = System.Drawing.SystemColors.WindowText;
            txtBSPcode.Location = new System.Drawing.Point(5, 40);
            txtBSPcode.Name = "txtBSPcode";
            txtBSPcode.Size = new System.Drawing.Size(390, 30);
            txtBSPcode.Text = "BSPcode";
            txtBSPcode.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // txtSWcode
            // 
            txtSWcode.BackColor = System.Drawing.SystemColors.Window;
            txtSWcode.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            txtSWcode.ForeColor = System.Drawing.SystemColors.WindowText;
            txtSWcode.Location = new System.Drawing.Point(5, 110);
            txtSWcode.Name = "txtSWcode";
            txtSWcode.Size = new System.Drawing.Size(390, 30);
            txtSWcode.Text = "SWcode";
            txtSWcode.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // txtPATCHcode
            // 
            txtPATCHcode.BackColor = System.Drawing.SystemColors.Window;
            txtPATCHcode.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            txtPATCHcode.ForeColor = System.Drawing.SystemColors.WindowText;
            txtPATCHcode.Location = new System.Drawing.Point(5, 180);
            txtPATCHcode.Name = "txtPATCHcode";
            txtPATCHcode.Size = new System.Drawing.Size(390, 30);
            txtPATCHcode.Text = "PATCHcode";
            txtPATCHcode.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // button1
            // 
            button1.Dock = System.Windows.Forms.DockStyle.Bottom;
            button1.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            button1.Location = new System.Drawing.Point(0, 305);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(400, 45);
            button1.TabIndex = 12;
            button1.Text = "OK";
            button1.Click += new System.EventHandler(button1_Click);
            // 
            // txtSTARTcode
            // 
            txtSTARTcode.BackColor = System.Drawing.SystemColors.Window;
            txtSTARTcode.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            txtSTARTcode.ForeColor = System.Drawing.SystemColors.WindowText;
            txtSTARTcode.Location = new System.Drawing.Point(7, 250);
            txtSTARTcode.Name = "txtSTARTcode";
            txtSTARTcode.Size = new System.Drawing.Size(390, 30);
            txtSTARTcode.Text = "STARTcode";
            txtSTARTcode.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pSTARTcode
            // 
            pSTARTcode.BackColor = System.Drawing.SystemColors.Window;
            pSTARTcode.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            pSTARTcode.ForeColor = System.Drawing.SystemColors.WindowText;
            pSTARTcode.Location = new System.Drawing.Point(7, 225);
            pSTARTcode.Name = "pSTARTcode";
            pSTARTcode.Size = new System.Drawing.Size(390, 25);
            pSTARTcode.Text = "STARTcode";
            pSTARTcode.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // InfoForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            AutoScroll = true;
            BackColor = System.Drawing.SystemColors.Window;
            ClientSize = new System.Drawing.Size(400, 350);
            ControlBox = false;
            Controls.Add(txtSTARTcode);
            Controls.Add(pSTARTcode);
            Controls.Add(button1);
            Controls.Add(txtPATCHcode);
            Controls.Add(pPATCHcode);
            Controls.Add(txtSWcode);
            Controls.Add(pSWcode);
            Controls.Add(txtBSPcode);
            Controls.Add(pBSPcode);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "InfoForm";
            Paint += new System.Windows.Forms.PaintEventHandler(InfoForm_Paint);
            ResumeLayout(false);
        }
        #endregion
        #endregion

     }
}
