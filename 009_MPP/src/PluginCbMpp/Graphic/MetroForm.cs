/*
 * Builds a borderless, maximized screen on a grid with one column and three rows: a fixed 45-pixel
 * title row, a content row that takes the remaining height, and an 85-pixel row holding a Close
 * button. A derived screen calls SetContent to show its title in both the window text and the
 * title label, and to place its own element in the middle row. NewList gives such a screen a
 * vertically scrolling list whose rows are drawn by LineTemplate, one label per string. Closing is
 * the only action the screen itself offers.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renvaren.Drawing;
using Renvaren.UIElements;
using Renvaren.UIElements.Controls;
using PluginCbMpp.LanguageResources;

namespace PluginCbMpp.Graphic
{
    /// <summary>
    /// Full-screen metrology screen: title, content and a Close button, in the look of YearPwdForm.
    /// </summary>
    internal class MetroForm : Form
    {
        private UIElementPanelControl pPanel;

        private UIGridPanel pGrid;

        private UILabel pLblTitle;

        private UIButton pBtnClose;

        public MetroForm()
        {
            pPanel = new UIElementPanelControl();
            // Layout of both the element panel and the form is suspended while the properties
            // below are set, so they do not relayout once per property. Both are resumed at the
            // end of the constructor.
            pPanel.SuspendElementLayout();
            this.SuspendLayout();
            pPanel.Dock = DockStyle.Fill;
            pPanel.BackgroundGradient = new GradientColor(Color.WhiteSmoke, Color.Transparent, Color.Transparent, Color.LightGray, 50, 50, FillDirection.Vertical);

            pGrid = new UIGridPanel();
            // 630 and 470 are the 640×480 client size set below, less 5 on each side.
            pGrid.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 5, 5, 5, 5, 630, 470);
            pGrid.Columns.Add(new GridLinePosition(100D, GridLineValueType.Percentage, true));
            // The two pixel rows are fixed and the percentage row gets what is left. At the
            // designed 470-pixel height the content row is 470 − 45 − 85 = 340 pixels.
            pGrid.Rows.Add(new GridLinePosition(45D, GridLineValueType.Pixel, true));
            pGrid.Rows.Add(new GridLinePosition(100D, GridLineValueType.Percentage, true));
            pGrid.Rows.Add(new GridLinePosition(85D, GridLineValueType.Pixel, true));

            pLblTitle = new UILabel();
            pLblTitle.AutoSize = false;
            pLblTitle.BackColor = Color.Aqua;
            pLblTitle.Font = new Font("Tahoma", 16F, FontStyle.Bold);
            pLblTitle.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 5, 0, 0);
            pLblTitle.RoundedCornerRadius = 10;
            pLblTitle.TextAlignment = Alignment.MiddleLeft;
            pLblTitle.TextPadding = new Thickness(5, 0, 0, 0);
            // Children.Add takes the column first, then the row, so this is column 0, row 0.
            pGrid.Children.Add(pLblTitle, 0, 0);

            pBtnClose = new UIButton();
            pBtnClose.BackgroundGradient = new GradientColor(Color.LemonChiffon, Color.Transparent, Color.Transparent, Color.Snow, 50, 50, FillDirection.Vertical);
            pBtnClose.BorderThickness = 0;
            pBtnClose.Font = new Font("Tahoma", 18F, FontStyle.Bold);
            // A 75-pixel-high button with 5-pixel margins above and below exactly fills the
            // 85-pixel bottom row.
            pBtnClose.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 5, 5, 5, 5, 310, 75);
            pBtnClose.RoundedCornerRadius = 10;
            // Read once, with whatever Resource.Culture is set when the form is constructed.
            pBtnClose.Text = Resource.str_Close;
            pBtnClose.Click += new UIMouseEventHandler(pBtnClose_Click);
            pGrid.Children.Add(pBtnClose, 0, 2);

            pPanel.Children.Add(pGrid);
            this.BackColor = Color.WhiteSmoke;
            // 640×480 is the design size the grid numbers refer to. Because the window is then
            // maximized without a border, the real size follows the screen.
            this.ClientSize = new Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(pPanel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.WindowState = FormWindowState.Maximized;
            pPanel.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Each call adds another child to row 1 without removing an earlier one, so a screen is
        /// expected to call it once.
        /// </summary>
        protected void SetContent(string title, UIElement content)
        {
            this.Text = title;
            pLblTitle.Text = title;
            pGrid.Children.Add(content, 0, 1);
        }

        /// <summary>
        /// A read-only, scrolling list of text lines.
        /// </summary>
        protected static UIListView NewList(List<string> lines)
        {
            // The list is transparent and borderless so the panel's gradient shows through, and
            // each string in lines is rendered by one LineTemplate.
            UIListView list = new UIListView();
            list.AllowedScrollDirection = ScrollDirection.Vertical;
            list.BackColor = Color.Transparent;
            list.BorderThickness = 0;
            list.DataTemplate = new LineTemplate();
            list.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 0, 0);
            list.DataSource = lines;
            return list;
        }

        /// <summary>
        /// Wired through the UI library's mouse event in the constructor.
        /// </summary>
        private void pBtnClose_Click(object sender, UIMouseEventArgs e)
        {
            this.Close();
        }
    }

    /// <summary>
    /// One text line of a MetroForm list; the item itself is the text.
    /// </summary>
    internal class LineTemplate : UIUserPanel
    {
        /// <summary>
        /// Each row is a 620×36 panel with a single label anchored to the top.
        /// </summary>
        public LineTemplate()
        {
            UILabel label = new UILabel();
            label.AutoSize = false;
            label.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            label.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 5, 0, 5, 0, 0, 0);
            label.TextAlignment = Alignment.MiddleLeft;
            // An empty member name binds Text to the item itself. Never means edits to the label
            // are not written back to the string.
            label.DataBindings.Add(new ElementBinding("Text", "", DataSourceUpdateMode.Never));
            this.Children.Add(label);
            this.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Top, 0, 0, 0, 0, 620, 36);
            this.Size = new Size(620, 36);
        }
    }
}
