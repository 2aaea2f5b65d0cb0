using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Threading;
using Microsoft.Win32;

namespace TestDxxx
{
    public class FormXX50 : Form
    {
        protected const uint HKEY_LOCAL_MACHINE = 0x80000002;
        protected const uint ERROR_SUCCESS      = 0;
        protected const uint CREATE_NEW         = 1;
        protected const uint CREATE_ALWAYS      = 2;
        protected const uint OPEN_EXISTING      = 3;
        protected const uint OPEN_ALWAYS        = 4;
        protected const uint TRUNCATE_EXISTING  = 5;
        protected const uint OPEN_FOR_LOADER    = 6;
        protected const int INVALID_HANDLE_VALUE = -1;

		public const int SER_OK = 0;
		public const int SER_ERRORE_TIMEOUT = 1;
		public const int SER_ERRORE_RX = 2;
		public const int SER_ERRORE_TX = 3;


		public byte default_value = 0;
		public byte min_dac = 0;
		public byte max_dac = 0;
		public byte dac_direction = 0;

        public IntPtr device_hOio;
        public IntPtr hOio;
        public IntPtr device_hOPB;
        public IntPtr hOPB;

		protected IntPtr[] option_driver = new IntPtr[3];

        private int _display_type = 0;
        public int display_type
        {
            get { return _display_type; }
            set { _display_type = value; }
        }

        private int _backlight_type = 0;
        public int backlight_type
        {
            get { return _backlight_type; }
            set
            {
                _backlight_type = value;
                select_backlight();
            }
        }

        public bool select_backlight()
        {
            switch (backlight_type)
            {
                case 0:
                    option_io.Instance.dac_addr_XX50 = option_io.dac_address_XX50.DAC_DIMMING_INVERTER;
                    option_io.Instance.dac_enable_XX50 = option_io.cpld_out_XX50.LCD_CPLD_LAMP_ON;
                    option_io.Instance.dac_enable2_XX50 = option_io.cpld_out_XX50.DISPL_N21V_SHDOWN;
                    min_dac = 0;
                    max_dac = 192;
                    dac_direction = 0;
                    default_value = 0;
                    break;
                case 1:
                    option_io.Instance.dac_addr_XX50 = option_io.dac_address_XX50.DAC_LED_BACKLIGHT;
                    option_io.Instance.dac_enable_XX50 = option_io.cpld_out_XX50.LCD_CPLD_LAMP_ON;
                    option_io.Instance.dac_enable2_XX50 = 0;
                    min_dac = 64;
                    max_dac = 255;
                    dac_direction = 1;
                    default_value = (192);
                    break;
                case 2:
                    option_io.Instance.dac_addr_XX50 = option_io.dac_address_XX50.DAC_BRIGHT_LCD_STN;
                    option_io.Instance.dac_enable_XX50 = option_io.cpld_out_XX50.DISPL_N21V_SHDOWN;
                    option_io.Instance.dac_enable2_XX50 = 0;
                    min_dac = 64;
                    max_dac = 192;
                    dac_direction = 1;
                    default_value = (128);
                    break;
                default:
                    return false;
            }
            return true;
        }

        public bool get_backlight_regkey()
        {
            RegistryKey subKey = null;
            subKey = Registry.LocalMachine;
            subKey = subKey.OpenSubKey(@"Drivers\Display\PXA27x\Config");
            if (subKey != null)
            {
                string backl = (string)subKey.GetValue("Backlight");
                if (backl == "CFL") _backlight_type = 0;
                else if (backl == "LED") _backlight_type = 1;
                else if (backl == "STN") _backlight_type = 2;
                else _backlight_type = 0;
                subKey.Close();
                return true;
            }
            return false;
        }

        public bool set_backlight_regkey()
        {
            RegistryKey subKey = null;
            subKey = Registry.LocalMachine;
            subKey = subKey.OpenSubKey(@"Drivers\Display\PXA27x\Config", true);
            if (subKey != null)
            {
                string backl = (string)subKey.GetValue("Backlight");
                switch (backlight_type)
                {
                    case 0:
                        if (backl != "CFL")
                            subKey.SetValue("Backlight", "CFL", RegistryValueKind.String);
                        break;
                    case 1:
                        if (backl != "LED")
                            subKey.SetValue("Backlight", "LED", RegistryValueKind.String);
                        break;
                    case 2:
                        if (backl != "STN")
                            subKey.SetValue("Backlight", "STN", RegistryValueKind.String);
                        break;

                }
                subKey.Close();
                return true;
            }
            return false;
        }
        protected string[] registri_name =
        {
            "CxScreen",
            "CyScreen",
            "LCCR0",
            "LCCR1",
            "LCCR2",
            "LCCR3",
            "LCCR4"
        };

        protected class registri_display
        {
            public uint[] reg = new uint[7];
            public registri_display(uint x,uint y,
                uint r0,uint r1,uint r2,uint r3,uint r4)
            {
                reg[0] = x;
                reg[1] = y;
                reg[2] = r0;
                reg[3] = r1;
                reg[4] = r2;
                reg[5] = r3;
                reg[6] = r4;
            }

            public registri_display()
            {
                reg[0] = 0;
                reg[1] = 0;
                reg[2] = 0;
                reg[3] = 0;
                reg[4] = 0;
                reg[5] = 0;
                reg[6] = 0;
            }
        }
        // 640x480

        private static registri_display display1 = new registri_display(640,480,
				0x07B008F8, // LCCR0
				0x500FFA7F, // LCCR1
				0x210A05DF, // LCCR2
				0x04400001, // LCCR3
				0x00000000); // LCCR4


        // 800x600

        private static registri_display display2 = new registri_display(800,600,
				0x07B008F8, // LCCR0
				0x500FFB1F, // LCCR1
				0x150A0657, // LCCR2
				0x04400002, // LCCR3
				0x00000000); // LCCR4

        // 640x480

        private static registri_display display3 = new registri_display(640,480,
				0x07B008F8, // LCCR0
				0x8E0FFA7F, // LCCR1
				0x0D0A05DF, // LCCR2
				0x04400001, // LCCR3
				0x00000000); // LCCR4

        // 320x240
        private static registri_display display4 = new registri_display(320,240,
				0x07B008F8, // LCCR0
				0x1E23113F, // LCCR1
				0x040904EF, // LCCR2
				0x04700001, // LCCR3
				0x80000000); // LCCR4

        // 800x600

        private static registri_display display5 = new registri_display(800,600,
				0x07B008F8, // LCCR0
				0x170FFB1F, // LCCR1
				0x160A0657, // LCCR2
				0x04400002, // LCCR3
				0x00000000); // LCCR4

