/*
 * Shows a 640×480 form with four caption and text-box rows for server, port, user and password,
 * filled from the root element's attributes when the XML file exists. Save rebuilds the whole file
 * as one Ftp element carrying the four box texts as attributes, then closes; Esc closes without
 * writing. pAttributes, captions and pBoxes are parallel by index, so their order must stay the
 * same. All four boxes share one on-screen keyboard.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Renvaren.UIElements;
using AdvUIControls;

namespace SyneRia.Configuration
{
    /// <summary>
    /// The FTP server the PDF printers send to: the settings file ConfigFolder\FtpCfg.xml that
    /// FtpClient.FTP reads, written on Save.
    /// </summary>
    public class ConfigFtpForm : Form
    {
        /// <summary>
        /// Index order matters: the port box (index 1) and the password box (index 3) are picked
        /// out by position after the loop.
        /// </summary>
        private static readonly string[] pAttributes = new string[] { "Server", "Port", "User", "Password" };
        /// <summary>
        /// The path is built once per form from the configured folder, and both loading and saving
        /// use it.
        /// </summary>
        private string pFile = Path.EnvironmentInfo.Instance.ConfigFolder + "\\FtpCfg.xml";
        private AdvUITextBox[] pBoxes = new AdvUITextBox[4];

        public ConfigFtpForm()
        {
            Font = new Font("Tahoma", 14F, FontStyle.Regular);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Bounds = new Rectangle(0, 0, 640, 480);
            BackColor = Color.WhiteSmoke;

            Label title = new Label();
            title.Bounds = new Rectangle(5, 5, 630, 30);
            title.Font = new Font("Tahoma", 16F, FontStyle.Bold);
            title.Text = Resource.Resource.uiButtonFtpConfig;
            UIGridPanel grid = new UIGridPanel();
            grid.Bounds = new Rectangle(5, 40, 630, 196);
            grid.CellPadding = new Thickness(2, 2, 2, 2);
            grid.Columns.Add(new GridLinePosition(40D, GridLineValueType.Percentage, true));
            grid.Columns.Add(new GridLinePosition(60D, GridLineValueType.Percentage, true));
            string[] captions = new string[] { Resource.Resource.pLblIP, Resource.Resource.pLblPort, Resource.Resource.uiLabelFtpUser, Resource.Resource.uiLabelFtpPassword };
            XmlDocument cfg = new XmlDocument();
            // Without the file the document stays empty and DocumentElement is null, so every box
            // starts blank.
            if (System.IO.File.Exists(pFile))
            {
                cfg.Load(pFile);
            }
            AdvKeyboard keyboard = new AdvKeyboard(this);
            for (int i = 0; i < pAttributes.Length; i++)
            {
                grid.Rows.Add(new GridLinePosition(100D, GridLineValueType.Percentage, true));
                AdvUILabel label = new AdvUILabel();
                label.AutoColors = true;
                label.AutoSize = false;
                label.Text = captions[i];
                label.TextAlignment = Renvaren.Drawing.Alignment.MiddleRight;
                pBoxes[i] = new AdvUITextBox();
                pBoxes[i].AutoColors = true;
                pBoxes[i].Name = "pTxtFtp" + pAttributes[i];
                pBoxes[i].Padding = new Thickness(5, 3, 5, 3);
                // Reads the root element whatever its name is. GetAttribute returns an empty
                // string for an attribute that is absent.
                pBoxes[i].Text = cfg.DocumentElement == null ? string.Empty : cfg.DocumentElement.GetAttribute(pAttributes[i]);
                pBoxes[i].SetVirtualKeyboard(keyboard);
                grid.Children.Add(label, 0, i);
                grid.Children.Add(pBoxes[i], 1, i);
            }
            // The port accepts only non-negative integers up to 65535, the highest TCP port
            // number.
            pBoxes[1].DataType = AdvUITextBox.DataTypeEnum.NonnegativeInteger;
            pBoxes[1].MaxValue = 65535;
            // The password is masked on screen only; it is read and written as plain text.
            pBoxes[3].PasswordChar = '*';

            // Uses ConfigInstanceForm's helper, with the same bounds as that form's Save and Esc
            // buttons, so they appear in the same places.
            Button save = ConfigInstanceForm.NewButton("pBtnSave", Resource.Resource.pBtnSave, new Rectangle(5, 420, 200, 55), pBtnSave_Click);
            Button close = ConfigInstanceForm.NewButton("pBtnClose", "Esc", new Rectangle(535, 420, 100, 55), delegate { Close(); });
            Controls.AddRange(new Control[] { title, grid, save, close });
        }

        private void pBtnSave_Click(object sender, EventArgs e)
        {
            // A fresh document replaces the file entirely, so any other attributes or elements it
            // held are dropped.
            XmlDocument cfg = new XmlDocument();
            XmlElement ftp = cfg.CreateElement("Ftp");
            for (int i = 0; i < pAttributes.Length; i++)
            {
                ftp.SetAttribute(pAttributes[i], pBoxes[i].Text);
            }
            cfg.AppendChild(ftp);
            // If saving throws, Close is never reached and the form stays open.
            cfg.Save(pFile);
            Close();
        }
    }
}
