/*
 * Lays out a 640×420 panel with a title and a grid of seven rows and four columns. Each row holds
 * two caption/field pairs: captions in columns 0 and 2, fields in columns 1 and 3. Every field is
 * bound by member name to the grid's DataContext, which Init sets to a ConfigPdf, and is written
 * back on each property change, so the panel keeps no values of its own. The Ftp button in the
 * last row opens ConfigFtpForm, whose settings live in their own file and not in the ConfigPdf.
 */
using System.Drawing;
using System.Windows.Forms;
using Renvaren.UIElements;
using DesignPatterns;
using AdvUIControls;
using PtPrint.ExtensionPoint;
using PluginPtPrint.DBStore.PluginPtPrint;

namespace SyneRia.Configuration
{
    /// <summary>
    /// Settings of one PDF printer instance, each caption beside the field it edits (two pairs a
    /// row); the Ftp button opens the FTP server's settings.
    /// </summary>
    public class ConfigPdfPanel : UIUserPanel
    {
        private AdvUICaption pLblTitle;
        private UIGridPanel pGrid;

        public ConfigPdfPanel()
        {
            pLblTitle = new AdvUICaption();
            pLblTitle.AutoColors = true;
            pLblTitle.Font = new Font("Tahoma", 16F, FontStyle.Bold);
            pLblTitle.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Top, 5, 5, 5, 5, 630, 30);
            pLblTitle.Name = "pLblTitle";
            pLblTitle.RoundedCornerRadius = 10;
            pGrid = new UIGridPanel();
            pGrid.CellPadding = new Thickness(2, 2, 2, 2);
            // The grid starts 40 pixels down, below the 30-pixel title and its 5-pixel margin.
            pGrid.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 5, 40, 5, 0, 630, 380);
            // The widths add up to 100 percent: 22 for each caption column and 28 for each field
            // column.
            foreach (int width in new int[] { 22, 28, 22, 28 })
            {
                pGrid.Columns.Add(new GridLinePosition(width, GridLineValueType.Percentage, true));
            }
            // Seven equal rows; at the 380-pixel design height each is about 54 pixels.
            for (int row = 0; row < 7; row++)
            {
                pGrid.Rows.Add(new GridLinePosition(100D, GridLineValueType.Percentage, true));
            }
            AdvUIComboBox printDriver = new AdvUIComboBox();
            printDriver.AutoColors = true;
            printDriver.Name = "pComboPrintDriver";
            // The driver names are read once, when the panel is built.
            printDriver.DataSource = Singleton<PrintManager>.Instance.DriversName;
            AdvUIButton ftpConfig = new AdvUIButton();
            ftpConfig.AutoColors = true;
            ftpConfig.Name = "uiButtonFtpConfig";
            ftpConfig.Text = Resource.Resource.uiButtonFtpConfig;
            // Each click opens a new modal ConfigFtpForm and blocks this panel until it closes.
            ftpConfig.Click += delegate { new ConfigFtpForm().ShowDialog(); };

            AddField(0, 0, Resource.Resource.pLblFileName, NewTextBox("pTxtFileName", "param_FileName"));
            AddField(0, 2, Resource.Resource.pLblPath, NewTextBox("pTxtPath", "MemoryDevice"));
            AddField(1, 0, Resource.Resource.pLblOverwrite, NewCheckBox("pChkOverwrite", "Overwrite"));
            AddField(1, 2, Resource.Resource.pLblPrintDriver, printDriver);
            // The driver is bound through SelectedItem, so the stored param_PrintDriver must match
            // an entry in DriversName for it to show as selected. ConfigPdfForm.CreateInstance
            // sets it to "Default".
            printDriver.DataBindings.Add(new ElementBinding("SelectedItem", "param_PrintDriver", DataSourceUpdateMode.OnPropertyChanged, false));
            AddField(2, 0, Resource.Resource.uiLabelSendMail, NewCheckBox("pChkMail", "param_EnableMail"));
            AddField(2, 2, Resource.Resource.uiLabelMailTo, NewTextBox("pTxtMailTo", "param_MailTo"));
            AddField(3, 0, Resource.Resource.uiLabelMailCc, NewTextBox("pTxtMailCc", "param_MailCc"));
            AddField(3, 2, Resource.Resource.uiLabelMailBcc, NewTextBox("pTxtMailBcc", "param_MailBcc"));
            AddField(4, 0, Resource.Resource.pLblSubj, NewTextBox("pTxtSubject", "param_Subject"));
            AddField(4, 2, Resource.Resource.pLblText, NewTextBox("pTxtText", "param_Text"));
            AddField(5, 0, Resource.Resource.uiLabelSendFtp, NewCheckBox("pChkFtp", "param_EnableFtp"));
            AddField(5, 2, Resource.Resource.uiLabelHostFolder, NewTextBox("pTxtHostFolder", "param_HostFolder"));
            AdvUITextBox days = NewTextBox("pTxtDelTxPdfAfterDays", "param_DelTxPdfAfterDays");
            // The retention in days accepts only non-negative integers.
            days.DataType = AdvUITextBox.DataTypeEnum.NonnegativeInteger;
            AddField(6, 0, Resource.Resource.uiLabelDelTxPdfAfterDays, days);
            // Row 6 has a single pair, so the button takes the field column of the second pair,
            // and column 2 stays empty.
            pGrid.Children.Add(ftpConfig, 3, 6);

