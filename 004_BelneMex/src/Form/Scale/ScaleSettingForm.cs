namespace BelneMex.Form.Scale
{
    using AdvUIControls;
    using BelneMex.Panel;
    using BelneMex.Panel.SerialScale;
    using BelneMex.Panel.SumScale;
    using CbScaleCommunication;
    using PluginCbMpp;
    using Renvaren.UIElements;
    using ScaleDefinition;
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// The settings of one scale, opened from the configuration menu: its pages bound to the scale
    /// (serial parameters for a scale that is not on the terminal's weighing board, stability or
    /// sum stability, tare) and, for a sum scale, the sum setting. It starts on the first scale;
    /// Scale moves to another one.
    /// </summary>
    internal class ScaleSettingForm : ScreenForm
    {
        private Scale pScale;
        private AdvKeyboard pKeyboard;
        private UIPagePanel pPages;

        public ScaleSettingForm()
            : this(new List<string>(ScaleManager.Instance.ScaleListByName.Keys)[0])
        {
        }

        public ScaleSettingForm(string scaleName)
        {
            pScale = ScaleManager.Instance.ScaleListByName[scaleName];
            pKeyboard = new AdvKeyboard(this);
            this.Title = Resource.Resource.ScaleSettings + " - " + pScale.InstanceName;
            pPages = new UIPagePanel();
            SetContent(pPages);

            // Init applies the legal locks, so every page gets it after its DataContext.
            bool isSum = pScale.Type == ScaleType.SUMMABLE;
            if (!pScale.IsInternal)
            {
                SerialScaleParamPanel serial = new SerialScaleParamPanel();
                serial.DataContext = pScale;
                serial.Init();
                serial.InitKeyboard(pKeyboard);
                addPage(Resource.Resource.Parameters, serial);
            }
            if (isSum)
            {
                SumStabilityPanel sumStability = new SumStabilityPanel();
                sumStability.Init(pScale);
                addPage(Resource.Resource.Stability, sumStability);
            }
            else
            {
                StabilityPanel stability = new StabilityPanel();
                stability.Init(pScale);
                stability.InitKeyboard(pKeyboard);
                addPage(Resource.Resource.Stability, stability);
            }
            TarePanel tare = new TarePanel();
            tare.DataContext = pScale;
            tare.Init();
            addPage(Resource.Resource.Tare, tare);

            if (isSum)
                AddButton(Resource.Resource.SumSettings, Color.Turquoise, new UIMouseEventHandler(pBtnSum_Click));
            if (ScaleManager.Instance.ScaleListByName.Count > 1)
                AddButton(Resource.Resource.Scale, Color.Turquoise, new UIMouseEventHandler(pBtnScale_Click));
            AddButton(Resource.Resource.Close, Color.LemonChiffon, new UIMouseEventHandler(pBtnClose_Click));
        }

        private void addPage(string text, UIElement page)
        {
            int index = pPages.PageCount;
            pPages.Children.Add(page);
            AddButton(text, Color.Aqua, delegate { pPages.ShowPage(index); });
        }

        /// <summary>
        /// The sum setting is locked on a legal instrument, as the other legal parameters.
        /// </summary>
        private void pBtnSum_Click(object sender, UIMouseEventArgs e)
        {
            using (SumSettingForm fm = new SumSettingForm(pScale, !MPP.MPP.IsLegalInstrument))
            {
                fm.ShowDialog();
            }
        }

        /// <summary>
        /// Another scale replaces this screen with its own.
        /// </summary>
        private void pBtnScale_Click(object sender, UIMouseEventArgs e)
        {
            string picked = GraphicCommand.ShowScaleSelection(pScale.InstanceName);
            if (picked == pScale.InstanceName)
                return;
            ScaleSettingForm fm = new ScaleSettingForm(picked);
            fm.Show(this.Owner);
            this.Close();
        }

        private void pBtnClose_Click(object sender, UIMouseEventArgs e)
        {
            this.Close();
        }
    }
}
