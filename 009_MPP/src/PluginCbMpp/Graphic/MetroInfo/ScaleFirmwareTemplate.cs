/*
 * Draws one bordered, rounded 190×80 tile with two labels bound by member name to the item's
 * InstanceName and Firmware, the first bold at the top and the second regular at the bottom.
 */
using System.Drawing;
using System.Windows.Forms;
using Renvaren.Drawing;
using Renvaren.UIElements;

namespace PluginCbMpp.Graphic.MetroInfo
{
    /// <summary>
    /// One tile of the firmware list: the scale's name over its firmware version.
    /// </summary>
    internal class ScaleFirmwareTemplate : UIUserPanel
    {
        public ScaleFirmwareTemplate()
        {
            this.SuspendLayout();
            this.BorderColor = Color.Black;
            this.BorderThickness = 1;
            this.RoundedCornerRadius = 10;
            this.Children.Add(label("InstanceName", FontStyle.Bold, VAlignment.Top));
            this.Children.Add(label("Firmware", FontStyle.Regular, VAlignment.Bottom));
            this.Size = new Size(190, 80);
            this.ResumeLayout();
        }

        /// <summary>
        /// Both labels share the font size, the 35-pixel height and centered text. Only the bound
        /// member, the weight and the vertical anchor differ. Never keeps each binding one-way,
        /// from item to label.
        /// </summary>
        private static UILabel label(string member, FontStyle style, VAlignment vertical)
        {
            UILabel l = new UILabel();
            l.AutoSize = false;
            l.Font = new Font("Tahoma", 14F, style);
            l.Layout = new ElementLayout(HAlignment.Stretch, vertical, 5, 5, 5, 5, 0, 35);
            l.TextAlignment = Alignment.MiddleCenter;
            l.DataBindings.Add(new ElementBinding("Text", member, DataSourceUpdateMode.Never));
            return l;
        }
    }
}