            Children.Add(pLblTitle);
            Children.Add(pGrid);
            Size = new Size(640, 420);
        }

        /// <summary>
        /// Binds the panel to the instance's settings; the fields edit the object in place.
        /// </summary>
        internal void Init(ConfigPdf pdf)
        {
            // The instance name is appended directly to the resource prefix, with no separator
            // added here.
            pLblTitle.Text = Resource.Resource.pLblTitleCfgPdfPanel + pdf.Instance;
            // The field bindings set up in the constructor take their values from this object and
            // write edits straight into it. That is why ConfigPdfForm saves the same object it
            // passed in.
            pGrid.DataContext = pdf;
        }

        /// <summary>
        /// The virtual keyboard of every text box of the panel. The property is write-only.
        /// </summary>
        public AdvKeyboard Keyboard
        {
            // Walks the grid's Controls collection and gives the keyboard to each AdvUITextBox
            // found there; other kinds of control are skipped. ConfigPdfForm sets it before
            // calling Init.
            set
            {
                foreach (Control field in pGrid.Controls)
                {
                    if (field is AdvUITextBox)
                    {
                        ((AdvUITextBox)field).SetVirtualKeyboard(value);
                    }
                }
            }
        }

        /// <summary>
        /// The caption is rounded on its left corners and the field on its right, so each pair
        /// reads as one rounded box. The field goes in the column to the right of its caption.
        /// </summary>
        private void AddField(int row, int column, string caption, UIElement field)
        {
            AdvUILabel label = new AdvUILabel();
            label.AutoColors = true;
            label.AutoSize = false;
            label.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            label.RoundedCornerRadius = 10;
            label.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.TopLeft | Renvaren.Drawing.RoundedCornerStyles.BottomLeft;
            label.Text = caption;
            label.TextAlignment = Renvaren.Drawing.Alignment.MiddleRight;
            field.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            field.RoundedCornerRadius = 10;
            field.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.TopRight | Renvaren.Drawing.RoundedCornerStyles.BottomRight;
            pGrid.Children.Add(label, column, row);
            pGrid.Children.Add(field, column + 1, row);
        }

        private AdvUITextBox NewTextBox(string name, string member)
        {
            AdvUITextBox box = new AdvUITextBox();
            box.AutoColors = true;
            box.BorderThickness = 0;
            box.Name = name;
            box.Padding = new Thickness(5, 3, 5, 3);
            // The box's Text is bound to the named member of the grid's DataContext and written
            // back on every change.
            box.DataBindings.Add(new ElementBinding("Text", member, DataSourceUpdateMode.OnPropertyChanged, false));
            return box;
        }

        private AdvUICheckBox NewCheckBox(string name, string member)
        {
            AdvUICheckBox box = new AdvUICheckBox();
            box.AutoColors = true;
            box.Name = name;
            // Checked is bound to a member of the DataContext the same way, and the value is
            // written back on every change.
            box.DataBindings.Add(new ElementBinding("Checked", member, DataSourceUpdateMode.OnPropertyChanged, false));
            return box;
        }
    }
}