        protected registri_display[] elenco_display =
        {
            display1,
            display2,
            display3,
            display4,
            display5,
        };
        
        public bool get_display_regkey()
        {
            registri_display aux_disp = new registri_display();
            RegistryKey subKey = null;
            subKey = Registry.LocalMachine;
            subKey = subKey.OpenSubKey(@"Drivers\Display\PXA27x\Config");
            if (subKey != null)
            {
                bool trovato = true;
                for (int j = 0; j < registri_name.Length; j++)
                {
                    aux_disp.reg[j] = (uint)(int)subKey.GetValue(registri_name[j], 0);
                }

                for (int i = 0; i < elenco_display.Length; i++)
                {
                    trovato = true;
                    for (int j = 0; j < registri_name.Length; j++)
                    {
                        if (aux_disp.reg[j] != elenco_display[i].reg[j])
                        {
                            trovato = false;
                            break;
                        }
                    }
                    if (trovato)
                    {
                        _display_type = i;
                        break;
                    }
                }
                subKey.Close();
                return true;
            }

            return false;
        }

        public bool set_display_regkey()
        {
            RegistryKey subKey = null;
            if (_display_type < 0 || _display_type >= elenco_display.Length) return false;
            subKey = Registry.LocalMachine;
            subKey = subKey.OpenSubKey(@"Drivers\Display\PXA27x\Config",true);
            if (subKey != null)
            {
                for (int j = 0; j < registri_name.Length; j++)
                {
                    uint aux_value = (uint)(int)subKey.GetValue(registri_name[j], 0); 
                    if (aux_value != elenco_display[_display_type].reg[j])
                    {
                        aux_value=elenco_display[_display_type].reg[j];
                        subKey.SetValue(registri_name[j],(int)aux_value,RegistryValueKind.DWord);
                    }
                }
                subKey.Close();
                return true;
            }
            return false;
        }

        protected void load_scale_data(byte nbil)
        {
            byte[] buf = new byte[40];
            switch (nbil)
            {
                case 1:
                    option_io.Instance.set_output_cpld(6, 1);
                    break;
                case 2:
                    option_io.Instance.set_output_cpld(7, 1);
                    break;
                case 3:
                case 4:

                    option_io.Instance.set_output_cpld(8, 1);
                    break;
            }
            Thread.Sleep(10);
            switch (nbil)
            {
                case 1:
                    option_io.Instance.set_output_cpld(6, 0);
                    break;
                case 2:
                    option_io.Instance.set_output_cpld(7, 0);
                    break;
                case 3:
                case 4:

                    option_io.Instance.set_output_cpld(8, 0);
                    break;
            }
        }

        public FormXX50()
        {
            InitializeComponent();
            try
            {
                option_io.Instance.set_output_cpld(5, 1);
                option_io.Instance.set_output_cpld(6, 0);
                option_io.Instance.set_output_cpld(7, 0);
                option_io.Instance.set_output_cpld(8, 0);
                load_scale_data(1);
                option_io.Instance.set_output_cpld(8, 1);
                Thread.Sleep(10);
                i2c_slot.Instance.verifica_opzioni();
                option_io.Instance.set_output_cpld(8, 0);
                show_option(0, labelesp1, TestJesp1,install_jexp1);
                show_option(1, labelesp2, TestJesp2,install_jexp2);
                show_option(2, labelesp3, TestJesp3,install_jexp3);
           }
            catch (Exception)
            {

                throw;
            }
        }

