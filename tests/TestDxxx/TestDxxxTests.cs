using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using TestDxxx;
using Xunit;

namespace Tests.TestDxxx
{
    public class TestDxxxTests
    {
        // The model that the CPLD names opens its test form.
        [Fact]
        public void StartOpensTheFormOfTheDetectedModel()
        {
            Device.Model("DD1010");
            using (Form form = MainForm.CreateTestForm())
                Assert.IsType<Form1010>(form);
            Device.Model("DD1050X");
            using (Form form = MainForm.CreateTestForm())
                Assert.IsType<Form1050X>(form);
            Device.Model("DD1050");
            using (Form form = MainForm.CreateTestForm())
                Assert.IsType<FormXX50>(form);
            Device.Model("DD2050X");
            using (Form form = MainForm.CreateTestForm())
                Assert.IsType<Form2050X>(form);
            Device.Model("DD2050");
            using (Form form = MainForm.CreateTestForm())
                Assert.IsType<Form2050>(form);
        }

        // The serial card's port of the DD2050X form loops back through the test plug.
        [Fact]
        public void SerialCardTestOfTheDD2050XPasses()
        {
            Device.Model("DD2050X", "serial");
            Color result = Color.Empty;
            using (Form2050X form = Shown(new Form2050X()))
                Dialogs.Run(() => Press(form, "TestJesp1"), top =>
                {
                    Press(top, "button_comx1");
                    result = Device.Panel(top, "panel_serx1");
                    return false;
                });
            Assert.Equal(Color.Green, result);
        }

        // COM1 of the main board echoes the test pattern through the loopback plug.
        [Fact]
        public void MainBoardComLoopbackPasses()
        {
            Device.Model("DD1010");
            using (Form1010 form = Shown(new Form1010()))
            {
                Press(form, "button5");
                Assert.Equal(Color.Green, Device.Panel(form, "panelSer2"));
            }
        }

        // The DD1050 COM3 passes only if the third transceiver setting (all off) gives no echo.
        [Fact]
        public void Com3OfDD1050NeedsSilenceWithTransceiverOff()
        {
            Device.Model("DD1050");
            using (FormXX50 form = Shown(new FormXX50()))
            {
                Press(form, "button6");
                Assert.Equal(Color.Green, Device.Panel(form, "panelSer3"));
            }
        }

        // The backlight test ends with the backlight on at full brightness.
        [Fact]
        public void BacklightTestLeavesBacklightOn()
        {
            Device.Model("DD1010");
            using (Form1010 form = Shown(new Form1010()))
            {
                Press(form, "button7");
                Assert.True(option_io.Instance.test_backlight());
                Assert.Equal(255, option_io.Instance.get_register_cpld(3));
            }
        }

        // The beeper sounds and is switched off again.
        [Fact]
        public void BeeperIsOffAfterTheBeep()
        {
            Device.Model("DD1050X");
            using (Form1050X form = Shown(new Form1050X()))
            {
                Press(form, "button1");
                Assert.False(option_io.Instance.test_output_cpld((int)option_io.cpld_out_1050X.BUZZER));
            }
        }

        // Outputs looped back to the inputs pass the AUTOTEST.
        [Fact]
        public void AutotestIoPasses()
        {
            Device.Model("DD1050X");
            using (Form1050X form = Shown(new Form1050X()))
            {
                Press(form, "autotest_IO");
                Assert.Equal(Color.Green, Device.Panel(form, "panelIO"));
            }
        }

        // A single output switched from the internal I/O screen reads back.
        [Fact]
        public void InternalIoSwitchesOneOutput()
        {
            Device.Model("DD1050");
            string[] state = new string[2];
            using (FormXX50 form = Shown(new FormXX50()))
                Dialogs.Run(() => Press(form, "button_single_test"), top =>
                {
                    Press(top, "ON");
                    state[0] = top.Controls.OfType<Label>().Single(l => l.Text.Contains(" = ")).Text;
                    Press(top, "OFF");
                    state[1] = top.Controls.OfType<Label>().Single(l => l.Text.Contains(" = ")).Text;
                    return false;
                });
            Assert.EndsWith(" = 1", state[0]);
            Assert.EndsWith(" = 0", state[1]);
        }

        // A card is installed into its slot key, then removed once the slot is empty.
        [Fact]
        public void OptionCardInstallAndRemove()
        {
            Device.Model("DD1050X", "iod");
            using (Form1050X form = Shown(new Form1050X()))
            {
                Press(form, "install_jexp1");
                Assert.Equal("installed", form.Controls.Find("install_jexp1", true).Single().Text);
            }
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Drivers\Builtin\Slot1"))
                Assert.Equal("OID", key.GetValue("Prefix"));
            using (test_iod test = new test_iod(1, @"Drivers\BuiltIn\Slot1"))
                Assert.True(test.AutoTest());

            Device.Model("DD1050X");
            using (Form1050X form = Shown(new Form1050X()))
            {
                Assert.Equal("remove", form.Controls.Find("install_jexp1", true).Single().Text);
                Press(form, "install_jexp1");
            }
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Drivers\Builtin\Slot1"))
                Assert.True(key == null || key.ValueCount == 0);
        }

