/*
 * A hardware test screen for a main board and two optional card slots. The constructor probes the
 * slots through the i2c_slot singleton and calls show_option for each slot, which sets that slot's
 * label, its TEST button and its INSTALL button. The main-board buttons drive the beeper and
 * backlight through the option_io singleton and run a serial loopback test on COM1 and COM2. The
 * slot buttons ask i2c_slot for the card type again at click time and open that card's test
 * dialog. They also install or remove the card's driver settings by copying registry values from a
 * template key under Drivers into Drivers\Builtin\SlotN, plus Drivers\Builtin\SlotNb for a serial
 * card's second port.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Microsoft.Win32;
using name_spacewin32;
using Herbots.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using System.IO.Ports;


namespace TestDxxx
{
	/// <summary>
	/// Summary description for Form1010.
	/// </summary>
	public class Form1010 : System.Windows.Forms.Form
	{
        ///////////////////////////
        // aggiunta Windows API ///
        ///////////////////////////
        private const uint HKEY_LOCAL_MACHINE = 0x80000002u;

        /// <summary>
        /// The operation was successful.
        /// </summary>
        private const uint ERROR_SUCCESS = 0x00000000;

        //dwCreationDistribution
        private const uint CREATE_NEW = 1;
        /// <summary>
        /// The remaining creation dispositions for CreateFile, with the values that call takes.
        /// </summary>
        private const uint CREATE_ALWAYS = 2;
        private const uint OPEN_EXISTING = 3;
        private const uint OPEN_ALWAYS = 4;
        private const uint TRUNCATE_EXISTING = 5;
        private const uint OPEN_FOR_LOADER = 6;

        /// <summary>
        /// The handle value CreateFile returns when it fails, as a signed int.
        /// </summary>
        private const int INVALID_HANDLE_VALUE = -1;

        /// <summary>
        /// Native registry, file-handle and device-manager entry points imported from coredll, with
        /// SetLastError so a failing call's error code can be read.
        /// </summary>
        [DllImport("coredll", EntryPoint = "RegDeleteKey",
        SetLastError = true)]
        private static extern
           uint RegDeleteKey(uint hKey, string lpSubKey);

        /// <summary>
        /// Takes the device or file name, and the access, share and disposition flags declared
        /// above.
        /// </summary>
        [DllImport("coredll", EntryPoint = "CreateFile", SetLastError = true)]
        private static extern IntPtr CreateFile
        (
            string lpFileName,
            uint dwDesiredAccess,
            uint dwShareMode,
            IntPtr lpSecurityAttributes,
            uint dwCreationDisposition,
            uint dwFlagsAndAttributes,
            IntPtr hTemplateFile
        );

        /// <summary>
        /// Releases a handle returned by CreateFile or ActivateDevice.
        /// </summary>
        [DllImport("coredll", EntryPoint = "CloseHandle", SetLastError = true)]
        private static extern uint CloseHandle(IntPtr device);

        /// <summary>
        /// Unloads a driver, given the handle ActivateDevice returned.
        /// </summary>
        [DllImport("Coredll.Dll", EntryPoint = "DeactivateDevice", SetLastError = true)]
        public static extern bool DeactivateDevice(IntPtr hDevice);

        /// <summary>
        /// Loads the driver described by a registry key path and returns its handle.
        /// </summary>
        [DllImport("Coredll.Dll", EntryPoint = "ActivateDevice", SetLastError = true)]
        public static extern IntPtr ActivateDevice(string lpszDevKey, int dwClientInfo);

    //Codici di ritorno

    public const uint SER_OK = 0;
        /// <summary>
        /// Nonzero results of test_seriale. The COM button handlers treat all three the same way
        /// and turn the indicator red.
        /// </summary>
        public const uint SER_ERRORE_TIMEOUT = 1;
        public const uint SER_ERRORE_RX = 2;
        public const uint SER_ERRORE_TX = 3;

        /// <summary>
        /// Set once in the constructor from i2c_slot's keyboard-option probe.
        /// </summary>
        private bool opt_keybd;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button_test_dimming;


        private System.Windows.Forms.Button button5;
        /// <summary>
        /// Colour indicator for the COM1 test. It starts red and turns green only after a full
        /// loopback pass.
        /// </summary>
        private System.Windows.Forms.Panel panelSer2;
        /// <summary>
        /// One port object shared by both COM tests. Each click sets PortName and the timeouts
        /// again before opening it.
        /// </summary>
        private System.IO.Ports.SerialPort serialPort1;
        private System.Windows.Forms.Button button6;
        /// <summary>
        /// Colour indicator for the COM2 test, which must pass under both CPLD output patterns to
        /// turn green.
        /// </summary>
        private System.Windows.Forms.Panel panelSer3;
        private System.Windows.Forms.Button more_scale;
        /// <summary>
        /// DAC limits filled in by select_backlight. They keep their old values when the backlight
        /// type is not recognised.
        /// </summary>
        public Byte default_value, min_dac, max_dac, dac_direction;
        public IntPtr device_hOid;
        public IntPtr hOid;
        private System.Windows.Forms.Button cpld_readreg;
        private Button button2;
        private Button button7;
        private Button RS485CTest;
        private Button TestJesp1;
        private Label label3;
        private Label labelesp2;
        private Button TestJesp2;
        private Button install_jexp1;
        private Button install_jexp2;
        private Label label2;
        private Label labelesp1;
        private Label label4;
        private Button buttonExit;
        private Label label5;


        /// <summary>
        /// Plain backing-field property with no side effect, unlike backlight_type.
        /// </summary>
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
        }

        /// <summary>
        /// Assigning a value also calls select_backlight, so setting this property reconfigures the
        /// DAC limits. The true/false result of that call is discarded.
        /// </summary>
        public int backlight_type
        {
            get
            {
                return _backlight_type;
            }
            set
            {
                _backlight_type = value;
                select_backlight();
            }

        }
        /// <summary>
        /// Only type 1 is known. It routes dimming to the CPLD PWM output and sets the range 42 to
        /// 255, rising direction and default 192. Any other type returns false and leaves all four
        /// fields as they were.
        /// </summary>
        public bool select_backlight()
        {
            switch(backlight_type)
            {
                case 1:
	                option_io.Instance.dac_enable_1010 = option_io.cpld_out_1010.LCD_EN_PWMDIMM;
	                min_dac         = 42;
                    max_dac         = 255;
                    dac_direction   = 1;
                    default_value   = 192;
	                break;
                default:
                    return false;
            }
            return true;	
        }
        private void load_scale_data(Byte nbil)
        {
            Byte[] c = new Byte[40];
            switch(nbil)
            {
                case 1://bilancia 1 : Cella di carico
                    break;
                case 2://bilancia 2 : Bilancia meccanica
                    break;
                case 3://bilancia 3 : Cella di carico Analogica + Meccanica
                    break;
                case 4://bilancia 4 : Cella di carico Analogica
                    break;
            }
        }
        private System.ComponentModel.IContainer components = null;
        private IntPtr[] option_driver = new IntPtr[3];
        private int _display_type = 0;
        private int _backlight_type = 0;
        /// <summary>
        /// InitializeComponent must run first so the labels and buttons exist before show_option
        /// writes to them. The slots are probed with verifica_opzioni before they are queried.
        /// Positions 0 and 1 stand for slots 1 and 2.
        /// </summary>
        public Form1010()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            try
            {
                load_scale_data(1);
                Thread.Sleep(10);
                i2c_slot.Instance.verifica_opzioni();
                show_option(0, labelesp1, TestJesp1, install_jexp1);
                show_option(1, labelesp2, TestJesp2, install_jexp2);
                opt_keybd = i2c_slot.Instance.test_option_keybd();
            }
            catch( Exception)
            {
                // A bare throw rethrows with the original stack trace, so a probe failure stops
                // the form from being created.
                throw ;
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns serialPort1 because the port was created
        /// with it.
        /// </summary>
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
        /// Designer layout for a 640x480 borderless form. CPLD RD, CPLD WR and RS485 TEST start
        /// hidden. Both TEST buttons start disabled until show_option enables them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.button1 = new System.Windows.Forms.Button();
            this.button_test_dimming = new System.Windows.Forms.Button();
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
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.button1.BackColor = System.Drawing.Color.SteelBlue;
            this.button1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(7, 336);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(180, 48);
            this.button1.TabIndex = 0;
            this.button1.Text = "TEST BEEPER";
            this.button1.Click += new System.EventHandler(this.button_test_buzzer_Click);
            // 
            // button_test_dimming
            // 
            this.button_test_dimming.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.button_test_dimming.BackColor = System.Drawing.Color.SteelBlue;
            this.button_test_dimming.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.button_test_dimming.ForeColor = System.Drawing.Color.White;
            this.button_test_dimming.Location = new System.Drawing.Point(7, 228);
            this.button_test_dimming.Name = "button_test_dimming";
            this.button_test_dimming.Size = new System.Drawing.Size(180, 48);
            this.button_test_dimming.TabIndex = 1;
            this.button_test_dimming.Text = "TEST LUMINOSITA'";
            this.button_test_dimming.Click += new System.EventHandler(this.button_test_backlight_Click);
            // 
            // button5
            // 
            this.button5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.button5.BackColor = System.Drawing.Color.SteelBlue;
            this.button5.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.button5.ForeColor = System.Drawing.Color.White;
            this.button5.Location = new System.Drawing.Point(7, 174);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(154, 48);
            this.button5.TabIndex = 7;
            this.button5.Text = "COM 1";
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // panelSer2
            // 
            this.panelSer2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.panelSer2.BackColor = System.Drawing.Color.Red;
            this.panelSer2.Location = new System.Drawing.Point(167, 174);
            this.panelSer2.Name = "panelSer2";
            this.panelSer2.Size = new System.Drawing.Size(20, 48);
            // 
            // button6
            // 
            this.button6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.button6.BackColor = System.Drawing.Color.SteelBlue;
            this.button6.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.button6.ForeColor = System.Drawing.Color.White;
            this.button6.Location = new System.Drawing.Point(7, 120);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(154, 48);
            this.button6.TabIndex = 8;
            this.button6.Text = "COM 2";
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // panelSer3
            // 
            this.panelSer3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.panelSer3.BackColor = System.Drawing.Color.Red;
            this.panelSer3.Location = new System.Drawing.Point(167, 120);
            this.panelSer3.Name = "panelSer3";
            this.panelSer3.Size = new System.Drawing.Size(20, 48);
            // 
            // more_scale
            // 
            this.more_scale.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.more_scale.BackColor = System.Drawing.Color.SteelBlue;
            this.more_scale.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.more_scale.ForeColor = System.Drawing.Color.White;
            this.more_scale.Location = new System.Drawing.Point(7, 66);
            this.more_scale.Name = "more_scale";
            this.more_scale.Size = new System.Drawing.Size(180, 48);
            this.more_scale.TabIndex = 58;
            this.more_scale.Text = "SCALES";
            this.more_scale.Click += new System.EventHandler(this.more_scale_Click);
            // 
            // cpld_readreg
            // 
            this.cpld_readreg.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cpld_readreg.BackColor = System.Drawing.Color.SteelBlue;
            this.cpld_readreg.Enabled = false;
            this.cpld_readreg.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.cpld_readreg.ForeColor = System.Drawing.Color.White;
            this.cpld_readreg.Location = new System.Drawing.Point(7, 390);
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
            this.button2.Location = new System.Drawing.Point(7, 442);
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
            this.button7.Location = new System.Drawing.Point(7, 282);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(180, 48);
            this.button7.TabIndex = 196;
            this.button7.Text = "TEST BACKLIGHT";
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // RS485CTest
            // 
            this.RS485CTest.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.RS485CTest.BackColor = System.Drawing.Color.SteelBlue;
            this.RS485CTest.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.RS485CTest.ForeColor = System.Drawing.Color.White;
            this.RS485CTest.Location = new System.Drawing.Point(87, 442);
            this.RS485CTest.Name = "RS485CTest";
            this.RS485CTest.Size = new System.Drawing.Size(100, 25);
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
            this.TestJesp1.Location = new System.Drawing.Point(221, 120);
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
            this.label3.Location = new System.Drawing.Point(221, 228);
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
            this.labelesp2.Location = new System.Drawing.Point(317, 228);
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
            this.TestJesp2.Location = new System.Drawing.Point(221, 279);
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
            this.install_jexp1.Location = new System.Drawing.Point(376, 120);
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
            this.install_jexp2.Location = new System.Drawing.Point(376, 279);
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
            this.label2.Location = new System.Drawing.Point(221, 66);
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
            this.labelesp1.Location = new System.Drawing.Point(317, 66);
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
            this.label5.Size = new System.Drawing.Size(303, 469);
            this.label5.Text = "OPTIONAL CARDS";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Form1010
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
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
            this.Controls.Add(this.button_test_dimming);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form1010";
            this.Text = "Test DD1010";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);

        }
        #endregion
        
        /// <summary>
        /// pos is zero-based and the slot number is pos + 1. The install button is hidden first.
        /// Each card type then sets the label, the TEST button, a template driver key and the
        /// Prefix that an installed copy must carry. The registry check then gives the install
        /// button one of three states: not supported when there is no template, installed when
        /// Builtin\SlotN already has that Prefix, and install otherwise. Example: pos 0 with a
        /// serial card checks Drivers\Serial11\. If Builtin\Slot1 has Prefix "COM", the button
        /// reads installed and is disabled.
        /// </summary>
        private void show_option(int pos, Label labelesp, Button TestJesp, Button InstJesp)
        {
            string prefix = "";
            string drvpath = "";

            InstJesp.Enabled = false;
            InstJesp.Visible = false;

            switch (i2c_slot.Instance.tipo_opzione(pos + 1))
            {
                case i2c_slot.tipo_espansione.INVALID_EXP:
                    // No card answers, but Builtin\SlotN still holds values, so the button offers
                    // to clear them. install_jexp handlers check for this exact "remove" text.
                    if (ispresent_regkey(pos + 1))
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
                    // Returns here so that an empty slot skips the registry check below.
                    return;
                case i2c_slot.tipo_espansione.ESPANSIONE_6OUPUT_4INPUT:
                    labelesp.Text = "4in/6out card";
                    TestJesp.Enabled = true;
                    drvpath = String.Format(@"Drivers\OPTIO{0}\", pos + 1);
                    prefix = "OIO";
                    InstJesp.Visible = true;
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_12OUTPUT_8INPUT:
                    labelesp.Text = "8in/12out card";
                    TestJesp.Enabled = true;
                    drvpath = String.Format(@"Drivers\OPTIOD{0}\", pos + 1);
                    prefix = "OID";
                    InstJesp.Visible = true;
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_SERIALE:
                    labelesp.Text = "serial card";
                    TestJesp.Enabled = true;
                    // The trailing 1 names the first port's template. Slot 1 gives Serial11 and
                    // slot 2 gives Serial21. install_exp uses Serial{N}2 for the second port.
                    drvpath = String.Format(@"Drivers\Serial{0}1\", pos + 1);
                    prefix = "COM";
                    InstJesp.Visible = true;
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_HMS:
                    labelesp.Text = "Profibus card";
                    TestJesp.Enabled = true;
                    drvpath = String.Format(@"Drivers\OptProf{0}\", pos + 1);
                    prefix = "OPB";
                    InstJesp.Visible = true;
                    break;
                // This case, audio and unknown cards set no template path. Their install button
                // stays hidden and ends up marked not supported.
                case i2c_slot.tipo_espansione.ESPANSIONE_DAC_ADC_IMPCOUNT:
                    labelesp.Text = "DAC/ADC/impulse count";
                    TestJesp.Enabled = true;
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_AUDIO:
                    // pos 1 is slot 2. On slot 1 the card stays testable but the label turns red.
                    // TestJesp1_Click does nothing for an audio card.
                    if (pos == 1)
                    {
                        labelesp.Text = "sound card";
                        labelesp.ForeColor = SystemColors.ControlText;
                        TestJesp.Enabled = true;
                    }
                    else
                    {
                        labelesp.Text = "sound card (ONLY ON SLOT 2)";
                        labelesp.ForeColor = Color.Red;
                        TestJesp.Enabled = true;
                    }
                    break;
                default:
                    labelesp.Text = "unrecognized card";
                    TestJesp.Enabled = false;
                    break;
            }

            Microsoft.Win32.RegistryKey regKey = null;
            // With no template path regKey stays null, which falls into the not supported branch.
            if (drvpath.Length > 0)
            {
                regKey = Microsoft.Win32.Registry.LocalMachine;
                regKey = regKey.OpenSubKey(drvpath);
            }
            if (regKey == null)
            {
                InstJesp.Enabled = false;
                InstJesp.Text = "not supported";
            }
            else
            {
                //close possible existing handle
                regKey.Close();

                regKey = Microsoft.Win32.Registry.LocalMachine;
                // A missing slot key means nothing is installed yet, so installing is offered.
                regKey = regKey.OpenSubKey(String.Format(@"Drivers\Builtin\Slot{0}\", pos + 1));
                if (regKey == null)
                {
                    InstJesp.Enabled = true;
                    InstJesp.Text = "install";
                }
                else
                {
                    string current_prefix = (string)regKey.GetValue("Prefix");

                    // A missing Prefix value reads as null, never equals the expected prefix, and
                    // so offers install.
                    if (current_prefix == prefix)
                    {
                        InstJesp.Enabled = false;
                        InstJesp.Text = "installed";
                    }
                    else
                    {
                        InstJesp.Enabled = true;
                        InstJesp.Text = "install";
                    }
                    regKey.Close();
                }
            }
        }

        /// <summary>
        /// Raises CPLD output 13 for 300 ms and lowers it again. The UI thread is blocked for that
        /// time.
        /// </summary>
        private void button_test_buzzer_Click(object sender, System.EventArgs e)
        {
            option_io.Instance.set_output_cpld(13, 1);
            Thread.Sleep(300);
            option_io.Instance.set_output_cpld(13, 0);
        }
        /// <summary>
        /// Setting backlight_type to 1 makes dac_direction 1, so the first branch runs here.
        /// Register 3 steps through 42, 128 and 255, which are the minimum, a midpoint and the
        /// maximum that select_backlight set. This runs twice and then stays at 255. That is 3 s
        /// per round plus 1 s at the end, about 7 s with the UI blocked.
        /// </summary>
        private void button_test_backlight_Click(object sender, System.EventArgs e)
        {

            backlight_type = 1;
            for (int i = 0; i < 2; i++)
            {
                if (dac_direction != 0)
                {
                    option_io.Instance.set_register_cpld(3, 42);
                    Thread.Sleep(1000);
                    option_io.Instance.set_register_cpld(3, 128);
                    Thread.Sleep(1000);
                    option_io.Instance.set_register_cpld(3, 255);
                }
                else
                {
                    option_io.Instance.set_register_cpld(3, 255);
                    Thread.Sleep(1000);
                    option_io.Instance.set_register_cpld(3, 128);
                    Thread.Sleep(1000);
                    option_io.Instance.set_register_cpld(3, 42);
                }
                Thread.Sleep(1000);
            }
            option_io.Instance.set_register_cpld(3, 255);
            Thread.Sleep(1000);
        }

        private void button3_Click(object sender, System.EventArgs e)
        {
            Thread.Sleep(100);
            Thread.Sleep(100);
            Thread.Sleep(100);
        }
        private void Form1_Load(object sender, System.EventArgs e)
        {
  
        }

        /// <summary>
        /// Opens the scale diagnostic dialog for scale 1 and waits until it closes.
        /// </summary>
        private void button4_Click(object sender, System.EventArgs e)
        {
            ScaleDiag sd = new ScaleDiag((byte)1);
            sd.ShowDialog();
        }
        /// <summary>
        /// Loopback check that needs an already open port whose transmit line returns to its
        /// receive line. Each of ten rounds sends the same 19 characters, reads them back and
        /// compares them one by one. The first mismatch returns SER_ERRORE_RX at once, and SER_OK
        /// comes only after all ten rounds match.
        /// </summary>
        public uint test_seriale(SerialPort sp)
        {
            char[] buf_in = new char[30];
            char[] buf_out = new char[]{'1','2','3','4','5','6','7','8','9','0','9','8','7','6','5','4','3','2','1'};
            int sz = -1;
            try
            {
                for (int i = 0; i < 10; i++)
                {
                    // Clears only the 19 positions that are compared, so stale characters from the
                    // previous round can't pass as a match.
                    for (int l = 0; l < 19; l++) buf_in[l] = (char)0;
                    sp.Write(buf_out, 0, 19);//invio stringa di test
                    // The read timeout still covers data that takes longer than this 1 ms pause to
                    // arrive.
                    Thread.Sleep(1);//tempo per ricezione
                    // Read can return fewer bytes than were sent if they arrive in pieces, so it is
                    // repeated until at least 19 have arrived. Any total other than 19 counts as a
                    // receive error.
                    int n = 0;
                    while (n < 19)
                        n += sp.Read(buf_in, n, 30 - n);//lettura stringa di test
                    sz = n;
                    if (sz != 19)
                        return SER_ERRORE_RX;
                    for (int j = 0; j < sz; j++)
                    {
                        if (buf_in[j] != buf_out[j])
                            return SER_ERRORE_RX;
                    }
                }
            }
            catch (Exception e)
            {
                e.ToString();
                // sz stays -1 until the first round's reads complete. A throw before then (the
                // first Write, or a first-round Read timing out) is reported as a TX error. A throw
                // in a later round, after sz was set, is reported as a timeout.
                if (sz == -1)
                    return SER_ERRORE_TX;
                else
                    return SER_ERRORE_TIMEOUT;
            }
            return SER_OK;
        }
       

        /// <summary>
        /// Tests COM1 with the same loopback pattern and turns panelSer2 green or red. A port that
        /// is missing or busy can't be opened and turns it red.
        /// </summary>
        private void button5_Click(object sender, System.EventArgs e)
        {
            serialPort1.PortName = "COM1";
            // With 100 ms, a read that gets nothing throws TimeoutException, which test_seriale
            // turns into an error code.
            serialPort1.ReadTimeout = 100;
            serialPort1.WriteTimeout = 1000;            //test porta seriale sulla scheda main
            if (!form_test_serial.OpenPort(serialPort1, panelSer2)) return;

            // The port is closed on both results, so the next click can open it again.
            switch (test_seriale(serialPort1))
            {
                case SER_ERRORE_TIMEOUT:
                case SER_ERRORE_RX:
                case SER_ERRORE_TX:
                    panelSer2.BackColor = Color.Red;
                    serialPort1.Close();
                    break;
                default:
                    panelSer2.BackColor = Color.Green;
                    serialPort1.Close();
                    break;
            }
        }

        private void button6_Click(object sender, System.EventArgs e)
        {
            //test espansione slot 1
            serialPort1.PortName = "COM2";
            serialPort1.ReadTimeout = 100;
            serialPort1.WriteTimeout = 1000;
            // OpenPort handles the failed-open case for panelSer3 and returns false before any
            // CPLD outputs are changed.
            if (!form_test_serial.OpenPort(serialPort1, panelSer3)) return;

            // First pattern for CPLD outputs 9, 10 and 11: 0, 1, 1. The second test below flips
            // them to 1, 0, 0. The outputs keep whichever pattern was last applied when the
            // handler ends.
            option_io.Instance.set_output_cpld(9, 0);
            option_io.Instance.set_output_cpld(10, 1);
            option_io.Instance.set_output_cpld(11, 1);

            uint errore =  test_seriale(serialPort1); //Slot opzione 1 e 2b
            switch (errore)
            {
                case SER_ERRORE_TIMEOUT:
                case SER_ERRORE_RX:
                case SER_ERRORE_TX:
                    panelSer3.BackColor = Color.Red;
                    serialPort1.Close();
                    break;
                default:
                    option_io.Instance.set_output_cpld(9, 1);
                    option_io.Instance.set_output_cpld(10, 0);
                    option_io.Instance.set_output_cpld(11, 0);
                    // Runs only if the first pattern passed. Any error returns directly, so the
                    // green colour below needs both passes.
                    errore = test_seriale(serialPort1);
                    switch (errore)
                    {
                        case SER_ERRORE_TIMEOUT:
                        case SER_ERRORE_RX:
                        case SER_ERRORE_TX:
                            panelSer3.BackColor = Color.Red;
                            serialPort1.Close();
                            return;
                    }
                    panelSer3.BackColor = Color.Green;
                    serialPort1.Close();
                    break;
            }
        }

        private void test_esp_io(int n, string dev_string)
        {
            test_io sp = new test_io(n, dev_string);
            sp.ShowDialog();
        }

        /// <summary>
        /// The I/O test dialog gets the installed slot key, Drivers\BuiltIn\SlotN, written without
        /// a trailing backslash.
        /// </summary>
        private void test_esp_io(int n)
        {
            string drv_path = String.Format(@"Drivers\BuiltIn\Slot{0}", n);
            test_esp_io(n, drv_path);
        }

        private void test_esp_HMS(int n, string dev_string)
        {
            test_HMS sp = new test_HMS(n, dev_string);
            sp.ShowDialog();
        }

        /// <summary>
        /// Unlike the I/O cards, the fieldbus test gets the template key Drivers\OptProfN\ rather
        /// than the Builtin slot key.
        /// </summary>
        private void test_esp_HMS(int n)
        {
            string drv_path = String.Format(@"Drivers\OptProf{0}\", n);
            test_esp_HMS(n, drv_path);
        }

        /// <summary>
        /// The ADC/counter dialog gets only the slot number and no registry path.
        /// </summary>
        private void test_esp_ADcount(int n)
        {
            Form_test_ADC sp = new Form_test_ADC(n);
            sp.ShowDialog();
        }

        private void test_esp_iod(int n, string dev_string)
        {
            test_iod sp = new test_iod(n, dev_string);
            sp.ShowDialog();
        }

        private void test_esp_iod(int n)
        {
            string drv_path = String.Format(@"Drivers\BuiltIn\Slot{0}", n);
            test_esp_iod(n, drv_path);
        }

        /// <summary>
        /// Passes this form along with the slot number to the serial card dialog.
        /// </summary>
        private void test_serial_board(int n)
        {
           form_test_serial sp = new form_test_serial(this, n);
            sp.ShowDialog();
        }

        /// <summary>
        /// Asks for the card type again instead of trusting the label set at startup. An audio card
        /// on slot 1, like an unknown type, does nothing.
        /// </summary>
        private void TestJesp1_Click(object sender, EventArgs e)
        {
            switch (i2c_slot.Instance.tipo_opzione(1))
            {
                case i2c_slot.tipo_espansione.ESPANSIONE_6OUPUT_4INPUT:
                    test_esp_io(1);
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_HMS:
                    test_esp_HMS(1);
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_SERIALE:
                    test_serial_board(1);
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_DAC_ADC_IMPCOUNT:
                    test_esp_ADcount(1);
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_AUDIO:
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_12OUTPUT_8INPUT:
                    test_esp_iod(1);
                    break;
            }
        }

        /// <summary>
        /// Same dispatch as slot 1, except an audio card opens the audio test here.
        /// </summary>
        private void TestJesp2_Click(object sender, EventArgs e)
        {
            switch (i2c_slot.Instance.tipo_opzione(2))
            {
                case i2c_slot.tipo_espansione.ESPANSIONE_6OUPUT_4INPUT:
                    test_esp_io(2);
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_HMS:
                    test_esp_HMS(2);
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_SERIALE:
                    test_serial_board(2);
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_DAC_ADC_IMPCOUNT:
                    test_esp_ADcount(2);
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_AUDIO:
                    test_audio audio_r = new test_audio();
                    audio_r.ShowDialog();
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_12OUTPUT_8INPUT:
                    test_esp_iod(2);
                    break;
            }
        }
        /// <summary>
        /// Opens the USB serial function driver key for writing and raises its Index to at least
        /// 10. Example: 4 becomes 10, and 12 is left alone. install_exp calls it before giving slot
        /// 1's serial ports Index 4 and 5.
        /// </summary>
        private void change_com5()
        {
            Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine;

            regKey = regKey.OpenSubKey(@"Drivers\USB\FunctionDrivers\Serial_Class", true);
            int index = (int)regKey.GetValue("Index");
            if (index < 10)
            {
                index = 10;
                regKey.SetValue("Index", index, Microsoft.Win32.RegistryValueKind.DWord);
            }
            regKey.Close();
        }
        /// <summary>
        /// Finds the template key for the card type and copies its String and DWord values into
        /// Drivers\Builtin\SlotN, creating that key if needed. For a serial card it also copies
        /// every value of Serial{N}2 into SlotNb. Index is then overwritten in both keys. Returns
        /// false when the card type has no template or the template key can't be opened. In that
        /// case nothing is written, except that change_com5 has already run for a serial card in
        /// slot 1.
        /// </summary>
        private bool install_exp(int slot)
        {
            Microsoft.Win32.RegistryKey regKey = null;
            Microsoft.Win32.RegistryKey regKeyslave = null;
            Microsoft.Win32.RegistryKey m_regKey;
            string regpath="";
            string regpathslave = "";
            string val1 = "";
            Microsoft.Win32.RegistryValueKind valueK1 = Microsoft.Win32.RegistryValueKind.Unknown;
            int Idx1 = 0;
            int Idx2 = 0;
            

            switch (i2c_slot.Instance.tipo_opzione(slot))
            {
                case i2c_slot.tipo_espansione.ESPANSIONE_6OUPUT_4INPUT:
                    regpath = String.Format(@"OPTIO{0}\", slot);
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_12OUTPUT_8INPUT:
                    regpath = String.Format(@"\OPTIOD{0}\", slot);
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_HMS:
                    regpath = String.Format(@"OptProf{0}\", slot);
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_SERIALE:
                    regpath = String.Format(@"Serial{0}1\", slot);
                    regpathslave = String.Format(@"Serial{0}2\", slot);
                    val1 = "Index";
                    valueK1 = Microsoft.Win32.RegistryValueKind.DWord;
                    // The slot * 4 values are replaced for slots 1 and 2. Slot 1 gets 4 and 5, and
                    // slot 2 gets 6 and 7. Only other slot numbers would keep slot * 4 and slot *
                    // 4 + 1.
                    Idx1 = slot * 4;
                    Idx2 = slot * 4 + 1;
                    if (slot == 1)
                    {
                        change_com5();
                        Idx1 = 4;
                        Idx2 = 5;
                    }
                    else if (slot == 2)
                    {
                        Idx1 = 6;
                        Idx2 = 7;
                    }
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_DAC_ADC_IMPCOUNT:
                    test_esp_ADcount(3);
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_AUDIO:
                    break;
                default:
                    break;
            }

            // Types that leave regpath empty keep regKey null and return false below, which the
            // click handler shows as not supported.
            if (regpath != "")
            {
                regKey = Microsoft.Win32.Registry.LocalMachine;
                regKey = regKey.OpenSubKey(@"Drivers\" + regpath);
            }

            if (regKey == null)
                return false;

            m_regKey = Microsoft.Win32.Registry.LocalMachine;
            // Opened writable so that values can be added to an existing slot key. CreateSubKey
            // covers a slot that has never been installed.
            m_regKey = m_regKey.OpenSubKey(String.Format(@"Drivers\Builtin\Slot{0}\", slot), true);
            if (m_regKey == null)
            {
                m_regKey = Microsoft.Win32.Registry.LocalMachine;
                m_regKey = m_regKey.CreateSubKey(String.Format(@"Drivers\Builtin\Slot{0}\", slot));
            }

            string valuename;
            string valuestring;
            int valueint;
            Microsoft.Win32.RegistryValueKind valueK;
            // Only String and DWord values are copied into the main slot key, and values of other
            // kinds are skipped. The slave copy below copies every kind.
            foreach (var vn in regKey.GetValueNames())
            {
                valuename = vn;
                valueK = regKey.GetValueKind(valuename);
                switch (valueK)
                {
                    case Microsoft.Win32.RegistryValueKind.String:
                        valuestring = (string)regKey.GetValue(valuename);
                        m_regKey.SetValue(valuename, valuestring, valueK);
                        break;
                    case Microsoft.Win32.RegistryValueKind.DWord:
                        valueint = (int)regKey.GetValue(valuename);
                        m_regKey.SetValue(valuename, valueint, valueK);
                        break;
                }
            }
            // Written after the copy so that Index replaces any Index the template carried.
            if (val1 != "")
            {
                m_regKey.SetValue(val1, Idx1, valueK1);
            }
            regKey.Close();
            m_regKey.Close();
            if(regpathslave != "")
            {
                regKeyslave = Microsoft.Win32.Registry.LocalMachine;
                regKeyslave = regKeyslave.OpenSubKey(@"Drivers\" + regpathslave);
            }
            // Only the serial card sets a slave path. The main slot keys are already closed at
            // this point, so a missing slave template still returns true.
            if (regKeyslave != null)
            {
                //slave slot
                m_regKey = Microsoft.Win32.Registry.LocalMachine;
                m_regKey = m_regKey.OpenSubKey(String.Format(@"Drivers\Builtin\Slot{0}b\", slot), true);
                if (m_regKey == null)
                {
                    m_regKey = Microsoft.Win32.Registry.LocalMachine;
                    m_regKey = m_regKey.CreateSubKey(String.Format(@"Drivers\Builtin\Slot{0}b\", slot));
                }
                foreach (var vn in regKeyslave.GetValueNames())
                {
                    m_regKey.SetValue(vn, regKeyslave.GetValue(vn), regKeyslave.GetValueKind(vn));
                }
                if (val1 != "")
                {
                    m_regKey.SetValue(val1, Idx2, valueK1);
                }
                m_regKey.Close();
            }

            return true;
        }

        /// <summary>
        /// A slot counts as in use only if its Builtin key exists and holds at least one value.
        /// remove_exp empties the key without deleting it, so after a removal this returns false.
        /// </summary>
        private bool ispresent_regkey(int slot)
        {
            Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine;

            regKey = regKey.OpenSubKey(String.Format(@"Drivers\Builtin\Slot{0}\", slot));
            if (regKey == null)
                return false;

            //is it empty?
            if (regKey.ValueCount == 0)
            {
                regKey.Close();
                return false;
            }

            regKey.Close();
            return true;
        }

        /// <summary>
        /// Deletes every value under Builtin\SlotN and then under SlotNb, but leaves both keys in
        /// place. A missing SlotN returns true without looking at SlotNb. Any registry exception is
        /// written to standard error and gives false.
        /// </summary>
        private bool remove_exp(int slot)
        {
            try
            {
                string drv_name = String.Format(@"Drivers\Builtin\Slot{0}\", slot);
                Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine;

                regKey = regKey.OpenSubKey(drv_name, true);
                if (regKey == null)
                    return true;

                string val;
                foreach (var vn in regKey.GetValueNames())
                {
                    val = vn;
                    // Passing true makes DeleteValue throw if the value is missing, which would
                    // end in the catch below.
                    regKey.DeleteValue(val, true);
                }
                regKey.Close();

                regKey = Microsoft.Win32.Registry.LocalMachine;
                regKey.Close();

                drv_name = String.Format(@"Drivers\Builtin\Slot{0}b\", slot);
                regKey = Microsoft.Win32.Registry.LocalMachine;

                regKey = regKey.OpenSubKey(drv_name, true);
                if (regKey == null)
                    return true;

                foreach (var vn in regKey.GetValueNames())
                {
                    val = vn;
                    regKey.DeleteValue(val, true);
                }
                regKey.Close();

                return true;
                
            }
            catch (Exception ex)
            {
                System.Console.Error.WriteLine(ex.Message);
            }
            return false;
        }
        /// <summary>
        /// The button's text is the state. "remove" comes from show_option for an empty slot with
        /// leftover settings, and any other text means install. A successful removal hides the
        /// button. A successful install shows installed, and a failed one shows not supported.
        /// </summary>
        private void install_jexp1_Click(object sender, EventArgs e)
        {
            if (install_jexp1.Text == "remove")
            {
                if (remove_exp(1))
                {
                    install_jexp1.Enabled = false;
                    install_jexp1.Visible = false;
                }
            }
            else if (!install_exp(1))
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

        /// <summary>
        /// Same text-driven state handling as the slot 1 button, applied to slot 2.
        /// </summary>
        private void install_jexp2_Click(object sender, EventArgs e)
        {
            if (install_jexp2.Text == "remove")
            {
                if (remove_exp(2))
                {
                    install_jexp2.Enabled = false;
                    install_jexp2.Visible = false;
                }
            }
            else if (!install_exp(2))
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

        /// <summary>
        /// Opens the scale dialog modally and then calls load_scale_data for scale 1 again.
        /// </summary>
        private void more_scale_Click(object sender, EventArgs e)
        {
            more_scale f_scale = new more_scale();
            f_scale.ShowDialog();
            load_scale_data(1);
        }

        private void Test_keybd_d1020_Click(object sender, EventArgs e)
        {
            keybd_test f_test = new keybd_test();
            f_test.ShowDialog();         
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
        /// Opens the CPLD register dump. The button that calls this starts hidden and disabled.
        /// </summary>
        private void cpld_readreg_Click(object sender, EventArgs e)
        {
            Form_dump_cpld_regs f_test = new Form_dump_cpld_regs();
            f_test.ShowDialog();         
        }

        /// <summary>
        /// Writes one fixed value to CPLD register 0. The button for it starts hidden.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            option_io.Instance.set_register_cpld(0, 0xe3);
        }

        private void serialnumber_TextChanged(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Setting backlight_type first runs select_backlight. The backlight is then switched off
        /// and on twice, 1 s each way, about 4 s with the UI thread blocked.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            backlight_type = 1;
            for (int i = 0; i < 2; i++)
            {
                option_io.Instance.backlight_off();
                Thread.Sleep(1000);
                option_io.Instance.backlight_on();
                Thread.Sleep(1000);
            }
        }

        private void RS485CTest_Click(object sender, EventArgs e)
        {
            testRS485 rs = new testRS485();
            
            rs.ShowDialog();

        }

        private void buttonOptExit_Click(object sender, EventArgs e)
        {
        }

        private void btnClose_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Closes this form only, and Dispose then releases the container that owns serialPort1.
        /// </summary>
        private void buttonExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private class MyException : System.Exception
        {
            public MyException()
            {

            }
        }
    }
}