        protected void show_option(int pos, Label labelesp,Button TestJesp,Button InstJesp)
        {
            string s = "";
			string driver_string = "";
            RegistryKey subKey;
            string prefix;
            switch (i2c_slot.Instance.tipo_opzione(pos + 1))
            {
                case i2c_slot.tipo_espansione.INVALID_EXP:
                    if (ispresent_regkey(pos + 1))
                    {
                        labelesp.Text = "previous use";
                        InstJesp.Enabled = true;
                        InstJesp.Visible = false;
                        InstJesp.Text = "remove";
                    }
                    else
                    {
                        labelesp.Text = "not available";
                        TestJesp.Enabled = false;
                    }
                    return;
                case i2c_slot.tipo_espansione.ESPANSIONE_6OUPUT_4INPUT:
                    labelesp.Text = "4in/6out card";
                    TestJesp.Enabled = true;
					driver_string=String.Format(@"Drivers\OPTIO{0}\",(pos+1));
					s="OIO";
                    InstJesp.Visible = false;
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_12OUTPUT_8INPUT:
                    labelesp.Text = "8in/12out card";
                    TestJesp.Enabled = true;
					driver_string=String.Format(@"Drivers\OPTIOD{0}\",(pos+1));
					s="OID";
                    InstJesp.Visible = false;
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_SERIALE:
                    labelesp.Text = "serial card";
                    TestJesp.Enabled = true;
					driver_string=String.Format(@"Drivers\Serial{0}1\",(pos+1));
					s="COM";
                    InstJesp.Visible = false;
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_HMS:
                    labelesp.Text = "Profibus card";
                    TestJesp.Enabled = true;
					driver_string=String.Format(@"Drivers\OptProf{0}\",(pos+1));
					s="OPB";
                    InstJesp.Visible = false;
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_DAC_ADC_IMPCOUNT:
                    labelesp.Text = "DAC/ADC/impulse count";
                    TestJesp.Enabled = true;
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_AUDIO:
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
                        TestJesp.Enabled = false;
                    }
                    break;
                default:
                    labelesp.Text = "unrecognized card";
                    TestJesp.Enabled = false;
                    break;
            }

            subKey = null;
            if (driver_string.Length > 0)
            {
                subKey = Registry.LocalMachine;
                subKey = subKey.OpenSubKey(driver_string);
            }
            if (subKey == null)
            {
                InstJesp.Enabled = false;
                InstJesp.Text = "not supported";
            }
            else
            {
                subKey.Close();
                subKey = Registry.LocalMachine;
                subKey = subKey.OpenSubKey(String.Format(@"Drivers\Builtin\Slot{0}\",pos+1));
                if (subKey == null)
                {
                    InstJesp.Enabled = true;
                    InstJesp.Text = "install";
                }
                else
                {
                    prefix = (string)subKey.GetValue("Prefix");
                    if (prefix == s)
                    {
                        InstJesp.Enabled = false;
                        InstJesp.Text = "installed";
                        TestJesp.Enabled = true;
                    }
                    else
                    {
                        InstJesp.Enabled = true;
                        InstJesp.Text = "install";
                    }
                    subKey.Close();
                }
            }
        }

        private void button_test_buzzer_Click(object sender, EventArgs e)
        {
            option_io.Instance.set_output_cpld(17, 1);
            Thread.Sleep(200);
            option_io.Instance.set_output_cpld(17, 0);
        }

        private void button_test_backlight_Click(object sender, EventArgs e)
        {
            get_backlight_regkey();
            if(!select_backlight())
                return;

            for (int i = 0; i < 2; i++)
            {
                if (dac_direction!=0)
                {
                    i2c_slot.Instance.I2CWriteByte((byte)option_io.Instance.dac_addr_XX50,0,(byte)min_dac);
                    Thread.Sleep(1000);
                    i2c_slot.Instance.I2CWriteByte((byte)option_io.Instance.dac_addr_XX50, 0, (byte)((max_dac+min_dac)/2));
                    Thread.Sleep(1000);
                    i2c_slot.Instance.I2CWriteByte((byte)option_io.Instance.dac_addr_XX50, 0, (byte)max_dac);
                }
                else
                {
                    i2c_slot.Instance.I2CWriteByte((byte)option_io.Instance.dac_addr_XX50, 0, (byte)max_dac);
                    Thread.Sleep(1000);
                    i2c_slot.Instance.I2CWriteByte((byte)option_io.Instance.dac_addr_XX50, 0, (byte)((max_dac+min_dac)/2));
                    Thread.Sleep(1000);
                    i2c_slot.Instance.I2CWriteByte((byte)option_io.Instance.dac_addr_XX50, 0, (byte)min_dac);
                }
                Thread.Sleep(1000);
            }
            i2c_slot.Instance.I2CWriteByte((byte)option_io.Instance.dac_addr_XX50, 0x20, (byte)default_value);
            i2c_slot.Instance.I2CWriteByte((byte)option_io.Instance.dac_addr_XX50, 0, (byte)default_value);
            Thread.Sleep(1000);
        }

        private void button3_Click(object sender, EventArgs e)
        {
            option_io.Instance.set_output_cpld(3, 1);
            option_io.Instance.set_output_cpld(4, 1);
            Thread.Sleep(100);
            if ((option_io.Instance.test_input_cpld(22) && option_io.Instance.test_output_cpld(3)))
            {
                panelIO.BackColor = Color.Green;
            }
            else
            {
                panelIO.BackColor = Color.Red;
                return;
            }
            if ((option_io.Instance.test_input_cpld(23) && option_io.Instance.test_output_cpld(4)))
            {
                panelIO.BackColor = Color.Green;
            }
            else
            {
                panelIO.BackColor = Color.Red;
                return;
            }

            Thread.Sleep(100);
            option_io.Instance.set_output_cpld(3, 0);
            option_io.Instance.set_output_cpld(4, 0);
            Thread.Sleep(100);
            if ((!option_io.Instance.test_input_cpld(22) && !option_io.Instance.test_output_cpld(3)))
            {
                panelIO.BackColor = Color.Green;
            }
            else
            {
                panelIO.BackColor = Color.Red;
                return;
            }
            if ((!option_io.Instance.test_input_cpld(23) && !option_io.Instance.test_output_cpld(4)))
            {
                panelIO.BackColor = Color.Green;
            }
            else
            {
                panelIO.BackColor = Color.Red;
            }
        }

        private void button4_Click(object sender, EventArgs e)
        {
            option_io.Instance.set_output_cpld(6, 1);
            ScaleDiag dialog = new ScaleDiag(1);
            dialog.ShowDialog();
            option_io.Instance.set_output_cpld(6, 0);
        }
        public int test_seriale(System.IO.Ports.SerialPort sp)
        {
			Char[] dati=new Char[30];
			string stringa="1234567890987654321";
			int appo=-1;
			try
			{
				for (int j = 0; j < 10; j++) {
					for (int i = 0; i < 19; i++) dati[i]= (char)0;
					sp.Write(stringa);
					Thread.Sleep(500);
					appo = 0;
					appo=sp.Read(dati, 0, 30);
					if (appo != 19) 
					{
						return SER_ERRORE_RX;
					}
					for (int i = 0; i < appo; i++)
					{
						if (dati[i] != stringa[i])
						{
							return SER_ERRORE_RX;
						}
					}
				}
			}
			catch(Exception e)
			{
				if(appo==-1) return SER_ERRORE_TX;
				return SER_ERRORE_TIMEOUT;
			}
			return SER_OK;		
        }

        private void button5_Click(object sender, EventArgs e)
        {
            serialPort1.PortName = "COM2";
            serialPort1.ReadTimeout = 100;
            serialPort1.WriteTimeout = 1000;
            if (!form_test_serial.OpenPort(serialPort1, panelSer2)) return;
			switch(test_seriale(serialPort1))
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

        private void button6_Click(object sender, EventArgs e)
        {
            serialPort1.PortName = "COM3";
            serialPort1.ReadTimeout = 100;
            serialPort1.WriteTimeout = 1000;
            if (!form_test_serial.OpenPort(serialPort1, panelSer3)) return;

			option_io.Instance.set_output_gpio(option_io.gpio_line.UART4_TTL_BIL_EN_L, 1);
			option_io.Instance.set_output_gpio(option_io.gpio_line.UART4_RS232_EN_L, 0);
			option_io.Instance.set_output_gpio(option_io.gpio_line.UART4_RS485_TX_EN_H, 0);
			option_io.Instance.set_output_gpio(option_io.gpio_line.UART4_RS485_RX_EN_L, 1);
			int ret=test_seriale(serialPort1);
			switch(ret)
            {
				case SER_ERRORE_TIMEOUT:
				case SER_ERRORE_RX:
				case SER_ERRORE_TX:
					panelSer3.BackColor = Color.Red;
					serialPort1.Close();	
                    break;
                default:
					option_io.Instance.set_output_gpio(option_io.gpio_line.UART4_RS232_EN_L, 1);
					option_io.Instance.set_output_gpio(option_io.gpio_line.UART4_RS485_TX_EN_H, 1);
					option_io.Instance.set_output_gpio(option_io.gpio_line.UART4_RS485_RX_EN_L, 0);
					ret=test_seriale(serialPort1);
					switch(ret)
					{
						case SER_ERRORE_TIMEOUT:
						case SER_ERRORE_RX:
						case SER_ERRORE_TX:
							panelSer3.BackColor = Color.Red;
							serialPort1.Close();	
							return;
					}
					option_io.Instance.set_output_gpio(option_io.gpio_line.UART4_RS232_EN_L, 1);
					option_io.Instance.set_output_gpio(option_io.gpio_line.UART4_RS485_TX_EN_H, 0);
					option_io.Instance.set_output_gpio(option_io.gpio_line.UART4_RS485_RX_EN_L, 1);
					ret=test_seriale(serialPort1);
					switch(ret)
					{
						case SER_OK:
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

        public int countFiles(string Src)
        {
            String[] Files;
            int numfile = 0;

            Files = System.IO.Directory.GetFileSystemEntries(Src);
            foreach (string Element in Files)
            {                
                if (System.IO.Directory.Exists(Element))
                    numfile += countFiles(Element)+1;
                else
                    if (Element.IndexOf(".hv") >= 0
                        || Element.IndexOf(".vol") >= 0
                        || Element.IndexOf(".mky") >= 0)
                        continue;
                    else
                        numfile++;
            }
            return numfile;
       }
        
        // Recursive Directory Copy 

        public void copyDirectory(string Src, string Dst)
        {
            String[] Files;

            if (Dst[Dst.Length - 1] != System.IO.Path.DirectorySeparatorChar)
                Dst = Dst + System.IO.Path.DirectorySeparatorChar;
            if (!System.IO.Directory.Exists(Dst))
                System.IO.Directory.CreateDirectory(Dst);

            Files = System.IO.Directory.GetFileSystemEntries(Src);

            foreach (string Element in Files)
            {
                                
                if (System.IO.Directory.Exists(Element))
                    copyDirectory(Element, Dst + System.IO.Path.GetFileName(Element));
                else
                    if (Element.IndexOf(".hv") >= 0
                        || Element.IndexOf(".vol") >= 0
                        || Element.IndexOf(".mky") >= 0)
                        continue;
                    else
                    {
                        label_file_name.Text = Dst+System.IO.Path.GetFileName(Element);
                        System.IO.File.Copy(Element, Dst+System.IO.Path.GetFileName(Element), true);
                    }

                progressBar1.Value += 1;
            }
        }

        private void button_carica_app_Click(object sender, EventArgs e)
        {
            try
            {
                progressBar1.Value = 0;
                progressBar1.Maximum = countFiles(@"\Storage card\NAND_flash");
                progressBar1.Maximum += (int)Math.Floor((double)progressBar1.Maximum/20);

                copyDirectory(@"\Storage card\NAND_flash", @"\nand_flash");

                progressBar1.Value = progressBar1.Maximum;
                button_carica_app.Enabled = false;
                label_file_name.Text = "Finished, OK"; 

            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
            }
        }

        private void button_salva_app_Click(object sender, EventArgs e)
        {
            try
            {
                progressBar1.Value = 0;
                progressBar1.Maximum = countFiles(@"\nand_flash");
                progressBar1.Maximum += (int)Math.Floor((double)progressBar1.Maximum / 20);

                copyDirectory(@"\nand_flash", @"\Storage card\NAND_flash");

                progressBar1.Value = progressBar1.Maximum;
                button_salva_app.Enabled = false;
                label_file_name.Text = "Finished, OK"; 

            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
            }

        }

        private void button8_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("cmd", @"/c ""\storage card\killexplorer.exe""");
                System.Diagnostics.Process.Start("cmd", @"/c \Windows\SetPowerState.exe reboot");
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
            }
            button8.Enabled = false;
        }
        protected void test_esp_io(int n, string dev_string)
        {
            test_io testio = new test_io(n, dev_string);
            testio.ShowDialog();
        }
        protected void test_esp_io(int n)
        {
            string dev_string = String.Format("Drivers\\BuiltIn\\Slot{0}", n);
            test_esp_io(n, dev_string);
        }

        protected void test_esp_HMS(int n, string dev_string)
        {
            test_HMS test_hms = new test_HMS(n, dev_string);
            test_hms.ShowDialog();
        }
        protected void test_esp_HMS(int n)
        {
            string dev_string = String.Format("Drivers\\OptProf{0}\\", n);
            test_esp_HMS(n, dev_string);
        }
        protected void test_esp_ADcount(int n)
        {
            Form_test_ADC test_adc = new Form_test_ADC(n);
            test_adc.ShowDialog();
        }
        protected void test_serial_board(int n)
        {
            form_test_serial test_serial = new form_test_serial(this,n);
            test_serial.ShowDialog();
        }

        private void TestJesp1_Click(object sender, EventArgs e)
        {
            option_io.Instance.set_output_cpld(8, 1);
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
                case i2c_slot.tipo_espansione.ESPANSIONE_AUDIO:
                    break;
            }
            option_io.Instance.set_output_cpld(8, 0);
        }

        private void TestJesp2_Click(object sender, EventArgs e)
        {
            option_io.Instance.set_output_cpld(8, 1);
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
                    test_audio test_audio_board = new test_audio();
                    test_audio_board.ShowDialog();
                    break;
            }
            option_io.Instance.set_output_cpld(8, 0);
        }

        private void TestJesp3_Click(object sender, EventArgs e)
        {
            option_io.Instance.set_output_cpld(8, 1);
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
            option_io.Instance.set_output_cpld(8, 0);
        }

        void change_com5()
        {
            RegistryKey subKey = Registry.LocalMachine;
            subKey = subKey.OpenSubKey(@"Drivers\USB\FunctionDrivers\Serial_Class", true);
            int index = (int) subKey.GetValue("Index");
            
            if (index < 10)
            {
                index = 10;
                subKey.SetValue("Index",index,RegistryValueKind.DWord);
            }
            subKey.Close();
        }


        bool install_exp(int slot)
        {
            RegistryKey driverKey = null;
            RegistryKey driverKey2 = null;
            RegistryKey subKey;
            string driver = "";
            string secondary_driver = "";
            string pos_driver = "";
            RegistryValueKind _rvk = 0;
            int first_port=0;
            int second_port=0;

            switch (i2c_slot.Instance.tipo_opzione(slot))
            {
                case i2c_slot.tipo_espansione.ESPANSIONE_6OUPUT_4INPUT:
                    driver = String.Format(@"OPTIO{0}\", slot);
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_12OUTPUT_8INPUT:
                    driver = String.Format(@"\OPTIOD{0}\", slot);
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_HMS:
                    driver = String.Format(@"OptProf{0}\", slot);
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_SERIALE:
                    driver = String.Format(@"Serial{0}1\", slot);
                    secondary_driver = String.Format(@"Serial{0}2\", slot);
                    if (slot == 1)
                    {
                        change_com5();
                    }
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_DAC_ADC_IMPCOUNT:
                    test_esp_ADcount(3);
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_AUDIO:
                    break;
            }
            if (driver != "")
            {
                driverKey = Registry.LocalMachine;
                driverKey = driverKey.OpenSubKey(@"Drivers\" + driver);
            }
            if (driverKey == null) return false;
            subKey = Registry.LocalMachine;
            subKey = subKey.OpenSubKey(String.Format(@"Drivers\Builtin\Slot{0}\", slot), true);
            if (subKey == null)
            {
                subKey = Registry.LocalMachine;
                subKey = subKey.CreateSubKey(String.Format(@"Drivers\Builtin\Slot{0}\", slot));
            }


            string[] value_names = driverKey.GetValueNames();
            foreach (string value_name in value_names)
            {
                RegistryValueKind rvk = driverKey.GetValueKind(value_name);
                switch (rvk)
                {
                    case RegistryValueKind.String:
                        string stringa = (string)driverKey.GetValue(value_name);
                        subKey.SetValue(value_name, stringa, rvk);
                        break;
                    case RegistryValueKind.DWord:
                        int valore = (int)driverKey.GetValue(value_name);
                        subKey.SetValue(value_name, valore, rvk);
                        break;
                }
            }
            if (pos_driver != "")
            {
                subKey.SetValue(pos_driver, first_port, _rvk);
            }
            driverKey.Close();
            subKey.Close();

            if (secondary_driver != "")
            {
                driverKey2 = Registry.LocalMachine;
                driverKey2 = driverKey2.OpenSubKey(@"Drivers\" + secondary_driver);
            }
            if (driverKey2 != null)
            {
                subKey = Registry.LocalMachine;
                subKey = subKey.OpenSubKey(String.Format(@"Drivers\Builtin\Slot{0}b\", slot), true);
                if (subKey == null)
                {
                    subKey = Registry.LocalMachine;
                    subKey = subKey.CreateSubKey(String.Format(@"Drivers\Builtin\Slot{0}b\", slot));
                }


                value_names = driverKey2.GetValueNames();
                foreach (string value_name in value_names)
                {
                    subKey.SetValue(value_name, driverKey2.GetValue(value_name),
                                    driverKey2.GetValueKind(value_name));
                }

                if (pos_driver != "")
                {
                    subKey.SetValue(pos_driver, second_port, _rvk);
                }
                subKey.Close();
            }
            return true;
        }

        bool ispresent_regkey(int slot)
        {
            RegistryKey subKey = Registry.LocalMachine;
            subKey = subKey.OpenSubKey(String.Format(@"Drivers\Builtin\Slot{0}\", slot));
            if (subKey == null) return false;
            if (subKey.ValueCount == 0)
            {
                subKey.Close();
                return false;
            }
            subKey.Close();
            return true;
        }

        bool remove_exp(int slot)
        {
            string key_name;
            RegistryKey subKey;
            try
            {
                key_name = String.Format(@"Drivers\Builtin\Slot{0}\",slot);
                subKey = Registry.LocalMachine;
                subKey = subKey.OpenSubKey(key_name,true);
                if (subKey == null) return false;

                string[] value_names = subKey.GetValueNames();
                foreach (string value_name in value_names)
                {
                    subKey.DeleteValue(value_name,true);
                }
                subKey.Close();

                subKey = Registry.LocalMachine;
                subKey.DeleteSubKeyTree(key_name);
                subKey.Close();
                key_name = String.Format(@"Drivers\Builtin\Slot{0}b\", slot);
                subKey = Registry.LocalMachine;
                subKey = subKey.OpenSubKey(key_name,true);
                if (subKey == null) return false;
                
                value_names = subKey.GetValueNames();
                foreach (string value_name in value_names)
                {
                    subKey.DeleteValue(value_name,true);
                }
                subKey.Close();
                subKey = Registry.LocalMachine;
                subKey.DeleteSubKeyTree(key_name);
                subKey.Close();
                
                return true;
            }
            catch(Exception e)
            {
                Console.Error.WriteLine(e.Message);
            }
            return false;
        }

        private void install_jexp1_Click(object sender, EventArgs e)
        {
            if (install_jexp1.Text == "remove")
            {
                if (remove_exp(1))
                {
                    install_jexp1.Enabled = false;
                    install_jexp1.Visible = false;
                    TestJesp1.Enabled = false;
                }
            }
            else
            {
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
        }

        private void install_jexp2_Click(object sender, EventArgs e)
        {
            if (install_jexp2.Text == "remove")
            {
                if (remove_exp(2))
                {
                    install_jexp2.Enabled = false;
                    install_jexp2.Visible = false;
                    TestJesp2.Enabled = false;
                }
            }
            else
            {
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
        }

        private void install_jexp3_Click(object sender, EventArgs e)
        {
            if (install_jexp3.Text == "remove")
            {
                if (remove_exp(3))
                {
                    install_jexp3.Enabled = false;
                    install_jexp3.Visible = false;
                    TestJesp3.Enabled = false;
                }
            }
            else
            {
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
        }

        private void more_scale_Click(object sender, EventArgs e)
        {
            more_scale ms = new more_scale();
            ms.ShowDialog();
            load_scale_data(1);
        }

        private void Test_keybd_d1020_Click(object sender, EventArgs e)
        {
            keybd_test test_k = new keybd_test();
            test_k.ShowDialog();
        }

        private void button_cfg_display_Click(object sender, EventArgs e)
        {
            config_display cd = new config_display(this);
            cd.ShowDialog();
        }

        private void button_single_test_Click(object sender, EventArgs e)
        {
            test_internal_io f_single_test = new test_internal_io();
            f_single_test.ShowDialog();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        [DllImport("coredll", SetLastError = true)]
        static extern uint RegDeleteKey(uint hKey, String lpSubKey);

                [DllImport("coredll", SetLastError=true)]
                static extern IntPtr CreateFile(
                    string lpFileName,          // pointer to name of the file
                    uint dwDesiredAccess,       // access (read-write) mode
                    uint dwShareMode,           // share mode
                    IntPtr lpSecurityAttributes,
                    uint dwCreationDisposition,  // how to create
                    uint dwFlagsAndAttributes,   // file attributes
                    IntPtr hTemplateFile
                );

                [DllImport("coredll", SetLastError=true)]
                static extern uint CloseHandle(
                    IntPtr device
                );
                    
        //FUNCTION PROTOTYPES
        [DllImport("Coredll.Dll", SetLastError = true)]
        public static extern bool DeactivateDevice(IntPtr hDevice);

        [DllImport("Coredll.Dll", SetLastError = true)]
        public static extern IntPtr ActivateDevice(string lpszDevKey, int dwClientInfo);

        private void test_esp_iod(int n, string dev_string)
        {
            test_iod testiod = new test_iod(n, dev_string);
            testiod.ShowDialog();
        }
        private void test_esp_iod(int n)
        {
            string dev_string = String.Format("Drivers\\BuiltIn\\Slot{0}", n);
            test_esp_iod(n, dev_string);
        }


        /// Variabili form XX50
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button_test_backlight;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Panel panelIO;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Panel panelSer2;
        private System.IO.Ports.SerialPort serialPort1;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Panel panelSer3;
        private System.Windows.Forms.Button button_carica_app;
        private System.Windows.Forms.Button button8;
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
        private System.Windows.Forms.Button install_jexp1;
        private System.Windows.Forms.Button install_jexp2;
        private System.Windows.Forms.Button install_jexp3;
        private System.Windows.Forms.Button button_cfg_display;
        private System.Windows.Forms.Button button_salva_app;
        private System.Windows.Forms.Label label_file_name;
        private System.Windows.Forms.Button button_single_test;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;        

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
            components = new System.ComponentModel.Container();
            button1 = new System.Windows.Forms.Button();
            button_test_backlight = new System.Windows.Forms.Button();
            button3 = new System.Windows.Forms.Button();
            panelIO = new System.Windows.Forms.Panel();
            button5 = new System.Windows.Forms.Button();
            panelSer2 = new System.Windows.Forms.Panel();
            serialPort1 = new System.IO.Ports.SerialPort(components);
            button6 = new System.Windows.Forms.Button();
            panelSer3 = new System.Windows.Forms.Panel();
            button_carica_app = new System.Windows.Forms.Button();
            button8 = new System.Windows.Forms.Button();
            progressBar1 = new System.Windows.Forms.ProgressBar();
            TestJesp1 = new System.Windows.Forms.Button();
            label2 = new System.Windows.Forms.Label();
            labelesp1 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            labelesp2 = new System.Windows.Forms.Label();
            labelesp3 = new System.Windows.Forms.Label();
            TestJesp2 = new System.Windows.Forms.Button();
            TestJesp3 = new System.Windows.Forms.Button();
            more_scale = new System.Windows.Forms.Button();
            install_jexp1 = new System.Windows.Forms.Button();
            install_jexp2 = new System.Windows.Forms.Button();
            install_jexp3 = new System.Windows.Forms.Button();
            button_cfg_display = new System.Windows.Forms.Button();
            button_salva_app = new System.Windows.Forms.Button();
            label_file_name = new System.Windows.Forms.Label();
            button_single_test = new System.Windows.Forms.Button();
            btnClose = new System.Windows.Forms.Button();
            label1 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // button1
            // 
            button1.Anchor = System.Windows.Forms.AnchorStyles.None;
            button1.BackColor = System.Drawing.Color.SteelBlue;
            button1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            button1.ForeColor = System.Drawing.Color.White;
            button1.Location = new System.Drawing.Point(16, 364);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(180, 48);
            button1.TabIndex = 0;
            button1.Text = "TEST BEEPER";
            button1.Click += new System.EventHandler(this.button_test_buzzer_Click);
            // 
            // button_test_backlight
            // 
            button_test_backlight.Anchor = System.Windows.Forms.AnchorStyles.None;
            button_test_backlight.BackColor = System.Drawing.Color.SteelBlue;
            button_test_backlight.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            button_test_backlight.ForeColor = System.Drawing.Color.White;
            button_test_backlight.Location = new System.Drawing.Point(16, 244);
            button_test_backlight.Name = "button_test_backlight";
            button_test_backlight.Size = new System.Drawing.Size(180, 48);
            button_test_backlight.TabIndex = 1;
            button_test_backlight.Text = "TEST BACKLIGHT";
            button_test_backlight.Click += new System.EventHandler(this.button_test_backlight_Click);
            // 
            // button3
            // 
            button3.Anchor = System.Windows.Forms.AnchorStyles.None;
            button3.BackColor = System.Drawing.Color.SteelBlue;
            button3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            button3.ForeColor = System.Drawing.Color.White;
            button3.Location = new System.Drawing.Point(16, 304);
            button3.Name = "button3";
            button3.Size = new System.Drawing.Size(154, 48);
            button3.TabIndex = 2;
            button3.Text = "AUTOTEST I/O";
            button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // panelIO
            // 
            panelIO.Anchor = System.Windows.Forms.AnchorStyles.None;
            panelIO.BackColor = System.Drawing.Color.LightGray;
            panelIO.Location = new System.Drawing.Point(176, 304);
            panelIO.Name = "panelIO";
            panelIO.Size = new System.Drawing.Size(20, 48);
            // 
            // button5
            // 
            button5.Anchor = System.Windows.Forms.AnchorStyles.None;
            button5.BackColor = System.Drawing.Color.SteelBlue;
            button5.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            button5.ForeColor = System.Drawing.Color.White;
            button5.Location = new System.Drawing.Point(16, 124);
            button5.Name = "button5";
            button5.Size = new System.Drawing.Size(154, 48);
            button5.TabIndex = 7;
            button5.Text = "COM 2";
            button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // panelSer2
            // 
            panelSer2.Anchor = System.Windows.Forms.AnchorStyles.None;
            panelSer2.BackColor = System.Drawing.Color.LightGray;
            panelSer2.Location = new System.Drawing.Point(176, 124);
            panelSer2.Name = "panelSer2";
            panelSer2.Size = new System.Drawing.Size(20, 48);
            // 
            // serialPort1
            // 
            serialPort1.PortName = "COM2";
            // 
            // button6
            // 
            button6.Anchor = System.Windows.Forms.AnchorStyles.None;
            button6.BackColor = System.Drawing.Color.SteelBlue;
            button6.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            button6.ForeColor = System.Drawing.Color.White;
            button6.Location = new System.Drawing.Point(16, 184);
            button6.Name = "button6";
            button6.Size = new System.Drawing.Size(154, 48);
            button6.TabIndex = 8;
            button6.Text = "COM 3";
            button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // panelSer3
            // 
            panelSer3.Anchor = System.Windows.Forms.AnchorStyles.None;
            panelSer3.BackColor = System.Drawing.Color.LightGray;
            panelSer3.Location = new System.Drawing.Point(176, 184);
            panelSer3.Name = "panelSer3";
            panelSer3.Size = new System.Drawing.Size(20, 48);
            // 
            // button_carica_app
            // 
            button_carica_app.Anchor = System.Windows.Forms.AnchorStyles.None;
            button_carica_app.BackColor = System.Drawing.Color.SteelBlue;
            button_carica_app.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            button_carica_app.ForeColor = System.Drawing.Color.White;
            button_carica_app.Location = new System.Drawing.Point(557, 145);
            button_carica_app.Name = "button_carica_app";
            button_carica_app.Size = new System.Drawing.Size(54, 28);
            button_carica_app.TabIndex = 20;
            button_carica_app.Text = "Load NAND_Flash from SD";
            button_carica_app.Visible = false;
            button_carica_app.Click += new System.EventHandler(this.button_carica_app_Click);
            // 
            // button8
            // 
            button8.Anchor = System.Windows.Forms.AnchorStyles.None;
            button8.BackColor = System.Drawing.Color.SteelBlue;
            button8.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            button8.ForeColor = System.Drawing.Color.White;
            button8.Location = new System.Drawing.Point(536, 39);
            button8.Name = "button8";
            button8.Size = new System.Drawing.Size(80, 21);
            button8.TabIndex = 21;
            button8.Text = "Toggle explorer and Restart";
            button8.Visible = false;
            button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // progressBar1
            // 
            progressBar1.Anchor = System.Windows.Forms.AnchorStyles.None;
            progressBar1.Location = new System.Drawing.Point(557, 117);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new System.Drawing.Size(34, 22);
            progressBar1.Visible = false;
            // 
            // TestJesp1
            // 
            TestJesp1.Anchor = System.Windows.Forms.AnchorStyles.None;
            TestJesp1.BackColor = System.Drawing.Color.SteelBlue;
            TestJesp1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            TestJesp1.ForeColor = System.Drawing.Color.White;
            TestJesp1.Location = new System.Drawing.Point(224, 115);
            TestJesp1.Name = "TestJesp1";
            TestJesp1.Size = new System.Drawing.Size(138, 48);
            TestJesp1.TabIndex = 28;
            TestJesp1.Text = "TEST";
            TestJesp1.Click += new System.EventHandler(this.TestJesp1_Click);
            // 
            // label2
            // 
            label2.Anchor = System.Windows.Forms.AnchorStyles.None;
            label2.BackColor = System.Drawing.Color.WhiteSmoke;
            label2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            label2.ForeColor = System.Drawing.Color.DarkBlue;
            label2.Location = new System.Drawing.Point(224, 64);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(102, 48);
            label2.Text = "JESP 1";
            label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelesp1
            // 
            labelesp1.Anchor = System.Windows.Forms.AnchorStyles.None;
            labelesp1.BackColor = System.Drawing.Color.WhiteSmoke;
            labelesp1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            labelesp1.Location = new System.Drawing.Point(287, 64);
            labelesp1.Name = "labelesp1";
            labelesp1.Size = new System.Drawing.Size(227, 48);
            labelesp1.Text = "- -";
            labelesp1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label3
            // 
            label3.Anchor = System.Windows.Forms.AnchorStyles.None;
            label3.BackColor = System.Drawing.Color.WhiteSmoke;
            label3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            label3.ForeColor = System.Drawing.Color.DarkBlue;
            label3.Location = new System.Drawing.Point(224, 214);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(102, 48);
            label3.Text = "JESP 2";
            label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label4
            // 
            label4.Anchor = System.Windows.Forms.AnchorStyles.None;
            label4.BackColor = System.Drawing.Color.WhiteSmoke;
            label4.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            label4.ForeColor = System.Drawing.Color.DarkBlue;
            label4.Location = new System.Drawing.Point(224, 373);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(102, 48);
            label4.Text = "JESP 3";
            label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelesp2
            // 
            labelesp2.Anchor = System.Windows.Forms.AnchorStyles.None;
            labelesp2.BackColor = System.Drawing.Color.WhiteSmoke;
            labelesp2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            labelesp2.Location = new System.Drawing.Point(287, 214);
            labelesp2.Name = "labelesp2";
            labelesp2.Size = new System.Drawing.Size(227, 48);
            labelesp2.Text = "- -";
            labelesp2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelesp3
            // 
            labelesp3.Anchor = System.Windows.Forms.AnchorStyles.None;
            labelesp3.BackColor = System.Drawing.Color.WhiteSmoke;
            labelesp3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            labelesp3.Location = new System.Drawing.Point(287, 373);
            labelesp3.Name = "labelesp3";
            labelesp3.Size = new System.Drawing.Size(227, 48);
            labelesp3.Text = "- -";
            labelesp3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // TestJesp2
            // 
            TestJesp2.Anchor = System.Windows.Forms.AnchorStyles.None;
            TestJesp2.BackColor = System.Drawing.Color.SteelBlue;
            TestJesp2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            TestJesp2.ForeColor = System.Drawing.Color.White;
            TestJesp2.Location = new System.Drawing.Point(224, 265);
            TestJesp2.Name = "TestJesp2";
            TestJesp2.Size = new System.Drawing.Size(138, 48);
            TestJesp2.TabIndex = 43;
            TestJesp2.Text = "TEST";
            TestJesp2.Click += new System.EventHandler(this.TestJesp2_Click);
            // 
            // TestJesp3
            // 
            TestJesp3.Anchor = System.Windows.Forms.AnchorStyles.None;
            TestJesp3.BackColor = System.Drawing.Color.SteelBlue;
            TestJesp3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            TestJesp3.ForeColor = System.Drawing.Color.White;
            TestJesp3.Location = new System.Drawing.Point(224, 424);
            TestJesp3.Name = "TestJesp3";
            TestJesp3.Size = new System.Drawing.Size(138, 48);
            TestJesp3.TabIndex = 44;
            TestJesp3.Text = "TEST";
            TestJesp3.Click += new System.EventHandler(this.TestJesp3_Click);
            // 
            // more_scale
            // 
            more_scale.Anchor = System.Windows.Forms.AnchorStyles.None;
            more_scale.BackColor = System.Drawing.Color.SteelBlue;
            more_scale.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            more_scale.ForeColor = System.Drawing.Color.White;
            more_scale.Location = new System.Drawing.Point(16, 64);
            more_scale.Name = "more_scale";
            more_scale.Size = new System.Drawing.Size(180, 48);
            more_scale.TabIndex = 58;
            more_scale.Text = "SCALES";
            more_scale.Click += new System.EventHandler(this.more_scale_Click);
            // 
            // install_jexp1
            // 
            install_jexp1.Anchor = System.Windows.Forms.AnchorStyles.None;
            install_jexp1.BackColor = System.Drawing.Color.SteelBlue;
            install_jexp1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            install_jexp1.ForeColor = System.Drawing.Color.White;
            install_jexp1.Location = new System.Drawing.Point(376, 115);
            install_jexp1.Name = "install_jexp1";
            install_jexp1.Size = new System.Drawing.Size(138, 48);
            install_jexp1.TabIndex = 73;
            install_jexp1.Text = "INSTALL";
            install_jexp1.Visible = false;
            install_jexp1.Click += new System.EventHandler(this.install_jexp1_Click);
            // 
            // install_jexp2
            // 
            install_jexp2.Anchor = System.Windows.Forms.AnchorStyles.None;
            install_jexp2.BackColor = System.Drawing.Color.SteelBlue;
            install_jexp2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            install_jexp2.ForeColor = System.Drawing.Color.White;
            install_jexp2.Location = new System.Drawing.Point(376, 265);
            install_jexp2.Name = "install_jexp2";
            install_jexp2.Size = new System.Drawing.Size(138, 48);
            install_jexp2.TabIndex = 74;
            install_jexp2.Text = "INSTALL";
            install_jexp2.Visible = false;
            install_jexp2.Click += new System.EventHandler(this.install_jexp2_Click);
            // 
            // install_jexp3
            // 
            install_jexp3.Anchor = System.Windows.Forms.AnchorStyles.None;
            install_jexp3.BackColor = System.Drawing.Color.SteelBlue;
            install_jexp3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            install_jexp3.ForeColor = System.Drawing.Color.White;
            install_jexp3.Location = new System.Drawing.Point(376, 424);
            install_jexp3.Name = "install_jexp3";
            install_jexp3.Size = new System.Drawing.Size(138, 48);
            install_jexp3.TabIndex = 75;
            install_jexp3.Text = "INSTALL";
            install_jexp3.Visible = false;
            install_jexp3.Click += new System.EventHandler(this.install_jexp3_Click);
            // 
            // button_cfg_display
            // 
            button_cfg_display.Anchor = System.Windows.Forms.AnchorStyles.None;
            button_cfg_display.BackColor = System.Drawing.Color.SteelBlue;
            button_cfg_display.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            button_cfg_display.ForeColor = System.Drawing.Color.White;
            button_cfg_display.Location = new System.Drawing.Point(557, 118);
            button_cfg_display.Name = "button_cfg_display";
            button_cfg_display.Size = new System.Drawing.Size(54, 21);
            button_cfg_display.TabIndex = 108;
            button_cfg_display.Text = "Configure display";
            button_cfg_display.Visible = false;
            button_cfg_display.Click += new System.EventHandler(this.button_cfg_display_Click);
            // 
            // button_salva_app
            // 
            button_salva_app.Anchor = System.Windows.Forms.AnchorStyles.None;
            button_salva_app.BackColor = System.Drawing.Color.SteelBlue;
            button_salva_app.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            button_salva_app.ForeColor = System.Drawing.Color.White;
            button_salva_app.Location = new System.Drawing.Point(536, 90);
            button_salva_app.Name = "button_salva_app";
            button_salva_app.Size = new System.Drawing.Size(88, 22);
            button_salva_app.TabIndex = 124;
            button_salva_app.Text = "Save on SD";
            button_salva_app.Visible = false;
            button_salva_app.Click += new System.EventHandler(this.button_salva_app_Click);
            // 
            // label_file_name
            // 
            label_file_name.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label_file_name.BackColor = System.Drawing.Color.LightGray;
            label_file_name.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            label_file_name.Location = new System.Drawing.Point(536, 63);
            label_file_name.Name = "label_file_name";
            label_file_name.Size = new System.Drawing.Size(42, 21);
            label_file_name.Visible = false;
            // 
            // button_single_test
            // 
            button_single_test.Anchor = System.Windows.Forms.AnchorStyles.None;
            button_single_test.BackColor = System.Drawing.Color.SteelBlue;
            button_single_test.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            button_single_test.ForeColor = System.Drawing.Color.White;
            button_single_test.Location = new System.Drawing.Point(16, 424);
            button_single_test.Name = "button_single_test";
            button_single_test.Size = new System.Drawing.Size(180, 48);
            button_single_test.TabIndex = 140;
            button_single_test.Text = "INTERNAL I/O";
            button_single_test.Click += new System.EventHandler(this.button_single_test_Click);
            // 
            // btnClose
            // 
            btnClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            btnClose.BackColor = System.Drawing.Color.SteelBlue;
            btnClose.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            btnClose.ForeColor = System.Drawing.Color.White;
            btnClose.Location = new System.Drawing.Point(541, 8);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(96, 469);
            btnClose.TabIndex = 157;
            btnClose.Text = "EXIT";
            btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label1
            // 
            label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            label1.BackColor = System.Drawing.Color.White;
            label1.Font = new System.Drawing.Font("Tahoma", 22F, System.Drawing.FontStyle.Regular);
            label1.ForeColor = System.Drawing.Color.DarkBlue;
            label1.Location = new System.Drawing.Point(3, 8);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(206, 469);
            label1.Text = "MAIN BOARD";
            label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label5
            // 
            label5.Anchor = System.Windows.Forms.AnchorStyles.None;
            label5.BackColor = System.Drawing.Color.White;
            label5.Font = new System.Drawing.Font("Tahoma", 22F, System.Drawing.FontStyle.Regular);
            label5.ForeColor = System.Drawing.Color.DarkBlue;
            label5.Location = new System.Drawing.Point(215, 8);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(303, 469);
            label5.Text = "OPTIONAL CARDS";
            label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FormXX50
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            AutoScroll = true;
            BackColor = System.Drawing.Color.WhiteSmoke;
            ClientSize = new System.Drawing.Size(640, 480);
            ControlBox = false;
            Controls.Add(label4);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(btnClose);
            Controls.Add(button_single_test);
            Controls.Add(label_file_name);
            Controls.Add(button_salva_app);
            Controls.Add(button_cfg_display);
            Controls.Add(install_jexp3);
            Controls.Add(install_jexp2);
            Controls.Add(install_jexp1);
            Controls.Add(more_scale);
            Controls.Add(TestJesp3);
            Controls.Add(TestJesp2);
            Controls.Add(labelesp3);
            Controls.Add(labelesp2);
            Controls.Add(labelesp1);
            Controls.Add(TestJesp1);
            Controls.Add(progressBar1);
            Controls.Add(button8);
            Controls.Add(button_carica_app);
            Controls.Add(panelSer3);
            Controls.Add(button6);
            Controls.Add(panelSer2);
            Controls.Add(button5);
            Controls.Add(panelIO);
            Controls.Add(button3);
            Controls.Add(button_test_backlight);
            Controls.Add(button1);
            Controls.Add(label1);
            Controls.Add(label5);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormXX50";
            Text = "Test Diade 1.3c";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ResumeLayout(false);
        }
            class MyException : Exception
            {
                public MyException()
                {
                    // No-op
                }
            }
    }
}
