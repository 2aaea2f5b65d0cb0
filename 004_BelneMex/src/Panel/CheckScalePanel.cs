/*
 * Builds a scale-picking list: a two-row grid puts a fixed-height title strip above a vertically
 * scrolling list view, and the list view draws each bound item with ScaleCheckTemplate. A caller
 * sets the title through TitleLabel, binds ScaleCheck objects through ScaleList, and later reads
 * each object's Checked flag to learn which scales were picked. ScaleCheck holds a fixed name and
 * a flag that starts false.
 */
using System.Drawing;
using System.Windows.Forms;
using Renvaren.UIElements;

namespace BelneMex.Panel
{
    /// <summary>
    /// A title over a list of scales, one check box each; a tap writes Checked back to the
    /// ScaleCheck of its row.
    /// </summary>
    internal class CheckScalePanel : UIUserPanel
    {
        private UIGridPanel pGrid;
        private UILabel pLblTitle;
        private UIListView pScaleList;

        public CheckScalePanel()
        {
            pGrid = new UIGridPanel();
            // There is one full-width column. Row 0 is a fixed 45-pixel strip for the title, and
            // row 1 takes the remaining height, which is where the list scrolls.
            pGrid.Columns.Add(new GridLinePosition(100D, GridLineValueType.Percent, true));
            pGrid.Rows.Add(new GridLinePosition(45D, GridLineValueType.Pixel, true));
            pGrid.Rows.Add(new GridLinePosition(100D, GridLineValueType.Percent, true));
            pGrid.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 0, 0);

            pLblTitle = new UILabel();
            pLblTitle.AutoSize = false;
            pLblTitle.BackColor = Color.Aqua;
            pLblTitle.Font = new Font("Tahoma", 16F, FontStyle.Bold);
            pLblTitle.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 5, 0, 0);
            pLblTitle.RoundedCornerRadius = 10;
            pLblTitle.TextPadding = new Thickness(5, 0, 0, 0);
            pGrid.Children.Add(pLblTitle, 0, 0);

            pScaleList = new UIListView();
            pScaleList.AllowedScrollDirection = ScrollDirection.Vertical;
            pScaleList.BorderThickness = 0;
            pScaleList.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 0, 0);
            // Each item in the list is drawn through a new ScaleCheckTemplate, so items must
            // expose Name and Checked for that template's bindings.
            pScaleList.DataTemplate = new ScaleCheckTemplate();
            pGrid.Children.Add(pScaleList, 0, 1);

            this.Children.Add(pGrid);
        }

        public string TitleLabel
        {
            get { return pLblTitle.Text; }
            set { pLblTitle.Text = value; }
        }

        /// <summary>
        /// Returns the list view itself, so callers set its data and read items back through it;
        /// the panel keeps no copy of the scales.
        /// </summary>
        public UIListView ScaleList
        {
            get { return pScaleList; }
        }
    }

    /// <summary>
    /// One row of CheckScalePanel: the check box of a ScaleCheck.
    /// </summary>
    internal class ScaleCheckTemplate : UIUserPanel
    {
        public ScaleCheckTemplate()
        {
            UICheckBox check = new UICheckBox();
            check.Font = new Font("Tahoma", 18F, FontStyle.Regular);
            check.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 5, 2, 5, 2, 0, 0);
            // Name has only a getter on ScaleCheck, so this binding is one-way and never writes
            // back.
            check.DataBindings.Add(new ElementBinding("Text", "Name", DataSourceUpdateMode.Never));
            // This binding is two-way: toggling the box sets ScaleCheck.Checked as soon as the
            // property changes, without waiting for focus to leave.
            check.DataBindings.Add(new ElementBinding("Checked", "Checked", DataSourceUpdateMode.OnPropertyChanged));
            this.Children.Add(check);
            this.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Top, 0, 0, 0, 0, 0, 55);
            this.Size = new Size(600, 55);
        }
    }

    /// <summary>
    /// A scale name and whether it is picked.
    /// </summary>
    internal class ScaleCheck
    {
        private string pName;
        /// <summary>
        /// Defaults to false, so every scale starts unpicked until the caller or the user sets it.
        /// </summary>
        private bool pChecked;

        public ScaleCheck(string name)
        {
            pName = name;
        }

        public string Name
        {
            get { return pName; }
        }

        public bool Checked
        {
            get { return pChecked; }
            set { pChecked = value; }
        }
    }
}
