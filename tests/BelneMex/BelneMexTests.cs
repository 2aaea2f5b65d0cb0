using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AdvUIControls;
using global::BelneMex.Form.Scale;
using global::BelneMex.Panel;
using global::BelneMex.Panel.SerialScale;
using global::BelneMex.Panel.SumScale;
using global::BelneMex.Template;
using Renvaren.UIElements;
using Xunit;

namespace Tests.BelneMex
{
    /// <summary>
    /// The scale screens on the scale stand-in, opened in the host form that the configuration
    /// menu opens (component ScaleSettings).
    /// </summary>
    public class BelneMexTests
    {
        /// <summary>
        /// The form is shown non-modally and closed in finally, so a failed assertion inside action
        /// still closes it before the using block disposes it.
        /// </summary>
        private static void WithHost(string scale, System.Action<ScaleSettingForm> action)
        {
            using (ScaleSettingForm form = new ScaleSettingForm(scale))
            {
                form.Show();
                try { action(form); }
                finally { form.Close(); }
            }
        }

        /// <summary>
        /// Opens the host for scale "4" and clicks its "Sum settings" button. The callback passes a
        /// SumSettingForm to onDialog and gives false for any other top form.
        /// </summary>
        private static void SumDialog(string legal, System.Func<SumSettingForm, bool> onDialog)
        {
            Stand.WithScales(legal, () => WithHost("4", host => Dialogs.Run(
                () => Members.Click(Stand.All<UIButton>(host).First(b => b.Text == "Sum settings")),
                top => top is SumSettingForm && onDialog((SumSettingForm)top))));
        }

        [Fact]
        public void SumSetting_ConfirmWritesTheCheckedScalesInListOrder()
        {
            string setting = null;
            SumDialog("0.LEGAL=0\n", dialog =>
            {
                List<UICheckBox> checks = Stand.All<UICheckBox>(dialog);
                // Scale 4's sum list holds scales 1, 2 and 3, with only 2 checked at the start.
                Assert.Equal(new[] { "1", "2", "3" }, checks.Select(c => c.Text));
                Assert.Equal(new[] { false, true, false }, checks.Select(c => c.Checked));
                checks[0].Checked = true;
                Members.Click(Members.Field<UIButton>(dialog, "pBtnConfirm"));
                setting = Stand.Get("4").SumSetting;
                return true;
            });
            // Checking 1 in addition to 2 and confirming stores "1+2": the checked scales joined
            // by "+" in list order.
            Assert.Equal("1+2", setting);
        }

        [Fact]
        public void SumSetting_IsReadOnlyOnALegalInstrument()
        {
            bool? enabled = null;
            SumDialog("0.LEGAL=1\n", dialog =>
            {
                // With LEGAL=1 the whole list is disabled. The callback returns false, since
                // nothing was confirmed.
                enabled = Stand.Find<UIListView>(dialog).Enabled;
                return false;
            });
            Assert.False(enabled);
        }

        [Fact]
        public void SerialParameters_EditReachesTheScale_LegalLocksStay()
        {
            Stand.WithScales("0.LEGAL=1\n", () => WithHost("3", form =>
            {
                SerialScaleParamPanel panel = Stand.Find<SerialScaleParamPanel>(form);
                UIComboBox port = Members.Field<UIComboBox>(panel, "pComboPort");
                Assert.Equal("COM2", port.SelectedItem);
                Members.Field<UIComboBox>(panel, "pComboUM").SelectedItem = " g";
                // The new unit reaches the scale as soon as it is selected, with no confirm step.
                Assert.Equal(" g", Stand.Get("3").PARAM_UNITM);
                // Under LEGAL=1 the unit stays editable while port, DD and capacity are locked.
                Assert.False(port.Enabled);
                Assert.False(Members.Field<UIComboBox>(panel, "pComboDD").Enabled);
                Assert.False(Members.Field<AdvUITextBox>(panel, "pTxtCapacity").Enabled);
            }));
        }

