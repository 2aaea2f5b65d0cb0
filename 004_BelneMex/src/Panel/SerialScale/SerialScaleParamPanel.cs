/*
 * Builds the scale-settings panel whose designer-made inputs are bound to PARAM_* members of a
 * data source. The constructor fills the fixed choice lists and binds the tare switch. Init must
 * run afterwards to load the COM port list and lock fields on a legal instrument. InitKeyboard
 * attaches a virtual keyboard to the capacity box.
 */
using System.Drawing;
using Renvaren.UIElements;
using AdvUIControls;

namespace BelneMex.Panel.SerialScale
{
    internal partial class SerialScaleParamPanel : UIUserPanel
    {
        public void InitKeyboard(AdvKeyboard pKey)
        {
            pTxtCapacity.SetVirtualKeyboard(pKey);
        }

        public SerialScaleParamPanel()
        {
            InitializeComponent();

            // List fonts are set here in code; pComboDD is cast to UIComboBox to reach its
            // ListView and StringData.
            pComboPort.ListView.Font = new Font("Tahoma", 18F, FontStyle.Regular);
            pComboPort.ListView.SelectedFont = new Font("Tahoma", 18F, FontStyle.Regular);
            ((UIComboBox)pComboDD).ListView.Font = new Font("Tahoma", 18F, FontStyle.Regular);
            ((UIComboBox)pComboDD).ListView.SelectedFont = new Font("Tahoma", 18F, FontStyle.Regular);
            pComboUM.ListView.Font = new Font("Tahoma", 18F, FontStyle.Regular);
            pComboUM.ListView.SelectedFont = new Font("Tahoma", 18F, FontStyle.Regular);

            ((UIComboBox)pComboDD).StringData = new string[] {
                "0.001", "0.002", "0.005", "0.010", "0.020", "0.050",
                "0.01", "0.02", "0.05", "0.1", "0.2", "0.5",
                "1", "2", "5", "10", "20", "50", "100", "200" };

            // SelectedItem is bound to PARAM_UNITM, so the unit string, leading space included, is
            // what gets stored.
            pComboUM.DataSource = new string[] { "kg", " g", " t", "lb", "oz", "tn" };

            pComboDistara.ListView.Font = new Font("Tahoma", 18F, FontStyle.Regular);
            pComboDistara.ListView.SelectedFont = new Font("Tahoma", 18F, FontStyle.Regular);
            // The designer shows each item's Translated member and binds SelectedValue, so
            // PARAM_DISTARA holds the item's Value.
            pComboDistara.DataSource = new Resource.ComboResource[] {
                new Resource.ComboResource("SI", Resource.Resource.val_DISTARA_Activate),
                new Resource.ComboResource("AUTOP", Resource.Resource.val_DISTARA_OnlyAuto),
                new Resource.ComboResource("PREDET", Resource.Resource.val_DISTARA_OnlyPred),
                new Resource.ComboResource("NO", Resource.Resource.val_DISTARA_Deactivate) };

            // Checked updates PARAM_TBLOC_BOOL as soon as it changes.
            pSwitchKeepTare.DataBindings.Add(new ElementBinding("Checked", "PARAM_TBLOC_BOOL", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
        }

        public void Init()
        {
            // The designer already binds PARAM_PORT; Init gives it the ports of the hardware.
            pComboPort.DataSource = CbHardwareConfiguration.Command.GetCOMList().ToArray();

            // Only division, port and capacity are locked; unit, tare mode and keep-tare stay
            // editable.
            bool isLegal = MPP.MPP.IsLegalInstrument;
            pComboDD.Enabled = !isLegal;
            pComboPort.Enabled = !isLegal;
            pTxtCapacity.Enabled = !isLegal;
        }
    }
}
