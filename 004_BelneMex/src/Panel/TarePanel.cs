/*
 * Builds a tare settings panel: the designer lays out two combo boxes and a switch in a grid, and
 * the constructor fills the combo lists and binds the switch. Combo selections and switch state
 * are bound to PARAM_DISTARA, PARAM_TARAIMP and PARAM_TBLOC_BOOL, and write back on each property
 * change. Init is a separate step after construction that locks the combos on legal instruments.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Renvaren.UIElements;
using Renvaren.Controls;
using Renvaren.Controls.OutlookControls;
using Renvaren.Controls.SmartGrid;
using System.Drawing.Drawing2D;

using ScaleDefinition.MPP;
using MPP;

namespace BelneMex.Panel
{
	internal partial class TarePanel : UIUserPanel
	{

		public TarePanel()
        {
            InitializeComponent();
			#region uiControls im Designer nicht möglich

			pComboMultipleTare.ListView.Font = new Font("Tahoma", 16, FontStyle.Regular);
			pComboMultipleTare.ListView.SelectedFont = new Font("Tahoma", 16, FontStyle.Regular);

			// The selection reaches PARAM_TARAIMP through the designer binding on SelectedValue,
			// with ValueMember "Value".
			pComboMultipleTare.DataSource = new BelneMex.Resource.ComboResource[]
			{
				new BelneMex.Resource.ComboResource("NO", BelneMex.Resource.Resource.val_MultipleTare_NO),
				new BelneMex.Resource.ComboResource("1", "1"),
				new BelneMex.Resource.ComboResource("2", "2")
			};

			pComboDistara.ListView.Font = new Font("Tahoma", 16, FontStyle.Regular);
			pComboDistara.ListView.SelectedFont = new Font("Tahoma", 16, FontStyle.Regular);

			pComboDistara.DataSource = new BelneMex.Resource.ComboResource[]
			{
				new BelneMex.Resource.ComboResource("SI", BelneMex.Resource.Resource.val_DISTARA_Activate),
				new BelneMex.Resource.ComboResource("AUTOP", BelneMex.Resource.Resource.val_DISTARA_OnlyAuto),
				new BelneMex.Resource.ComboResource("PREDET", BelneMex.Resource.Resource.val_DISTARA_OnlyPred),
				new BelneMex.Resource.ComboResource("NO", BelneMex.Resource.Resource.val_DISTARA_Deactivate)
			};

			// This binding is added here instead of in the designer, and it writes
			// PARAM_TBLOC_BOOL whenever Checked changes.
			pSwitchKeepTare.DataBindings.Add(new ElementBinding("Checked", "PARAM_TBLOC_BOOL", DataSourceUpdateMode.OnPropertyChanged, false));

			#endregion uiControls im Designer nicht möglich
		}

        #region "Init"

		public void Init()
		{
            bool isLegalInstrument = MPP.MPP.IsLegalInstrument;

            // On a legal instrument, both tare combos are locked, but the keep-tare switch stays
            // editable.
            pComboMultipleTare.Enabled = !isLegalInstrument;
            pComboDistara.Enabled = !isLegalInstrument;
        }

        #endregion "Init"
	}
}
