/*
 * Drives a board test screen: its buttons exercise the main board's buzzer, backlight PWM, serial
 * ports and general I/O through the option_io singleton. It also manages three expansion slots
 * whose card types come from i2c_slot. At construction show_option fills each slot's row and
 * decides from the registry whether that card's driver values are installed, belong to another
 * card, or remain from an earlier one. Each install button's Text is state shared with its click
 * handler: "remove" selects removal, anything else selects installation. Every test runs on the UI
 * thread with Thread.Sleep pauses, blocking the screen while it runs.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Drawing;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Threading;


namespace TestDxxx
{
    public class Form1050X : System.Windows.Forms.Form
    {
        private const uint HKEY_LOCAL_MACHINE = 0x80000002;
        private const uint ERROR_SUCCESS = 0x00000000;
        private const uint CREATE_NEW = 1;
        private const uint CREATE_ALWAYS = 2;
        private const uint OPEN_EXISTING = 3;
        private const uint OPEN_ALWAYS = 4;
        private const uint TRUNCATE_EXISTING = 5;
        private const uint OPEN_FOR_LOADER = 6;
        private const int INVALID_HANDLE_VALUE = -1;
        /// <summary>
        /// Result codes of test_seriale. The COM button handlers treat TIMEOUT, RX and TX alike as
        /// a failure and any other value, in practice SER_OK, as a pass.
        /// </summary>
        public const uint SER_OK = 0;
        public const uint SER_ERRORE_TIMEOUT = 1;
        public const uint SER_ERRORE_RX = 2;
        public const uint SER_ERRORE_TX = 3;

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Panel panelSer2;
        private System.IO.Ports.SerialPort serialPort1;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Panel panelSer3;
        private System.Windows.Forms.Button more_scale;
        private System.Windows.Forms.Button cpld_readreg;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button7;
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
        private System.Windows.Forms.Panel panelIO;
        private System.Windows.Forms.Button autotest_IO;
        private System.Windows.Forms.Button button_single_test;
        private System.Windows.Forms.Button button3;

        /// <summary>
        /// Holds the result of i2c_slot.test_option_keybd, taken once at construction.
        /// </summary>
        private bool opt_keybd;

        /// <summary>
        /// P/Invoke declarations into coredll. SetLastError lets a caller read the native error
        /// code through Marshal.GetLastWin32Error after a failed call.
        /// </summary>
        [DllImport("coredll", SetLastError = true)]
        static extern uint RegDeleteKey(uint hKey, string lpSubKey);
        [DllImport("coredll", SetLastError = true)]
        static extern IntPtr CreateFile(string lpFileName,
                                        uint dwDesiredAccess,
                                        uint dwShareMode,
                                        IntPtr lpSecurityAttributes,
                                        uint dwCreationDisposition,
                                        uint dwFlagsAndAttributes,
                                        IntPtr hTemplateFile);

        [DllImport("coredll", SetLastError = true)]
        static extern uint CloseHandle(IntPtr device);

        [DllImport("Coredll.Dll", SetLastError = true)]
        public static extern bool DeactivateDevice(IntPtr hDevice);
        [DllImport("Coredll.Dll", SetLastError = true)]
        public static extern IntPtr ActivateDevice(string lpszDevKey, int dwClientInfo);

        /// <summary>
        /// Backlight settings filled by select_backlight. min_dac and max_dac bound the PWM
        /// register value. dac_direction picks the sweep order in btn_test_backlight: non-zero
        /// sweeps 42, 128, 255 and zero sweeps the reverse.
        /// </summary>
        public byte default_value;
        public byte min_dac;
        public byte max_dac;
        public byte dac_direction;
        public IntPtr device_hOid = (IntPtr)0;
        public IntPtr hOid = (IntPtr)0;

        /// <summary>
        /// Releases the designer container, which also owns serialPort1 because that port was
        /// constructed with this.components, then the base form's resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. A left column holds the main-board test buttons, with red status
        /// panels beside the COM and I/O tests. A right column has a name label, status label, TEST
        /// button and install button for each expansion slot, and a full-height EXIT button sits on
        /// the right. TEST buttons start disabled until show_option enables them; CPLD RD, CPLD WR,
        /// RS485 TEST and DEBUG BUTTON start hidden. The form is borderless, has no control box and
        /// is maximized, so EXIT is its way to close.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.button1 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.panelSer2 = new System.Windows.Forms.Panel();
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.button6 = new System.Windows.Forms.Button();
            this.panelSer3 = new System.Windows.Forms.Panel();
            this.more_scale = new System.Windows.Forms.Button();
            this.cpld_readreg = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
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
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.button1.BackColor = System.Drawing.Color.SteelBlue;
            this.button1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(3, 236);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(180, 40);
            this.button1.TabIndex = 0;
            this.button1.Text = "TEST BEEPER";
            this.button1.Click += new System.EventHandler(this.button_test_buzzer_Click);
            // 
            // button5
            // 
            this.button5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.button5.BackColor = System.Drawing.Color.SteelBlue;
            this.button5.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.button5.ForeColor = System.Drawing.Color.White;
            this.button5.Location = new System.Drawing.Point(3, 144);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(154, 40);
            this.button5.TabIndex = 7;
            this.button5.Text = "COM 2";
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // panelSer2
            // 
            this.panelSer2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.panelSer2.BackColor = System.Drawing.Color.Red;
            this.panelSer2.Location = new System.Drawing.Point(163, 144);
            this.panelSer2.Name = "panelSer2";
            this.panelSer2.Size = new System.Drawing.Size(20, 40);
            // 
            // button6
            // 
            this.button6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.button6.BackColor = System.Drawing.Color.SteelBlue;
            this.button6.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.button6.ForeColor = System.Drawing.Color.White;
            this.button6.Location = new System.Drawing.Point(3, 98);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(154, 40);
            this.button6.TabIndex = 8;
            this.button6.Text = "COM 3";
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // panelSer3
            // 
            this.panelSer3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.panelSer3.BackColor = System.Drawing.Color.Red;
            this.panelSer3.Location = new System.Drawing.Point(163, 98);
            this.panelSer3.Name = "panelSer3";
            this.panelSer3.Size = new System.Drawing.Size(20, 40);
            this.panelSer3.GotFocus += new System.EventHandler(this.panelSer3_GotFocus);
            // 
            // more_scale
            // 
            this.more_scale.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.more_scale.BackColor = System.Drawing.Color.SteelBlue;
            this.more_scale.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.more_scale.ForeColor = System.Drawing.Color.White;
            this.more_scale.Location = new System.Drawing.Point(3, 52);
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
            this.cpld_readreg.Location = new System.Drawing.Point(3, 374);
            this.cpld_readreg.Name = "cpld_readreg";
            this.cpld_readreg.Size = new System.Drawing.Size(180, 48);
            this.cpld_readreg.TabIndex = 162;
            this.cpld_readreg.Text = "CPLD RD";
            this.cpld_readreg.Visible = false;
            this.cpld_readreg.Click += new System.EventHandler(this.cpld_readreg_Click);
            // 
            // button2
            // 
            this.button2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.button2.BackColor = System.Drawing.Color.SteelBlue;
            this.button2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.button2.ForeColor = System.Drawing.Color.White;
            this.button2.Location = new System.Drawing.Point(3, 442);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(74, 25);
            this.button2.TabIndex = 179;
            this.button2.Text = "CPLD WR";
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button7
            // 
            this.button7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.button7.BackColor = System.Drawing.Color.SteelBlue;
            this.button7.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.button7.ForeColor = System.Drawing.Color.White;
            this.button7.Location = new System.Drawing.Point(3, 190);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(180, 40);
            this.button7.TabIndex = 196;
            this.button7.Text = "TEST BACKLIGHT";
            this.button7.Click += new System.EventHandler(this.btn_test_backlight);
            // 
            // RS485CTest
            // 
            this.RS485CTest.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.RS485CTest.BackColor = System.Drawing.Color.SteelBlue;
            this.RS485CTest.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.RS485CTest.ForeColor = System.Drawing.Color.White;
            this.RS485CTest.Location = new System.Drawing.Point(83, 442);
            this.RS485CTest.Name = "RS485CTest";
            this.RS485CTest.Size = new System.Drawing.Size(97, 25);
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
            this.labelesp1.ParentChanged += new System.EventHandler(this.labelesp1_ParentChanged);
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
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
            this.buttonExit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.label5.Location = new System.Drawing.Point(215, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(320, 469);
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
            this.panelIO.BackColor = System.Drawing.Color.Red;
            this.panelIO.Location = new System.Drawing.Point(163, 282);
            this.panelIO.Name = "panelIO";
            this.panelIO.Size = new System.Drawing.Size(20, 40);
            // 
            // autotest_IO
            // 
            this.autotest_IO.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.autotest_IO.BackColor = System.Drawing.Color.SteelBlue;
            this.autotest_IO.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.autotest_IO.ForeColor = System.Drawing.Color.White;
            this.autotest_IO.Location = new System.Drawing.Point(3, 282);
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
            this.button_single_test.Location = new System.Drawing.Point(3, 328);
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
            // Form1050X
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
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
            this.Controls.Add(this.button7);
            this.Controls.Add(this.cpld_readreg);
            this.Controls.Add(this.labelesp1);
            this.Controls.Add(this.install_jexp2);
            this.Controls.Add(this.install_jexp1);
            this.Controls.Add(this.more_scale);
            this.Controls.Add(this.TestJesp2);
            this.Controls.Add(this.labelesp2);
            this.Controls.Add(this.TestJesp1);
            this.Controls.Add(this.panelSer3);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.panelSer2);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form1050X";
            this.Text = "Test DD1050X";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        IntPtr[] option_driver = new IntPtr[3];
        private int _display_type = 0;
        public int display_type
        {
            get { return _display_type; }
            set { _display_type = value; }
        }

        private int _backlight_type = 0;
        /// <summary>
        /// Every assignment, even of the same value, runs select_backlight. Setting 1 therefore
        /// also resets dac_direction to 1 and reselects the CPLD dimming output; other values leave
        /// the backlight fields untouched.
        /// </summary>
        public int backlight_type
        {
            get { return _backlight_type; }
            set
            {
                _backlight_type = value;
                select_backlight();
            }
        }

        /// <summary>
        /// Only type 1 is handled: it points option_io's dac_enable_1050X at LCD_EN_PWMDIMM, sets
        /// the PWM range 42..255 with sweep direction 1, and returns true. Any other backlight_type
        /// returns false and changes nothing.
        /// </summary>
        public bool select_backlight()
        {
            switch (backlight_type)
            {
                case 1:

                    option_io.Instance.dac_enable_1050X = option_io.cpld_out_1050X.LCD_EN_PWMDIMM;
                    min_dac = 42; max_dac = 255; dac_direction = 1;  // direzione dal chiaro allo scuro
                    default_value = 0xC0;
                    break;
                default:
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Builds the controls, then reads the slots. verifica_opzioni runs before the three
        /// show_option calls, each of which asks i2c_slot for one slot's card type. show_option
        /// takes zero-based positions 0..2 while the registry and i2c_slot use slot numbers 1..3.
        /// Any exception from the hardware or registry calls leaves the constructor, so the form is
        /// not created.
        /// </summary>
        public Form1050X()
        {
            InitializeComponent();
            try
            {
                load_scale_data(1);
                Thread.Sleep(10);
                i2c_slot.Instance.verifica_opzioni();

                this.show_option(0, this.labelesp1, this.TestJesp1, this.install_jexp1);
                this.show_option(1, this.labelesp2, this.TestJesp2, this.install_jexp2);
                this.show_option(2, this.labelesp3, this.TestJesp3, this.install_jexp3);


                //verifica se c'è la tastiera
                this.opt_keybd = i2c_slot.Instance.test_option_keybd();

           }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Fills one slot's row. The card type picks the status text and enables TEST. For cards
        /// with a driver template it also sets drv_name, a key under HKLM, and the Prefix that
        /// template installs; for example, pos 0 with a 4in/6out card gives Drivers\OPTIO1\ and
        /// prefix OIO. The install button starts hidden and disabled. Only the 4in/6out, 8in/12out,
        /// serial and Profibus branches make it visible, and its text is what install_jexpN_Click
        /// later reads as its mode.
        /// </summary>
        private void show_option(int pos, Label labelesp, Button TestJesp, Button InstJesp)
        {

            string prefix = "";
            string drv_name = "";
            InstJesp.Enabled = false;
            InstJesp.Visible = false;

            i2c_slot.tipo_espansione tipo = i2c_slot.Instance.tipo_opzione(pos + 1);
            switch (tipo)
            {
                // No valid card in the slot. If Drivers\Builtin\SlotN still holds values, the
                // button offers "remove", which makes the install handler clear them instead of
                // installing.
                case i2c_slot.tipo_espansione.INVALID_EXP:
                    {
                        if (ispresent_regkey(pos + 1))
                        {
                            labelesp.Text = "previous use";
                            InstJesp.Enabled = true;
                            InstJesp.Visible = true;
                            InstJesp.Text = "remove";
                            return;
                        }
                        else
                        {
                            labelesp.Text = "not available";
                            TestJesp.Enabled = false;
                        }
                        return;
                    }
                case i2c_slot.tipo_espansione.ESPANSIONE_6OUPUT_4INPUT:
                    {
                        labelesp.Text = "4in/6out card";
                        TestJesp.Enabled = true;
                        drv_name = string.Format("Drivers\\OPTIO{0}\\", pos + 1);
                        prefix = "OIO";
                        InstJesp.Visible = true;
                        break;
                    }
                case i2c_slot.tipo_espansione.ESPANSIONE_12OUTPUT_8INPUT:
                    {
                        labelesp.Text = "8in/12out card";
                        TestJesp.Enabled = true;
                        drv_name = string.Format("Drivers\\OPTIOD{0}\\", pos + 1);
                        prefix = "OID";
                        InstJesp.Visible = true;
                        break;
                    }
                // DAC/ADC cards set no drv_name and leave the install button hidden, so only TEST
                // is usable for them; audio cards behave the same way.
                case i2c_slot.tipo_espansione.ESPANSIONE_DAC_ADC_IMPCOUNT:
                    {
                        labelesp.Text = "DAC/ADC/impulse count";
                        TestJesp.Enabled = true;
                        break;
                    }
                case i2c_slot.tipo_espansione.ESPANSIONE_SERIALE:
                    {
                        labelesp.Text = "serial card";
                        TestJesp.Enabled = true;
                        // Serial template keys put a 1 after the slot number, so slot 2 gives
                        // Drivers\Serial21\. install_exp also copies the sibling key ending in 2
                        // into SlotNb.
                        drv_name = string.Format("Drivers\\Serial{0}1\\", pos + 1);
                        prefix = "COM";
                        InstJesp.Visible = true;

                        break;

                    }
                case i2c_slot.tipo_espansione.ESPANSIONE_HMS:
                    {
                        labelesp.Text = "Profibus card";
                        TestJesp.Enabled = true;
                        drv_name = string.Format("Drivers\\OptProf{0}\\", pos + 1);
                        prefix = "OPB";
                        InstJesp.Visible = true;

                        break;
                    }
                // Audio cards keep TEST enabled in any slot. Only slot 2 (pos 1) shows the normal
                // text colour; other slots show the warning text in red.
                case i2c_slot.tipo_espansione.ESPANSIONE_AUDIO:
                    {
                        if (pos == 1)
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
                    }
                // Unknown types disable TEST. drv_name stays empty, so the hidden install button
                // ends up with the text "not supported".
                default:
                    {
                        labelesp.Text = "unrecognized card";
                        TestJesp.Enabled = false;
                        break;
                    }
            }

            // Step one: the card's template key must exist under HKLM, otherwise installation is
            // not offered. It is opened only to test that it is present and is closed at once.
            RegistryKey regkey_drv = null;
            if (drv_name.Length > 0)
            {
                regkey_drv = Registry.LocalMachine;
                regkey_drv = regkey_drv.OpenSubKey(drv_name);
            }

            if (regkey_drv == null)
            {
                InstJesp.Enabled = false;
                InstJesp.Text = "not supported";
                return;
            }
            else
            {
                regkey_drv.Close();
            }

            // Step two: inspect what Drivers\Builtin\SlotN currently holds. If that key is
            // missing, nothing is installed yet and "install" is offered.
            regkey_drv = Registry.LocalMachine;
            regkey_drv = regkey_drv.OpenSubKey(string.Format("Drivers\\Builtin\\Slot{0}\\", pos + 1));
            if (regkey_drv == null)
            {
                InstJesp.Enabled = true;
                InstJesp.Text = "install";
                return;
            }

            // A Prefix equal to the card's prefix means the slot already carries this card's
            // driver values. Any other value, including null when the key has no Prefix, means the
            // values belong to another card, so remove_exp clears them and "install" is offered.
            // Example: a slot holding Prefix "COM" that now has a 4in/6out card (prefix "OIO") is
            // cleared.
            string tmp = (string)regkey_drv.GetValue("Prefix");
            if (tmp == prefix)
            {
                InstJesp.Enabled = false;
                InstJesp.Text = "installed";
            }
            else
            {
                remove_exp(pos + 1);
                InstJesp.Enabled = true;
                InstJesp.Text = "install";
            }

            regkey_drv.Close();

        }

        /// <summary>
        /// Switches the BUZZER CPLD output on for 300 ms and back off; the pause blocks the UI
        /// thread.
        /// </summary>
        private void button_test_buzzer_Click(object sender, EventArgs e)
        {
            option_io.Instance.set_output_cpld((uint)option_io.cpld_out_1050X.BUZZER, 1);
            Thread.Sleep(300);
            option_io.Instance.set_output_cpld((uint)option_io.cpld_out_1050X.BUZZER, 0);
        }

        /// <summary>
        /// Assigning backlight_type = 1 runs select_backlight, which sets dac_direction to 1, so
        /// every click runs the same sequence. The first pass writes PWM 42, 128, 255 and sets
        /// dac_direction to 0. The second pass writes 255, 128, 42, and a final write restores 255.
        /// With a one-second pause after each step, the handler blocks the UI for about seven
        /// seconds.
        /// </summary>
        private void btn_test_backlight(object sender, EventArgs e)
        {
            backlight_type = 1;
            for (int i = 0; i < 2; i++)
            {
                if (dac_direction != 0)
                {
                    option_io.Instance.set_register_cpld((uint)option_io.cpld_regs_1050x.PWM, 42);
                    Thread.Sleep(1000);
                    option_io.Instance.set_register_cpld((uint)option_io.cpld_regs_1050x.PWM, 128);
                    Thread.Sleep(1000);
                    option_io.Instance.set_register_cpld((uint)option_io.cpld_regs_1050x.PWM, 255);
                    dac_direction = 0;
                }
                else
                {
                    option_io.Instance.set_register_cpld((uint)option_io.cpld_regs_1050x.PWM, 255);
                    Thread.Sleep(1000);
                    option_io.Instance.set_register_cpld((uint)option_io.cpld_regs_1050x.PWM, 128);
                    Thread.Sleep(1000);
                    option_io.Instance.set_register_cpld((uint)option_io.cpld_regs_1050x.PWM, 42);
                }
                Thread.Sleep(1000);
            }
            option_io.Instance.set_register_cpld((uint)option_io.cpld_regs_1050x.PWM, 255);
            Thread.Sleep(1000);
        }

        private void button4_Click(object sender, EventArgs e)
        {
            ScaleDiag frm = new ScaleDiag(1);
            frm.ShowDialog();
        }

        /// <summary>
        /// Loopback test for an open port. It sends the 19-character pattern "1234567890987654321"
        /// ten times and expects each one back in full. Return codes match the SER_ constants: 0 =
        /// all ten rounds matched, 2 = wrong count or wrong byte, 1 = exception after the first
        /// round's reads had completed, 3 = exception before then (for example on the first
        /// Write).
        /// </summary>
        public uint test_seriale(SerialPort sp)
        {
            // The echo is compared position by position with this 19-character pattern, so the
            // pattern's length must stay in step with the literal 19s below.
            char[] text_send = { '1', '2', '3', '4', '5', '6', '7', '8', '9', '0', '9', '8', '7', '6', '5', '4', '3', '2', '1' };
            char[] text_read = new char[30];
            int rx;

            rx = -1;
            try
            {
                for (int i = 0; i < 10; i++)
                {
                    // Only the first 19 slots are cleared each round, because only they are
                    // compared.
                    for (int x = 0; x < 19; x++)
                        text_read[x] = '\0';
                    sp.Write(text_send, 0, 19);
                    // The 1 ms pause plus the port's ReadTimeout give the echo time to arrive. Read
                    // can return fewer than 19 characters if they arrive in pieces, so it is
                    // repeated until at least 19 have arrived.
                    Thread.Sleep(1);
                    // The buffer holds 30 characters, so a reply longer than 19 still fits and then
                    // fails the rx != 19 check.
                    int n = 0;
                    while (n < 19)
                        n += sp.Read(text_read, n, 30 - n);
                    rx = n;
                    if (rx != 19)
                    {
                        return 2;
                    }
                    else
                    {
                        for (int x = 0; x < rx; x++)
                        {
                            if (text_read[x] != text_send[x])
                            {
                                return 2;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // rx stays -1 until the first round's reads complete, so -1 here means the exception
                // came from the first Write or a first-round Read. Any later failure, usually a
                // read timeout, is reported as 1.
                if (rx == -1)
                    return 3;
                else
                    return 1;
            }
            return 0;
        }

        /// <summary>
        /// Runs the loopback on COM2 with a 100 ms read timeout. After the port opens, the CPLD
        /// outputs RS485_DE and RS485_nRE are set to 1 and 0 before test_seriale runs, and they are
        /// left that way afterwards. The panel turns green on SER_OK and red on any error code, and
        /// the port is closed in both cases.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            uint ret;

            serialPort1.PortName = "COM2";
            serialPort1.ReadTimeout = 100;
            serialPort1.WriteTimeout = 1000;
            // Open throws if the port is missing or busy, and the panel turns red.
            if (!form_test_serial.OpenPort(serialPort1, panelSer2)) return;

            option_io.Instance.set_output_cpld((uint)option_io.cpld_out_1050X.RS485_DE, 1);
            option_io.Instance.set_output_cpld((uint)option_io.cpld_out_1050X.RS485_nRE, 0);

            ret = this.test_seriale(serialPort1);
            switch (ret)
            {
                case SER_ERRORE_TIMEOUT:
                case SER_ERRORE_RX:
                case SER_ERRORE_TX:
                    panelSer2.BackColor = System.Drawing.Color.Red;
                    serialPort1.Close();
                    return;
                default:
                    panelSer2.BackColor = System.Drawing.Color.Green;
                    serialPort1.Close();
                    return;
            }

        }

        /// <summary>
        /// Runs the COM3 loopback twice: first with the RS232_M0/M1 outputs at 0/1, then at 1/0,
        /// with RS232_M0FRC at 0 both times. The second run happens only if the first passes, and
        /// the panel turns green only when both pass. After a successful open, the port is closed
        /// on every path.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            uint ret;

            serialPort1.PortName = "COM3";
            serialPort1.ReadTimeout = 100;
            serialPort1.WriteTimeout = 1000;
            if (!form_test_serial.OpenPort(serialPort1, panelSer3)) return;

            option_io.Instance.set_output_cpld((uint)option_io.cpld_out_1050X.RS232_M0, 0);
            option_io.Instance.set_output_cpld((uint)option_io.cpld_out_1050X.RS232_M1, 1);
            option_io.Instance.set_output_cpld((uint)option_io.cpld_out_1050X.RS232_M0FRC, 0);

            ret = this.test_seriale(serialPort1);
            switch (ret)
            {
                case SER_ERRORE_TIMEOUT:
                case SER_ERRORE_RX:
                case SER_ERRORE_TX:
                    panelSer3.BackColor = System.Drawing.Color.Red;
                    serialPort1.Close();
                    break;
                default:

                    // Second mode: swap M0 and M1 and repeat the same ten-round loopback on the
                    // port, which is still open.
                    option_io.Instance.set_output_cpld((uint)option_io.cpld_out_1050X.RS232_M0, 1);
                    option_io.Instance.set_output_cpld((uint)option_io.cpld_out_1050X.RS232_M1, 0);
                    option_io.Instance.set_output_cpld((uint)option_io.cpld_out_1050X.RS232_M0FRC, 0);

                    ret = this.test_seriale(serialPort1);
                    switch (ret)
                    {
                        case SER_ERRORE_TIMEOUT:
                        case SER_ERRORE_RX:
                        case SER_ERRORE_TX:
                            panelSer3.BackColor = System.Drawing.Color.Red;
                            serialPort1.Close();
                            return;
                    }

                    panelSer3.BackColor = System.Drawing.Color.Green;
                    serialPort1.Close();
                    break;
            }
        }
        /// <summary>
        /// Shows test_io modally for slot n, passing the slot's Builtin registry key path as
        /// dev_string.
        /// </summary>
        private void test_esp_io(int n, string dev_string)
        {
            test_io frm = new test_io(n, dev_string);
            frm.ShowDialog();
        }

        /// <summary>
        /// Builds the path Drivers\BuiltIn\Slot{n}, for example Drivers\BuiltIn\Slot1 for slot 1.
        /// </summary>
        private void test_esp_io(int n)
        {
            string prefix = string.Format("Drivers\\BuiltIn\\Slot{0}", n);
            test_esp_io(n, prefix);
        }

        private void test_esp_HMS(int n, string dev_string)
        {
            test_HMS frm = new test_HMS(n, dev_string);
            frm.ShowDialog();
        }

        /// <summary>
        /// Unlike the I/O overloads, this passes the card's template key Drivers\OptProf{n}\ rather
        /// than the Builtin slot key.
        /// </summary>
        private void test_esp_HMS(int n)
        {
            string drv_name = string.Format("Drivers\\OptProf{0}\\", n);
            test_esp_HMS(n, drv_name);
        }
        private void test_esp_ADcount(int n)
        {
            Form_test_ADC frm = new Form_test_ADC(n);
            frm.ShowDialog();
        }

        private void test_esp_iod(int n, string dev_string)
        {
            test_iod frm = new test_iod(n, dev_string);
            frm.ShowDialog();
        }

        private void test_esp_iod(int n)
        {
            string prefix = string.Format("Drivers\\BuiltIn\\Slot{0}", n);
            test_esp_iod(n, prefix);
        }


        private void test_serial_board(int n)
        {
            form_test_serial frm = new form_test_serial(this, n);
            frm.ShowDialog();
        }

        /// <summary>
        /// Re-reads the slot 1 card type at click time and opens the matching modal test dialog.
        /// For an audio card slot 1 does nothing, whereas slots 2 and 3 open test_audio.
        /// INVALID_EXP and unrecognised types also do nothing here, although show_option already
        /// leaves TEST disabled for them.
        /// </summary>
        private void TestJesp1_Click(object sender, EventArgs e)
        {
            switch (i2c_slot.Instance.tipo_opzione(1))
            {
                case i2c_slot.tipo_espansione.ESPANSIONE_6OUPUT_4INPUT:
                    {
                        test_esp_io(1);
                        break;
                    }
                case i2c_slot.tipo_espansione.ESPANSIONE_HMS:
                    {
                        test_esp_HMS(1);
                        break;
                    }
                case i2c_slot.tipo_espansione.ESPANSIONE_SERIALE:
                    {
                        test_serial_board(1);
                        break;
                    }
                case i2c_slot.tipo_espansione.ESPANSIONE_DAC_ADC_IMPCOUNT:
                    {
                        test_esp_ADcount(1);
                        break;
                    }
                case i2c_slot.tipo_espansione.ESPANSIONE_AUDIO:
                    {
                        break;
                    }
                case i2c_slot.tipo_espansione.ESPANSIONE_12OUTPUT_8INPUT:
                    {
                        test_esp_iod(1);
                        break;
                    }
            }
        }

        /// <summary>
        /// Same dispatch as TestJesp1_Click for slot 2, except that sound cards open test_audio.
        /// </summary>
        private void TestJesp2_Click(object sender, EventArgs e)
        {
            switch (i2c_slot.Instance.tipo_opzione(2))
            {
                case i2c_slot.tipo_espansione.ESPANSIONE_6OUPUT_4INPUT:
                    {
                        test_esp_io(2);
                        break;
                    }
                case i2c_slot.tipo_espansione.ESPANSIONE_HMS:
                    {
                        test_esp_HMS(2);
                        break;
                    }
                case i2c_slot.tipo_espansione.ESPANSIONE_SERIALE:
                    {
                        test_serial_board(2);
                        break;
                    }
                case i2c_slot.tipo_espansione.ESPANSIONE_DAC_ADC_IMPCOUNT:
                    {
                        test_esp_ADcount(2);
                        break;
                    }
                case i2c_slot.tipo_espansione.ESPANSIONE_AUDIO:
                    {
                        test_audio frm = new test_audio();
                        frm.ShowDialog();

                        break;
                    }
                case i2c_slot.tipo_espansione.ESPANSIONE_12OUTPUT_8INPUT:
                    {
                        test_esp_iod(2);
                        break;
                    }
            }
        }
        /// <summary>
        /// Slot 3 dispatch, identical to slot 2's apart from the slot number.
        /// </summary>
        private void TestJesp3_Click(object sender, EventArgs e)
        {
            switch (i2c_slot.Instance.tipo_opzione(3))
            {
                case i2c_slot.tipo_espansione.ESPANSIONE_6OUPUT_4INPUT:
                    {
                        test_esp_io(3);
                        break;
                    }
                case i2c_slot.tipo_espansione.ESPANSIONE_HMS:
                    {
                        test_esp_HMS(3);
                        break;
                    }
                case i2c_slot.tipo_espansione.ESPANSIONE_SERIALE:
                    {
                        test_serial_board(3);
                        break;
                    }
                case i2c_slot.tipo_espansione.ESPANSIONE_DAC_ADC_IMPCOUNT:
                    {
                        test_esp_ADcount(3);
                        break;
                    }
                case i2c_slot.tipo_espansione.ESPANSIONE_AUDIO:
                    {
                        test_audio frm = new test_audio();
                        frm.ShowDialog();

                        break;
                    }
                case i2c_slot.tipo_espansione.ESPANSIONE_12OUTPUT_8INPUT:
                    {
                        test_esp_iod(3);
                        break;
                    }
            }
        }

        /// <summary>
        /// Raises the Index value of the USB serial function driver key to at least 10 and leaves
        /// larger values alone: 3 becomes 10, while 12 stays 12. The key must exist and be
        /// writable, and Index must hold a DWORD.
        /// </summary>
        private void change_com5()
        {
            RegistryKey regkey = Registry.LocalMachine;
            regkey = regkey.OpenSubKey("Drivers\\USB\\FunctionDrivers\\Serial_Class", true);
            int index = (int)regkey.GetValue("Index");
            if (index < 10)
            {
                index = 10;
                regkey.SetValue("Index", index, Microsoft.Win32.RegistryValueKind.DWord);
            }
            regkey.Close();
        }

        /// <summary>
        /// Installs the driver values for the card in a slot by copying its template key under
        /// HKLM\Drivers into Drivers\Builtin\SlotN, creating that key when it is missing. Returns
        /// false without writing anything when the card type has no template name or the template
        /// key cannot be opened; otherwise it returns true. Serial cards also copy a second
        /// template into SlotNb, and each of the two keys gets its own Index.
        /// </summary>
        private bool install_exp(int slot)
        {
            RegistryKey regkey = null;
            RegistryKey bkregkey = null;
            RegistryKey regkey2;
            string drv_name = "";
            string regsx_name = "";
            string regdx_name = "";
            RegistryValueKind idx_type = 0;
            int idx_value_sx = 0, idx_value_dx = 0;


            i2c_slot.tipo_espansione tipo = i2c_slot.Instance.tipo_opzione(slot);
            switch (tipo)
            {
                case i2c_slot.tipo_espansione.ESPANSIONE_6OUPUT_4INPUT:
                    {
                        drv_name = string.Format("OPTIO{0}\\", slot);
                        break;
                    }
                case i2c_slot.tipo_espansione.ESPANSIONE_12OUTPUT_8INPUT:
                    {
                        drv_name = string.Format("\\OPTIOD{0}\\", slot);
                        break;
                    }
                case i2c_slot.tipo_espansione.ESPANSIONE_HMS:
                    {
                        drv_name = string.Format("OptProf{0}\\", slot);
                        break;
                    }
                // Each slot gets a pair of Index values, one per key. For example, slot 2 copies
                // Serial21 into Slot2 with Index 6 and Serial22 into Slot2b with Index 7. A slot
                // outside 1..3 keeps both values at 0.
                case i2c_slot.tipo_espansione.ESPANSIONE_SERIALE:
                    {
                        drv_name = string.Format("Serial{0}1\\", slot);
                        regsx_name = string.Format("Serial{0}2\\", slot);
                        regdx_name = "Index";
                        idx_type = Microsoft.Win32.RegistryValueKind.DWord;
                        if (slot == 1)
                        {
                            idx_value_sx = 4;
                            idx_value_dx = 5;
                        }
                        else if (slot == 2)
                        {
                            idx_value_sx = 6;
                            idx_value_dx = 7;
                        }
                        else if (slot == 3)
                        {
                            idx_value_sx = 8;
                            idx_value_dx = 9;
                        }
                        break;
                    }
                case i2c_slot.tipo_espansione.ESPANSIONE_DAC_ADC_IMPCOUNT:
                    {
                        test_esp_ADcount(3);
                        break;
                    }
                case i2c_slot.tipo_espansione.ESPANSIONE_AUDIO:
                    {
                        break;
                    }
            }

            if (drv_name != "")
            {
                regkey = Registry.LocalMachine;
                regkey = regkey.OpenSubKey("Drivers\\" + drv_name);
            }
            if (regkey == null)
            {
                return false;
            }
            regkey2 = Registry.LocalMachine;
            regkey2 = regkey2.OpenSubKey(string.Format("Drivers\\Builtin\\Slot{0}\\", slot), true);
            if (regkey2 == null)
            {
                regkey2 = Registry.LocalMachine;
                regkey2 = regkey2.CreateSubKey(string.Format("Drivers\\Builtin\\Slot{0}\\", slot));
            }

            int i;
            string valname;
            string stmp;
            int itmp;
            RegistryValueKind vk;
            // Copies only String and DWord values, converting through string and int; template
            // values of other kinds are skipped. Values already in SlotN that the template lacks
            // stay in place.
            string[] valueNames = regkey.GetValueNames();
            {

                for (i = 0; i < valueNames.Length; i++)
                {
                    valname = valueNames[i];
                    vk = regkey.GetValueKind(valname);
                    switch (vk)
                    {
                        case RegistryValueKind.String:
                            {
                                stmp = (string)regkey.GetValue(valname);
                                regkey2.SetValue(valname, stmp, vk);
                                break;
                            }
                        case RegistryValueKind.DWord:
                            {
                                itmp = (int)regkey.GetValue(valname);
                                regkey2.SetValue(valname, itmp, vk);
                                break;
                            }
                    }
                }
                // The fixed Index is written after the copy, so it overrides any Index taken from
                // the template.
                if (regdx_name != "")
                {
                    regkey2.SetValue(regdx_name, idx_value_sx, idx_type);
                }
                regkey.Close();
                regkey2.Close();
            }

            // The second template is read only for serial cards, since regsx_name is empty
            // otherwise. Unlike the first copy, this loop copies values of every kind unchanged.
            if (regsx_name != "")
            {
                bkregkey = Registry.LocalMachine;
                bkregkey = bkregkey.OpenSubKey("Drivers\\" + regsx_name);
            }
            if (bkregkey != null)
            {

                regkey2 = Registry.LocalMachine;
                regkey2 = regkey2.OpenSubKey(string.Format("Drivers\\Builtin\\Slot{0}b\\", slot), true);
                if (regkey2 == null)
                {
                    regkey2 = Registry.LocalMachine;
                    regkey2 = regkey2.CreateSubKey(string.Format("Drivers\\Builtin\\Slot{0}b\\", slot));
                }

                valueNames = bkregkey.GetValueNames();
                {

                    for (i = 0; i < valueNames.Length; i++)
                    {
                        valname = valueNames[i];
                        vk = bkregkey.GetValueKind(valname);
                        regkey2.SetValue(valname, bkregkey.GetValue(valname), vk);
                    }
                    if (regdx_name != "")
                    {
                        regkey2.SetValue(regdx_name, idx_value_dx, idx_type);
                    }
                    regkey2.Close();
                }
            }

            return true;

        }

        /// <summary>
        /// Returns true only if Drivers\Builtin\SlotN exists and holds at least one value. A key
        /// emptied by remove_exp counts as absent, because removal deletes values but keeps the
        /// key.
        /// </summary>
        private bool ispresent_regkey(int slot)
        {
            RegistryKey regkey2 = Registry.LocalMachine;
            regkey2 = regkey2.OpenSubKey(string.Format("Drivers\\Builtin\\Slot{0}\\", slot));
            if (regkey2 == null)
            {
                return false;
            }
            if (regkey2.ValueCount == 0)
            {
                regkey2.Close();
                return false;
            }
            regkey2.Close();
            return true;
        }

        /// <summary>
        /// Deletes every value from Drivers\Builtin\SlotN and then from SlotNb, leaving both keys
        /// in place. Returns false if SlotN is missing. It also returns false if SlotNb is missing,
        /// even though SlotN has already been emptied by then. Any exception is written to standard
        /// error and reported as false.
        /// </summary>
        private bool remove_exp(int slot)
        {
            string key_name;
            try
            {
                key_name = string.Format("Drivers\\Builtin\\Slot{0}\\", slot);
                RegistryKey regkey2 = Registry.LocalMachine;
                regkey2 = regkey2.OpenSubKey(key_name, true);

                if (regkey2 == null)
                {
                    return false;
                }
                String[] valueNames = regkey2.GetValueNames();
                string valname;
                for (int i = 0; i < valueNames.Length; i++)
                {
                    valname = valueNames[i];
                    regkey2.DeleteValue(valname, true);
                }

                regkey2.Close();

                key_name = string.Format("Drivers\\Builtin\\Slot{0}b\\", slot);
                regkey2 = Registry.LocalMachine;
                regkey2 = regkey2.OpenSubKey(key_name, true);
                if (regkey2 == null)
                {
                    return false;
                }
                valueNames = regkey2.GetValueNames();
                for (int i = 0; i < valueNames.Length; i++)
                {
                    valname = valueNames[i];
                    regkey2.DeleteValue(valname, true);
                }

                regkey2.Close();

                return true;
            }
            catch (Exception ex)
            {
                System.Console.Error.WriteLine(ex.Message);
                return false;
            }
        }


        /// <summary>
        /// The button's Text, set by show_option or an earlier click, selects the action. "remove"
        /// clears the slot's registry values and hides the button only when remove_exp reports
        /// success; otherwise the button stays for another try. Any other text installs; either
        /// outcome disables the button and shows "installed" or "not supported".
        /// </summary>
        private void install_jexp1_Click(object sender, EventArgs e)
        {



            if (this.install_jexp1.Text == "remove")
            {
                if (remove_exp(1))
                {
                    this.install_jexp1.Enabled = false;
                    this.install_jexp1.Visible = false;
                }
                return;
            }
            if (!install_exp(1))
            {
                this.install_jexp1.Enabled = false;
                this.install_jexp1.Text = "not supported";
            }
            else
            {
                this.install_jexp1.Enabled = false;
                this.install_jexp1.Text = "installed";
            }




        }

        /// <summary>
        /// Slot 2 version of install_jexp1_Click, with the same text-driven choice between removal
        /// and installation.
        /// </summary>
        private void install_jexp2_Click(object sender, EventArgs e)
        {

            if (this.install_jexp2.Text == "remove")
            {
                if (remove_exp(2))
                {
                    this.install_jexp2.Enabled = false;
                    this.install_jexp2.Visible = false;
                }
                return;
            }

            if (!install_exp(2))
            {
                this.install_jexp2.Enabled = false;
                this.install_jexp2.Text = "not supported";
            }
            else
            {
                this.install_jexp2.Enabled = false;
                this.install_jexp2.Text = "installed";
            }

        }
        /// <summary>
        /// Slot 3 version of install_jexp1_Click.
        /// </summary>
        private void install_jexp3_Click(object sender, EventArgs e)
        {


            if (this.install_jexp3.Text == "remove")
            {
                if (remove_exp(3))
                {
                    this.install_jexp3.Enabled = false;
                    this.install_jexp3.Visible = false;
                }
                return;
            }

            if (!install_exp(3))
            {
                this.install_jexp3.Enabled = false;
                this.install_jexp3.Text = "not supported";
            }
            else
            {
                this.install_jexp3.Enabled = false;
                this.install_jexp3.Text = "installed";
            }


        }
        /// <summary>
        /// Shows the more_scale dialog modally, then calls load_scale_data(1) again once it closes,
        /// as the constructor does.
        /// </summary>
        private void more_scale_Click(object sender, EventArgs e)
        {
            more_scale frm = new more_scale();
            frm.ShowDialog();
            load_scale_data(1);
        }
        private void Test_keybd_d1020_Click(object sender, EventArgs e)
        {
            keybd_test keybd_test_frm = new keybd_test();
            keybd_test_frm.ShowDialog();
        }

        private void ver_rel_TextChanged(object sender, EventArgs e)
        {

        }

        private void label_file_name_ParentChanged(object sender, EventArgs e)
        {

        }

        private void labelesp1_ParentChanged(object sender, EventArgs e)
        {

        }

        private void label4_ParentChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens Form_dump_cpld_regs modally; the CPLD RD button that calls this starts hidden.
        /// </summary>
        private void cpld_readreg_Click(object sender, EventArgs e)
        {

            Form_dump_cpld_regs frm = new Form_dump_cpld_regs();
            frm.ShowDialog();

        }

        /// <summary>
        /// Writes the fixed value 0xE3 to the CPLD OUTPUT_MSB register; the CPLD WR button that
        /// calls this starts hidden.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            option_io.Instance.set_register_cpld((uint)option_io.cpld_regs_1050x.OUTPUT_MSB, 0xE3);
        }

        #region load scale_data
        private void load_scale_data(byte nbil)
        {
            byte[] cla = new byte[40];

            switch (nbil)
            {
                case 1:
                    break;

                case 2:
                    break;

                case 3:
                    break;

                case 4:
                    break;
            }
        }


        #endregion

        private void serialnumber_TextChanged(object sender, EventArgs e)
        {

        }

        private void button7_Click(object sender, EventArgs e)
        {


        }

        private void RS485CTest_Click(object sender, EventArgs e)
        {
            testRS485 frm = new testRS485();
            frm.ShowDialog();
        }

        private void buttonOptExit_Click(object sender, EventArgs e)
        {

        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Loopback check of the two general-purpose CPLD outputs against the two inputs. Both
        /// outputs go to 1, and after 100 ms each input must read 1 and each output must read back
        /// 1. Then both outputs go to 0, and each pair must read 0. The first failing check paints
        /// panelIO red and returns at once, so an early failure leaves GEN_OUT1 and GEN_OUT2 at 1.
        /// The panel ends green only after all four checks pass.
        /// </summary>
        private void autotest_IO_Click(object sender, EventArgs e)
        {
            option_io.Instance.set_output_cpld((uint)option_io.cpld_out_1050X.GEN_OUT1, 1);
            option_io.Instance.set_output_cpld((uint)option_io.cpld_out_1050X.GEN_OUT2, 1);
            Thread.Sleep(100);

            if (option_io.Instance.test_input_cpld((int)option_io.cpld_in_1050X.GEN_IN1)
                && option_io.Instance.test_output_cpld((int)option_io.cpld_out_1050X.GEN_OUT1))
            {
                panelIO.BackColor = System.Drawing.Color.Green;
            }
            else
            {
                panelIO.BackColor = System.Drawing.Color.Red;
                return;
            }

            if (option_io.Instance.test_input_cpld((int)option_io.cpld_in_1050X.GEN_IN2)
                  && option_io.Instance.test_output_cpld((int)option_io.cpld_out_1050X.GEN_OUT2))
            {
                panelIO.BackColor = System.Drawing.Color.Green;
            }
            else
            {
                panelIO.BackColor = System.Drawing.Color.Red;
                return;
            }

            Thread.Sleep(100);

            // The low-level checks need both outputs cleared and another 100 ms pause before the
            // inputs are read.
            option_io.Instance.set_output_cpld((uint)option_io.cpld_out_1050X.GEN_OUT1, 0);
            option_io.Instance.set_output_cpld((uint)option_io.cpld_out_1050X.GEN_OUT2, 0);
            Thread.Sleep(100);

            if (!option_io.Instance.test_input_cpld((int)option_io.cpld_in_1050X.GEN_IN1)
                  && !option_io.Instance.test_output_cpld((int)option_io.cpld_out_1050X.GEN_OUT1))
            {
                panelIO.BackColor = System.Drawing.Color.Green;
            }
            else
            {
                panelIO.BackColor = System.Drawing.Color.Red;
                return;
            }


            if (!option_io.Instance.test_input_cpld((int)option_io.cpld_in_1050X.GEN_IN2)
                  && !option_io.Instance.test_output_cpld((int)option_io.cpld_out_1050X.GEN_OUT2))
            {
                panelIO.BackColor = System.Drawing.Color.Green;
            }
            else
            {
                panelIO.BackColor = System.Drawing.Color.Red;
                return;
            }
        }

        private void panelSer3_GotFocus(object sender, EventArgs e)
        {

        }

        private void button_single_test_Click(object sender, EventArgs e)
        {
            test_internal_io_1050X TestInt = new test_internal_io_1050X();

            TestInt.ShowDialog();
        }

        /// <summary>
        /// Handler for the hidden DEBUG BUTTON. It writes LCD_EN_3V3 as 1, 0, 1, 0, 1, 0, 1 back to
        /// back with no pause, leaving it at 1. It then sounds the buzzer for 300 ms, like the
        /// beeper test.
        /// </summary>
        private void button3_Click_1(object sender, EventArgs e)
        {
            option_io.Instance.set_output_cpld((uint)option_io.cpld_out_1050X.LCD_EN_3V3, 1);
            option_io.Instance.set_output_cpld((uint)option_io.cpld_out_1050X.LCD_EN_3V3, 0);
            option_io.Instance.set_output_cpld((uint)option_io.cpld_out_1050X.LCD_EN_3V3, 1);
            option_io.Instance.set_output_cpld((uint)option_io.cpld_out_1050X.LCD_EN_3V3, 0);
            option_io.Instance.set_output_cpld((uint)option_io.cpld_out_1050X.LCD_EN_3V3, 1);
            option_io.Instance.set_output_cpld((uint)option_io.cpld_out_1050X.LCD_EN_3V3, 0);
            option_io.Instance.set_output_cpld((uint)option_io.cpld_out_1050X.LCD_EN_3V3, 1);


            option_io.Instance.set_output_cpld((uint)option_io.cpld_out_1050X.BUZZER, 1);
            Thread.Sleep(300);
            option_io.Instance.set_output_cpld((uint)option_io.cpld_out_1050X.BUZZER, 0);

        }
        class MyException : Exception
        {
            public MyException()
            {
            }

        }


    }
}
