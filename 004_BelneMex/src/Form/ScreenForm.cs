/*
 * Builds a borderless 640 by 480 form, maximized at the top-left corner. Its one element panel
 * holds a three-row grid: a title label, the content and a one-row grid of buttons. Subclasses
 * fill it from their constructors through Title, SetContent and AddButton. Layout stays suspended
 * while the tree is built and is resumed without forcing an immediate layout.
 */
using System.Drawing;
using System.Windows.Forms;
using Renvaren.Drawing;
using Renvaren.UIElements;
using Renvaren.UIElements.Controls;

namespace BelneMex.Form
{
    /// <summary>
    /// Full-screen scale screen in the look of SumSettingForm: a title, the content and a row of
    /// buttons at the bottom.
    /// </summary>
    internal class ScreenForm : System.Windows.Forms.Form
    {
        private UIElementPanelControl pPanel;
        private UIGridPanel pGrid;
        private UILabel pLblTitle;
        private UIUniformGrid pButtons;

        public ScreenForm()
        {
            pPanel = new UIElementPanelControl();
            // Both layouts stay suspended until the end of the constructor, so the tree is laid
            // out once rather than after each addition.
            pPanel.SuspendElementLayout();
            this.SuspendLayout();
            pPanel.Dock = DockStyle.Fill;
            pPanel.BackgroundGradient = new GradientColor(Color.WhiteSmoke, Color.Transparent, Color.Transparent, Color.LightGray, 50, 50, FillDirection.LeftRight);

            pGrid = new UIGridPanel();
            pGrid.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 5, 5, 5, 0, 630, 475);
            pGrid.Columns.Add(new GridLinePosition(100D, GridLineValueType.Percent, true));
            // Row 0 is the 40 px title, row 1 holds the content, and row 2 is the 80 px button
            // bar.
            pGrid.Rows.Add(new GridLinePosition(40D, GridLineValueType.Pixel, true));
            pGrid.Rows.Add(new GridLinePosition(100D, GridLineValueType.Percent, true));
            pGrid.Rows.Add(new GridLinePosition(80D, GridLineValueType.Pixel, true));

            pLblTitle = new UILabel();
            pLblTitle.AutoSize = false;
            pLblTitle.BackColor = Color.Aqua;
            pLblTitle.Font = new Font("Tahoma", 16F, FontStyle.Bold);
            pLblTitle.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 5, 0, 0);
            pLblTitle.RoundedCornerRadius = 10;
            pLblTitle.TextPadding = new Thickness(5, 0, 0, 0);
            pGrid.Children.Add(pLblTitle, 0, 0);

            pButtons = new UIUniformGrid();
            pButtons.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 0, 0);
            // With one row, every added button joins the same bar.
            pButtons.Rows = 1;
            pGrid.Children.Add(pButtons, 0, 2);

            pPanel.Children.Add(pGrid);
            this.BackColor = Color.WhiteSmoke;
            this.ClientSize = new Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(pPanel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.Manual;
            this.Location = Point.Empty;
            this.WindowState = FormWindowState.Maximized;
            pPanel.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }

        protected string Title
        {
            get { return pLblTitle.Text; }
            set
            {
                // The form's Text carries the title as well as the label does.
                this.Text = value;
                pLblTitle.Text = value;
            }
        }

        protected void SetContent(UIElement content)
        {
            // The content's own Layout is replaced so that it stretches over its cell. A second
            // call adds another child to the same cell and does not remove the first.
            content.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 0, 0);
            pGrid.Children.Add(content, 0, 1);
        }

        protected UIButton AddButton(string text, Color color, UIMouseEventHandler click)
        {
            UIButton button = new UIButton();
            // The given colour starts the gradient and also becomes the border colour.
            button.BackgroundGradient = new GradientColor(color, Color.Transparent, Color.Transparent, Color.Snow, 50, 50, FillDirection.LeftRight);
            button.BorderColor = color;
            button.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            button.ForeColor = Color.Black;
            button.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 5, 5, 5, 5, 0, 0);
            button.RoundedCornerRadius = 10;
            button.Text = text;
            // The handler is attached directly. Buttons are appended in call order, and the
            // returned button lets the caller change it later.
            button.Click += click;
            pButtons.Children.Add(button);
            return button;
        }
    }
}
