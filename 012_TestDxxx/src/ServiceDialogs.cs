/*
 * Service dialogs for the main board, each a TestDialog built from labels, buttons and result
 * panels: a CPLD register dump, an RS485 loopback on COM2, a per-pin CPLD and GPIO test, the
 * DD1050/DD2050 display configuration and an option keypad monitor. They work through the
 * singletons option_io and i2c_slot; the pin dialogs are driven by enum types chosen per model,
 * and config_display reads and writes its values through the FormXX50 that opens it.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace TestDxxx
{
    /// <summary>
    /// Lists the CPLD registers 0..15 (get_register_cpld).
    /// </summary>
    public class Form_dump_cpld_regs : TestDialog
    {
        private const int REGISTERS = 16;
        private ListBox pList;

        public Form_dump_cpld_regs()
            : base("CPLD REGISTERS")
        {
            pList = new ListBox();
            pList.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            pList.Location = new Point(40, 50);
            pList.Size = new Size(300, 420);
            Controls.Add(pList);
            AddButton("REFRESH", 400, 60, delegate { Dump(); });
            Dump();
        }

        public void Dump()
        {
            // Cleared first so REFRESH replaces the 16 lines instead of appending to them; each
            // line reads like "REG 03 = 0x1F".
            pList.Items.Clear();
            for (int n = 0; n < REGISTERS; n++)
                pList.Items.Add(String.Format("REG {0:D2} = 0x{1:X2}", n, option_io.Instance.get_register_cpld(n)));
        }
    }

    /// <summary>
    /// RS485 test of the main board's COM2: the transceiver is switched to RS485 with driver and
    /// receiver enabled, so a frame sent comes back through the test plug.
    /// </summary>
    public class testRS485 : TestDialog
    {
        private const string FRAME = "RS485 1234567890";
        private Panel pResult;

        public testRS485()
            : base("RS485 TEST")
        {
            AddButton("TEST RS485", 203, 155, delegate { ShowResult(pResult, Test()); });
            pResult = AddPanel(411, 155);
        }

        public bool Test()
        {
            // DD1010 routes UART2 through separate enables: RS232 off, RS485 driver (DE) and
            // receiver (RE) on. The other models set DE high and the active-low nRE to 0, which
            // also turns the receiver on. Both ends stay enabled after the test.
            if (DeviceType.Type == DeviceType.DeviceTypeEnum.DD1010)
            {
                option_io.Instance.set_output_cpld((uint)option_io.cpld_out_1010.EN_RS232_UART2, 0);
                option_io.Instance.set_output_cpld((uint)option_io.cpld_out_1010.EN_RS485_DE_UART2, 1);
                option_io.Instance.set_output_cpld((uint)option_io.cpld_out_1010.EN_RS485_RE_UART2, 1);
            }
            else
            {
                option_io.Instance.set_output_cpld((uint)option_io.cpld_out_1050X.RS485_DE, 1);
                option_io.Instance.set_output_cpld((uint)option_io.cpld_out_1050X.RS485_nRE, 0);
            }
            SerialPort port = new SerialPort("COM2");
            port.ReadTimeout = 500;
            port.WriteTimeout = 1000;
            StringBuilder received = new StringBuilder();
            try
            {
                port.Open();
                port.Write(FRAME);
                char[] buf = new char[64];
                // Reads until at least as many characters as the frame have come back; when the
                // echo stops, Read throws a TimeoutException after 500 ms, which the catch turns
                // into a failed test, as it does an Open that fails.
                while (received.Length < FRAME.Length)
                    received.Append(buf, 0, port.Read(buf, 0, buf.Length - received.Length));
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                port.Close();
            }
            return received.ToString() == FRAME;
        }
    }

    /// <summary>
    /// Single pin test: switches one CPLD output at a time and reads it back, reads the CPLD inputs
    /// (and the GPIO lines where the model has them).
    /// </summary>
    public class internal_io_test : TestDialog
    {
        private Type pInputs;
        private Type pGpio;
        private ComboBox pOutput;
        private Label pOutputState;
        private Label pInputState;

        /// <summary>
        /// outputs, inputs and gpio are enum types: their values fill the combo and are passed to
        /// option_io as pin numbers; gpio may be null when the model has no GPIO lines, and
        /// otherwise its values must convert to option_io.gpio_line.
        /// </summary>
        public internal_io_test(Type outputs, Type inputs, Type gpio)
            : base("INTERNAL I/O TEST")
        {
            pInputs = inputs;
            pGpio = gpio;
            pOutput = new ComboBox();
            pOutput.DropDownStyle = ComboBoxStyle.DropDownList;
            pOutput.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            pOutput.Location = new Point(20, 50);
            pOutput.Size = new Size(220, 28);
            foreach (object pin in Enum.GetValues(outputs))
                pOutput.Items.Add(pin);
            pOutput.SelectedIndex = 0;
            Controls.Add(pOutput);
            AddButton("ON", 250, 40, delegate { SetOutput(1); });
            AddButton("OFF", 440, 40, delegate { SetOutput(0); });
            pOutputState = AddLabel("", 20, 95, 600);
            AddButton("READ INPUTS", 20, 130, delegate { ReadInputs(); });
            pInputState = AddLabel("", 20, 185, 600);
            pInputState.Size = new Size(600, 120);
        }

        /// <summary>
        /// Writes the level, reads the pin back with test_output_cpld and returns true only when
        /// the read-back agrees with the level asked, any non-zero level counting as high.
        /// </summary>
        public bool SetOutput(byte level)
        {
            object pin = pOutput.SelectedItem;
            option_io.Instance.set_output_cpld(Convert.ToUInt32(pin), level);
            bool high = option_io.Instance.test_output_cpld(Convert.ToInt32(pin));
            pOutputState.Text = String.Format("{0} = {1}", pin, high ? 1 : 0);
            return high == (level != 0);
        }

        public void ReadInputs()
        {
            StringBuilder text = new StringBuilder();
            // A true from test_input_cpld is shown as "low" and a false as "high"; GPIO lines are
            // shown as 1 or 0.
            foreach (object pin in Enum.GetValues(pInputs))
                text.AppendFormat("{0}={1}  ", pin, option_io.Instance.test_input_cpld(Convert.ToInt32(pin)) ? "low" : "high");
            if (pGpio != null)
            {
                text.AppendLine();
                foreach (option_io.gpio_line line in Enum.GetValues(pGpio))
                    text.AppendFormat("{0}={1}  ", line, option_io.Instance.test_input_gpio(line) ? 1 : 0);
            }
            pInputState.Text = text.ToString();
        }
    }

    /// <summary>
    /// DD1050/DD2050 pins and GPIO lines.
    /// </summary>
    public class test_internal_io : internal_io_test
    {
        public test_internal_io()
            : base(typeof(option_io.cpld_out_XX50), typeof(option_io.cpld_in), typeof(option_io.gpio_line))
        {
        }
    }

    /// <summary>
    /// DD1050X/DD2050X pins.
    /// </summary>
    public class test_internal_io_1050X : internal_io_test
    {
        public test_internal_io_1050X()
            : base(typeof(option_io.cpld_out_1050X), typeof(option_io.cpld_in_1050X), null)
        {
        }
    }

    /// <summary>
    /// Display and backlight type of the DD1050/DD2050, kept in the display driver's registry key
    /// (takes effect at the next start).
    /// </summary>
    public class config_display : TestDialog
    {
        /// <summary>
        /// The position in these lists is the number stored as display_type and backlight_type.
        /// </summary>
        private static readonly string[] pDisplays = { "640x480 (1)", "800x600 (1)", "640x480 (2)", "320x240", "800x600 (2)" };
        private static readonly string[] pBacklights = { "CFL", "LED", "STN" };
        private FormXX50 pParent;
        private ComboBox pDisplay;
        private ComboBox pBacklight;

        public config_display(FormXX50 parent)
            : base("CONFIGURE DISPLAY")
        {
            pParent = parent;
            // Loads display_type and backlight_type from the registry before they preselect the
            // combos; a stored value outside 0..4 or 0..2 makes SelectedIndex throw
            // ArgumentOutOfRangeException.
            parent.get_display_regkey();
            parent.get_backlight_regkey();
            AddLabel("Display", 40, 80, 150);
            pDisplay = AddCombo(pDisplays, parent.display_type, 80);
            AddLabel("Backlight", 40, 140, 150);
            pBacklight = AddCombo(pBacklights, parent.backlight_type, 140);
            AddButton("SAVE", 203, 250, delegate { Save(); Close(); });
        }

        private ComboBox AddCombo(string[] items, int selected, int y)
        {
            ComboBox combo = new ComboBox();
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            combo.Location = new Point(200, y);
            combo.Size = new Size(220, 28);
            combo.Items.AddRange(items);
            combo.SelectedIndex = selected;
            Controls.Add(combo);
            return combo;
        }

        /// <summary>
        /// The parent's set methods take no arguments, so the combo indices are copied into its
        /// fields before they are called.
        /// </summary>
        public void Save()
        {
            pParent.display_type = pDisplay.SelectedIndex;
            pParent.backlight_type = pBacklight.SelectedIndex;
            pParent.set_display_regkey();
            pParent.set_backlight_regkey();
        }
    }

    /// <summary>
    /// Shows the word of the option keypad (I2C 0x10) while keys are pressed.
    /// </summary>
    public class keybd_test : TestDialog
    {
        private Label pKeys;
        private System.Windows.Forms.Timer pTimer = new System.Windows.Forms.Timer();

        public keybd_test()
            : base("KEYBOARD TEST")
        {
            pKeys = AddLabel("", 40, 150, 560);
            // Polled every 200 ms, faster than the scale dialogs, so a key shows while it is held.
            pTimer.Interval = 200;
            pTimer.Tick += delegate { ShowKeys(); };
            pTimer.Start();
            ShowKeys();
        }

        private void ShowKeys()
        {
            // read_option_keybd is called only when test_option_keybd reports true; otherwise the
            // label says there is no keyboard or no key.
            pKeys.Text = i2c_slot.Instance.test_option_keybd()
                ? String.Format("keys 0x{0:X4}", i2c_slot.Instance.read_option_keybd()) : "no keyboard / no key";
        }

        /// <summary>
        /// Disposing the timer stops the polling together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                pTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