        [Fact]
        public void Stability_FilterChangeReachesTheScaleAndHidesTheAdvancedFields_NtepLocksStay()
        {
            // PARAM_FILTRD=ADVANCED makes scale 1 show the advanced sum field, and selecting "16"
            // hides it. NTEP=1 locks the FIR, NCSTAB and DDStab combos.
            Stand.WithScales("0.LEGAL=1\n0.NTEP=1\n1.PARAM_FILTRD=ADVANCED\n", () => WithHost("1", form =>
            {
                StabilityPanel panel = Stand.Find<StabilityPanel>(form);
                AdvUITextBox sum = Members.Field<AdvUITextBox>(panel, "pTxtFilt_Som");
                Assert.True(sum.Visible);
                Members.Field<UIComboBox>(panel, "pComboFiltrd").SelectedValue = "16";
                Assert.Equal("16", Stand.Get("1").PARAM_FILTRD);
                Assert.False(sum.Visible);
                Assert.False(Members.Field<UIComboBox>(panel, "pComboFilt_FIR").Enabled);
                Assert.False(Members.Field<UIComboBox>(panel, "pComboNCSTAB").Enabled);
                Assert.False(Members.Field<UIComboBox>(panel, "pComboDDStab").Enabled);
            }));
        }

        [Fact]
        public void SumStability_EditReachesTheScale_DivisionLockedOnALegalInstrument()
        {
            Stand.WithScales("0.LEGAL=1\n0.NTEP=0\n", () => WithHost("4", form =>
            {
                SumStabilityPanel panel = Stand.Find<SumStabilityPanel>(form);
                UIComboBox time = Members.Field<UIComboBox>(panel, "pComboNCSTAB");
                // The combo shows the text "Quick", but the value written to PARAM_NCSTAB is the
                // selected value string, for example "40".
                Assert.Equal("Quick", time.Text);
                time.SelectedValue = "40";
                Assert.Equal("40", Stand.Get("4").PARAM_NCSTAB);
                // With NTEP=0, the stability division combo is still locked because LEGAL=1.
                Assert.False(Members.Field<UIComboBox>(panel, "pComboDDStab").Enabled);
            }));
        }

        [Fact]
        public void Tare_KeepTareReachesTheScale_TareCombosLockedOnALegalInstrument()
        {
            Stand.WithScales("0.LEGAL=1\n", () => WithHost("1", form =>
            {
                TarePanel panel = Stand.Find<TarePanel>(form);
                Members.Field<UISwitchButton>(panel, "pSwitchKeepTare").Checked = true;
                Assert.True(Stand.Get("1").PARAM_TBLOC_BOOL);
                // With LEGAL=1, multiple tare shows "No" and is locked, together with Distara.
                Assert.Equal("No", Members.Field<UIComboBox>(panel, "pComboMultipleTare").Text);
                Assert.False(Members.Field<UIComboBox>(panel, "pComboMultipleTare").Enabled);
                Assert.False(Members.Field<UIComboBox>(panel, "pComboDistara").Enabled);
            }));
        }

        [Fact]
        public void ScaleRow_ShowsTheScalesName()
        {
            // Built on its own, with no form; the label must take the name from the scale object
            // in DataContext.
            ScaleTemplate row = new ScaleTemplate();
            row.DataContext = Stand.Get("2");
            Assert.Equal("2", Members.Field<UILabel>(row, "pLblName").Text);
        }

        [Fact]
        public void ScaleSelectionReturnsThePickedScale_AndDiagnosticShowsTheCells()
        {
            string picked = null;
            Dialogs.Run(() => picked = global::BelneMex.GraphicCommand.ShowScaleSelection("1"), top =>
            {
                if (!(top is ScaleSelectionForm)) return false;
                ScaleTemplate row = Stand.All<ScaleTemplate>(top).First(r => Members.Field<UILabel>(r, "pLblName").Text == "2");
                // The row labelled "2" is chosen by clicking its pBtn, and ShowScaleSelection must
                // return that name.
                Members.Click(row.pBtn);
                return true;
            });
            Assert.Equal("2", picked);
            string texts = Dialogs.Run(() => global::BelneMex.GraphicCommand.ShowDiagnostic("2"));
            Assert.Contains("Diagnostic - scale 2", texts);
            Assert.Contains("Cell 2: 62.7   count 125400   status 00", texts);
        }
    }
}
