/*
 * Runs a maximized, borderless Windows CE hardware test screen for a main board and three optional
 * expansion slots. Main-board buttons drive CPLD outputs and registers through option_io.Instance
 * for the buzzer, the backlight DAC and a digital I/O loopback. They also run a serial echo test
 * on COM1–COM3 over the one shared serialPort1 and color a small status panel green or red. At
 * construction, show_option reads each slot's card type from i2c_slot.Instance and sets that
 * slot's label, its TEST button and an INSTALL button whose text also records its state.
 * Installing copies driver values from a Drivers\<card> registry key into Drivers\Builtin\Slot<n>
 * (and Slot<n>b for a serial card's second channel), removing deletes those values, and TEST opens
 * a modal dialog chosen by card type.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.IO.Ports;

using Microsoft.Win32;

namespace TestDxxx
{
	public class Form2050X : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button btnCOM2;
		/// <summary>
		/// Status panels like this one start LightGray and are recolored by the COM test handlers:
		/// green when test_seriale returns SER_OK, red otherwise.
		/// </summary>
		private System.Windows.Forms.Panel panelSer2;
		/// <summary>
		/// One port object shared by the COM1, COM2 and COM3 buttons; each handler sets PortName
		/// and the timeouts, then closes the port after its test, so the next button can reopen it.
		/// test_seriale(SerialPort) swaps it out temporarily.
		/// </summary>
		private System.IO.Ports.SerialPort serialPort1;
		private System.Windows.Forms.Button btnCOM3;
		private System.Windows.Forms.Panel panelSer3;
		private System.Windows.Forms.Button more_scale;
		private System.Windows.Forms.Button cpld_readreg;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button btn_test_backlight;
		private System.Windows.Forms.Button RS485CTest;
		private System.Windows.Forms.Button TestJesp1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label labelesp2;
		private System.Windows.Forms.Button TestJesp2;
		private System.Windows.Forms.Button install_jexp1;
		private System.Windows.Forms.Button install_jexp2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelesp1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button buttonExit;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelesp3;
		private System.Windows.Forms.Button install_jexp3;
		private System.Windows.Forms.Button TestJesp3;
		/// <summary>
		/// Result lamp for autotest_IO_Click; it ends green only if all four output/input checks
		/// pass.
		/// </summary>
		private System.Windows.Forms.Panel panelIO;
		private System.Windows.Forms.Button autotest_IO;
		private System.Windows.Forms.Button button_single_test;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Panel panelSer1;
		private System.Windows.Forms.Button btnCOM1;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Standard designer dispose: disposing the components container also disposes serialPort1,
		/// which was created inside it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Win Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.button1 = new System.Windows.Forms.Button();
			this.btnCOM2 = new System.Windows.Forms.Button();
			this.panelSer2 = new System.Windows.Forms.Panel();
			this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
			this.btnCOM3 = new System.Windows.Forms.Button();
			this.panelSer3 = new System.Windows.Forms.Panel();
			this.more_scale = new System.Windows.Forms.Button();
			this.cpld_readreg = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.btn_test_backlight = new System.Windows.Forms.Button();
			this.RS485CTest = new System.Windows.Forms.Button();
			this.TestJesp1 = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.labelesp2 = new System.Windows.Forms.Label();
			this.TestJesp2 = new System.Windows.Forms.Button();
			this.install_jexp1 = new System.Windows.Forms.Button();
			this.install_jexp2 = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.labelesp1 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.buttonExit = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.labelesp3 = new System.Windows.Forms.Label();
			this.install_jexp3 = new System.Windows.Forms.Button();
			this.TestJesp3 = new System.Windows.Forms.Button();
			this.panelIO = new System.Windows.Forms.Panel();
			this.autotest_IO = new System.Windows.Forms.Button();
			this.button_single_test = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.panelSer1 = new System.Windows.Forms.Panel();
			this.btnCOM1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.button1.BackColor = System.Drawing.Color.SteelBlue;
			this.button1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.button1.ForeColor = System.Drawing.Color.White;
			this.button1.Location = new System.Drawing.Point(9, 273);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(180, 40);
			this.button1.TabIndex = 0;
			this.button1.Text = "TEST BEEPER";
			this.button1.Click += new System.EventHandler(this.button_test_buzzer_Click);
			// 
			// btnCOM2
			// 
			this.btnCOM2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.btnCOM2.BackColor = System.Drawing.Color.SteelBlue;
			this.btnCOM2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.btnCOM2.ForeColor = System.Drawing.Color.White;
			this.btnCOM2.Location = new System.Drawing.Point(9, 138);
			this.btnCOM2.Name = "btnCOM2";
			this.btnCOM2.Size = new System.Drawing.Size(154, 40);
			this.btnCOM2.TabIndex = 7;
			this.btnCOM2.Text = "COM 2";
			this.btnCOM2.Click += new System.EventHandler(this.btnCOM2_Click);
			// 
			// panelSer2
			// 
			this.panelSer2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.panelSer2.BackColor = System.Drawing.Color.LightGray;
			this.panelSer2.Location = new System.Drawing.Point(169, 139);
			this.panelSer2.Name = "panelSer2";
			this.panelSer2.Size = new System.Drawing.Size(20, 38);
			// 
			// btnCOM3
			// 
			this.btnCOM3.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.btnCOM3.BackColor = System.Drawing.Color.SteelBlue;
			this.btnCOM3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.btnCOM3.ForeColor = System.Drawing.Color.White;
			this.btnCOM3.Location = new System.Drawing.Point(9, 93);
			this.btnCOM3.Name = "btnCOM3";
			this.btnCOM3.Size = new System.Drawing.Size(154, 40);
			this.btnCOM3.TabIndex = 8;
			this.btnCOM3.Text = "COM 3";
			this.btnCOM3.Click += new System.EventHandler(this.btnCOM3_Click);
			// 
			// panelSer3
			// 
			this.panelSer3.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.panelSer3.BackColor = System.Drawing.Color.LightGray;
			this.panelSer3.Location = new System.Drawing.Point(169, 94);
			this.panelSer3.Name = "panelSer3";
			this.panelSer3.Size = new System.Drawing.Size(20, 38);
			// 
			// more_scale
			// 
			this.more_scale.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.more_scale.BackColor = System.Drawing.Color.SteelBlue;
			this.more_scale.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.more_scale.ForeColor = System.Drawing.Color.White;
			this.more_scale.Location = new System.Drawing.Point(9, 48);
			this.more_scale.Name = "more_scale";
			this.more_scale.Size = new System.Drawing.Size(180, 40);
			this.more_scale.TabIndex = 58;
			this.more_scale.Text = "SCALES";
			this.more_scale.Click += new System.EventHandler(this.more_scale_Click);
			// 
			// cpld_readreg
			// 
			this.cpld_readreg.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cpld_readreg.BackColor = System.Drawing.Color.SteelBlue;
			this.cpld_readreg.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.cpld_readreg.ForeColor = System.Drawing.Color.White;
			this.cpld_readreg.Location = new System.Drawing.Point(9, 408);
			this.cpld_readreg.Name = "cpld_readreg";
			this.cpld_readreg.Size = new System.Drawing.Size(180, 40);
			this.cpld_readreg.TabIndex = 162;
			this.cpld_readreg.Text = "CPLD RD";
			this.cpld_readreg.Visible = false;
			this.cpld_readreg.Click += new System.EventHandler(this.cpld_readreg_Click);
			// 
			// button2
			// 
			this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button2.BackColor = System.Drawing.Color.SteelBlue;
			this.button2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.button2.ForeColor = System.Drawing.Color.White;
			this.button2.Location = new System.Drawing.Point(9, 450);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(83, 25);
			this.button2.TabIndex = 179;
			this.button2.Text = "CPLD WR";
			this.button2.Visible = false;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// btn_test_backlight
			// 
			this.btn_test_backlight.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.btn_test_backlight.BackColor = System.Drawing.Color.SteelBlue;
			this.btn_test_backlight.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.btn_test_backlight.ForeColor = System.Drawing.Color.White;
			this.btn_test_backlight.Location = new System.Drawing.Point(9, 228);
			this.btn_test_backlight.Name = "btn_test_backlight";
			this.btn_test_backlight.Size = new System.Drawing.Size(180, 40);
			this.btn_test_backlight.TabIndex = 196;
			this.btn_test_backlight.Text = "TEST BACKLIGHT";
			this.btn_test_backlight.Click += new System.EventHandler(this.btn_test_backlight_Click);
			// 
			// RS485CTest
			// 
			this.RS485CTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.RS485CTest.BackColor = System.Drawing.Color.SteelBlue;
			this.RS485CTest.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.RS485CTest.ForeColor = System.Drawing.Color.White;
			this.RS485CTest.Location = new System.Drawing.Point(98, 450);
			this.RS485CTest.Name = "RS485CTest";
			this.RS485CTest.Size = new System.Drawing.Size(91, 25);
			this.RS485CTest.TabIndex = 213;
			this.RS485CTest.Text = "RS485 TEST";
			this.RS485CTest.Visible = false;
			this.RS485CTest.Click += new System.EventHandler(this.RS485CTest_Click);
			// 
			// TestJesp1
			// 
			this.TestJesp1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.TestJesp1.BackColor = System.Drawing.Color.SteelBlue;
			this.TestJesp1.Enabled = false;
			this.TestJesp1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.TestJesp1.ForeColor = System.Drawing.Color.White;
			this.TestJesp1.Location = new System.Drawing.Point(224, 106);
			this.TestJesp1.Name = "TestJesp1";
			this.TestJesp1.Size = new System.Drawing.Size(138, 48);
			this.TestJesp1.TabIndex = 28;
			this.TestJesp1.Text = "TEST";
			this.TestJesp1.Click += new System.EventHandler(this.TestJesp1_Click);
			// 
			// label3
			// 
			this.label3.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.label3.ForeColor = System.Drawing.Color.MidnightBlue;
			this.label3.Location = new System.Drawing.Point(224, 214);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(102, 48);
			this.label3.Text = "JESP2";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelesp2
			// 
			this.labelesp2.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.labelesp2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelesp2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.labelesp2.Location = new System.Drawing.Point(320, 214);
			this.labelesp2.Name = "labelesp2";
			this.labelesp2.Size = new System.Drawing.Size(197, 48);
			this.labelesp2.Text = "- -";
			this.labelesp2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// TestJesp2
			// 
			this.TestJesp2.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.TestJesp2.BackColor = System.Drawing.Color.SteelBlue;
			this.TestJesp2.Enabled = false;
			this.TestJesp2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.TestJesp2.ForeColor = System.Drawing.Color.White;
			this.TestJesp2.Location = new System.Drawing.Point(224, 265);
			this.TestJesp2.Name = "TestJesp2";
			this.TestJesp2.Size = new System.Drawing.Size(138, 48);
			this.TestJesp2.TabIndex = 43;
			this.TestJesp2.Text = "TEST";
			this.TestJesp2.Click += new System.EventHandler(this.TestJesp2_Click);
			// 
			// install_jexp1
			// 
			this.install_jexp1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.install_jexp1.BackColor = System.Drawing.Color.SteelBlue;
			this.install_jexp1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.install_jexp1.ForeColor = System.Drawing.Color.White;
			this.install_jexp1.Location = new System.Drawing.Point(379, 106);
			this.install_jexp1.Name = "install_jexp1";
			this.install_jexp1.Size = new System.Drawing.Size(138, 48);
			this.install_jexp1.TabIndex = 73;
			this.install_jexp1.Text = "INSTALL";
			this.install_jexp1.Click += new System.EventHandler(this.install_jexp1_Click);
			// 
			// install_jexp2
			// 
			this.install_jexp2.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.install_jexp2.BackColor = System.Drawing.Color.SteelBlue;
			this.install_jexp2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.install_jexp2.ForeColor = System.Drawing.Color.White;
			this.install_jexp2.Location = new System.Drawing.Point(379, 265);
			this.install_jexp2.Name = "install_jexp2";
			this.install_jexp2.Size = new System.Drawing.Size(138, 48);
			this.install_jexp2.TabIndex = 74;
			this.install_jexp2.Text = "INSTALL";
			this.install_jexp2.Click += new System.EventHandler(this.install_jexp2_Click);
			// 
			// label2
			// 
			this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.label2.ForeColor = System.Drawing.Color.MidnightBlue;
			this.label2.Location = new System.Drawing.Point(224, 52);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(102, 48);
			this.label2.Text = "JESP1";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelesp1
			// 
			this.labelesp1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.labelesp1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelesp1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.labelesp1.Location = new System.Drawing.Point(320, 52);
			this.labelesp1.Name = "labelesp1";
			this.labelesp1.Size = new System.Drawing.Size(197, 48);
			this.labelesp1.Text = "- -";
			this.labelesp1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label4
			// 
			this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
			this.label4.BackColor = System.Drawing.Color.White;
			this.label4.Font = new System.Drawing.Font("Tahoma", 22F, System.Drawing.FontStyle.Regular);
			this.label4.ForeColor = System.Drawing.Color.MidnightBlue;
			this.label4.Location = new System.Drawing.Point(3, 7);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(192, 469);
			this.label4.Text = "MAIN BOARD";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// buttonExit
			// 
			this.buttonExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.buttonExit.BackColor = System.Drawing.Color.SteelBlue;
			this.buttonExit.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.buttonExit.ForeColor = System.Drawing.Color.White;
			this.buttonExit.Location = new System.Drawing.Point(541, 7);
			this.buttonExit.Name = "buttonExit";
			this.buttonExit.Size = new System.Drawing.Size(96, 469);
			this.buttonExit.TabIndex = 223;
			this.buttonExit.Text = "EXIT";
			this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
			// 
			// label5
			// 
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label5.BackColor = System.Drawing.Color.White;
			this.label5.Font = new System.Drawing.Font("Tahoma", 22F, System.Drawing.FontStyle.Regular);
			this.label5.ForeColor = System.Drawing.Color.MidnightBlue;
			this.label5.Location = new System.Drawing.Point(201, 8);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(334, 469);
			this.label5.Text = "OPTIONAL CARDS";
			this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.label1.ForeColor = System.Drawing.Color.MidnightBlue;
			this.label1.Location = new System.Drawing.Point(224, 376);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(102, 48);
			this.label1.Text = "JESP3";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelesp3
			// 
			this.labelesp3.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.labelesp3.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelesp3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.labelesp3.Location = new System.Drawing.Point(320, 376);
			this.labelesp3.Name = "labelesp3";
			this.labelesp3.Size = new System.Drawing.Size(197, 48);
			this.labelesp3.Text = "- -";
			this.labelesp3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// install_jexp3
			// 
			this.install_jexp3.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.install_jexp3.BackColor = System.Drawing.Color.SteelBlue;
			this.install_jexp3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.install_jexp3.ForeColor = System.Drawing.Color.White;
			this.install_jexp3.Location = new System.Drawing.Point(379, 427);
			this.install_jexp3.Name = "install_jexp3";
			this.install_jexp3.Size = new System.Drawing.Size(138, 48);
			this.install_jexp3.TabIndex = 233;
			this.install_jexp3.Text = "INSTALL";
			this.install_jexp3.Click += new System.EventHandler(this.install_jexp3_Click);
			// 
			// TestJesp3
			// 
			this.TestJesp3.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.TestJesp3.BackColor = System.Drawing.Color.SteelBlue;
			this.TestJesp3.Enabled = false;
			this.TestJesp3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.TestJesp3.ForeColor = System.Drawing.Color.White;
			this.TestJesp3.Location = new System.Drawing.Point(224, 427);
			this.TestJesp3.Name = "TestJesp3";
			this.TestJesp3.Size = new System.Drawing.Size(138, 48);
			this.TestJesp3.TabIndex = 232;
			this.TestJesp3.Text = "TEST";
			this.TestJesp3.Click += new System.EventHandler(this.TestJesp3_Click);
			// 
			// panelIO
			// 
			this.panelIO.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.panelIO.BackColor = System.Drawing.Color.LightGray;
			this.panelIO.Location = new System.Drawing.Point(169, 319);
			this.panelIO.Name = "panelIO";
			this.panelIO.Size = new System.Drawing.Size(20, 38);
			// 
			// autotest_IO
			// 
			this.autotest_IO.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.autotest_IO.BackColor = System.Drawing.Color.SteelBlue;
			this.autotest_IO.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.autotest_IO.ForeColor = System.Drawing.Color.White;
			this.autotest_IO.Location = new System.Drawing.Point(9, 318);
			this.autotest_IO.Name = "autotest_IO";
			this.autotest_IO.Size = new System.Drawing.Size(154, 40);
			this.autotest_IO.TabIndex = 245;
			this.autotest_IO.Text = "AUTOTEST I/O";
			this.autotest_IO.Click += new System.EventHandler(this.autotest_IO_Click);
			// 
			// button_single_test
			// 
			this.button_single_test.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.button_single_test.BackColor = System.Drawing.Color.SteelBlue;
			this.button_single_test.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.button_single_test.ForeColor = System.Drawing.Color.White;
			this.button_single_test.Location = new System.Drawing.Point(9, 363);
			this.button_single_test.Name = "button_single_test";
			this.button_single_test.Size = new System.Drawing.Size(180, 40);
			this.button_single_test.TabIndex = 256;
			this.button_single_test.Text = "INTERNAL I/O";
			this.button_single_test.Click += new System.EventHandler(this.button_single_test_Click);
			// 
			// button3
			// 
			this.button3.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.button3.Location = new System.Drawing.Point(277, 329);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(150, 29);
			this.button3.TabIndex = 268;
			this.button3.Text = "DEBUG BUTTON";
			this.button3.Visible = false;
			this.button3.Click += new System.EventHandler(this.button3_Click_1);
			// 
			// panelSer1
			// 
			this.panelSer1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.panelSer1.BackColor = System.Drawing.Color.LightGray;
			this.panelSer1.Location = new System.Drawing.Point(169, 184);
			this.panelSer1.Name = "panelSer1";
			this.panelSer1.Size = new System.Drawing.Size(20, 38);
			// 
			// btnCOM1
			// 
			this.btnCOM1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.btnCOM1.BackColor = System.Drawing.Color.SteelBlue;
			this.btnCOM1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.btnCOM1.ForeColor = System.Drawing.Color.White;
			this.btnCOM1.Location = new System.Drawing.Point(9, 183);
			this.btnCOM1.Name = "btnCOM1";
			this.btnCOM1.Size = new System.Drawing.Size(154, 40);
			this.btnCOM1.TabIndex = 281;
			this.btnCOM1.Text = "COM 1";
			this.btnCOM1.Click += new System.EventHandler(this.btnCOM1_Click);
			// 
			// Form2050X
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.ControlBox = false;
			this.Controls.Add(this.panelSer1);
			this.Controls.Add(this.btnCOM1);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.button_single_test);
			this.Controls.Add(this.panelIO);
			this.Controls.Add(this.autotest_IO);
			this.Controls.Add(this.install_jexp3);
			this.Controls.Add(this.TestJesp3);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.labelesp3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.RS485CTest);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.buttonExit);
			this.Controls.Add(this.btn_test_backlight);
			this.Controls.Add(this.cpld_readreg);
			this.Controls.Add(this.labelesp1);
			this.Controls.Add(this.install_jexp2);
			this.Controls.Add(this.install_jexp1);
			this.Controls.Add(this.more_scale);
			this.Controls.Add(this.TestJesp2);
			this.Controls.Add(this.labelesp2);
			this.Controls.Add(this.TestJesp1);
			this.Controls.Add(this.panelSer3);
			this.Controls.Add(this.btnCOM3);
			this.Controls.Add(this.panelSer2);
			this.Controls.Add(this.btnCOM2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label5);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Form2050X";
			this.Text = "Test DD2050X";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Win32 numeric constants for the registry root, the success code and the CreateFile
		/// creation dispositions, in the form the coredll imports below expect.
		/// </summary>
		const uint HKEY_LOCAL_MACHINE = 0x80000002;
		const uint ERROR_SUCCESS = 0;
		IntPtr[] option_driver = new IntPtr[3];
		const uint CREATE_NEW = 1;
		const uint CREATE_ALWAYS = 2;
		const uint OPEN_EXISTING = 3;
        const uint OPEN_ALWAYS = 4;
        const uint TRUNCATE_EXISTING = 5;
        const uint OPEN_FOR_LOADER = 6;
        const int INVALID_HANDLE_VALUE = -1;

		/// <summary>
		/// Result codes of test_seriale(); the COM handlers treat any value other than these three
		/// error codes as a pass.
		/// </summary>
		public const int SER_OK = 0;
		public const int SER_ERRORE_TIMEOUT = 1;
		public const int SER_ERRORE_RX = 2;
		public const int SER_ERRORE_TX = 3;

		public IntPtr device_hOid;
		public IntPtr hOid;

		int _display_type = 0;

		public int display_type
		{
			get
			{
				return _display_type;
			}

			set
			{
				_display_type = value;
			}
		}//display_type


		/// <summary>
		/// Backing field for backlight_type; 0 means no backlight profile has been loaded into the
		/// DAC fields yet.
		/// </summary>
		int _backlight_type = 0;

		public int backlight_type
		{
			get
			{
				return _backlight_type;
			}

			set
			{
				_backlight_type = value;
				// The setter always reloads the DAC parameters, even when the same value is
				// assigned again; btn_test_backlight_Click depends on this to reset dac_direction
				// to 1 on every click.
				select_backlight();
			}
		}//backlight_type

		/// <summary>
		/// Loads DAC limits for the current backlight_type and selects the CPLD PWM-dimming output
		/// via option_io. Only type 1 is known: it sets min 42, max 255, direction 1 and default
		/// 192, and returns true. Any other type leaves the fields unchanged and returns false.
		/// </summary>
		public bool select_backlight()
		{
			switch (backlight_type)
			{
				case 1:
					option_io.Instance.dac_enable_1050X = option_io.cpld_out_1050X.LCD_EN_PWMDIMM;
					min_dac = 42;
					max_dac = 255;
					dac_direction = 1;
					default_value = 192;
					return true;
			}

			return false;
		}//select_backlight

		/// <summary>
		/// Windows CE coredll imports. The SetLastError flag lets a failing call's error code be
		/// read with Marshal.GetLastWin32Error.
		/// </summary>
		[DllImport("coredll", EntryPoint="RegDeleteKey", SetLastError=true)] 
		private static extern uint RegDeleteKey (
			uint hKey,           // handle to open key 
			string lpSubKey       // name of subkey to delete 
			);

		[DllImport("coredll", EntryPoint="CreateFile", SetLastError=true)]
		private static extern IntPtr CreateFile (
			string lpFileName,
			uint dwDesiredAccess,
			uint dwShareMode,
			IntPtr lpSecurityAttributes,
			uint dwCreationDisposition,
			uint dwFlagsAndAttributes,
			IntPtr hTemplateFile
			);

		[DllImport("coredll", EntryPoint="CloseHandle", SetLastError=true)]
		private static extern uint CloseHandle (IntPtr device);

		/// <summary>
		/// DeactivateDevice unloads a driver through the handle that ActivateDevice returned.
		/// ActivateDevice loads the driver described by a registry key path such as
		/// Drivers\Builtin\Slot1.
		/// </summary>
		[DllImport("Coredll.Dll", EntryPoint="DeactivateDevice", SetLastError=true)]
		public static extern bool DeactivateDevice (IntPtr hDevice);

		[DllImport("Coredll.Dll", EntryPoint="ActivateDevice", SetLastError=true)]
		public static extern IntPtr ActivateDevice (string lpszDevKey, int dwClientInfo);

		/// <summary>
		/// InitializeComponent has to run first, because show_option writes into the labels and
		/// buttons it creates. i2c_slot.Instance.verifica_opzioni is called before the three
		/// show_option calls that query tipo_opzione for slots 1 to 3.
		/// </summary>
		public Form2050X ()
		{
			
			this.InitializeComponent ();

            

            try
            {
                i2c_slot.Instance.verifica_opzioni ();
                // show_option takes a zero-based position and converts it to slot numbers 1–3
                // internally, so position 0 pairs with the JESP1 controls.
                show_option (0, labelesp1, TestJesp1, install_jexp1) ;
                show_option (1, labelesp2, TestJesp2, install_jexp2);
                show_option (2, labelesp3, TestJesp3, install_jexp3);
                // Keeps the keyboard-option probe result; no other shown method reads opt_keybd.
                opt_keybd = i2c_slot.Instance.test_option_keybd();
                
            } catch (Exception)
            {
                throw;
            }

		}//Form2050

		/// <summary>
		/// Sets up one slot row from the card type. pos is zero-based, while the slot numbers in
		/// the registry paths are pos + 1. The install button starts hidden and disabled, and the
		/// cases switch it back on. Supported cards set key to their driver template key and prefix
		/// to the device prefix that an installed driver should carry. For example, a serial card
		/// at pos 1 gives key Drivers\Serial21\ and prefix COM.
		/// </summary>
		private void show_option (int pos, System.Windows.Forms.Label labelesp, System.Windows.Forms.Button TestJesp, System.Windows.Forms.Button InstJesp)
		{
			string prefix = "";
			string key = "";
			
            InstJesp.Enabled = false;
            InstJesp.Visible = false;

            switch (i2c_slot.Instance.tipo_opzione (pos + 1))
			{
				// An empty slot that still has values under Drivers\Builtin\Slot<n> has a stale
				// driver install, so the install button is turned into a "remove" button.
				// install_jexpN_Click branches on that exact text.
				case i2c_slot.tipo_espansione.INVALID_EXP:
					if (ispresent_regkey (pos + 1))
					{
						labelesp.Text = "previous use";
                        InstJesp.Enabled = true;
                        InstJesp.Visible = true;
                        InstJesp.Text = "remove";
                    }
					else
					{
						labelesp.Text = "not available";	
						TestJesp.Enabled = false;
					}
					// Returns early so the registry checks below never run for an invalid slot.
					return;

				case i2c_slot.tipo_espansione.ESPANSIONE_6OUPUT_4INPUT:
					labelesp.Text = "4in/6out card";
					TestJesp.Enabled = true;
					key = string.Format ("Drivers\\OPTIO{0}\\", pos + 1);
					prefix = "OIO";
                    InstJesp.Visible = true;
                    break;

                case i2c_slot.tipo_espansione.ESPANSIONE_12OUTPUT_8INPUT:
                    	labelesp.Text = "8in/12out card";
                        TestJesp.Enabled = true;
                        key = string.Format("Drivers\\OPTIOD{0}\\", pos + 1);
                        prefix = "OID";
                        InstJesp.Visible = true;
                    break;


                // No key is set for this card, so the key check below leaves the install button
                // disabled with "not supported"; it also stays hidden, because Visible was never
                // set true.
                case i2c_slot.tipo_espansione.ESPANSIONE_DAC_ADC_IMPCOUNT:
					labelesp.Text = "DAC/ADC/impulse count";
					TestJesp.Enabled = true;
					break;

				case i2c_slot.tipo_espansione.ESPANSIONE_SERIALE:
					labelesp.Text = "serial card";
					TestJesp.Enabled = true;
					key = string.Format ("Drivers\\Serial{0}1\\", pos + 1);
					prefix = "COM";
                    InstJesp.Visible = true;
                    break;

				case i2c_slot.tipo_espansione.ESPANSIONE_HMS:
					labelesp.Text = "Profibus card";
					TestJesp.Enabled = true;
					key = string.Format ("Drivers\\OptProf{0}\\", pos + 1);
					prefix = "OPB";
                    InstJesp.Visible = true;
                    break;

				case i2c_slot.tipo_espansione.ESPANSIONE_AUDIO:
					// Audio cards are only accepted on the second slot (pos 1). On other slots the
					// label turns red, but TEST stays enabled; TestJesp1_Click then does nothing,
					// while slot 3 still opens test_audio.
					if (pos == 1 )
					{
						labelesp.Text = "sound card";
						labelesp.ForeColor = System.Drawing.SystemColors.ControlText;
						TestJesp.Enabled = true;
					}

					else
					{
						labelesp.Text = "sound card (ONLY ON SLOT 2)";
						labelesp.ForeColor = System.Drawing.Color.Red;
						TestJesp.Enabled = true;
					}
					break;

				default:
					labelesp.Text = "unrecognized card";
					TestJesp.Enabled = false;
					break;
			}//switch

					
			// check if the driver is present
			RegistryKey regKey = null;
			// An empty key (DAC/ADC, audio or an unknown card) skips the lookup, so regKey stays
			// null and the slot reports "not supported".
			if (key.Length > 0)
			{
				regKey = Registry.LocalMachine;
				regKey = regKey.OpenSubKey (key);
			}

			if (regKey == null)
			{
				InstJesp.Enabled = false;
				InstJesp.Text = "not supported";
				return;
			}
			else
			{
				// The template key is only checked for existence here; install_exp reopens it to
				// copy its values.
				regKey.Close ();
			}


			regKey = Registry.LocalMachine;
			// Looks for the installed driver key of this slot. If it is missing, the card can be
			// installed.
			regKey = regKey.OpenSubKey (string.Format ("Drivers\\Builtin\\Slot{0}\\", pos + 1));
			if (regKey == null)
			{
				InstJesp.Enabled = true;
				InstJesp.Text = "install";
            }
            else
            {
            
                // The Prefix value shows which driver is installed in the slot. If it is missing,
                // the cast yields null, the comparison fails, and the slot is treated as holding
                // another card's driver.
                string values = (string) regKey.GetValue ("Prefix");
			    if(values == prefix)
                {
				    InstJesp.Enabled = false;
				    InstJesp.Text = "installed";
			    }
                else
                {
                    // A different card's driver is in this slot, so its values are deleted and a
                    // fresh install is offered.
                    remove_exp(pos + 1);
				    InstJesp.Enabled = true;
				    InstJesp.Text = "install";
                }
                regKey.Close ();
			}
		}//show_option

		//---------------------------------------------------------------------
		//
		// button_test_buzzer_Click
		//
		//---------------------------------------------------------------------
		private void button_test_buzzer_Click (object sender, System.EventArgs e)
		{
			// Sounds the buzzer by holding its CPLD output high for 300 ms; this blocks the UI
			// thread for that time.
			option_io.Instance.set_output_cpld ((int)option_io.cpld_out.CPLD_BUZZER, 1);
			System.Threading.Thread.Sleep (300);
			option_io.Instance.set_output_cpld ((int)option_io.cpld_out.CPLD_BUZZER, 0);
        }//button_test_buzzer_Click
        

        /// <summary>
        /// DAC parameters filled by select_backlight. In the shown code, btn_test_backlight_Click
        /// reads only dac_direction, which picks the order of the brightness ramp.
        /// </summary>
        public byte default_value = 0;
        public byte min_dac = 0;
        public byte max_dac = 0;
        public byte dac_direction = 0;


        //---------------------------------------------------------------------
        //
        // btn_test_backlight_Click
        //
        //---------------------------------------------------------------------
        private void btn_test_backlight_Click(object sender, System.EventArgs e)
		{						

            // Assigning 1 calls select_backlight, which sets dac_direction to 1. Every click
            // therefore starts with the rising ramp.
            backlight_type = 1;
            
			// Pass 1 (direction 1) writes 42, 128, 255 and then sets direction to 0, so pass 2
			// writes 255, 128, 42. With the final 255 the sequence is 42,128,255,255,128,42,255
			// and blocks the UI for about 7 seconds.
			for (int i = 0; i < 2; i++) // fai lampeggiare per 2 volte
			{
                if (dac_direction != 0)
                {
				    option_io.Instance.set_register_cpld ((int)option_io.cpld_reg.CPLD_DAC_BACKLIGHT, 42);
				    System.Threading.Thread.Sleep (1000);

				    option_io.Instance.set_register_cpld ((int) option_io.cpld_reg.CPLD_DAC_BACKLIGHT, 128);
				    System.Threading.Thread.Sleep (1000);

				    option_io.Instance.set_register_cpld ((int) option_io.cpld_reg.CPLD_DAC_BACKLIGHT, 255);
                    dac_direction = 0;
                }
                else
                {
                    option_io.Instance.set_register_cpld((int)option_io.cpld_reg.CPLD_DAC_BACKLIGHT, 255);
                    System.Threading.Thread.Sleep(1000);

                    option_io.Instance.set_register_cpld((int)option_io.cpld_reg.CPLD_DAC_BACKLIGHT, 128);
                    System.Threading.Thread.Sleep(1000);

                    option_io.Instance.set_register_cpld((int)option_io.cpld_reg.CPLD_DAC_BACKLIGHT, 42);
                }

				System.Threading.Thread.Sleep (1000);				
                
			}
            
                    
           // Leaves the backlight at full brightness (255) after the test.
           option_io.Instance.set_register_cpld ((int) option_io.cpld_reg.CPLD_DAC_BACKLIGHT, 255);
			System.Threading.Thread.Sleep (1000);
            
        }//button_test_backlight_Click
        

		/// <summary>
		/// Opens the ScaleDiag dialog modally, passing byte argument 1.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e)
		{
			ScaleDiag f1 = new ScaleDiag ((byte) 1);
			f1.ShowDialog ();
		}//button4_Click


		//---------------------------------------------------------------------
		//
		// test_seriale
		//
		//---------------------------------------------------------------------
		public int test_seriale ()
		{
			// The buffer holds 30 chars, so one Read can return more than the 19 sent. Only the
			// first 19 slots are cleared before each round.
			char[] input=new char[30];
			char[] outputChars = new char[]{'1','2', '3', '4', '5', '6', '7', '8', '9', '0', '9', '8', '7', '6', '5', '4', '3', '2', '1'};
			int ctInput = -1;
			
			try
			{		
				// Ten rounds of writing 19 chars, waiting 100 ms and reading back. Every round
				// must return exactly 19 chars, identical to those sent, or the test fails at once
				// with SER_ERRORE_RX.
				for (int i= 0; i < 10; i++)
				{
					for (int j= 0; j < 19; j++) input [j] = '\0';
						
					serialPort1.Write(outputChars, 0, outputChars.Length);
					Thread.Sleep (100);
					// Read returns as many chars as are already buffered, up to 30, and throws
					// TimeoutException after ReadTimeout (100 ms in the COM handlers) if none
					// arrive.
					ctInput = serialPort1.Read(input, 0, input.Length);

					if (ctInput != outputChars.Length)
					{
						//errore di ricezione
						return SER_ERRORE_RX;
					}
					else
					{
						for (int k= 0; k < ctInput; k++)
						{
							if (input [k] != outputChars [k])
							{
								//errore di ricezione
								return SER_ERRORE_RX;
							}
						}
					}// if (ctInput != outputChars.Length)
				}// for (int i= 0; i < 10; i++)
			}
			
			
			catch (TimeoutException )
			{
				return SER_ERRORE_TIMEOUT;
			}

			catch (System.Exception)
			{
				// ctInput stays -1 until the first Read returns. An exception before that, such as
				// a failed Write in round 1, is reported as SER_ERRORE_TX. Once a read has
				// completed, ctInput is 19, so a later failure of any kind maps to
				// SER_ERRORE_TIMEOUT.
				if (ctInput == -1)
					return SER_ERRORE_TX;
				else
					return SER_ERRORE_TIMEOUT;
			}

			return SER_OK;
		}//test_seriale

		/// <summary>
		/// The same test on the port of a serial card (form_test_serial opens it).
		/// </summary>
		public uint test_seriale (System.IO.Ports.SerialPort sp)
		{
			// Swaps the caller's port into serialPort1 so that the parameterless test_seriale runs
			// on it. finally puts the form's own port back even if the test throws.
			System.IO.Ports.SerialPort own = serialPort1;
			serialPort1 = sp;
			try
			{
				return (uint)test_seriale ();
			}
			finally
			{
				serialPort1 = own;
			}
		}


		/// <summary>
		/// Opens the shared serialPort1; it is closed on every result path of the switch below, so
		/// another COM button can reuse it. If Open throws, the panel turns red and the port stays
		/// closed.
		/// </summary>
		private void btnCOM2_Click(object sender, System.EventArgs e)
		{
			serialPort1.PortName = "COM2";
			serialPort1.ReadTimeout = 100;
			serialPort1.WriteTimeout = 1000;
			// OpenPort reports failure by returning false; the handler then stops without testing.
			if (!form_test_serial.OpenPort(serialPort1, panelSer2)) return;

			//set DTR; reset RTS 
			option_io.Instance.set_output_cpld ((int)option_io.cpld_out.CPLD_SER1_DTR, 1);
			// Sets the CPLD control lines for this port before the echo test: DTR high, RTS low.
			option_io.Instance.set_output_cpld ((int)option_io.cpld_out.CPLD_SER1_RTS, 0);
				

			switch (test_seriale())
			{
				case SER_ERRORE_RX:
				case SER_ERRORE_TIMEOUT:
				case SER_ERRORE_TX:
					panelSer2.BackColor = System.Drawing.Color.Red;
					serialPort1.Close();
				break;

				default:
					panelSer2.BackColor = System.Drawing.Color.Green;
					serialPort1.Close();
				break;

			}//switch (test_seriale())
		}//btnCOM2_Click


		/// <summary>
		/// Runs the echo test twice on COM3 with different CPLD line settings. Step 1 uses RS422 0,
		/// DTR 1, RTS 0; step 2 uses RS422 1, DTR 0, RTS 0. The panel turns green only if both
		/// steps pass.
		/// </summary>
		private void btnCOM3_Click(object sender, System.EventArgs e)
		{
			bool step2Res = false;

			serialPort1.PortName = "COM3";
			serialPort1.ReadTimeout = 100;
			serialPort1.WriteTimeout = 1000;
			if (!form_test_serial.OpenPort(serialPort1, panelSer3)) return;
			
			//step 1
			//set RS422 to RX;   reset DTR, RTS
			option_io.Instance.set_output_cpld ((int)option_io.cpld_out.CPLD_SER2_RS422, 0);
			// These CPLD output writes must come before test_seriale, because the test runs with
			// whatever line levels are set when it starts.
			option_io.Instance.set_output_cpld ((int)option_io.cpld_out.CPLD_SER2_DTR, 1);
			option_io.Instance.set_output_cpld ((int)option_io.cpld_out.CPLD_SER2_RTS, 0);

			int step1Test = test_seriale ();
			switch (step1Test)
			{
				case SER_ERRORE_RX:
				case SER_ERRORE_TIMEOUT:
				case SER_ERRORE_TX:
					panelSer3.BackColor = System.Drawing.Color.Red;
					// A step-1 failure closes the port here. On a pass, step2Res keeps it open for
					// step 2, which closes it on either result.
					serialPort1.Close();
					break;

				default:
					step2Res = true;
					break;

			}//switch (step1Test)
			
			//step 2
			if (step2Res == true) //pass
			{
				//set RS422 to TX
				option_io.Instance.set_output_cpld ((int)option_io.cpld_out.CPLD_SER2_RS422, 1);
				option_io.Instance.set_output_cpld ((int)option_io.cpld_out.CPLD_SER2_DTR, 0);
				option_io.Instance.set_output_cpld ((int)option_io.cpld_out.CPLD_SER2_RTS, 0);

				step1Test = test_seriale ();
				switch (step1Test)
				{
					case SER_ERRORE_RX:
					case SER_ERRORE_TIMEOUT:
					case SER_ERRORE_TX:
						panelSer3.BackColor = System.Drawing.Color.Red;
						serialPort1.Close();
						break;

					default:
						panelSer3.BackColor = System.Drawing.Color.Green;
						serialPort1.Close();
						break;
				}//switch (step1Test)
			}//if (step2Res == true)
		}//btnCOM3_Click

        //---------------------------------------------------------------------
        //
        // test_esp_io_4IN_8OUT
        //
        //---------------------------------------------------------------------
        private void test_esp_io(int n, string dev_string)
        {
            // Opens the 4-input/6-output card test modally; dev_string names the registry key of
            // the slot's driver.
            test_io tst_io = new test_io(n, dev_string);
            tst_io.ShowDialog();
        }//test_esp_io

        //---------------------------------------------------------------------
        //
        // test_esp_io_4IN_8OUT
        //
        //---------------------------------------------------------------------
        private void test_esp_io(int n)
        {
            // Uses the Builtin slot key, which is where install_exp copies this card's driver
            // values.
            string dev_string = string.Format("Drivers\\BuiltIn\\Slot{0}", n);
            test_esp_io(n, dev_string);
        }//test_esp_io


        //---------------------------------------------------------------------
        //
        // test_esp_HMS
        //
        //---------------------------------------------------------------------
        private void test_esp_HMS(int n, string dev_string)
        {
            test_HMS f_tst = new test_HMS(n, dev_string);
            f_tst.ShowDialog();
        }//test_esp_HMS

        //---------------------------------------------------------------------
        //
        // test_esp_HMS
        //
        //---------------------------------------------------------------------
        private void test_esp_HMS(int n)
        {
            // Unlike the I/O cards, the Profibus test is given the driver template key
            // Drivers\OptProf<n>\, not the installed Builtin slot key.
            string dev_string = string.Format("Drivers\\OptProf{0}\\", n);
            test_esp_HMS(n, dev_string);
        }//test_esp_HMS


        //---------------------------------------------------------------------
        //
        // test_esp_ADcount
        //
        //---------------------------------------------------------------------
        private void test_esp_ADcount (int n)
		{
			Form_test_ADC f_tst = new Form_test_ADC (n);
			f_tst.ShowDialog();
		}//test_esp_ADcount
						
		/// <summary>
		/// Set by the constructor from i2c_slot.Instance.test_option_keybd.
		/// </summary>
		private bool opt_keybd = false;

        //---------------------------------------------------------------------
        //
        // test_esp_iod
        //
        //---------------------------------------------------------------------
        private void test_esp_iod(int n, string dev_string)
        {
            test_iod tst_io = new test_iod(n, dev_string);
            tst_io.ShowDialog();
        }//test_esp_iod

        //---------------------------------------------------------------------
        //
        // test_esp_iod
        //
        //---------------------------------------------------------------------
        private void test_esp_iod(int n)
        {
            // Same Builtin slot key as for the 4-input/6-output card.
            string dev_string = string.Format("Drivers\\BuiltIn\\Slot{0}", n);
            test_esp_iod(n, dev_string);
        }//test_esp_iod


        //---------------------------------------------------------------------
        //
        // test_serial_board
        //
        //---------------------------------------------------------------------
        private void test_serial_board(int n)
        {
            // Passes this form, so form_test_serial can call test_seriale(SerialPort) on the port
            // it opens.
            form_test_serial f2 = new form_test_serial(this, n);
            f2.ShowDialog();
        }//test_serial_board


        //---------------------------------------------------------------------
        //
        // TestJesp1_Click
        //
        //---------------------------------------------------------------------
        private void TestJesp1_Click(object sender, System.EventArgs e)
		{			
			// Reads the card type again at click time instead of reusing the result from
			// show_option. Unknown and invalid types fall through the switch and do nothing.
			switch (i2c_slot.Instance.tipo_opzione(1))
			{
				case i2c_slot.tipo_espansione.ESPANSIONE_6OUPUT_4INPUT:
					test_esp_io (1);
					break;

                case i2c_slot.tipo_espansione.ESPANSIONE_12OUTPUT_8INPUT:
                    test_esp_iod(1);
                    break;

                case i2c_slot.tipo_espansione.ESPANSIONE_HMS:
					test_esp_HMS (1);
					break;

				case i2c_slot.tipo_espansione.ESPANSIONE_SERIALE:
					test_serial_board (1);
					break;

				case i2c_slot.tipo_espansione.ESPANSIONE_DAC_ADC_IMPCOUNT:
					test_esp_ADcount (1);
					break;

				 // On slot 1 the audio case deliberately does nothing.
				 case i2c_slot.tipo_espansione.ESPANSIONE_AUDIO:
					//non eseguire test per audio su slot1 tanto non funziona
					break;

			}//switch
		}//TestJesp1_Click


        //---------------------------------------------------------------------
        //
        // TestJesp2_Click
        //
        //---------------------------------------------------------------------
        private void TestJesp2_Click(object sender, System.EventArgs e)
		{
			// Same dispatch as slot 1, except that an audio card opens test_audio here.
			switch (i2c_slot.Instance.tipo_opzione(2))
			{
				case i2c_slot.tipo_espansione.ESPANSIONE_6OUPUT_4INPUT:
					test_esp_io (2);
					break;

                case i2c_slot.tipo_espansione.ESPANSIONE_12OUTPUT_8INPUT:
                    test_esp_iod(2);
                    break;

                case i2c_slot.tipo_espansione.ESPANSIONE_HMS:
					test_esp_HMS (2);
					break;

				case i2c_slot.tipo_espansione.ESPANSIONE_SERIALE:
					test_serial_board (2);
					break;

				case i2c_slot.tipo_espansione.ESPANSIONE_DAC_ADC_IMPCOUNT:
					test_esp_ADcount (2);
					break;

				case i2c_slot.tipo_espansione.ESPANSIONE_AUDIO:
					test_audio f_aud = new test_audio();
					f_aud.ShowDialog();
					break;

			}
		}//TestJesp2_Click


        //---------------------------------------------------------------------
        //
        // TestJesp3_Click
        //
        //---------------------------------------------------------------------
        private void TestJesp3_Click(object sender, System.EventArgs e)
		{
			// Same dispatch as slot 2, for slot 3.
			switch (i2c_slot.Instance.tipo_opzione(3))
			{
				case i2c_slot.tipo_espansione.ESPANSIONE_6OUPUT_4INPUT:
					test_esp_io (3);
					break;

                case i2c_slot.tipo_espansione.ESPANSIONE_12OUTPUT_8INPUT:
                    test_esp_iod(3);
                    break;

                case i2c_slot.tipo_espansione.ESPANSIONE_HMS:
					test_esp_HMS (3);
					break;

				case i2c_slot.tipo_espansione.ESPANSIONE_SERIALE:
					test_serial_board (3);
					break;

				case i2c_slot.tipo_espansione.ESPANSIONE_DAC_ADC_IMPCOUNT:
					test_esp_ADcount (3);
					break;

				case i2c_slot.tipo_espansione.ESPANSIONE_AUDIO:
					test_audio f_aud = new test_audio();
					f_aud.ShowDialog();
					break;
			}
		}//TestJesp3_Click

		
		/// <summary>
		/// Opens the USB serial function driver key for writing and raises its Index value to at
		/// least 10. For example, Index 4 becomes 10, while 12 is left unchanged.
		/// </summary>
		private void change_com5 ()
		{
			RegistryKey regKey = Registry.LocalMachine;
			regKey = regKey.OpenSubKey ("Drivers\\USB\\FunctionDrivers\\Serial_Class", true);

			int indi = (int) regKey.GetValue ("Index");
			if (indi < 10)
			{
				indi = 10;
				regKey.SetValue ("Index", indi ,  RegistryValueKind.DWord);
			}
			regKey.Close ();

		}//change_com5

        //---------------------------------------------------------------------
        //
        // install_exp
        //
        //---------------------------------------------------------------------
        private bool install_exp(int slot)
        {
            // Copies a card's driver template key into the slot's Builtin key. For a serial card
            // it also copies the second channel into Slot<n>b. It returns false when the card type
            // has no template key or that key does not exist.
            RegistryKey regKey = null;
            RegistryKey regKey2 = null;
            string sKey = "";
            string sKey2 = "";
            string sIndex = "";

            RegistryValueKind indexType = RegistryValueKind.Unknown;
            int idxOrigin = 0;
            int idxDest = 0;

            switch (i2c_slot.Instance.tipo_opzione(slot))
            {
                case i2c_slot.tipo_espansione.ESPANSIONE_6OUPUT_4INPUT:
                    sKey = string.Format("OPTIO{0}\\", slot);
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_12OUTPUT_8INPUT:
                    sKey = string.Format("\\OPTIOD{0}\\", slot);
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_HMS:
                    sKey = string.Format("OptProf{0}\\", slot);
                    break;
                // Serial cards have two channels. Each one gets a fixed driver Index: slot 1 uses
                // 4 and 5, slot 2 uses 6 and 7, slot 3 uses 8 and 9. For example, a slot 2 install
                // copies Serial21 to Slot2 with Index 6 and Serial22 to Slot2b with Index 7.
                case i2c_slot.tipo_espansione.ESPANSIONE_SERIALE:
                    sKey = string.Format("Serial{0}1\\", slot);
                    sKey2 = string.Format("Serial{0}2\\", slot);
                    sIndex = "Index";
                    indexType = RegistryValueKind.DWord;
                    if (slot == 1)
                    {
                        idxOrigin = 4;
                        idxDest = 5;
                    }
                    else if (slot == 2)
                    {
                        idxOrigin = 6;
                        idxDest = 7;
                    }
                    else if (slot == 3)
                    {
                        idxOrigin = 8;
                        idxDest = 9;
                    }
                    break;

                case i2c_slot.tipo_espansione.ESPANSIONE_DAC_ADC_IMPCOUNT:
                    test_esp_ADcount(3);
                    break;

                case i2c_slot.tipo_espansione.ESPANSIONE_AUDIO:
                    break;
            }
            // Card types that set no sKey leave regKey null, so the method returns false and the
            // button shows "not supported".
            if (sKey != "")
            {
                regKey = Registry.LocalMachine;
                regKey = regKey.OpenSubKey("Drivers\\" + sKey);
            }
            if (regKey == null)
            {
                return false;
            }

            regKey2 = Registry.LocalMachine;
            regKey2 = regKey2.OpenSubKey(string.Format("Drivers\\Builtin\\Slot{0}\\", slot), true);

            // The slot key is opened writable if it exists and created otherwise, so new values
            // land on top of any old ones without clearing them first.
            if (regKey2 == null)
            {
                regKey2 = Registry.LocalMachine;
                regKey2 = regKey2.CreateSubKey(string.Format("Drivers\\Builtin\\Slot{0}\\", slot));
            }

            //copy all value from menu key
            string[] valueName = regKey.GetValueNames();

            string sVal;
            int n_Val;
            RegistryValueKind kind;

            // Only String and DWord values are copied from the first template key. Values of other
            // kinds are skipped in this loop.
            foreach (string value in valueName)
            {
                kind = regKey.GetValueKind(value);
                switch (kind)
                {
                    case RegistryValueKind.String:
                        sVal = (string)regKey.GetValue(value);
                        regKey2.SetValue(value, sVal, kind);
                        break;

                    case RegistryValueKind.DWord:
                        n_Val = (int)regKey.GetValue(value);
                        regKey2.SetValue(value, n_Val, kind);
                        break;
                }
            }

            //change "Index" value in driver parameters
            if (sIndex != "")
            {
                // Overrides whatever Index the template copied with the fixed per-slot number
                // chosen above.
                regKey2.SetValue(sIndex, idxOrigin, indexType);
            }

            regKey.Close();
            regKey2.Close();
            regKey = null;

            //do the same on second slot serial interface
            if (sKey2 != "")
            {
                regKey = Registry.LocalMachine;
                regKey = regKey.OpenSubKey("Drivers\\" + sKey2);
            }
            // regKey was reset to null above, so this block only runs for a serial card whose
            // second template key exists. Without it the method still returns true.
            if (regKey != null)
            {
                regKey2 = Registry.LocalMachine;
                regKey2 = regKey2.OpenSubKey(string.Format("Drivers\\Builtin\\Slot{0}b\\", slot), true);
                if (regKey2 == null)
                {
                    regKey2 = Registry.LocalMachine;
                    regKey2 = regKey2.CreateSubKey(string.Format("Drivers\\Builtin\\Slot{0}b\\", slot));
                }

                //copy all value from menu key
                valueName = regKey.GetValueNames();

                foreach (string value in valueName)
                {
                    // Unlike the first copy, this loop copies values of every kind as returned by
                    // GetValue, with their original kind.
                    regKey2.SetValue(value, regKey.GetValue(value), regKey.GetValueKind(value));
                }

                //change "Index" value in driver parameters
                if (sIndex != "")
                {
                    regKey2.SetValue(sIndex, idxDest, indexType);
                }

                regKey2.Close();
            }
            return true;
        }//install_exp

        //---------------------------------------------------------------------
        //
        // ispresent_regkey
        //
        //---------------------------------------------------------------------
        private bool ispresent_regkey(int slot)
        {
            // A slot counts as installed only if its Builtin key exists and holds at least one
            // value. remove_exp deletes values but not keys, so an emptied key reads as not
            // present.
            RegistryKey regKey = null;

            regKey = Registry.LocalMachine;
            regKey = regKey.OpenSubKey(string.Format("Drivers\\Builtin\\Slot{0}\\", slot));

            if (regKey == null)
            {
                return false;
            }
            if (regKey.ValueCount == 0)
            {
                regKey.Close();
                return false;
            }

            regKey.Close();
            return true;

        }//ispresent_regkey

        //---------------------------------------------------------------------
        //
        // remove_exp
        //
        //---------------------------------------------------------------------
        private bool remove_exp(int slot)
        {
            // Clears every value under Slot<n> and then under Slot<n>b; the keys themselves
            // remain. It returns true only if both keys exist. When Slot<n>b is missing, the
            // values of Slot<n> have already been deleted but the result is still false.
            RegistryKey regKey = null;
            string path;

            try
            {
                path = string.Format("Drivers\\Builtin\\Slot{0}\\", slot);

                regKey = Registry.LocalMachine;
                regKey = regKey.OpenSubKey(path, true);

                if (regKey == null)
                {
                    return false;
                }

                string[] valueName;
                valueName = regKey.GetValueNames();

                foreach (string value in valueName)
                {
                    // The true argument makes DeleteValue throw if a value is missing. The catch
                    // below turns that, and any other registry exception, into a false result
                    // after logging the message.
                    regKey.DeleteValue(value, true);
                }

                regKey.Close();

                path = string.Format("Drivers\\Builtin\\Slot{0}b\\", slot);
                regKey = Registry.LocalMachine;

                regKey = regKey.OpenSubKey(path, true);

                if (regKey == null)
                {
                    return false;
                }

                valueName = regKey.GetValueNames();

                foreach (string value in valueName)
                {
                    regKey.DeleteValue(value, true);
                }

                regKey.Close();

                return true;

            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
            }

            return false;

        }//remove_exp


        //---------------------------------------------------------------------
        //
        // install_jexp1_Click
        //
        //---------------------------------------------------------------------
        private void install_jexp1_Click(object sender, System.EventArgs e)
        {
            // The button's text holds its mode: show_option sets "remove" for a stale install in
            // an empty slot. Any other text means install.
            if (install_jexp1.Text == "remove")
            {
                if (remove_exp(1) == true)
                {
                    // After a successful removal the button is hidden, since the slot has nothing
                    // left to install or remove.
                    install_jexp1.Enabled = false;
                    install_jexp1.Visible = false;
                }
            }
            else
            {
                // Install and failure both disable the button; only the text shows which of the
                // two happened.
                if (install_exp(1) == false)
                {
                    install_jexp1.Enabled = false;
                    install_jexp1.Text = "not supported";
                }
                else
                {
                    install_jexp1.Enabled = false;
                    install_jexp1.Text = "installed";
                }
            }
        }//install_jexp1_Click


		
		//---------------------------------------------------------------------
		//
		// install_jexp2_Click
		//
		//---------------------------------------------------------------------
		private void install_jexp2_Click(object sender, System.EventArgs e)
        {
            // Same remove/install logic as install_jexp1_Click, for slot 2.
            if (install_jexp2.Text == "remove")
            {
                if (remove_exp(2) == true)
                {
                    install_jexp2.Enabled = false;
                    install_jexp2.Visible = false;
                }
            }

            else
            {
                if (install_exp(2) == false)
                {
                    install_jexp2.Enabled = false;
                    install_jexp2.Text = "not supported";
                }
                else
                {
                    install_jexp2.Enabled = false;
                    install_jexp2.Text = "installed";
                }
            }
        }//install_jexp2_Click



        //---------------------------------------------------------------------
        //
        // install_jexp3_Click
        //
        //---------------------------------------------------------------------
        private void install_jexp3_Click(object sender, System.EventArgs e)
        {
            // Same remove/install logic as install_jexp1_Click, for slot 3.
            if (install_jexp3.Text == "remove")
            {
                if (remove_exp(3) == true)
                {
                    install_jexp3.Enabled = false;
                    install_jexp3.Visible = false;
                }
            }

            else
            {
                if (install_exp(3) == false)
                {
                    install_jexp3.Enabled = false;
                    install_jexp3.Text = "not supported";
                }
                else
                {
                    install_jexp3.Enabled = false;
                    install_jexp3.Text = "installed";
                }
            }
		}//install_jexp3_Click


		
		//---------------------------------------------------------------------
		//
		// more_scale_Click
		//
		//---------------------------------------------------------------------
		private void more_scale_Click(object sender, System.EventArgs e)
		{
			// Opens the scales dialog modally.
			more_scale f_m_scale = new more_scale();
			f_m_scale.ShowDialog ();
		}//more_scale_Click



		//---------------------------------------------------------------------
		//
		// Test_keybd_d1020_Click
		//
		//---------------------------------------------------------------------
		private void Test_keybd_d1020_Click(object sender, System.EventArgs e)
		{
			// Opens the keyboard test dialog modally.
			keybd_test f_test = new keybd_test();
			f_test.ShowDialog ();

		}//Test_keybd_d1020_Click


		
		//---------------------------------------------------------------------
		//
		// Button debug
		//
		//---------------------------------------------------------------------
		private void cpld_readreg_Click(object sender, System.EventArgs e)
		{
			// Opens the CPLD register dump dialog; its button starts hidden.
			Form_dump_cpld_regs f2 = new Form_dump_cpld_regs ();
			f2.ShowDialog();
		}//cpld_readreg_Click


		private void button2_Click(object sender, System.EventArgs e)
		{
			// Writes the fixed value 227 to the CPLD configuration register; its button starts
			// hidden.
			option_io.Instance.set_register_cpld ((int)option_io.cpld_reg.CPLD_CONFIG, 227);
		}

		private void RS485CTest_Click(object sender, System.EventArgs e)
		{
			// Opens the RS485 test dialog modally; its button starts hidden.
			testRS485 f2 = new testRS485 ();
			f2.ShowDialog ();
		}//RS485CTest_Click


		//---------------------------------------------------------------------
		//
		// buttonExit_Click
		//
		//---------------------------------------------------------------------
		private void buttonExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}//buttonExit_Click


		private void autotest_IO_Click(object sender, System.EventArgs e)
		{
            // Loopback check of the two main-board digital channels. Both outputs are driven high,
            // and after 100 ms each input and the read-back of its output must be true. Then both
            // go low and the same checks must read false. Any failed check turns the panel red and
            // returns at once.
            option_io.Instance.set_output_cpld((int)option_io.cpld_out.CPLD_OUT1, 1);
            option_io.Instance.set_output_cpld((int)option_io.cpld_out.CPLD_OUT2, 1);
            System.Threading.Thread.Sleep(100);

            if (option_io.Instance.test_input_cpld((int)option_io.cpld_in.CPLD_IN1) && option_io.Instance.test_output_cpld((int)option_io.cpld_out.CPLD_OUT1))
		        this.panelIO.BackColor = System.Drawing.Color.Green;
            else
            {
                this.panelIO.BackColor = System.Drawing.Color.Red;
                // An early return here leaves OUT1 and OUT2 high, because the outputs are only
                // driven low further down.
                return;
            }

			if (option_io.Instance.test_input_cpld((int)option_io.cpld_in.CPLD_IN2) && option_io.Instance.test_output_cpld((int)option_io.cpld_out.CPLD_OUT2))
				this.panelIO.BackColor = System.Drawing.Color.Green;
            else
            {
				this.panelIO.BackColor = System.Drawing.Color.Red;
                return;
            }

            System.Threading.Thread.Sleep(100);

            option_io.Instance.set_output_cpld((int)option_io.cpld_out.CPLD_OUT1, 0);
            option_io.Instance.set_output_cpld((int)option_io.cpld_out.CPLD_OUT2, 0);
            System.Threading.Thread.Sleep(100);

            // In the low phase, both the input and the output read-back must be false for the
            // check to pass.
            if (option_io.Instance.test_input_cpld((int)option_io.cpld_in.CPLD_IN1) == false && option_io.Instance.test_output_cpld((int)option_io.cpld_out.CPLD_OUT1) == false)
                this.panelIO.BackColor = System.Drawing.Color.Green;
            else
            {
                this.panelIO.BackColor = System.Drawing.Color.Red;
                return;
            }

			if (option_io.Instance.test_input_cpld((int)option_io.cpld_in.CPLD_IN2) == false && option_io.Instance.test_output_cpld((int)option_io.cpld_out.CPLD_OUT2) == false)
				this.panelIO.BackColor = System.Drawing.Color.Green;
            else
            {
				this.panelIO.BackColor = System.Drawing.Color.Red;
            }

		}//autotest_IO_Click


		private void button_single_test_Click(object sender, System.EventArgs e)
		{
			test_internal_io_1050X f_tst = new test_internal_io_1050X();
			f_tst.ShowDialog ();
		}//button_single_test_Click


		private void button3_Click_1(object sender, System.EventArgs e)
		{
			// Toggles the RS422 line seven times with no delay, ending high, then sounds the
			// buzzer for 300 ms. Its button starts hidden.
			option_io.Instance.set_output_cpld ((int) option_io.cpld_out.CPLD_SER2_RS422, 1);
			option_io.Instance.set_output_cpld ((int) option_io.cpld_out.CPLD_SER2_RS422, 0);
			option_io.Instance.set_output_cpld ((int) option_io.cpld_out.CPLD_SER2_RS422, 1);
			option_io.Instance.set_output_cpld ((int) option_io.cpld_out.CPLD_SER2_RS422, 0);
			option_io.Instance.set_output_cpld ((int) option_io.cpld_out.CPLD_SER2_RS422, 1);
			option_io.Instance.set_output_cpld ((int) option_io.cpld_out.CPLD_SER2_RS422, 0);
			option_io.Instance.set_output_cpld ((int) option_io.cpld_out.CPLD_SER2_RS422, 1);

			

			option_io.Instance.set_output_cpld ((int) option_io.cpld_out.CPLD_BUZZER, 1);
			System.Threading.Thread.Sleep (300);
			option_io.Instance.set_output_cpld ((int) option_io.cpld_out.CPLD_BUZZER, 0);
		}

        //---------------------------------------------------------------
        //
        // btnCOM1_Click
        //
        //---------------------------------------------------------------
        private void btnCOM1_Click(object sender, System.EventArgs e)
        {
            // COM1 is tested like COM2 but without setting any CPLD control lines first.
            serialPort1.PortName = "COM1";
            serialPort1.ReadTimeout = 100;
            serialPort1.WriteTimeout = 1000;
            if (!form_test_serial.OpenPort(serialPort1, panelSer1)) return;

            // test_seriale is only reached after OpenPort succeeded, and every branch closes the
            // port so that the other COM buttons can reuse serialPort1.
            switch (test_seriale())
            {
                case SER_ERRORE_RX:
                case SER_ERRORE_TIMEOUT:
                case SER_ERRORE_TX:
                    panelSer1.BackColor = System.Drawing.Color.Red;
                    serialPort1.Close();
                    break;

                default:
                    panelSer1.BackColor = System.Drawing.Color.Green;
                    serialPort1.Close();
                    break;
            }
        }//btnCOM1_Click
    }//class
}
