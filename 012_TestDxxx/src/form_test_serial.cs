/*
 * Runs a Windows CE-style (coredll) screen that tests the two optional serial ports of the board
 * in slot n_slot. Each button maps its port index and the current DeviceType to a COM name. It
 * then makes sure the port's device can be opened, activating its driver if needed, and hands an
 * open SerialPort to the parent form's test_seriale. The port's panel ends green on success or red
 * on any failure. The parent passed to the constructor must be the form type that matches
 * DeviceType.Type, because it is cast to that type during the test.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace TestDxxx
{
    public class form_test_serial : Form
    {
        /// <summary>
        /// CreateFile creation dispositions; the calls below pass 4, the value of OPEN_ALWAYS, as a
        /// literal.
        /// </summary>
        private const uint CREATE_NEW = 1;
        private const uint CREATE_ALWAYS = 2;
        private const uint OPEN_EXISTING = 3;
        private const uint OPEN_ALWAYS = 4;
        private const uint TRUNCATE_EXISTING = 5;
        private const uint OPEN_FOR_LOADER = 6;
        const int INVALID_HANDLE_VALUE = -1;
        /// <summary>
        /// Result codes returned by the parent form's test_seriale; any value other than 1, 2 or 3
        /// counts as a pass.
        /// </summary>
        public const int SER_OK = 0;
        public const int SER_ERRORE_TIMEOUT = 1;
        public const int SER_ERRORE_RX = 2;
        public const int SER_ERRORE_TX = 3;

        /// <summary>
        /// Parent form, later cast to the device-specific form that runs the serial exchange.
        /// </summary>
        private Form p;
        /// <summary>
        /// Slot index, used both in the COM number and in the driver registry keys.
        /// </summary>
        private int n_slot;
        private Button button_comx1;
        private Button button_comx2;
        private Panel panel_serx1;
        private Panel panel_serx2;
        private SerialPort serialPort;
        private Button buttonExit;
        private Label label5;
        private System.ComponentModel.IContainer components = null;
        
       [DllImport("coredll", SetLastError = true)]
        extern static IntPtr CreateFile(string lpFileName, uint dwDesiredAccess,
           uint dwShareMode, IntPtr lpSecurityAttributes,
           uint dwCreationDisposition, uint dwFlagsAndAttributes,
           IntPtr hTemplateFile);
        [DllImport("coredll", SetLastError = true)]
        extern static uint CloseHandle(IntPtr device);
        [DllImport("Coredll.Dll", SetLastError = true)]
        public extern static bool DeactivateDevice(IntPtr hDevice);
        /// <summary>
        /// Attiva un device di grado superiore
        /// </summary>
        [DllImport("Coredll.Dll", SetLastError = true)]
        public extern static IntPtr ActivateDevice(
            string lpszDevKey,
            int dwClientInfo);
        public form_test_serial(Form parent,int n)
        {
            p = parent;
            n_slot = n;
            InitializeComponent();
        }
        /// <summary>
        /// Starts exe directly without the shell and blocks until it exits, returning true; any
        /// exception while starting or waiting yields false.
        /// </summary>
        private static bool LaunchCommandLineApp(string exe, string args)
        {
            
            // Use ProcessStartInfo class.
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.UseShellExecute = false;
            startInfo.FileName = exe;
            startInfo.Arguments = args;

            try
            {
                 using (Process exeProcess = Process.Start(startInfo))
                {
                    exeProcess.WaitForExit();
                    return true ;
                }
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Tests optional port ncom (1 or 2) and shows the outcome on selpan. Any other ncom, and
        /// the DD1050/DD2050 types, return at once and leave the panel's colour unchanged.
        /// </summary>
        void test_serial_board(int ncom,Panel selpan)
        {
            char[] cbuf = new Char[30];
            // apertura porta
            if ( ncom < 1 || ncom > 2) return;
            switch (DeviceType.Type)
            {
                case DeviceType.DeviceTypeEnum.DD1010:
                    // For example, slot 1 gives COM4 for ncom 1 and COM5 for ncom 2 (1*2+1+1 = 4).
                    serialPort.PortName = string.Format("COM{0}", (n_slot * 2) + 1 + (ncom));
                    break;
                case DeviceType.DeviceTypeEnum.DD1050:
                case DeviceType.DeviceTypeEnum.DD2050:
                    return;
                
                case DeviceType.DeviceTypeEnum.DD1050X:
                case DeviceType.DeviceTypeEnum.DD2050X:
                    // For example, slot 1 gives COM4 for ncom 1 and COM5 for ncom 2 ((1+1)*2+0 =
                    // 4).
                    serialPort.PortName = string.Format("COM{0}", (n_slot + 1) * 2 + (ncom-1));
                    break;
                default: return;
                    
            }
         IntPtr hdl,hMod;
            // CreateFile addresses the stream device by its name with a trailing colon, e.g.
            // "COM4:".
            string sSerial = serialPort.PortName+":";
            string devKey;
            string postdev;
            if (ncom == 1)
            {
                postdev = string.Format("\\Drivers\\builtin\\Slot{0}\\", n_slot);
                // Registry key of this port's driver; for slot 2, port 1 this is
                // "\Drivers\Serial21\".
                devKey = string.Format("\\Drivers\\Serial{0}1\\", n_slot);

            }
            else
            {
                postdev = string.Format("\\Drivers\\builtin\\Slot{0}b\\", n_slot);
                devKey = string.Format("\\Drivers\\Serial{0}2\\", n_slot);
            }
            // Zero access rights and disposition 4 only probe whether the device exists; the
            // handle is closed straight after.
            hdl = CreateFile(sSerial, 0, 0,IntPtr.Zero, 4, 0, IntPtr.Zero);
            if (hdl.ToInt32() == INVALID_HANDLE_VALUE)
            {
                // The device is not present, so its driver is loaded from devKey; a zero handle
                // means activation failed.
                hMod = ActivateDevice(devKey, 0);
                
                if (hMod.ToInt32() == 0)
                {
                    selpan.BackColor = Color.Red;
                    return;
                }

                // Probes again, because a successfully activated driver may still fail to expose
                // the port name.
                hdl = CreateFile(sSerial, 0, 0, IntPtr.Zero, 4, 0, IntPtr.Zero);
                if (hdl.ToInt32() == INVALID_HANDLE_VALUE)
                {
                    selpan.BackColor = Color.Red;
                    return;
                }
            }
            //clode h
            CloseHandle(hdl );
            // Reads and writes during the parent's test time out after 1000 ms instead of
            // blocking.
            serialPort.ReadTimeout = 1000;
            serialPort.WriteTimeout = 1000;
            // Open can throw if the port is busy or missing; that case marks the panel red.
            if (!OpenPort(serialPort, selpan)) return;
            
            // Each branch casts p to its device form; on an error code the panel turns red and the
            // port is closed before returning.
            if (DeviceType.Type == DeviceType.DeviceTypeEnum.DD1010)
                switch (((Form1010)p).test_seriale(serialPort))
                {
                        // errore
                    case SER_ERRORE_TIMEOUT:
                    case SER_ERRORE_RX:
                    case SER_ERRORE_TX:
                        selpan.BackColor = Color.Red;
                        serialPort.Close();
                        return;
                }
            if (DeviceType.Type == DeviceType.DeviceTypeEnum.DD1050 ||
                DeviceType.Type == DeviceType.DeviceTypeEnum.DD2050)
                switch (((FormXX50)p).test_seriale(serialPort))
                {
                    // errore
                    case SER_ERRORE_TIMEOUT:
                    case SER_ERRORE_RX:
                    case SER_ERRORE_TX:
                        selpan.BackColor = Color.Red;
                        serialPort.Close();
                        return;
                }
            // Both X types share this branch, so the parent's runtime type decides between
            // Form2050X and Form1050X.
            if (DeviceType.Type == DeviceType.DeviceTypeEnum.DD1050X ||
                DeviceType.Type == DeviceType.DeviceTypeEnum.DD2050X)
                switch (p is Form2050X ? ((Form2050X)p).test_seriale(serialPort) : ((Form1050X)p).test_seriale(serialPort))
                {
                    // errore
                    case SER_ERRORE_TIMEOUT:
                    case SER_ERRORE_RX:
                    case SER_ERRORE_TX:
                        selpan.BackColor = Color.Red;
                        serialPort.Close();
                        return;
                }
            // Reached only when the matching test returned a code other than 1, 2 or 3; the port
            // is still closed here so a later click can reopen it.
            selpan.BackColor = Color.Green;
            serialPort.Close();
        }

        /// <summary>
        /// Opens the port of a serial test. A port that is missing or busy can't be opened: the
        /// panel turns red and false is returned.
        /// </summary>
        internal static bool OpenPort(SerialPort port, Panel panel)
        {
            try
            {
                port.Open();
                return true;
            }
            catch
            {
                panel.BackColor = Color.Red;
                return false;
            }
        }

        /// <summary>
        /// The button is greyed out and disabled, and DoEvents repaints it before the blocking test
        /// runs on the UI thread. The button is restored once the test returns.
        /// </summary>
        private void button_comx1_Click(object sender, EventArgs e)
        {
            button_comx1.BackColor = Color.Gray;
            button_comx1.Enabled = false;
            Application.DoEvents();
            test_serial_board(1, panel_serx1);
            button_comx1.BackColor = Color.SteelBlue;
            button_comx1.Enabled = true;
        } 
        
        private void button_comx2_Click(object sender, EventArgs e)
        {
            button_comx2.BackColor = Color.Gray;
            button_comx2.Enabled = false;
            Application.DoEvents();
            test_serial_board(2,panel_serx2);
            button_comx2.BackColor = Color.SteelBlue;
            button_comx2.Enabled = true;
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// Disposing components also releases serialPort, which is registered in that container.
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
        /// Builds the fixed 640x480 layout: two test buttons, each with a result panel beside it at
        /// the same height, plus a title and an exit button.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.button_comx1 = new System.Windows.Forms.Button();
            this.button_comx2 = new System.Windows.Forms.Button();
            this.panel_serx1 = new System.Windows.Forms.Panel();
            this.panel_serx2 = new System.Windows.Forms.Panel();
            this.serialPort = new System.IO.Ports.SerialPort(this.components);
            this.buttonExit = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button_comx1
            // 
            this.button_comx1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.button_comx1.BackColor = System.Drawing.Color.SteelBlue;
            this.button_comx1.Location = new System.Drawing.Point(203, 155);
            this.button_comx1.Name = "button_comx1";
            this.button_comx1.Size = new System.Drawing.Size(139, 54);
            this.button_comx1.TabIndex = 0;
            this.button_comx1.Text = "optional com 1";
            this.button_comx1.Click += new System.EventHandler(this.button_comx1_Click);
            // 
            // button_comx2
            // 
            this.button_comx2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.button_comx2.BackColor = System.Drawing.Color.SteelBlue;
            this.button_comx2.Location = new System.Drawing.Point(203, 245);
            this.button_comx2.Name = "button_comx2";
            this.button_comx2.Size = new System.Drawing.Size(139, 54);
            this.button_comx2.TabIndex = 1;
            this.button_comx2.Text = "optional com 2";
            this.button_comx2.Click += new System.EventHandler(this.button_comx2_Click);
            // 
            // panel_serx1
            // 
            this.panel_serx1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel_serx1.BackColor = System.Drawing.Color.White;
            this.panel_serx1.Location = new System.Drawing.Point(381, 155);
            this.panel_serx1.Name = "panel_serx1";
            this.panel_serx1.Size = new System.Drawing.Size(54, 54);
            // 
            // panel_serx2
            // 
            this.panel_serx2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel_serx2.BackColor = System.Drawing.Color.White;
            this.panel_serx2.Location = new System.Drawing.Point(381, 245);
            this.panel_serx2.Name = "panel_serx2";
            this.panel_serx2.Size = new System.Drawing.Size(54, 54);
            // 
            // buttonExit
            // 
            this.buttonExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExit.BackColor = System.Drawing.Color.SteelBlue;
            this.buttonExit.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.buttonExit.ForeColor = System.Drawing.Color.White;
            this.buttonExit.Location = new System.Drawing.Point(541, 432);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(96, 45);
            this.buttonExit.TabIndex = 224;
            this.buttonExit.Text = "EXIT";
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.BackColor = System.Drawing.Color.Black;
            this.label5.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(0, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(640, 35);
            this.label5.Text = "OPTIONAL SERIAL PORT TEST";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // form_test_serial
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this.label5);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.panel_serx2);
            this.Controls.Add(this.panel_serx1);
            this.Controls.Add(this.button_comx2);
            this.Controls.Add(this.button_comx1);
            this.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "form_test_serial";
            this.Text = "form_test_serial";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
        }
    }
}
