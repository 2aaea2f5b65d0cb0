/*
 * Checks that a tap on the picture inside an internal ImageTemplate tile, created by name and
 * shown in a 300×300 form at the screen origin, raises the tile's own MouseUp exactly once; the
 * private uiImage field is read through reflection and tapped with Taps.Tap.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using AdvUIDataManager;
using Renvaren.UIElements;
using Xunit;

namespace Tests.AdvUIDataManager
{
    public class TileTests
    {
        [Fact]
        public void ATapOnATilesPictureReachesTheTile()
        {
            UIUserPanel tile = (UIUserPanel)Activator.CreateInstance(typeof(TextBoxItem).Assembly.GetType("AdvUIDataManager.Items.Image.ImageTemplate"));
            int taps = 0;
            tile.MouseUp += delegate { taps++; };
            using (Form form = new Form { StartPosition = FormStartPosition.Manual, Location = Point.Empty, ClientSize = new Size(300, 300) })
            {
                form.Controls.Add(tile);
                form.Show();
                Taps.Tap((Control)tile.GetType().GetField("uiImage", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tile));
            }
            Assert.Equal(1, taps);
        }
    }
}
