/*
 * Builds a one-column grid with one 85 px row for each scale, tinting the row of the current
 * scale. Each row's button stores its scale's name in pSelected and closes the form; Cancel closes
 * without changing pSelected.
 */
namespace BelneMex.Form.Scale
{
    using BelneMex.Template;
    using CbScaleCommunication;
    using PluginCbMpp;
    using Renvaren.UIElements;
    using System.Drawing;

    /// <summary>
    /// One ScaleTemplate row per scale; the row's button picks its scale. Selected stays the
    /// current scale when the screen is cancelled.
    /// </summary>
    internal class ScaleSelectionForm : ScreenForm
    {
        private string pSelected;

        public ScaleSelectionForm(string current)
        {
            pSelected = current;
            this.Title = Resource.Resource.ScaleSelection;
            UIGridPanel list = new UIGridPanel();
            list.Columns.Add(new GridLinePosition(100D, GridLineValueType.Percent, true));
            foreach (Scale scale in ScaleManager.Instance.ScaleListByName.Values)
            {
                ScaleTemplate row = new ScaleTemplate();
                row.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 600, 80);
                row.DataContext = scale;
                if (scale.InstanceName == current)
                    row.BackColor = Color.PaleTurquoise;
                // Copied into a local so that each click handler keeps the name of its own row's
                // scale.
                string name = scale.InstanceName;
                // The type label lies over the button's cell, so the button is brought above it.
                row.pBtn.Visible = true;
                row.pBtn.BringToFront();
                row.pBtn.Text = Resource.Resource.Select;
                row.pBtn.Font = new Font("Tahoma", 14F, FontStyle.Bold);
                row.pBtn.Click += delegate
                {
                    pSelected = name;
                    this.Close();
                };
                list.Rows.Add(new GridLinePosition(85D, GridLineValueType.Pixel, true));
                // Puts the row in the grid row just added, so the scales appear in the order
                // ScaleListByName.Values yields them.
                list.Children.Add(row, 0, list.Rows.Count - 1);
            }
            // The final percent row takes the height left below the scale rows, so those rows keep
            // their 85 px.
            list.Rows.Add(new GridLinePosition(100D, GridLineValueType.Percent, true));
            SetContent(list);
            AddButton(Resource.Resource.Cancel, Color.LemonChiffon, delegate { this.Close(); });
        }

        public string Selected
        {
            get { return pSelected; }
        }
    }
}
