using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using Microsoft.Win32;
using TestDxxx;
using Xunit;

namespace Tests.TestDxxx
{
    public class TestDxxxTests
    {
        // T1: the model that the CPLD names opens its test form.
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
        }

        // T2: COM1 of the main board echoes the test pattern through the loopback plug.
        [Fact]
        public void MainBoardComLoopbackPasses()
        {
            Device.Model("DD1010");
            using (Form1010 form = new Form1010())
            {
                Device.Click(form, "button5_Click");
                Assert.Equal(Color.Green, Device.Panel(form, "panelSer2"));
            }
        }

        // The DD1050 COM3 passes only if the third transceiver setting (all off) gives no echo.
        [Fact]
        public void Com3OfDD1050NeedsSilenceWithTransceiverOff()
        {
            Device.Model("DD1050");
            using (FormXX50 form = new FormXX50())
            {
                Device.Click(form, "button6_Click");
                Assert.Equal(Color.Green, Device.Panel(form, "panelSer3"));
            }
        }

        // T3: the backlight test ends with the backlight on at full brightness.
        [Fact]
        public void BacklightTestLeavesBacklightOn()
        {
            Device.Model("DD1010");
            using (Form1010 form = new Form1010())
            {
                Device.Click(form, "button7_Click");
                Assert.True(option_io.Instance.test_backlight());
                Assert.Equal(255, option_io.Instance.get_register_cpld(3));
            }
        }

        // T4: the beeper sounds and is switched off again.
        [Fact]
        public void BeeperIsOffAfterTheBeep()
        {
            Device.Model("DD1050X");
            using (Form1050X form = new Form1050X())
            {
                Device.Click(form, "button_test_buzzer_Click");
                Assert.False(option_io.Instance.test_output_cpld((int)option_io.cpld_out_1050X.BUZZER));
            }
        }

        // T5: outputs looped back to the inputs pass the AUTOTEST.
        [Fact]
        public void AutotestIoPasses()
        {
            Device.Model("DD1050X");
            using (Form1050X form = new Form1050X())
            {
                Device.Click(form, "autotest_IO_Click");
                Assert.Equal(Color.Green, Device.Panel(form, "panelIO"));
            }
        }

        // T6: a single output switched from the internal I/O screen reads back.
        [Fact]
        public void InternalIoSwitchesOneOutput()
        {
            Device.Model("DD1050");
            using (test_internal_io form = new test_internal_io())
            {
                Assert.True(form.SetOutput(1));
                Assert.True(form.SetOutput(0));
            }
        }

        // T7: a card is installed into its slot key, then removed once the slot is empty.
        [Fact]
        public void OptionCardInstallAndRemove()
        {
            Device.Model("DD1050X", "iod");
            using (Form1050X form = new Form1050X())
            {
                Device.Click(form, "install_jexp1_Click");
                Assert.Equal("installed", Device.Field<Button>(form, "install_jexp1").Text);
            }
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Drivers\Builtin\Slot1"))
                Assert.Equal("OID", key.GetValue("Prefix"));
            using (test_iod test = new test_iod(1, @"Drivers\BuiltIn\Slot1"))
                Assert.True(test.AutoTest());

            Device.Model("DD1050X");
            using (Form1050X form = new Form1050X())
            {
                Assert.Equal("remove", Device.Field<Button>(form, "install_jexp1").Text);
                Device.Click(form, "install_jexp1_Click");
            }
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Drivers\Builtin\Slot1"))
                Assert.True(key == null || key.ValueCount == 0);
        }

        // An I/O test of an empty slot fails (the card does not answer).
        [Fact]
        public void IoCardTestFailsOnEmptySlot()
        {
            Device.Model("DD1010");
            using (test_io test = new test_io(2, @"Drivers\BuiltIn\Slot2"))
                Assert.False(test.AutoTest());
        }

        // T8: a written serial number reads back; a new scale number moves the board.
        [Fact]
        public void ScaleSerialAndNumber()
        {
            Device.Model("DD1050");
            option_scale scale = option_scale.Instance;
            byte[] buf = new byte[40];
            scale.selected_scale = 1;
            Assert.True(scale.scrivi_serial_number(System.Text.Encoding.ASCII.GetBytes("P180100012")));
            Assert.Equal(10, scale.leggi_serial_number(buf));
            Assert.Equal("P180100012", System.Text.Encoding.ASCII.GetString(buf, 0, 10));

            Assert.True(scale.scrivi_scale_number(5));
            Assert.Equal(0, scale.leggi_serial_number(buf));
            scale.selected_scale = 5;
            Assert.Equal(10, scale.leggi_serial_number(buf));
            Assert.True(scale.scrivi_scale_number(1));
        }

        // T9: the CPLD dump shows the model register and a written register; RS485 loops back.
        [Fact]
        public void CpldDumpAndRs485()
        {
            Device.Model("DD1010");
            option_io.Instance.set_register_cpld(5, 0x42);
            using (Form_dump_cpld_regs dump = new Form_dump_cpld_regs())
            {
                ListBox list = Device.Field<ListBox>(dump, "pList");
                Assert.Equal("REG 00 = 0xC1", list.Items[0]);
                Assert.Equal("REG 05 = 0x42", list.Items[5]);
            }
            using (testRS485 rs = new testRS485())
                Assert.True(rs.Test());
        }
    }
}
