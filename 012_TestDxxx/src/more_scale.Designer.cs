namespace TestDxxx
{
    partial class more_scale
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonExit = new System.Windows.Forms.Button();
            this.dip_switch = new System.Windows.Forms.TextBox();
            this.scale_no = new System.Windows.Forms.TextBox();
            this.buttonDigitalCells = new System.Windows.Forms.Button();
            this.buttonChangeScaleNum = new System.Windows.Forms.Button();
            this.button_test = new System.Windows.Forms.Button();
            this.init_response = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.upg_button = new System.Windows.Forms.Button();
            this.ver_rel = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.serialnumber = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.init_button = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.Silver;
            this.tabPage2.Location = new System.Drawing.Point(4, 44);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(626, 426);
            this.tabPage2.Text = " SCALE  2 ";
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.Silver;
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Location = new System.Drawing.Point(4, 44);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(632, 432);
            this.tabPage1.Text = " SCALE  1  ";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.buttonExit);
            this.panel1.Controls.Add(this.dip_switch);
            this.panel1.Controls.Add(this.scale_no);
            this.panel1.Controls.Add(this.buttonDigitalCells);
            this.panel1.Controls.Add(this.buttonChangeScaleNum);
            this.panel1.Controls.Add(this.button_test);
            this.panel1.Controls.Add(this.init_response);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.upg_button);
            this.panel1.Controls.Add(this.ver_rel);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.serialnumber);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.init_button);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(632, 432);
            // 
            // buttonExit
            // 
            this.buttonExit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExit.BackColor = System.Drawing.Color.SteelBlue;
            this.buttonExit.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.buttonExit.ForeColor = System.Drawing.Color.White;
            this.buttonExit.Location = new System.Drawing.Point(533, 3);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(96, 426);
            this.buttonExit.TabIndex = 226;
            this.buttonExit.Text = "EXIT";
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // dip_switch
            // 
            this.dip_switch.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dip_switch.Enabled = false;
            this.dip_switch.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.dip_switch.ForeColor = System.Drawing.Color.Black;
            this.dip_switch.Location = new System.Drawing.Point(335, 26);
            this.dip_switch.Name = "dip_switch";
            this.dip_switch.Size = new System.Drawing.Size(68, 26);
            this.dip_switch.TabIndex = 30;
            this.dip_switch.Text = "--";
            // 
            // scale_no
            // 
            this.scale_no.BackColor = System.Drawing.Color.WhiteSmoke;
            this.scale_no.Enabled = false;
            this.scale_no.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.scale_no.ForeColor = System.Drawing.Color.Black;
            this.scale_no.Location = new System.Drawing.Point(179, 25);
            this.scale_no.Name = "scale_no";
            this.scale_no.Size = new System.Drawing.Size(38, 26);
            this.scale_no.TabIndex = 21;
            // 
            // buttonDigitalCells
            // 
            this.buttonDigitalCells.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonDigitalCells.BackColor = System.Drawing.Color.SteelBlue;
            this.buttonDigitalCells.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.buttonDigitalCells.ForeColor = System.Drawing.Color.White;
            this.buttonDigitalCells.Location = new System.Drawing.Point(27, 372);
            this.buttonDigitalCells.Name = "buttonDigitalCells";
            this.buttonDigitalCells.Size = new System.Drawing.Size(180, 48);
            this.buttonDigitalCells.TabIndex = 41;
            this.buttonDigitalCells.Text = "DIGITAL CELLS";
            this.buttonDigitalCells.Click += new System.EventHandler(this.buttonDigitalCells_Click);
            // 
            // buttonChangeScaleNum
            // 
            this.buttonChangeScaleNum.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonChangeScaleNum.BackColor = System.Drawing.Color.SteelBlue;
            this.buttonChangeScaleNum.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.buttonChangeScaleNum.ForeColor = System.Drawing.Color.White;
            this.buttonChangeScaleNum.Location = new System.Drawing.Point(27, 156);
            this.buttonChangeScaleNum.Name = "buttonChangeScaleNum";
            this.buttonChangeScaleNum.Size = new System.Drawing.Size(180, 48);
            this.buttonChangeScaleNum.TabIndex = 40;
            this.buttonChangeScaleNum.Text = "CHANGE SCALE N.";
            this.buttonChangeScaleNum.Click += new System.EventHandler(this.buttonChangeScaleNum_Click);
            // 
            // button_test
            // 
            this.button_test.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.button_test.BackColor = System.Drawing.Color.SteelBlue;
            this.button_test.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.button_test.ForeColor = System.Drawing.Color.White;
            this.button_test.Location = new System.Drawing.Point(27, 318);
            this.button_test.Name = "button_test";
            this.button_test.Size = new System.Drawing.Size(180, 48);
            this.button_test.TabIndex = 34;
            this.button_test.Text = "TEST";
            this.button_test.Click += new System.EventHandler(this.button_test_Click);
            // 
            // init_response
            // 
            this.init_response.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.init_response.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.init_response.ForeColor = System.Drawing.Color.Black;
            this.init_response.Location = new System.Drawing.Point(217, 264);
            this.init_response.Name = "init_response";
            this.init_response.Size = new System.Drawing.Size(127, 48);
            this.init_response.Visible = false;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label4.Location = new System.Drawing.Point(242, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(102, 23);
            this.label4.Text = "dip-switch";
            // 
            // upg_button
            // 
            this.upg_button.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.upg_button.BackColor = System.Drawing.Color.SteelBlue;
            this.upg_button.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.upg_button.ForeColor = System.Drawing.Color.White;
            this.upg_button.Location = new System.Drawing.Point(26, 210);
            this.upg_button.Name = "upg_button";
            this.upg_button.Size = new System.Drawing.Size(180, 48);
            this.upg_button.TabIndex = 29;
            this.upg_button.Text = "UPG FIRMWARE";
            this.upg_button.Click += new System.EventHandler(this.upg_button_Click);
            // 
            // ver_rel
            // 
            this.ver_rel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ver_rel.Enabled = false;
            this.ver_rel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.ver_rel.ForeColor = System.Drawing.Color.Black;
            this.ver_rel.Location = new System.Drawing.Point(117, 60);
            this.ver_rel.Name = "ver_rel";
            this.ver_rel.Size = new System.Drawing.Size(161, 26);
            this.ver_rel.TabIndex = 25;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label3.Location = new System.Drawing.Point(26, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(157, 20);
            this.label3.Text = "SCALE N. (JBILA) ";
            // 
            // serialnumber
            // 
            this.serialnumber.BackColor = System.Drawing.Color.WhiteSmoke;
            this.serialnumber.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.serialnumber.ForeColor = System.Drawing.Color.Black;
            this.serialnumber.Location = new System.Drawing.Point(242, 98);
            this.serialnumber.MaxLength = 40;
            this.serialnumber.Name = "serialnumber";
            this.serialnumber.Size = new System.Drawing.Size(161, 26);
            this.serialnumber.TabIndex = 15;
            this.serialnumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.serialnumber_KeyDown_1);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label1.Location = new System.Drawing.Point(27, 63);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(179, 23);
            this.label1.Text = "RELEASE";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label2.Location = new System.Drawing.Point(27, 101);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(225, 23);
            this.label2.Text = "SN SCALE  (Pyywwnnnnc)";
            // 
            // init_button
            // 
            this.init_button.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.init_button.BackColor = System.Drawing.Color.SteelBlue;
            this.init_button.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.init_button.ForeColor = System.Drawing.Color.White;
            this.init_button.Location = new System.Drawing.Point(27, 264);
            this.init_button.Name = "init_button";
            this.init_button.Size = new System.Drawing.Size(180, 48);
            this.init_button.TabIndex = 17;
            this.init_button.Text = "INIT PARAMETERS";
            this.init_button.Click += new System.EventHandler(this.init_button_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("Tahoma", 22F, System.Drawing.FontStyle.Regular);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(640, 480);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.more_scale_Load);
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.Color.Silver;
            this.tabPage3.Location = new System.Drawing.Point(4, 44);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(626, 426);
            this.tabPage3.Text = " SCALE  3 ";
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.Color.Silver;
            this.tabPage4.Location = new System.Drawing.Point(4, 44);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(626, 426);
            this.tabPage4.Text = " SCALE  4 ";
            // 
            // more_scale
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "more_scale";
            this.Text = "test bilance";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.more_scale_Load);
            this.tabPage1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button_test;
        private System.Windows.Forms.Label init_response;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox dip_switch;
        private System.Windows.Forms.Button upg_button;
        private System.Windows.Forms.TextBox ver_rel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox scale_no;
        private System.Windows.Forms.TextBox serialnumber;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button init_button;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.Button buttonDigitalCells;
        private System.Windows.Forms.Button buttonChangeScaleNum;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
    }
}
