/*
 * Runs the board tests of a maximized 640x480 screen: the main board's beeper, backlight DAC, I/O
 * loopback and three serial ports, plus up to three optional expansion cards. The constructor sets
 * CPLD outputs, loads scale data, pulses output 8 around the card scan, and then fills in each
 * slot's row. Each button runs one blocking check on the UI thread and shows pass or fail by
 * painting a small panel green or red. Slot buttons read the card type for their slot, then either
 * dispatch to a test or copy driver registry values between Drivers\<card key> and
 * Drivers\Builtin\Slot{n}. One SerialPort is shared by every COM test, so only one can be open at
 * a time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.IO.Ports;
using System.ComponentModel;
using Microsoft.Win32;

namespace TestDxxx
{
   public class Form2050 : FormXX50
   {
      private System.Windows.Forms.Button button1;      
      private System.Windows.Forms.Button button_test_backlight;
      private System.Windows.Forms.Button button3;
      /// <summary>
      /// Indicator beside AUTOTEST I/O: green only after all four loopback checks pass, red at the
      /// first that fails.
      /// </summary>
      private System.Windows.Forms.Panel panelIO;
      private System.Windows.Forms.Button btnCOM2;
      private System.Windows.Forms.Panel panelSer2;
      /// <summary>
      /// Shared by the COM1, COM2 and COM3 handlers. Each handler sets PortName and the timeouts
      /// before opening and closes the port on its normal paths. PortName cannot be changed while
      /// the port is open.
      /// </summary>
      private System.IO.Ports.SerialPort serialPort1;
      private System.Windows.Forms.Button btnCOM3;
      private System.Windows.Forms.Panel panelSer3;
      private System.Windows.Forms.Button button_carica_app;
      private System.Windows.Forms.Button button8;
      /// <summary>
      /// Hidden by the designer. Its maximum is a file count plus one twentieth, set before each
      /// copy.
      /// </summary>
      private System.Windows.Forms.ProgressBar progressBar1;
      private System.Windows.Forms.Button TestJesp1;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label labelesp1;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.Label labelesp2;
      private System.Windows.Forms.Label labelesp3;
      private System.Windows.Forms.Button TestJesp2;
      private System.Windows.Forms.Button TestJesp3;
      private System.Windows.Forms.Button more_scale;
      /// <summary>
      /// Hidden by the designer. Its Text doubles as a mode: "remove" makes a click delete the
      /// slot's registry keys, and any other text installs them.
      /// </summary>
      private System.Windows.Forms.Button install_jexp1;
      private System.Windows.Forms.Button install_jexp2;
      private System.Windows.Forms.Button install_jexp3;
      private System.Windows.Forms.Button button_cfg_display;
      private System.Windows.Forms.Button button_salva_app;
      /// <summary>
      /// Hidden. It only ever receives "Finished, OK" after a copy succeeds.
      /// </summary>
      private System.Windows.Forms.Label label_file_name;
      private System.Windows.Forms.Button button_single_test;      
      private System.Windows.Forms.Button btnClose;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Label label5;
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;
      private System.Windows.Forms.Panel panelSer1;
      private System.Windows.Forms.Button btnCOM1;      

      public Form2050()
      {
         InitializeComponent();

         try 
         {
            // Outputs 5 to 8 are put in a known state before the scan, with output 8 low so that
            // the pulse below starts from low.
            option_io.Instance.set_output_cpld(5,1);
            option_io.Instance.set_output_cpld(6,0);
            option_io.Instance.set_output_cpld(7,0);
            option_io.Instance.set_output_cpld(8,0);
            load_scale_data(1);
            // Output 8 is held high for 10 ms before verifica_opzioni and dropped afterwards. The
            // slot test handlers use the same high/low bracket on output 8.
            option_io.Instance.set_output_cpld(8,1);
            Thread.Sleep(10);
            i2c_slot.Instance.verifica_opzioni();                        
            option_io.Instance.set_output_cpld(8, 0);

            // show_option gets a zero-based index, 0 to 2, while the slot handlers pass 1 to 3 to
            // tipo_opzione.
            show_option(0, labelesp1, TestJesp1, install_jexp1);
            show_option(1, labelesp2, TestJesp2, install_jexp2);
            show_option(2, labelesp3, TestJesp3, install_jexp3);
         }
         catch (Exception)
         {
            // Any failure in this hardware setup is passed to the caller, so the form is not
            // created.
            throw;
         }
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            // serialPort1 was created with this container, so disposing the container also
            // disposes the port.
            if( components != null )
               components.Dispose();
         }
         base.Dispose( disposing );
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.button1 = new System.Windows.Forms.Button();
         this.button_test_backlight = new System.Windows.Forms.Button();
         this.button3 = new System.Windows.Forms.Button();
         this.panelIO = new System.Windows.Forms.Panel();
         this.btnCOM2 = new System.Windows.Forms.Button();
         this.panelSer2 = new System.Windows.Forms.Panel();
         this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
         this.btnCOM3 = new System.Windows.Forms.Button();
         this.panelSer3 = new System.Windows.Forms.Panel();
         this.button_carica_app = new System.Windows.Forms.Button();
         this.button8 = new System.Windows.Forms.Button();
         this.progressBar1 = new System.Windows.Forms.ProgressBar();
         this.TestJesp1 = new System.Windows.Forms.Button();
         this.label2 = new System.Windows.Forms.Label();
         this.labelesp1 = new System.Windows.Forms.Label();
         this.label3 = new System.Windows.Forms.Label();
         this.label4 = new System.Windows.Forms.Label();
         this.labelesp2 = new System.Windows.Forms.Label();
         this.labelesp3 = new System.Windows.Forms.Label();
         this.TestJesp2 = new System.Windows.Forms.Button();
         this.TestJesp3 = new System.Windows.Forms.Button();
         this.more_scale = new System.Windows.Forms.Button();
         this.install_jexp1 = new System.Windows.Forms.Button();
         this.install_jexp2 = new System.Windows.Forms.Button();
         this.install_jexp3 = new System.Windows.Forms.Button();
         this.button_cfg_display = new System.Windows.Forms.Button();
         this.button_salva_app = new System.Windows.Forms.Button();
         this.label_file_name = new System.Windows.Forms.Label();
         this.button_single_test = new System.Windows.Forms.Button();
         this.btnClose = new System.Windows.Forms.Button();
         this.label1 = new System.Windows.Forms.Label();
         this.label5 = new System.Windows.Forms.Label();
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
         this.button1.Location = new System.Drawing.Point(16, 370);
         this.button1.Name = "button1";
         this.button1.Size = new System.Drawing.Size(180, 48);
         this.button1.TabIndex = 0;
         this.button1.Text = "TEST BEEPER";
         this.button1.Click += new System.EventHandler(this.button_test_buzzer_Click);
         // 
         // button_test_backlight
         // 
         this.button_test_backlight.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.button_test_backlight.BackColor = System.Drawing.Color.SteelBlue;
         this.button_test_backlight.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
         this.button_test_backlight.ForeColor = System.Drawing.Color.White;
         this.button_test_backlight.Location = new System.Drawing.Point(16, 264);
         this.button_test_backlight.Name = "button_test_backlight";
         this.button_test_backlight.Size = new System.Drawing.Size(180, 48);
         this.button_test_backlight.TabIndex = 1;
         this.button_test_backlight.Text = "TEST BACKLIGHT";
         this.button_test_backlight.Click += new System.EventHandler(this.button_test_backlight_Click);
         // 
         // button3
         // 
         this.button3.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.button3.BackColor = System.Drawing.Color.SteelBlue;
         this.button3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
         this.button3.ForeColor = System.Drawing.Color.White;
         this.button3.Location = new System.Drawing.Point(16, 317);
         this.button3.Name = "button3";
         this.button3.Size = new System.Drawing.Size(154, 48);
         this.button3.TabIndex = 2;
         this.button3.Text = "AUTOTEST I/O";
         this.button3.Click += new System.EventHandler(this.button3_Click);
         // 
         // panelIO
         // 
         this.panelIO.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.panelIO.BackColor = System.Drawing.Color.LightGray;
         this.panelIO.Location = new System.Drawing.Point(176, 317);
         this.panelIO.Name = "panelIO";
         this.panelIO.Size = new System.Drawing.Size(20, 48);
         // 
         // btnCOM2
         // 
         this.btnCOM2.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.btnCOM2.BackColor = System.Drawing.Color.SteelBlue;
         this.btnCOM2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
         this.btnCOM2.ForeColor = System.Drawing.Color.White;
         this.btnCOM2.Location = new System.Drawing.Point(16, 158);
         this.btnCOM2.Name = "btnCOM2";
         this.btnCOM2.Size = new System.Drawing.Size(154, 48);
         this.btnCOM2.TabIndex = 7;
         this.btnCOM2.Text = "COM 2";
         this.btnCOM2.Click += new System.EventHandler(this.btnCOM2_Click);
         // 
         // panelSer2
         // 
         this.panelSer2.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.panelSer2.BackColor = System.Drawing.Color.LightGray;
         this.panelSer2.Location = new System.Drawing.Point(176, 158);
         this.panelSer2.Name = "panelSer2";
         this.panelSer2.Size = new System.Drawing.Size(20, 48);
         // 
         // serialPort1
         // 
         this.serialPort1.PortName = "COM2";
         // 
         // btnCOM3
         // 
         this.btnCOM3.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.btnCOM3.BackColor = System.Drawing.Color.SteelBlue;
         this.btnCOM3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
         this.btnCOM3.ForeColor = System.Drawing.Color.White;
         this.btnCOM3.Location = new System.Drawing.Point(16, 211);
         this.btnCOM3.Name = "btnCOM3";
         this.btnCOM3.Size = new System.Drawing.Size(154, 48);
         this.btnCOM3.TabIndex = 8;
         this.btnCOM3.Text = "COM 3";
         this.btnCOM3.Click += new System.EventHandler(this.btnCOM3_Click);
         // 
         // panelSer3
         // 
         this.panelSer3.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.panelSer3.BackColor = System.Drawing.Color.LightGray;
         this.panelSer3.Location = new System.Drawing.Point(176, 211);
         this.panelSer3.Name = "panelSer3";
         this.panelSer3.Size = new System.Drawing.Size(20, 48);
         // 
         // button_carica_app
         // 
         this.button_carica_app.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.button_carica_app.BackColor = System.Drawing.Color.SteelBlue;
         this.button_carica_app.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
         this.button_carica_app.ForeColor = System.Drawing.Color.White;
         this.button_carica_app.Location = new System.Drawing.Point(350, 428);
         this.button_carica_app.Name = "button_carica_app";
         this.button_carica_app.Size = new System.Drawing.Size(192, 21);
         this.button_carica_app.TabIndex = 20;
         this.button_carica_app.Text = "Load NAND_Flash from SD";
         this.button_carica_app.Visible = false;
         this.button_carica_app.Click += new System.EventHandler(this.button_carica_app_Click);
         // 
         // button8
         // 
         this.button8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.button8.BackColor = System.Drawing.Color.SteelBlue;
         this.button8.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
         this.button8.ForeColor = System.Drawing.Color.White;
         this.button8.Location = new System.Drawing.Point(317, 347);
         this.button8.Name = "button8";
         this.button8.Size = new System.Drawing.Size(226, 21);
         this.button8.TabIndex = 21;
         this.button8.Text = "Toggle explorer and Restart";
         this.button8.Visible = false;
         this.button8.Click += new System.EventHandler(this.button8_Click);
         // 
         // progressBar1
         // 
         this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.progressBar1.Location = new System.Drawing.Point(508, 455);
         this.progressBar1.Name = "progressBar1";
         this.progressBar1.Size = new System.Drawing.Size(34, 22);
         this.progressBar1.Visible = false;
         // 
         // TestJesp1
         // 
         this.TestJesp1.Anchor = System.Windows.Forms.AnchorStyles.None;
         this.TestJesp1.BackColor = System.Drawing.Color.SteelBlue;
         this.TestJesp1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
         this.TestJesp1.ForeColor = System.Drawing.Color.White;
         this.TestJesp1.Location = new System.Drawing.Point(224, 115);
         this.TestJesp1.Name = "TestJesp1";
         this.TestJesp1.Size = new System.Drawing.Size(138, 48);
         this.TestJesp1.TabIndex = 28;
         this.TestJesp1.Text = "TEST";
         this.TestJesp1.Click += new System.EventHandler(this.TestJesp1_Click);
         // 
         // label2
         // 
         this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
         this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
         this.label2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
         this.label2.ForeColor = System.Drawing.Color.DarkBlue;
         this.label2.Location = new System.Drawing.Point(224, 64);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(102, 48);
         this.label2.Text = "JESP 1";
         this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
         // 
         // labelesp1
         // 
         this.labelesp1.Anchor = System.Windows.Forms.AnchorStyles.None;
         this.labelesp1.BackColor = System.Drawing.Color.WhiteSmoke;
         this.labelesp1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
         this.labelesp1.Location = new System.Drawing.Point(287, 64);
         this.labelesp1.Name = "labelesp1";
         this.labelesp1.Size = new System.Drawing.Size(227, 48);
         this.labelesp1.Text = "- -";
         this.labelesp1.TextAlign = System.Drawing.ContentAlignment.TopRight;
         // 
         // label3
         // 
         this.label3.Anchor = System.Windows.Forms.AnchorStyles.None;
         this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
         this.label3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
         this.label3.ForeColor = System.Drawing.Color.DarkBlue;
         this.label3.Location = new System.Drawing.Point(224, 214);
         this.label3.Name = "label3";
         this.label3.Size = new System.Drawing.Size(102, 48);
         this.label3.Text = "JESP 2";
         this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
         // 
         // label4
         // 
         this.label4.Anchor = System.Windows.Forms.AnchorStyles.None;
         this.label4.BackColor = System.Drawing.Color.WhiteSmoke;
         this.label4.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
         this.label4.ForeColor = System.Drawing.Color.DarkBlue;
         this.label4.Location = new System.Drawing.Point(224, 373);
         this.label4.Name = "label4";
         this.label4.Size = new System.Drawing.Size(102, 48);
         this.label4.Text = "JESP 3";
         this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
         // 
         // labelesp2
         // 
         this.labelesp2.Anchor = System.Windows.Forms.AnchorStyles.None;
         this.labelesp2.BackColor = System.Drawing.Color.WhiteSmoke;
         this.labelesp2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
         this.labelesp2.Location = new System.Drawing.Point(287, 214);
         this.labelesp2.Name = "labelesp2";
         this.labelesp2.Size = new System.Drawing.Size(227, 48);
         this.labelesp2.Text = "- -";
         this.labelesp2.TextAlign = System.Drawing.ContentAlignment.TopRight;
         // 
         // labelesp3
         // 
         this.labelesp3.Anchor = System.Windows.Forms.AnchorStyles.None;
         this.labelesp3.BackColor = System.Drawing.Color.WhiteSmoke;
         this.labelesp3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
         this.labelesp3.Location = new System.Drawing.Point(287, 373);
         this.labelesp3.Name = "labelesp3";
         this.labelesp3.Size = new System.Drawing.Size(227, 48);
         this.labelesp3.Text = "- -";
         this.labelesp3.TextAlign = System.Drawing.ContentAlignment.TopRight;
         // 
         // TestJesp2
         // 
         this.TestJesp2.Anchor = System.Windows.Forms.AnchorStyles.None;
         this.TestJesp2.BackColor = System.Drawing.Color.SteelBlue;
         this.TestJesp2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
         this.TestJesp2.ForeColor = System.Drawing.Color.White;
         this.TestJesp2.Location = new System.Drawing.Point(224, 265);
         this.TestJesp2.Name = "TestJesp2";
         this.TestJesp2.Size = new System.Drawing.Size(138, 48);
         this.TestJesp2.TabIndex = 43;
         this.TestJesp2.Text = "TEST";
         this.TestJesp2.Click += new System.EventHandler(this.TestJesp2_Click);
         // 
         // TestJesp3
         // 
         this.TestJesp3.Anchor = System.Windows.Forms.AnchorStyles.None;
         this.TestJesp3.BackColor = System.Drawing.Color.SteelBlue;
         this.TestJesp3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
         this.TestJesp3.ForeColor = System.Drawing.Color.White;
         this.TestJesp3.Location = new System.Drawing.Point(224, 424);
         this.TestJesp3.Name = "TestJesp3";
         this.TestJesp3.Size = new System.Drawing.Size(138, 48);
         this.TestJesp3.TabIndex = 44;
         this.TestJesp3.Text = "TEST";
         this.TestJesp3.Click += new System.EventHandler(this.TestJesp3_Click);
         // 
         // more_scale
         // 
         this.more_scale.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.more_scale.BackColor = System.Drawing.Color.SteelBlue;
         this.more_scale.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
         this.more_scale.ForeColor = System.Drawing.Color.White;
         this.more_scale.Location = new System.Drawing.Point(16, 52);
         this.more_scale.Name = "more_scale";
         this.more_scale.Size = new System.Drawing.Size(180, 48);
         this.more_scale.TabIndex = 58;
         this.more_scale.Text = "SCALES";
         this.more_scale.Click += new System.EventHandler(this.more_scale_Click);
         // 
         // install_jexp1
         // 
         this.install_jexp1.Anchor = System.Windows.Forms.AnchorStyles.None;
         this.install_jexp1.BackColor = System.Drawing.Color.SteelBlue;
         this.install_jexp1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
         this.install_jexp1.ForeColor = System.Drawing.Color.White;
         this.install_jexp1.Location = new System.Drawing.Point(376, 115);
         this.install_jexp1.Name = "install_jexp1";
         this.install_jexp1.Size = new System.Drawing.Size(138, 48);
         this.install_jexp1.TabIndex = 73;
         this.install_jexp1.Text = "INSTALL";
         this.install_jexp1.Visible = false;
         this.install_jexp1.Click += new System.EventHandler(this.install_jexp1_Click);
         // 
         // install_jexp2
         // 
         this.install_jexp2.Anchor = System.Windows.Forms.AnchorStyles.None;
         this.install_jexp2.BackColor = System.Drawing.Color.SteelBlue;
         this.install_jexp2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
         this.install_jexp2.ForeColor = System.Drawing.Color.White;
         this.install_jexp2.Location = new System.Drawing.Point(376, 265);
         this.install_jexp2.Name = "install_jexp2";
         this.install_jexp2.Size = new System.Drawing.Size(138, 48);
         this.install_jexp2.TabIndex = 74;
         this.install_jexp2.Text = "INSTALL";
         this.install_jexp2.Visible = false;
         this.install_jexp2.Click += new System.EventHandler(this.install_jexp2_Click);
         // 
         // install_jexp3
         // 
         this.install_jexp3.Anchor = System.Windows.Forms.AnchorStyles.None;
         this.install_jexp3.BackColor = System.Drawing.Color.SteelBlue;
         this.install_jexp3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
         this.install_jexp3.ForeColor = System.Drawing.Color.White;
         this.install_jexp3.Location = new System.Drawing.Point(376, 424);
         this.install_jexp3.Name = "install_jexp3";
         this.install_jexp3.Size = new System.Drawing.Size(138, 48);
         this.install_jexp3.TabIndex = 75;
         this.install_jexp3.Text = "INSTALL";
         this.install_jexp3.Visible = false;
         this.install_jexp3.Click += new System.EventHandler(this.install_jexp3_Click);
         // 
         // button_cfg_display
         // 
         this.button_cfg_display.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.button_cfg_display.BackColor = System.Drawing.Color.SteelBlue;
         this.button_cfg_display.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
         this.button_cfg_display.ForeColor = System.Drawing.Color.White;
         this.button_cfg_display.Location = new System.Drawing.Point(409, 401);
         this.button_cfg_display.Name = "button_cfg_display";
         this.button_cfg_display.Size = new System.Drawing.Size(134, 21);
         this.button_cfg_display.TabIndex = 108;
         this.button_cfg_display.Text = "Configure display";
         this.button_cfg_display.Visible = false;
         this.button_cfg_display.Click += new System.EventHandler(this.button_cfg_display_Click);
         // 
         // button_salva_app
         // 
         this.button_salva_app.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.button_salva_app.BackColor = System.Drawing.Color.SteelBlue;
         this.button_salva_app.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
         this.button_salva_app.ForeColor = System.Drawing.Color.White;
         this.button_salva_app.Location = new System.Drawing.Point(455, 374);
         this.button_salva_app.Name = "button_salva_app";
         this.button_salva_app.Size = new System.Drawing.Size(88, 21);
         this.button_salva_app.TabIndex = 124;
         this.button_salva_app.Text = "Save on SD";
         this.button_salva_app.Visible = false;
         this.button_salva_app.Click += new System.EventHandler(this.button_salva_app_Click);
         // 
         // label_file_name
         // 
         this.label_file_name.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.label_file_name.BackColor = System.Drawing.Color.LightGray;
         this.label_file_name.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
         this.label_file_name.Location = new System.Drawing.Point(536, 63);
         this.label_file_name.Name = "label_file_name";
         this.label_file_name.Size = new System.Drawing.Size(42, 21);
         this.label_file_name.Visible = false;
         // 
         // button_single_test
         // 
         this.button_single_test.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.button_single_test.BackColor = System.Drawing.Color.SteelBlue;
         this.button_single_test.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
         this.button_single_test.ForeColor = System.Drawing.Color.White;
         this.button_single_test.Location = new System.Drawing.Point(16, 423);
         this.button_single_test.Name = "button_single_test";
         this.button_single_test.Size = new System.Drawing.Size(180, 48);
         this.button_single_test.TabIndex = 140;
         this.button_single_test.Text = "INTERNAL I/O";
         this.button_single_test.Click += new System.EventHandler(this.button_single_test_Click);
         // 
         // btnClose
         // 
         this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
         this.btnClose.BackColor = System.Drawing.Color.SteelBlue;
         this.btnClose.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
         this.btnClose.ForeColor = System.Drawing.Color.White;
         this.btnClose.Location = new System.Drawing.Point(541, 8);
         this.btnClose.Name = "btnClose";
         this.btnClose.Size = new System.Drawing.Size(96, 469);
         this.btnClose.TabIndex = 157;
         this.btnClose.Text = "EXIT";
         this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
         // 
         // label1
         // 
         this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
         this.label1.BackColor = System.Drawing.Color.White;
         this.label1.Font = new System.Drawing.Font("Tahoma", 22F, System.Drawing.FontStyle.Regular);
         this.label1.ForeColor = System.Drawing.Color.DarkBlue;
         this.label1.Location = new System.Drawing.Point(3, 8);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(206, 469);
         this.label1.Text = "MAIN BOARD";
         this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
         // 
         // label5
         // 
         this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
         this.label5.BackColor = System.Drawing.Color.White;
         this.label5.Font = new System.Drawing.Font("Tahoma", 22F, System.Drawing.FontStyle.Regular);
         this.label5.ForeColor = System.Drawing.Color.DarkBlue;
         this.label5.Location = new System.Drawing.Point(215, 8);
         this.label5.Name = "label5";
         this.label5.Size = new System.Drawing.Size(320, 469);
         this.label5.Text = "OPTIONAL CARDS";
         this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
         // 
         // panelSer1
         // 
         this.panelSer1.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.panelSer1.BackColor = System.Drawing.Color.LightGray;
         this.panelSer1.Location = new System.Drawing.Point(176, 105);
         this.panelSer1.Name = "panelSer1";
         this.panelSer1.Size = new System.Drawing.Size(20, 48);
         // 
         // btnCOM1
         // 
         this.btnCOM1.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.btnCOM1.BackColor = System.Drawing.Color.SteelBlue;
         this.btnCOM1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
         this.btnCOM1.ForeColor = System.Drawing.Color.White;
         this.btnCOM1.Location = new System.Drawing.Point(16, 105);
         this.btnCOM1.Name = "btnCOM1";
         this.btnCOM1.Size = new System.Drawing.Size(154, 48);
         this.btnCOM1.TabIndex = 169;
         this.btnCOM1.Text = "COM 1";
         this.btnCOM1.Click += new System.EventHandler(this.btnCOM1_Click);
         // 
         // Form2050
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
         this.AutoScroll = true;
         this.BackColor = System.Drawing.Color.WhiteSmoke;
         this.ClientSize = new System.Drawing.Size(640, 480);
         this.ControlBox = false;
         this.Controls.Add(this.label4);
         this.Controls.Add(this.labelesp3);
         this.Controls.Add(this.install_jexp3);
         this.Controls.Add(this.panelSer1);
         this.Controls.Add(this.btnCOM1);
         this.Controls.Add(this.label3);
         this.Controls.Add(this.label2);
         this.Controls.Add(this.btnClose);
         this.Controls.Add(this.button_single_test);
         this.Controls.Add(this.label_file_name);
         this.Controls.Add(this.install_jexp2);
         this.Controls.Add(this.install_jexp1);
         this.Controls.Add(this.more_scale);
         this.Controls.Add(this.TestJesp3);
         this.Controls.Add(this.TestJesp2);
         this.Controls.Add(this.labelesp2);
         this.Controls.Add(this.labelesp1);
         this.Controls.Add(this.TestJesp1);
         this.Controls.Add(this.panelSer3);
         this.Controls.Add(this.btnCOM3);
         this.Controls.Add(this.panelSer2);
         this.Controls.Add(this.btnCOM2);
         this.Controls.Add(this.panelIO);
         this.Controls.Add(this.button3);
         this.Controls.Add(this.button_test_backlight);
         this.Controls.Add(this.button1);
         this.Controls.Add(this.label1);
         this.Controls.Add(this.label5);
         this.Controls.Add(this.button_salva_app);
         this.Controls.Add(this.button_cfg_display);
         this.Controls.Add(this.progressBar1);
         this.Controls.Add(this.button8);
         this.Controls.Add(this.button_carica_app);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "Form2050";
         this.Text = "Test Diade 1.3c";
         this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
         this.ResumeLayout(false);
      }
      #endregion

      #region Test BUZZER AND BACKLIGHT
      private void button_test_buzzer_Click(object sender, System.EventArgs e)
      {
         // Output 17 is held high for 200 ms. The UI thread is blocked for that time.
         option_io.Instance.set_output_cpld(17,1);
         System.Threading.Thread.Sleep(200);
         option_io.Instance.set_output_cpld(17,0);
      }

      private void button_test_backlight_Click(object sender, System.EventArgs e)
      {         
         // select_backlight returning false ends the test before any DAC write.
         get_backlight_regkey();
         if (!select_backlight()) return;

         // Two passes, each about 3 s long. dac_direction only picks the order. Non-zero goes min,
         // mid, max, and zero goes max, mid, min.
         for (int i=0;i<2;i++)
         {
            if (dac_direction != 0)
            {               
               i2c_slot.Instance.I2CWriteByte((byte)option_io.Instance.dac_addr_XX50,0,min_dac);               
               System.Threading.Thread.Sleep(1000);
               // The sum is computed as an int before the division, so it cannot wrap. For
               // example, min 40 and max 250 give 290 / 2 = 145, which fits the byte cast.
               i2c_slot.Instance.I2CWriteByte((byte)option_io.Instance.dac_addr_XX50,0,(byte)((max_dac+min_dac)/2));
               System.Threading.Thread.Sleep(1000);
               i2c_slot.Instance.I2CWriteByte((byte)option_io.Instance.dac_addr_XX50,0,max_dac);
            }
            else
            {
               i2c_slot.Instance.I2CWriteByte((byte)option_io.Instance.dac_addr_XX50,0,max_dac);
               System.Threading.Thread.Sleep(1000);
               i2c_slot.Instance.I2CWriteByte((byte)option_io.Instance.dac_addr_XX50,0,(byte)((max_dac+min_dac)/2));
               System.Threading.Thread.Sleep(1000);
               i2c_slot.Instance.I2CWriteByte((byte)option_io.Instance.dac_addr_XX50,0,min_dac);
            }

            System.Threading.Thread.Sleep(1000);
         }

         // Both register 32 and register 0 get default_value, so the DAC ends at its default
         // whatever direction the sweep used.
         i2c_slot.Instance.I2CWriteByte((byte)option_io.Instance.dac_addr_XX50,32,default_value);
         i2c_slot.Instance.I2CWriteByte((byte)option_io.Instance.dac_addr_XX50,0,default_value);
         System.Threading.Thread.Sleep(1000);         
      }
      #endregion

      #region Test AUTOTEST
      private void button3_Click(object sender, System.EventArgs e)
      {
         // Outputs 3 and 4 are driven high, then checked through inputs 22 and 23 and through the
         // output readback. After that both are driven low and checked again.
         option_io.Instance.set_output_cpld(3,1);
         option_io.Instance.set_output_cpld(4,1);
         Thread.Sleep(100);
         if (option_io.Instance.test_input_cpld(22) && option_io.Instance.test_output_cpld(3))
         {
            panelIO.BackColor = Color.Green;
         }
         else
         {
            // Returning here skips the low phase, so outputs 3 and 4 stay high after a failure.
            panelIO.BackColor = Color.Red;
            return;
         }
         if (option_io.Instance.test_input_cpld(23) && option_io.Instance.test_output_cpld(4))
         {
            panelIO.BackColor = Color.Green;
         }
         else
         {
            panelIO.BackColor = Color.Red;
            return;
         }
         // Only reached when both high checks passed. The 100 ms waits let the lines settle before
         // each read.
         Thread.Sleep(100);
         option_io.Instance.set_output_cpld(3,0);
         option_io.Instance.set_output_cpld(4,0);
         Thread.Sleep(100);
         if (!option_io.Instance.test_input_cpld(22) && !option_io.Instance.test_output_cpld(3))
         {
            panelIO.BackColor = Color.Green;
         }
         else
         {
            panelIO.BackColor = Color.Red;
            return;
         }
         if (!option_io.Instance.test_input_cpld(23) && !option_io.Instance.test_output_cpld(4))
         {
            panelIO.BackColor = Color.Green;
         }
         else
         {
            panelIO.BackColor = Color.Red;
         }
      }
      #endregion

      #region Test BILANCIA

      private void button4_Click(object sender, System.EventArgs e)
      {
         // Output 6 stays high only while the modal ScaleDiag is open.
         option_io.Instance.set_output_cpld(6,1);
         ScaleDiag sd = new ScaleDiag(1);
         sd.ShowDialog(); 
         option_io.Instance.set_output_cpld(6,0);      
      }
      #endregion
      #region Test SERIALI
      private void btnCOM2_Click(object sender, System.EventArgs e)
      {
         // Same result rule as COM1 and COM3's first step: 1 to 3 fail, anything else passes.
         serialPort1.PortName = "COM2";
         serialPort1.ReadTimeout = 100;
         serialPort1.WriteTimeout = 1000;
         if (!form_test_serial.OpenPort(serialPort1, panelSer2)) return;
         // Results 1 to 3 count as failures, and any other value passes. The port is closed on
         // both paths. A port that can't be opened turns the panel red; an exception from the test
         // leaves the port open and the panel unchanged.
         switch (test_seriale(serialPort1))
         {
            case 1:
            case 2:
            case 3:
               panelSer2.BackColor = Color.Red;
               serialPort1.Close();
               break;
            default:
               panelSer2.BackColor = Color.Green;
               serialPort1.Close();
               break;
         }
      }

      private void btnCOM3_Click(object sender, System.EventArgs e)
      {
         // COM3 is tested three times with different UART4 line settings. It turns green only if
         // all three runs pass, and stops at the first failure.
         serialPort1.PortName = "COM3";
         serialPort1.ReadTimeout = 100;
         serialPort1.WriteTimeout = 1000;
         if (!form_test_serial.OpenPort(serialPort1, panelSer3)) return;
         // First run: TTL_BIL_EN_L=1, RS232_EN_L=0, RS485_TX_EN_H=0, RS485_RX_EN_L=1. Results 1 to
         // 3 fail.
         option_io.Instance.set_output_gpio(option_io.gpio_line.UART4_TTL_BIL_EN_L,1);
         option_io.Instance.set_output_gpio(option_io.gpio_line.UART4_RS232_EN_L,0);
         option_io.Instance.set_output_gpio(option_io.gpio_line.UART4_RS485_TX_EN_H,0);
         option_io.Instance.set_output_gpio(option_io.gpio_line.UART4_RS485_RX_EN_L,1);
         int result=test_seriale(serialPort1);
         switch (result)
         {
            case 1:
            case 2:
            case 3:
               panelSer3.BackColor = Color.Red;
               serialPort1.Close();
               break;
            default:
               // Second run: RS232_EN_L=1, RS485_TX_EN_H=1, RS485_RX_EN_L=0. Results 1 to 3 fail.
               option_io.Instance.set_output_gpio(option_io.gpio_line.UART4_RS232_EN_L,1);
               option_io.Instance.set_output_gpio(option_io.gpio_line.UART4_RS485_TX_EN_H,1);
               option_io.Instance.set_output_gpio(option_io.gpio_line.UART4_RS485_RX_EN_L,0);
               result=test_seriale(serialPort1);
               switch (result)
               {
                  case 1:
                  case 2:
                  case 3:
                     panelSer3.BackColor = Color.Red;
                     serialPort1.Close();
                     return;
                  default:
                     // Third run: RS232_EN_L=1, RS485_TX_EN_H=0, RS485_RX_EN_L=1. The rule flips
                     // here: 0, 2 and 3 fail, so 1 passes. Results 0, 0, 1 give green, while 0, 0,
                     // 0 give red at this step.
                     option_io.Instance.set_output_gpio(option_io.gpio_line.UART4_RS232_EN_L,1);
                     option_io.Instance.set_output_gpio(option_io.gpio_line.UART4_RS485_TX_EN_H,0);
                     option_io.Instance.set_output_gpio(option_io.gpio_line.UART4_RS485_RX_EN_L,1);
                     result=test_seriale(serialPort1);
                     switch (result)
                     {
                        case 0:
                        case 2:
                        case 3:
                           panelSer3.BackColor = Color.Red;
                           serialPort1.Close();
                           return;
                        default:
                           // The GPIO lines are not set back, so this third setting stays in
                           // effect after the test.
                           panelSer3.BackColor = Color.Green;
                           serialPort1.Close();
                           break;
                     }
                     break;
               }
               break;
         }
      }
      #endregion

      #region Caricamento applicazione

      private void button_carica_app_Click(object sender, System.EventArgs e)
      {
         try
         {
            progressBar1.Value = 0;
            // The extra twentieth uses integer division. 45 files give a maximum of 45 + 2 = 47,
            // and fewer than 20 files add nothing.
            progressBar1.Maximum = countFiles(@"\Storage card\NAND_flash");
            progressBar1.Maximum += progressBar1.Maximum / 20;
            copyDirectory(@"\Storage card\NAND_flash",@"\nand_flash");	
            // Forcing the bar to full marks the copy as done, whatever count copyDirectory
            // reached.
            progressBar1.Value=progressBar1.Maximum;
            // Disabled only on success, so each form instance allows one completed load. After an
            // exception the button stays enabled and the label unchanged.
            button_carica_app.Enabled =false;
            label_file_name.Text = "Finished, OK";
         }
         catch (Exception t)
         {
            Console.Error.WriteLine(t.Message);
         }
      }

      private void button_salva_app_Click(object sender, System.EventArgs e)
      {
         try
         {
            progressBar1.Value = 0;
            // Mirror of the load handler, copying \nand_flash back to the storage card with the
            // same progress and one-shot rules.
            progressBar1.Maximum = countFiles(@"\nand_flash");
            progressBar1.Maximum += progressBar1.Maximum / 20;
            copyDirectory(@"\nand_flash",@"\Storage card\NAND_flash");	
            progressBar1.Value = progressBar1.Maximum;
            button_salva_app.Enabled = false;
            label_file_name.Text = "Finished, OK";
         }
         catch (Exception t)
         {
            Console.Error.WriteLine(t.Message);
         }
      }
      #endregion

      #region Restart
      private void button8_Click(object sender, System.EventArgs e)
      {
         try
         {  
            // Process.Start returns without waiting, so the two commands are launched one after
            // the other with no wait for the first to finish.
            Process.Start("cmd","/c \"\\storage card\\killexplorer.exe\"");
            Process.Start("cmd","/c \\Windows\\SetPowerState.exe reboot");		
         }
         catch (Exception t)
         {
            Console.Error.WriteLine(t.Message);
         }
         finally
         {
            // The button is disabled even when starting a process failed, so the restart cannot be
            // retried from this form.
            button8.Enabled =false;
         }
      }
      #endregion

      #region Test espansioni
      private void TestJesp1_Click(object sender, System.EventArgs e)
      {         
         // Output 8 is high for the whole test and lowered afterwards. An exception from a test
         // skips the lowering.
         option_io.Instance.set_output_cpld(8,1);
         switch (i2c_slot.Instance.tipo_opzione(1))
         {
            case i2c_slot.tipo_espansione.ESPANSIONE_6OUPUT_4INPUT:
               test_esp_io(1);
               break;
            case i2c_slot.tipo_espansione.ESPANSIONE_12OUTPUT_8INPUT:
               test_esp_iod(1);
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
            // Slot 1 has no audio test. Slot 2 is the only slot that opens test_audio. Types not
            // listed fall through with no test.
            case i2c_slot.tipo_espansione.ESPANSIONE_AUDIO:
               break;
         }         
         option_io.Instance.set_output_cpld(8,0);
      }
      private void TestJesp2_Click(object sender, System.EventArgs e)
      {
         // Same dispatch as slot 1, except that an audio card opens test_audio modally.
         option_io.Instance.set_output_cpld(8,1);
         switch (i2c_slot.Instance.tipo_opzione(2))
         {
            case i2c_slot.tipo_espansione.ESPANSIONE_6OUPUT_4INPUT:
               test_esp_io(2);
               break;
            case i2c_slot.tipo_espansione.ESPANSIONE_12OUTPUT_8INPUT:
               test_esp_iod(2);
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
               test_audio tsd = new test_audio();
               tsd.ShowDialog();
               break;
         }            
         option_io.Instance.set_output_cpld(8,0);
      }

      private void TestJesp3_Click(object sender, System.EventArgs e)
      {
         // Same dispatch as slot 1, with no audio test.
         option_io.Instance.set_output_cpld(8,1);
         switch (i2c_slot.Instance.tipo_opzione(3))
         {
            case i2c_slot.tipo_espansione.ESPANSIONE_6OUPUT_4INPUT:
               test_esp_io(3);
               break;
            case i2c_slot.tipo_espansione.ESPANSIONE_12OUTPUT_8INPUT:
               test_esp_iod(3);
               break;
            case i2c_slot.tipo_espansione.ESPANSIONE_HMS:
               test_esp_HMS(3);
               break;
            case i2c_slot.tipo_espansione.ESPANSIONE_SERIALE:
               test_serial_board(3);
               break;
            case i2c_slot.tipo_espansione.ESPANSIONE_DAC_ADC_IMPCOUNT:
               test_esp_ADcount(3);
               break;
            case i2c_slot.tipo_espansione.ESPANSIONE_AUDIO:
               break;
         }         
         option_io.Instance.set_output_cpld(8,0);
      }
      #endregion

      #region registration

      /// <summary>
      /// Raises the Index DWORD of Serial_Class to at least 10. 7 becomes 10, and 12 is left as it
      /// is. The key and its Index value must exist, or the open or the unboxing cast throws.
      /// </summary>
      private void change_com5()
      {
         RegistryKey pm;
         int last_index;

         pm = Registry.LocalMachine;
         pm = pm.OpenSubKey(@"Drivers\USB\FunctionDrivers\Serial_Class",true);
         last_index=(int)pm.GetValue("Index");
         if (last_index<10)
         {
            last_index = 10;
            pm.SetValue("Index",last_index, RegistryValueKind.DWord);
         }
         pm.Close();
      }

      private bool install_exp(int slot)
      {
         RegistryKey pm = null;
         RegistryKey pmn = null;
         RegistryKey pmn_slot;
         String optstring = "";
         String nextstring = "";
         String nextslot = "";
         RegistryValueKind OPTN_KP = RegistryValueKind.Unknown;
         int kp = 0;
         int kpn = 0;

         // The card type picks the source key under Drivers. For example, a serial card in slot 2
         // maps Serial21\ to Slot2\ and Serial22\ to Slot2b\, and an OPTIO card in slot 3 reads
         // Drivers\OPTIO3\.
         switch (i2c_slot.Instance.tipo_opzione(slot))
         {
            case i2c_slot.tipo_espansione.ESPANSIONE_6OUPUT_4INPUT:
               optstring = string.Format(@"OPTIO{0}\", slot);
               break;
            case i2c_slot.tipo_espansione.ESPANSIONE_12OUTPUT_8INPUT:
               optstring = string.Format(@"\OPTIOD{0}\", slot);
               break;
            case i2c_slot.tipo_espansione.ESPANSIONE_HMS:
               optstring = string.Format(@"OptProf{0}\", slot);
               break;
            case i2c_slot.tipo_espansione.ESPANSIONE_SERIALE:
               optstring = string.Format(@"Serial{0}1\", slot);
               nextstring = string.Format(@"Serial{0}2\", slot);
               if (slot == 1)
               {
                  // Only a serial card in slot 1 adjusts the Serial_Class index.
                  change_com5();
               }
               break;
            case i2c_slot.tipo_espansione.ESPANSIONE_DAC_ADC_IMPCOUNT:
               test_esp_ADcount(3);
               break;
            case i2c_slot.tipo_espansione.ESPANSIONE_AUDIO:
               break;
         }

         // carica driver first part
         if (optstring != "")
         {
            pm = Registry.LocalMachine;
            pm = pm.OpenSubKey(@"Drivers\"+optstring);
         }
         // Also true when the type gave no key name, so card types without a name report "not
         // supported".
         if (pm == null)
         {
            return false;
         }
         // copiare in  
         // HKEY_LOCAL_MACHINE\\Drivers\\Builtin\\Slot{n}\\
         pmn = Registry.LocalMachine;
         // Opened writable, or created when missing. Values are overwritten by name, and values
         // that are not in the source stay.
         pmn = pmn.OpenSubKey(string.Format(@"Drivers\Builtin\Slot{0}\",slot),true);
         if (pmn == null)
         {
            pmn = Registry.LocalMachine;
            pmn = pmn.CreateSubKey(string.Format(@"Drivers\Builtin\Slot{0}\",slot));
         }
         string[] list = pm.GetValueNames();
         string cl;
         string ts;
         int td;
         RegistryValueKind kind;


         for (int i = 0; i < list.Length; i++)
         {
            cl = list[i];
            kind = pm.GetValueKind(cl);
            // Only String and DWord values are copied in this first part. Other kinds are skipped.
            switch (kind)
            {
               case RegistryValueKind.String:
                  ts = (string)pm.GetValue(cl);
                  pmn.SetValue(cl,ts,kind);
                  break;
               case RegistryValueKind.DWord:
                  td = (int)pm.GetValue(cl);
                  pmn.SetValue(cl,td,kind);
                  break;
            }
         }
         if (nextslot != "")
         {
            pmn.SetValue(nextslot,kp,OPTN_KP);
         }
         pm.Close();
         pmn.Close();
         // Resetting pm is what keeps the second part from running for single-key cards. Otherwise
         // the closed first key would pass the null check below.
         pm = null;

         // restart with second part if pressent
         if (nextstring != "")
         {
            pm = Registry.LocalMachine;
            pm = pm.OpenSubKey(@"Drivers\"+nextstring);
         }
         if (pm != null)
         {
            pmn_slot = Registry.LocalMachine;
            pmn_slot = pmn_slot.OpenSubKey(string.Format(@"Drivers\Builtin\Slot{0}b\",slot),true);
            if (pmn_slot == null)
            {
               pmn_slot = Registry.LocalMachine;
               pmn_slot = pmn_slot.CreateSubKey(string.Format(@"Drivers\Builtin\Slot{0}b\",slot));
            }
            list = pm.GetValueNames();
            for (int i = 0; i < list.Length; i++)
            {
               cl = list[i];
               // Unlike the first part, every value is copied with its own kind.
               pmn_slot.SetValue(cl,pm.GetValue(cl),pm.GetValueKind(cl));
            }
            if (nextslot != "")
            {
               pmn_slot.SetValue(nextslot,kpn,OPTN_KP);
            }
            pmn_slot.Close();

         }         
         return true;
      }

      /// <summary>
      /// True only when Slot{n} exists and holds at least one value. An empty key counts as absent.
      /// </summary>
      private bool ispresent_regkey(int slot)
      {
         RegistryKey pmn;
         
         pmn = Registry.LocalMachine;
		   pmn = pmn.OpenSubKey(string.Format(@"Drivers\Builtin\Slot{0}\",slot));
         if (pmn == null) return false;
		   if (pmn.ValueCount == 0)
		   {
			   pmn.Close();
			   return false;
		   }
		   else
		   {
			   pmn.Close();
			   return true;
		   }
      }

      /// <summary>
      /// Deletes the values and then the key trees of Slot{n} and Slot{n}b. It returns false if
      /// Slot{n} is missing. A card with no "b" part succeeds once Slot{n} has been removed.
      /// </summary>
      private bool remove_exp(int slot)
      {
         string path;
         RegistryKey Key;
         string trg;

         try
         {
            path=string.Format(@"Drivers\Builtin\Slot{0}\",slot);
            
            Key = Registry.LocalMachine;
            Key = Key.OpenSubKey(path, true);
            if (Key == null) return false;

            string [] list = Key.GetValueNames();
            for (int i = 0; i < list.Length; i++)
            {
               trg = list[i];
               // throwOnMissingValue is true, but each name comes from GetValueNames on the same
               // open key.
               Key.DeleteValue(trg,true);
            }
            Key.Close();
            
            Key = Registry.LocalMachine;
            // The path is relative to HKLM, so the tree is deleted through the root key rather
            // than the handle closed above.
            Key.DeleteSubKeyTree(path);
            Key.Close();

            path = string.Format(@"Drivers\Builtin\Slot{0}b\",slot);

            Key = Registry.LocalMachine;
            Key = Key.OpenSubKey(path, true);
            // By this point Slot{n} has already been deleted, so a card with no "b" part is done.
            if (Key == null) return true;

            list = Key.GetValueNames();
            for (int i = 0; i < list.Length; i++)
            {
               trg = list[i];
               Key.DeleteValue(trg,true);
            }
            Key.Close();

            Key = Registry.LocalMachine;
            Key.DeleteSubKeyTree(path);
            Key.Close();            
         }
         catch (Exception t)
         {
            // A failure after Slot{n} is gone still returns false, even though that key is already
            // deleted.
            Console.Error.WriteLine(t.Message);
            return false;
         }
         return true;
      }

      private void install_jexp1_Click(object sender, System.EventArgs e)
      {                 
         // A successful removal disables and hides the button and disables the slot's test. A
         // failed removal leaves everything as it was so the click can be repeated.
         if (install_jexp1.Text == "remove")
         {
            if (remove_exp(1))
            {
               install_jexp1.Enabled = false;
               install_jexp1.Visible = false;
               TestJesp1.Enabled = false;
            }
            return;
         }
         // Either install outcome disables the button. Only success enables the slot's test.
         if (!install_exp(1))
         {
            install_jexp1.Enabled = false;
            install_jexp1.Text = "not supported";
            TestJesp1.Enabled = false;
         }
         else
         {
            install_jexp1.Enabled = false;
            install_jexp1.Text = "installed";
            TestJesp1.Enabled = true;
         }
      }

      private void install_jexp2_Click(object sender, System.EventArgs e)
      {
         // Same install and remove flow as slot 1, for slot 2.
         if (install_jexp2.Text == "remove")
         {
            if (remove_exp(2))
            {
               install_jexp2.Enabled = false;
               install_jexp2.Visible = false;
               TestJesp2.Enabled = false;
            }
            return;
         }
         if (!install_exp(2))
         {
            install_jexp2.Enabled = false;
            install_jexp2.Text = "not supported";
            TestJesp2.Enabled = false;
         }
         else
         {
            install_jexp2.Enabled = false;
            install_jexp2.Text = "installed";
            TestJesp2.Enabled = true;
         }
      }

      private void install_jexp3_Click(object sender, System.EventArgs e)
      {
         // Same install and remove flow as slot 1, for slot 3.
         if (install_jexp3.Text == "remove")
         {
            if (remove_exp(3))
            {
               install_jexp3.Enabled = false;
               install_jexp3.Visible = false;
               TestJesp3.Enabled = false;
            }
            return;
         }
         if (!install_exp(3))
         {
            install_jexp3.Enabled = false;
            install_jexp3.Text = "not supported";
            TestJesp3.Enabled = false;
         }
         else
         {
            install_jexp3.Enabled = false;
            install_jexp3.Text = "installed";
            TestJesp3.Enabled = true;
         }
      }
      #endregion registration

      #region Menu
      private void more_scale_Click(object sender, System.EventArgs e)
      {
         more_scale sd = new more_scale();
         sd.ShowDialog();  
         // The scale data is reloaded with the same argument as in the constructor, so changes
         // made in the dialog are picked up.
         load_scale_data(1);
      }
      private void Test_keybd_d1020_Click(object sender, System.EventArgs e)
      {
         keybd_test tsd = new keybd_test();
         tsd.ShowDialog();
      }
      private void button_cfg_display_Click(object sender, System.EventArgs e)
      {         
         // The dialog is given this form as its constructor argument.
         config_display cd = new config_display(this);
         cd.ShowDialog();         
      }
      private void button_single_test_Click(object sender, System.EventArgs e)
      {
         test_internal_io tiod = new test_internal_io();
         tiod.ShowDialog();
      }      
      private void btnClose_Click(object sender, System.EventArgs e)
      {
         this.Close();
      }

      #endregion

      private void test_esp_iod(int n, string dev_string)
      {
         test_iod tsd = new test_iod(n, dev_string);
         tsd.ShowDialog();         
      }
      private void test_esp_iod(int n)
      {
         string dev_string;
         // For example, n = 2 gives "Drivers\BuiltIn\Slot2". Registry names ignore case, so this
         // is the same key that install_exp writes as "Builtin".
         dev_string = string.Format(@"Drivers\BuiltIn\Slot{0}", n);         
         test_esp_iod(n, dev_string);
      }

      private void btnCOM1_Click(object sender, System.EventArgs e)
      {
         // Same pass/fail rule as COM2: results 1 to 3 turn the panel red, anything else green,
         // and the port is closed either way.
         serialPort1.PortName = "COM1";
         serialPort1.ReadTimeout = 100;
         serialPort1.WriteTimeout = 1000;
         if (!form_test_serial.OpenPort(serialPort1, panelSer1)) return;
         switch (test_seriale(serialPort1))
         {
            case 1:
            case 2:
            case 3:
               panelSer1.BackColor = Color.Red;
               serialPort1.Close();
               break;
            default:
               panelSer1.BackColor = Color.Green;
               serialPort1.Close();
               break;
         }
      }

      private class MyException : Exception
      {
         public MyException()
         {
         }
      }
   }
}
