using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AdvUIControls;
using AdvUIControls.Messagebox;
using Renvaren.Controls.OutlookControls;
using Renvaren.UIElements;
using Xunit;

namespace Tests.AdvUIControls
{
    /// <summary>
    /// The toolkit stand-in under 001's keyboard and message boxes.
    /// </summary>
    public class ToolkitTests
    {
        [Fact]
        public void TwoFastTapsOnAKeyBothRegister()
        {
            using (Form form = new Form { StartPosition = FormStartPosition.Manual, Location = Point.Empty, ClientSize = new Size(640, 480) })
            {
                AdvUIElementPanelControl panel = new AdvUIElementPanelControl { Dock = DockStyle.Fill };
                AdvUITextBox box = new AdvUITextBox { DataType = AdvUITextBox.DataTypeEnum.Integer, Layout = new ElementLayout(HAlignment.Left, VAlignment.Top, 5, 5, 5, 5, 200, 40) };
                box.SetVirtualKeyboard(new AdvKeyboard(form));
                panel.Children.Add(box);
                form.Controls.Add(panel);
                form.Show();
                Taps.Tap(box);
                Taps.Tap(Key(form, "1"), 2);
                Taps.Tap(Key(form, "OK"));
                Assert.Equal("11", box.Text);
            }
        }

        private static Control Key(Control parent, string text)
        {
            return parent.Controls.OfType<ImageButton>().FirstOrDefault(k => k.Text == text)
                ?? parent.Controls.Cast<Control>().Select(c => Key(c, text)).FirstOrDefault(k => k != null);
        }

        [Fact]
        public void YesNoCancelBoxListsItsButtonsTopDown()
        {
            string order = null;
            Dialogs.Answer(() => YesNoCancelMessage.ShowDialog("Save the changes?"),
                box => order = string.Join(",", box.Controls.OfType<Button>().OrderBy(b => b.Top).Select(b => b.Text)));
            Assert.Equal("Yes,No,Cancel", order);
        }
    }
}
