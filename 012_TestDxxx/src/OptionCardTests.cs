using System;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace TestDxxx
{
    /// <summary>
    /// Test of an I/O card, through the test plug that wires each input back to the output of the same
    /// number. Outputs are the bits of card register 0x10, inputs those of register 0x20. The slot key
    /// tells whether the card's driver is installed.
    /// </summary>
    public class io_card_test : TestDialog
    {
        private const byte REG_OUTPUTS = 0x10;
        private const byte REG_INPUTS = 0x20;

        private int pSlot;
        private int pInputs;
        private int pOutputs;
        private Panel pResult;
        private Label pState;

        public io_card_test(string title, int slot, string regKey, int inputs, int outputs)
            : base(String.Format("{0} - SLOT {1}", title, slot))
        {
            pSlot = slot;
            pInputs = inputs;
            pOutputs = outputs;
            string prefix = null;
            RegistryKey key = Registry.LocalMachine.OpenSubKey(regKey);
            if (key != null)
            {
                prefix = key.GetValue("Prefix") as string;
                key.Close();
            }
            AddLabel(prefix == null ? "driver not installed" : "driver " + prefix + " installed", 40, 60, 560);
            AddButton("AUTOTEST", 203, 155, AutoTest_Click);
            pResult = AddPanel(411, 155);
            pState = AddLabel("", 40, 240, 560);
        }

        /// <summary>
        /// Drives one output at a time; the inputs must follow it and the other outputs stay off.
        /// </summary>
        public bool AutoTest()
        {
            int inMask = (1 << pInputs) - 1;
            for (int i = 0; i < pOutputs; i++)
            {
                int outputs = 1 << i;
                if (!i2c_slot.Instance.write_word_reg(pSlot, REG_OUTPUTS, outputs))
                    return false;
                Thread.Sleep(10);
                if (i2c_slot.Instance.read_word_reg(pSlot, REG_OUTPUTS) != outputs
                    || ((int)i2c_slot.Instance.read_word_reg(pSlot, REG_INPUTS) & inMask) != (outputs & inMask))
                    return false;
            }
            return i2c_slot.Instance.write_word_reg(pSlot, REG_OUTPUTS, 0);
        }

        private void AutoTest_Click(object sender, EventArgs e)
        {
            bool ok = AutoTest();
            pState.Text = String.Format("outputs {0:X4}  inputs {1:X4}",
                (int)i2c_slot.Instance.read_word_reg(pSlot, REG_OUTPUTS), (int)i2c_slot.Instance.read_word_reg(pSlot, REG_INPUTS));
            ShowResult(pResult, ok);
        }
    }

    /// <summary>
    /// 4 inputs / 6 outputs card (driver prefix OIO).
    /// </summary>
    public class test_io : io_card_test
    {
        public test_io(int slot, string regKey)
            : base("TEST 4in/6out CARD", slot, regKey, 4, 6)
        {
        }
    }

    /// <summary>
    /// 8 inputs / 12 outputs card (driver prefix OID).
    /// </summary>
    public class test_iod : io_card_test
    {
        public test_iod(int slot, string regKey)
            : base("TEST 8in/12out CARD", slot, regKey, 8, 12)
        {
        }
    }

    /// <summary>
    /// Profibus (HMS) card: its driver template must exist, the card must answer as an HMS card and a
    /// word written to its output area (0x10) must come back on its input area (0x20, test plug).
    /// </summary>
    public class test_HMS : TestDialog
    {
        private int pSlot;
        private string pTemplate;
        private Panel pResult;

        public test_HMS(int slot, string templateKey)
            : base("TEST PROFIBUS CARD - SLOT " + slot)
        {
            pSlot = slot;
            pTemplate = templateKey;
            AddButton("TEST", 203, 155, delegate { ShowResult(pResult, Test()); });
            pResult = AddPanel(411, 155);
        }

        public bool Test()
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(pTemplate);
            if (key == null)
                return false;
            key.Close();
            if (i2c_slot.Instance.get_option_card(pSlot) != i2c_slot.tipo_espansione.ESPANSIONE_HMS)
                return false;
            return i2c_slot.Instance.write_word_reg(pSlot, 0x10, 0x5AA5)
                && i2c_slot.Instance.read_word_reg(pSlot, 0x20) == 0x5AA5;
        }
    }

    /// <summary>
    /// DAC/ADC/impulse count card: the DAC output (float, 0x10) is wired to the ADC input (float, 0x20)
    /// by the test plug; the impulse counter is the word at 0x30.
    /// </summary>
    public class Form_test_ADC : TestDialog
    {
        private static readonly decimal[] pLevels = { 0m, 2.5m, 10m };
        private int pSlot;
        private Panel pResult;
        private Label pValues;

        public Form_test_ADC(int slot)
            : base("TEST DAC/ADC CARD - SLOT " + slot)
        {
            pSlot = slot;
            AddButton("TEST DAC/ADC", 203, 155, TestDac_Click);
            pResult = AddPanel(411, 155);
            pValues = AddLabel("", 40, 240, 560);
        }

        public bool TestDacAdc()
        {
            foreach (decimal level in pLevels)
            {
                if (!i2c_slot.Instance.write_float_reg(pSlot, 0x10, level))
                    return false;
                Thread.Sleep(10);
                if (i2c_slot.Instance.read_float_reg(pSlot, 0x20) != level)
                    return false;
            }
            return true;
        }

        private void TestDac_Click(object sender, EventArgs e)
        {
            ShowResult(pResult, TestDacAdc());
            pValues.Text = String.Format("DAC {0}  ADC {1}  impulses {2}", i2c_slot.Instance.read_float_reg(pSlot, 0x10),
                i2c_slot.Instance.read_float_reg(pSlot, 0x20), i2c_slot.Instance.read_word_reg(pSlot, 0x30));
        }
    }

    /// <summary>
    /// Sound card (slot 2, or slot 3 on the X models): the volume register (0x10) must keep each level
    /// written.
    /// </summary>
    public class test_audio : TestDialog
    {
        private Panel pResult;

        public test_audio()
            : base("TEST SOUND CARD")
        {
            AddButton("TEST", 203, 155, delegate { ShowResult(pResult, Test()); });
            pResult = AddPanel(411, 155);
        }

        public bool Test()
        {
            int slot = i2c_slot.Instance.tipo_opzione(2) == i2c_slot.tipo_espansione.ESPANSIONE_AUDIO ? 2 : 3;
            for (int volume = 0; volume <= 100; volume += 50)
            {
                if (!i2c_slot.Instance.write_word_reg(slot, 0x10, volume) || i2c_slot.Instance.read_word_reg(slot, 0x10) != volume)
                    return false;
            }
            return true;
        }
    }
}
