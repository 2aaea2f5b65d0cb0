/*
 * Shows cell diagnostics for one scale on a ScreenForm. The constructor builds twelve text lines,
 * and ShowScale fills them from the scale that it looks up by name in ScaleManager. The Scale
 * button passes the name of the scale shown to the scale selection and then shows the scale that
 * comes back.
 */
namespace BelneMex.Form.Scale
{
    using CbScaleCommunication;
    using PluginCbMpp;
    using Renvaren.UIElements;
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// Load-cell diagnostic of a scale: weight, internal count and status word of each cell of a
    /// digital scale. With showScales the user may move to another scale.
    /// </summary>
    internal class DiagnosticForm : ScreenForm
    {
        /// <summary>
        /// Caps the lines shown, whatever CellsNo a scale reports.
        /// </summary>
        private const int MAX_CELLS = 12;
        private List<UILabel> pLines = new List<UILabel>();
        private string pScaleName;

        public DiagnosticForm(string scale, bool showScales)
        {
            UIGridPanel grid = new UIGridPanel();
            grid.Columns.Add(new GridLinePosition(100D, GridLineValueType.Percent, true));
            for (int i = 0; i < MAX_CELLS; i++)
            {
                UILabel line = new UILabel();
                line.AutoSize = false;
                line.Font = new Font("Tahoma", 12F, FontStyle.Regular);
                line.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 5, 0, 5, 0, 0, 0);
                grid.Rows.Add(new GridLinePosition(100D, GridLineValueType.Percent, true));
                grid.Children.Add(line, 0, i);
                pLines.Add(line);
            }
            SetContent(grid);
            if (showScales)
                AddButton(Resource.Resource.Scale, Color.Turquoise, new UIMouseEventHandler(pBtnScale_Click));
            AddButton(Resource.Resource.Close, Color.LemonChiffon, delegate { this.Close(); });
            ShowScale(scale);
        }

        public void ShowScale(string name)
        {
            Scale scale = ScaleManager.Instance.ScaleListByName[name];
            pScaleName = name;
            this.Title = string.Format(Resource.Resource.Diagnostic, name);
            // Every line is cleared first, so a scale with fewer cells, or a non-digital one,
            // leaves no text from the scale shown before.
            foreach (UILabel line in pLines)
                line.Text = string.Empty;
            if (!scale.IsDigital)
            {
                pLines[0].Text = Resource.Resource.NotDigital;
                return;
            }
            List<string> weights = scale.CellsWeight;
            List<string> counts = scale.CellsInternalCount;
            List<ScaleDefinition.CellStatusWord8> status = scale.CellStatus;
            // The loop fills at most min(CellsNo, 12) lines, so a scale with 16 cells shows cells
            // 1 to 12. The three lists share the index i, and the shown cell number is i + 1.
            for (int i = 0; i < scale.CellsNo && i < MAX_CELLS; i++)
                pLines[i].Text = string.Format(Resource.Resource.CellLine, i + 1, weights[i], counts[i], status[i]);
        }

        private void pBtnScale_Click(object sender, UIMouseEventArgs e)
        {
            // The current name is passed in, and whatever name comes back is shown, even if it is
            // the same scale.
            ShowScale(GraphicCommand.ShowScaleSelection(pScaleName));
        }
    }
}
