/*
 * Runs a full-screen diagnostics form for up to four weighing-scale boards, one tab per board,
 * with a single shared control panel moved into whichever tab is selected. Loading the form and
 * every tab change call RefreshData. RefreshData sets CPLD output lines for the device type,
 * probes board addresses 1 to 9 through option_scale, and fills in the serial number, dip switch
 * and firmware release of the board for that tab. The scan leaves
 * option_scale.Instance.selected_scale on the address it stopped at, and the firmware upgrade
 * handler reads that value as its board argument. The buttons open modal dialogs, start an
 * external loader through cmd, or write parameters to the board.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TestDxxx
{
    public partial class more_scale : Form
    {
        public more_scale()
        {
            InitializeComponent();

            // On DD1010 the third and fourth tabs are removed, so SelectedIndex stays in 0..1 and
            // RefreshData's DD1010 branches for tabs 2 and 3, which drive no outputs, are never
            // reached.
            if (DeviceType.Type == DeviceType.DeviceTypeEnum.DD1010)
            {
                this.tabControl1.Controls.Remove(this.tabPage3);
                this.tabControl1.Controls.Remove(this.tabPage4);
            }
        }

        /// <summary>
        /// Holds the ScaleID given to the last RefreshData call; the upgrade and scale-number
        /// handlers pass it back when they refresh.
        /// </summary>
        private int pCurrentScale;

        public int CurrentScale 
        {
            get
            {
                return pCurrentScale;
            }
        }

        /// <summary>
        /// Passes straight through to button_test.Enabled and keeps no state of its own; EnableInit
        /// and EnableCells do the same for their buttons.
        /// </summary>
        public bool EnableTest
        {
            get 
            {
                return this.button_test.Enabled;            
            }
            set 
            {
                this.button_test.Enabled = value;  
            }
        }

        public bool EnableInit
        {
            get
            {
                return this.init_button.Enabled;
            }
            set
            {
                this.init_button.Enabled = value;
            }
        }

        /// <summary>
        /// RefreshData also reads this at its start. When it is true the cells button is made
        /// visible, though the firmware release check later may hide it again.
        /// </summary>
        public bool EnableCells
        {
            get
            {
                return this.buttonDigitalCells.Enabled;
            }
            set
            {
                this.buttonDigitalCells.Enabled = value;
            }
        }


        /// <summary>
        /// The selected tab decides which board is probed; ScaleID is only stored. For each tab and
        /// device type the method sets CPLD outputs, relabels the connector and reparents panel1,
        /// then scans addresses and fills the panel. sn_scale is one 40-byte buffer reused for
        /// every read.
        /// </summary>
        private void RefreshData(int ScaleID)
        {
            byte[] sn_scale = new byte[40];
            int len;
            int i = 0;
            int scale_found = 0;

            pCurrentScale = ScaleID;

            if (EnableCells)
            {
                this.buttonDigitalCells.Visible = true;
                this.buttonDigitalCells.Enabled = true;
            }

            // Each tab sets scale_found to the rank of the responding address to take: 1 takes the
            // first board that answers, 2 (tab 4) the second.
            switch (tabControl1.SelectedIndex)
            {
                case 0:
                    switch (DeviceType.Type)
                    {
                        case DeviceType.DeviceTypeEnum.DD1010:
                            option_io.Instance.set_output_cpld(0, 0);
                            option_io.Instance.set_output_cpld(1, 1);
                            option_io.Instance.set_output_cpld(2, 0);
                            option_io.Instance.set_output_cpld(3, 0);
                            this.label3.Text = "Scale no. (J10)";
                            break;
                        case DeviceType.DeviceTypeEnum.DD1050:
                        case DeviceType.DeviceTypeEnum.DD2050:
                            option_io.Instance.set_output_cpld(6, 1);
                            option_io.Instance.set_output_cpld(7, 0);
                            option_io.Instance.set_output_cpld(8, 0);
                            this.label3.Text = "Scale no. (JBILA)";
                            break;
                        case DeviceType.DeviceTypeEnum.DD1050X:
                        case DeviceType.DeviceTypeEnum.DD2050X:
                            option_io.Instance.set_output_cpld(0, 0);
                            option_io.Instance.set_output_cpld(1, 1);
                            option_io.Instance.set_output_cpld(2, 0);
                            option_io.Instance.set_output_cpld(3, 1);
                            option_io.Instance.set_output_cpld(26, 1);
                            this.label3.Text = "Scale no. (JBILA)";
                            break;
                    }
                    // Reparenting panel1 moves the one shared set of controls into the selected
                    // tab, so all tabs show the same fields refilled for their own board.
                    this.panel1.Parent = tabPage1;
                    scale_found = 1;
                    break;
                case 1:
                    switch (DeviceType.Type)
                    {
                        case DeviceType.DeviceTypeEnum.DD1010:
                            option_io.Instance.set_output_cpld(0, 0);
                            option_io.Instance.set_output_cpld(1, 0);
                            option_io.Instance.set_output_cpld(2, 1);
                            option_io.Instance.set_output_cpld(3, 0);
                            this.label3.Text = "Scale no. (J11)";
                            break;
                        case DeviceType.DeviceTypeEnum.DD1050:
                        case DeviceType.DeviceTypeEnum.DD2050:
                            option_io.Instance.set_output_cpld(6, 0);
                            option_io.Instance.set_output_cpld(7, 1);
                            option_io.Instance.set_output_cpld(8, 0);
                            this.label3.Text = "Scale no. (JBILB)";
                            break;
                        case DeviceType.DeviceTypeEnum.DD1050X:
                        case DeviceType.DeviceTypeEnum.DD2050X:
                            option_io.Instance.set_output_cpld(0, 0);
                            option_io.Instance.set_output_cpld(1, 0);
                            option_io.Instance.set_output_cpld(2, 1);
                            option_io.Instance.set_output_cpld(3, 1);
                            option_io.Instance.set_output_cpld(26, 1);
                            this.label3.Text = "Scale no. (JBILB)";
                            break;
                    }
                    this.panel1.Parent = tabPage2;
                    scale_found = 1;
                    break;

                case 2:

                    switch (DeviceType.Type)
                    {
                        case DeviceType.DeviceTypeEnum.DD1010:
                            // not supported
                            break;
                        case DeviceType.DeviceTypeEnum.DD1050:
                        case DeviceType.DeviceTypeEnum.DD2050:
                            option_io.Instance.set_output_cpld(6, 0);
                            option_io.Instance.set_output_cpld(7, 0);
                            option_io.Instance.set_output_cpld(8, 1);
                            break;
                        case DeviceType.DeviceTypeEnum.DD1050X:
                        case DeviceType.DeviceTypeEnum.DD2050X:
                            option_io.Instance.set_output_cpld(0, 1);
                            option_io.Instance.set_output_cpld(1, 0);
                            option_io.Instance.set_output_cpld(2, 0);
                            option_io.Instance.set_output_cpld(3, 1);
                            option_io.Instance.set_output_cpld(26, 1);
                            break;
                    }
                    this.panel1.Parent = tabPage3;
                    this.label3.Text = "scale no. (JBILC)";
                    scale_found = 1;
                    break;

                case 3:

                    switch (DeviceType.Type)
                    {
                        case DeviceType.DeviceTypeEnum.DD1010:
                            // not supported
                            break;
                        case DeviceType.DeviceTypeEnum.DD1050:
                        case DeviceType.DeviceTypeEnum.DD2050:
                            option_io.Instance.set_output_cpld(6, 0);
                            option_io.Instance.set_output_cpld(7, 0);
                            option_io.Instance.set_output_cpld(8, 1);
                            break;
                        case DeviceType.DeviceTypeEnum.DD1050X:
                        case DeviceType.DeviceTypeEnum.DD2050X:
                            option_io.Instance.set_output_cpld(0, 1);
                            option_io.Instance.set_output_cpld(1, 0);
                            option_io.Instance.set_output_cpld(2, 0);
                            option_io.Instance.set_output_cpld(3, 1);
                            option_io.Instance.set_output_cpld(26, 1);
                            break;
                    }
                    this.panel1.Parent = tabPage4;
                    this.label3.Text = "scale no. (JBILD)";
                    scale_found = 2;
                    break;
                // SelectedIndex is -1 when no tab is selected. The method then returns after
                // storing ScaleID and leaves the panel contents unchanged.
                default:
                    return;
            }

            this.init_response.Text = "";
            // Addresses 1 to 9 are tried in order, and a board counts as present when
            // leggi_serial_number returns a positive length. Example: on tab 4 with boards
            // answering at 2 and 5, address 2 drops scale_found from 2 to 1 and address 5 is
            // taken, so i becomes 5. The loop leaves selected_scale at the chosen address, or at 9
            // when none is taken.
            for (byte j = 1; j <= 9; j++)
            {
                option_scale.Instance.selected_scale = j;
                len = option_scale.Instance.leggi_serial_number(sn_scale);
                if (len > 0)
                {
                    if (scale_found == 1)
                    {
                        i = j;
                        this.serialnumber.Text = Encoding.ASCII.GetString(sn_scale, 0, len);
                        this.serialnumber.Enabled = true;
       
                        // A serial longer than four characters is locked against editing. A
                        // shorter one stays editable, and pressing Enter writes it.
                        if (len > 4)
                        {
                            this.serialnumber.ReadOnly = true;
                        }
                        else
                        {
                            this.serialnumber.ReadOnly = false;
                        }
                        break;
                    }
                    else
                    {
                        scale_found--;
                    }
                }
            }

            // i stays 0 when no matching address answered. That case hides the action buttons and
            // resets every field.
            if (i != 0)
            {
                this.button_test.Show();
                this.buttonChangeScaleNum.Show();
                this.init_button.Show();

                this.scale_no.Text = i.ToString();
                // This reply overwrites sn_scale, but the serial text was already copied out.
                // scale_no becomes editable only when the first two characters are '1' and '1'. On
                // a reply of one byte or less, scale_no keeps its previous Enabled state.
                len = option_scale.Instance.leggi_dip_switch(sn_scale);
                if (len > 1)
                {
                    this.dip_switch.Text = Encoding.ASCII.GetString(sn_scale, 0, len);
                    if ((sn_scale[0] == (byte)'1') && (sn_scale[1] == (byte)'1'))
                        this.scale_no.Enabled = true;
                    else
                        this.scale_no.Enabled = false;
                }
                else
                {
                    this.dip_switch.Text = "--";
                }

                len = option_scale.Instance.leggi_firmware_release(sn_scale);
                if (len > 0)
                {
                    this.ver_rel.Text = Encoding.ASCII.GetString(sn_scale, 0, len);
                    // The cells button is shown only when the release string contains one of these
                    // two release codes, overriding the EnableCells visibility set above.
                    if (this.ver_rel.Text.Contains("491040") || this.ver_rel.Text.Contains("491059"))
                        this.buttonDigitalCells.Show();
                    else this.buttonDigitalCells.Hide();
                }
                else
                {
                    this.ver_rel.Text = "";
                    this.buttonDigitalCells.Hide();
                }
            }
            else
            {
                this.button_test.Hide();
                this.buttonDigitalCells.Hide();
                this.buttonChangeScaleNum.Hide();
                this.init_button.Hide();

                this.scale_no.Text = "--";
                this.scale_no.Enabled = false;
                this.serialnumber.Text = "";
                this.ver_rel.Text = "";
                this.dip_switch.Text = "--";
            }
        }

        
        /// <summary>
        /// Wired both to Load and to tabControl1.SelectedIndexChanged, so each tab switch rescans
        /// with ScaleID 0.
        /// </summary>
        private void more_scale_Load(object sender, EventArgs e)
        {
            RefreshData(0);
        }

        /// <summary>
        /// On Enter, a serial of exactly ten characters (the length of the Pyywwnnnnc pattern on
        /// label2) is ASCII-encoded, written to the board, and the box is disabled. Any other
        /// length replaces the text with "n.v." and writes nothing. The 40-byte array allocated
        /// first is replaced by GetBytes' result.
        /// </summary>
        private void serialnumber_KeyDown_1(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                byte[] p = new byte[40];

                if (this.serialnumber.TextLength == 10)
                {
                    p = Encoding.ASCII.GetBytes(this.serialnumber.Text);
                    option_scale.Instance.scrivi_serial_number(p);
                    this.serialnumber.Enabled = false;
                }
                else
                {
                    this.serialnumber.Text = "n.v.";
                }
            }
        }

        /// <summary>
        /// Asks for confirmation with No as the default, then builds a loader command line from the
        /// displayed firmware release.
        /// </summary>
        private void upg_button_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are You sure?", "",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            try
            {
                string file_name = this.ver_rel.Text;
                // The first six characters of ver_rel must be letters or digits; for example
                // "ABC123 r2" gives the file name "ABC123.S19". Shorter or other text shows an
                // error and returns, still passing through finally.
                if (file_name.Length < 6 || !file_name.Substring(0, 6).All(char.IsLetterOrDigit))
                {
                    MessageBox.Show("Firmware name unknown");
                    return;
                }
                file_name = file_name.Substring(0, 6);
                file_name += ".S19";
                string param = "/c \"\\Nand_Flash\\Public\\Utility\\bil_loader.exe\" ";
                param += file_name;

                // The board argument comes from the selected_scale left by RefreshData's scan.
                // Only addresses 1 to 4 start the loader; any other value returns without a
                // message.
                switch (option_scale.Instance.selected_scale)
                {
	                case 1:
                        param += " \"\\Hard Disk\\\\\" 1 NOEN";
		                break;
	                case 2:
                        param += " \"\\Hard Disk\\\\\" 2 NOEN";
		                break;
	                case 3:
                        param += " \"\\Hard Disk\\\\\" 3 NOEN";
                        break;
	                case 4:
                        param += " \"\\Hard Disk\\\\\" 4 NOEN";
		                break;
	                default:
		                return;
                }

                // Process.Start returns without waiting for cmd to finish, so the RefreshData in
                // finally rereads the board right after launch. It also runs after an early return
                // or a caught exception.
                System.Diagnostics.Process.Start("cmd", param);

            }
            catch (Exception ecc)
            {
                Console.Error.WriteLine(ecc.Message);
            }
            finally
            {
                RefreshData(pCurrentScale);
            }
        }

        /// <summary>
        /// Confirmed with No as the default. After a successful init_scale_param, reset_scale runs
        /// only once the "Init ok" box is dismissed; on failure no reset is made.
        /// </summary>
        private void init_button_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are You sure?", "",
                     MessageBoxButtons.YesNo,
                     MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                if (option_scale.Instance.init_scale_param())
                {
                    MessageBox.Show("Init ok");
                    option_scale.Instance.reset_scale();
                }
                else
                    MessageBox.Show("Init error");
            }
        }

        /// <summary>
        /// Opens ScaleDiag modally, so this form waits until that dialog closes.
        /// </summary>
        private void button_test_Click(object sender, EventArgs e)
        {
            ScaleDiag scaleDiag = new ScaleDiag();
            scaleDiag.ShowDialog();
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the CellsDiag dialog modally; this button is visible only for the two release
        /// codes checked in RefreshData.
        /// </summary>
        private void buttonDigitalCells_Click(object sender, EventArgs e)
        {
            set_scale_board_no.CellsDiag _CellsDiag = new set_scale_board_no.CellsDiag();

            _CellsDiag.ShowDialog();
        }

        private void buttonChangeScaleNum_Click(object sender, EventArgs e)
        {

            // Opens ScaleNum prefilled with the scale number currently shown in scale_no.
            set_scale_board_no.ScaleNum _ScaleNum = new set_scale_board_no.ScaleNum(this.scale_no.Text, "SET SCALE BOARD NUMBER", false);

            DialogResult dialogResult = _ScaleNum.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                if (_ScaleNum.result.Length  != 0)
                {
                    // Convert.ToInt16 parses the text as a 16-bit integer and throws
                    // FormatException or OverflowException on text it cannot convert.
                    int no = Convert.ToInt16(_ScaleNum.result);
                    // The board is reset only if scrivi_scale_number reports success, but the 200
                    // ms pause, the reset prompt and Close follow in either case.
                    if (option_scale.Instance.scrivi_scale_number(no))
                        option_scale.Instance.reset_scale();
                    System.Threading.Thread.Sleep(200);
                    MessageBox.Show("reset the scale board/s");
                    this.Close();
                }
                else
                {
                    MessageBox.Show("invalid value!");
                }
                // Runs after both OK branches, so the data is reread even when the entered value
                // was empty.
                RefreshData(pCurrentScale);
            }
        }

        private void more_scale_Click(object sender, EventArgs e)
        {

        }

        private void buttonExit_Click_1(object sender, EventArgs e)
        {

        }
    }
}