        // The I/O card test passes with the card's test plug and fails once the card no longer answers.
        [Fact]
        public void IoCardTestFailsOnEmptySlot()
        {
            Device.Model("DD1010", null, "io");
            Color[] result = new Color[2];
            using (Form1010 form = Shown(new Form1010()))
                Dialogs.Run(() => Press(form, "TestJesp2"), top =>
                {
                    Press(top, "AUTOTEST");
                    result[0] = Device.Panel(top);
                    Environment.SetEnvironmentVariable("DEVICE_SLOT2", null);
                    Press(top, "AUTOTEST");
                    result[1] = Device.Panel(top);
                    return false;
                });
            Assert.Equal(new[] { Color.Green, Color.Red }, result);
        }

        // A serial number entered on the scales screen reads back; a new scale number moves the board.
        [Fact]
        public void ScaleSerialAndNumber()
        {
            Device.Model("DD1050");
            string serial = "P" + DateTime.Now.ToString("MMddHHmmss").Substring(1);
            ScaleScreen(serial, "5");
            Assert.Equal(new[] { serial, "5" }, ScaleScreen(null, "1"));
            Assert.Equal("1", ScaleScreen(null, null)[1]);
        }

        // The firmware upgrade of scale 1 and the restart run their tools through cmd.
        [Fact]
        public void FirmwareUpgradeAndRestartRunTheirTools()
        {
            Device.Model("DD1050");
            long logged = File.Exists(ToolsLog) ? new FileInfo(ToolsLog).Length : 0;
            using (FormXX50 form = Shown(new FormXX50()))
            {
                bool started = false;
                Dialogs.Run(() => Press(form, "more_scale"), top =>
                {
                    if (!(top is more_scale))
                        Press(top, "Yes");
                    else if (started)
                        return false;
                    else
                        top.BeginInvoke(new MethodInvoker(() => Press(top, "upg_button")));
                    return started = true;
                });
                Device.ClickHidden(form, "button8_Click");
            }
            string calls = "";
            for (int i = 0; i < 50 && !calls.Contains("reboot"); i++, Thread.Sleep(100))
                calls = File.ReadAllText(ToolsLog).Substring((int)logged);
            Assert.Contains("/Public/Utility/bil_loader.exe 491040.S19 /Hard Disk 1 NOEN", calls);
            Assert.Contains("killexplorer.exe", calls);
            Assert.Contains("/Windows/SetPowerState.exe reboot", calls);
        }

        // The CPLD dump shows the model register and a written register; RS485 loops back.
        [Fact]
        public void CpldDumpAndRs485()
        {
            Device.Model("DD1010");
            option_io.Instance.set_register_cpld(5, 0x42);
            string[] registers = null;
            Color rs485 = Color.Empty;
            using (Form1010 form = Shown(new Form1010()))
            {
                Dialogs.Run(() => Device.ClickHidden(form, "cpld_readreg_Click"), top =>
                {
                    registers = top.Controls.OfType<ListBox>().Single().Items.Cast<string>().ToArray();
                    return false;
                });
                Dialogs.Run(() => Device.ClickHidden(form, "RS485CTest_Click"), top =>
                {
                    Press(top, "TEST RS485");
                    rs485 = Device.Panel(top);
                    return false;
                });
            }
            Assert.Equal("REG 00 = 0xC1", registers[0]);
            Assert.Equal("REG 05 = 0x42", registers[5]);
            Assert.Equal(Color.Green, rs485);
        }

        private const string ToolsLog = "/Windows/tools.log";

        private static T Shown<T>(T form) where T : Form
        {
            form.Show();
            return form;
        }

        /// <summary>
        /// Presses the button of the given Name (in the test dialogs, whose buttons have none, of the given text);
        /// a button that the user cannot press fails the test.
        /// </summary>
        private static void Press(Form form, string name)
        {
            Button button = form.Controls.Find(name, true).OfType<Button>().SingleOrDefault()
                ?? form.Controls.OfType<Button>().First(b => b.Text == name);
            Members.Click(button);
        }

        /// <summary>
        /// Opens the scales screen of the DD1050 form and returns the serial number and scale number that it
        /// shows; enters serial (Enter in its field) and gives the board the number (the screen then closes).
        /// </summary>
        private static string[] ScaleScreen(string serial, string number)
        {
            string[] shown = null;
            using (FormXX50 form = Shown(new FormXX50()))
                Dialogs.Run(() => Press(form, "more_scale"), top =>
                {
                    if (top is set_scale_board_no.ScaleNum)
                    {
                        foreach (string key in new[] { "C", number, "OK" })
                            Press(top, key);
                        return true;
                    }
                    if (!(top is more_scale) || shown != null)
                        return top is more_scale && number != null;
                    Control field = top.Controls.Find("serialnumber", true).Single();
                    shown = new[] { field.Text, top.Controls.Find("scale_no", true).Single().Text };
                    if (serial != null)
                    {
                        field.Text = serial;
                        Taps.Tap(field);
                        Process.Start("xdotool", "key Return").WaitForExit();
                        for (int i = 0; i < 25; i++, Thread.Sleep(20))
                            Application.DoEvents();
                    }
                    if (number != null)
                        top.BeginInvoke(new MethodInvoker(() => Press(top, "buttonChangeScaleNum")));
                    return number != null;
                });
            return shown;
        }
    }
}
