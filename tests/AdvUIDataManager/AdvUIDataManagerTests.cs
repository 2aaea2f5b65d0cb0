/*
 * xUnit tests for data-manager items, paging and row templates: a text item mirrors its control, a
 * card read from a serial feed fills a text item, the date item takes the picker's value, pages
 * move forward and back, and templates show their data. Internal types are created by name from
 * the assembly that holds TextBoxItem and are reached through reflection. The card test writes
 * into a feed directory named by the SERIAL_FEED environment variable and runs inside
 * Terminal.Run; the date test answers the picker through Dialogs.Answer.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using AdvUIControls;
using AdvUIControls.DateTimeComponent;
using AdvUIDataManager;
using AdvUIDataManager.List;
using Renvaren.UIElements;
using Xunit;

namespace Tests.AdvUIDataManager
{
    public class AdvUIDataManagerTests
    {
        /// <summary>
        /// GetType returns null for an unknown name, and CreateInstance then throws. Matching a
        /// constructor depends on args, and an empty args array picks the parameterless one.
        /// </summary>
        private static object NewInternal(string typeName, params object[] args)
        {
            return Activator.CreateInstance(typeof(TextBoxItem).Assembly.GetType(typeName), args);
        }

        [Fact]
        public void TextItemCopiesEditsAndRaisesTextChanged()
        {
            TextBoxItem item = new TextBoxItem { Text = "12", MaxLength = 5 };
            int changes = 0;
            item.TextChanged += delegate { changes++; };

            AdvUITextBox box = Assert.IsType<AdvUITextBox>(item.UIControl);
            Assert.Equal("12", box.Text);
            // An edit made on the control must flow back into item.Text and raise TextChanged
            // exactly once.
            box.Text = "345";

            Assert.Equal("345", item.Text);
            Assert.Equal(1, changes);
            item.Dispose();
        }

        [Fact]
        public void CardSwipedAtTheConfiguredReaderLandsCutInTheField()
        {
            // The shipped reader Reader1 (SerialReader on COM1), fed through the serial stand-in.
            string feed = "/tmp/serialfeed-" + System.Diagnostics.Process.GetCurrentProcess().Id;
            // The feed path carries the process id so that separate runs do not share it. The
            // variable is set before Terminal.Run so that the reader finds it.
            Environment.SetEnvironmentVariable("SERIAL_FEED", feed);
            string text = null;
            Terminal.Run(delegate
            {
                TextBoxItem item = new TextBoxItem { CardEnabled = true, CardPrefix = "ID", CardFrom = 2, CardLength = 4 };
                UIControl box = item.UIControl;
                // Writes 20 bytes, the full length of both lines. Only the first line starts with
                // the "ID" prefix.
                using (FileStream port = new FileStream(feed + "/COM1", FileMode.Open, FileAccess.Write))
                    port.Write(Encoding.ASCII.GetBytes("ID123456\r\nXX987654\r\n"), 0, 20);
                // Pumps messages for about 3 seconds (30 × 100 ms) so that the reader's data can
                // reach the field.
                for (int i = 0; i < 30; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
                text = box.Text;
                item.Dispose();
            });
            Directory.Delete(feed, true);
            // Traced: "ID123456" cut from index 2 with length 4 gives "1234". The "XX" line lacks
            // the prefix, so it does not replace it.
            Assert.Equal("1234", text);
        }

        [Fact]
        public void DateItemTakesThePickersValue()
        {
            DateTimeItem item = new DateTimeItem();
            UIControl box = item.UIControl;
            // OnClick is protected on UIControl and is invoked with null arguments. The picker it
            // opens is confirmed with OK unchanged, so the value is today.
            Dialogs.Answer(() => typeof(UIControl).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(UIMouseEventArgs) }, null)
                .Invoke(box, new object[] { null }), form =>
            {
                Control ok = Assert.IsType<DateTimeForm>(form).Controls.Find("btnOk", true).Single();
                Members.Click(ok);
            });

            Assert.Equal(DateTime.Now.Date, item.DateTimeValue.Date);
            Assert.Equal(item.DateTimeValue.ToString(), box.Text);
            item.Dispose();
        }

        [Fact]
        public void ScrollStringPagesForwardAndBack()
        {
            // With 6 per page, 13 items make 3 pages (6 + 6 + 1), and LastPage gives the
            // zero-based index 2. Zero items show "[0 / 0]".
            ScrollDataManager pages = new ScrollDataManager(6);
            Assert.Equal("[0 / 0]", pages.GetPagesNumberStringFormat(0));
            Assert.Equal(3, pages.GetPagesNumber(13));
            Assert.Equal(2, pages.LastPage(13));
            // Once on the last page, NextPage gives null and the counter reads "[3 / 3]".
            Assert.Null(pages.NextPage(13));
            Assert.Equal("[3 / 3]", pages.GetPagesNumberStringFormat(13));

            object strings = NewInternal("AdvUIDataManager.List.ScrollString", 2);
            // Two per page over five strings gives the pages [a,b], [c,d], [e]. The first
            // LoadNextPage yields [c,d], so loading starts on the first page.
            strings.GetType().GetProperty("DataSource").SetValue(strings, new[] { "a", "b", "c", "d", "e" });
            Func<string, IEnumerable> load = name => (IEnumerable)strings.GetType().GetMethod(name).Invoke(strings, null);
            Assert.Equal(new[] { "c", "d" }, load("LoadNextPage").Cast<string>());
            Assert.Equal(new[] { "e" }, load("LoadLastPage").Cast<string>());
            Assert.Null(load("LoadNextPage"));
            Assert.Equal(new[] { "c", "d" }, load("LoadPrevPage").Cast<string>());
        }

        [Fact]
        public void TemplatesShowTheirData()
        {
            UIUserPanel row = (UIUserPanel)NewInternal("AdvUIDataManager.List.StringTemplate");
            row.DataContext = 42;
            // Per the assertion, a null assignment keeps the earlier value, which is held as its
            // string form "42".
            row.DataContext = null;
            Assert.Equal("42", row.DataContext);

            // The tile shows the item's custom picture from the application's Images folder.
            Directory.CreateDirectory("/NAND_Flash/Public/ManagedFramework/Images");
            // A 2×2 picture named after the item, so the width check proves that the tile loaded
            // this file.
            new System.Drawing.Bitmap(2, 2).Save("/NAND_Flash/Public/ManagedFramework/Images/Apple.png");
            UIUserPanel tile = (UIUserPanel)NewInternal("AdvUIDataManager.Items.Image.ImageTemplate");
            tile.DataContext = new { Name = "Apple" };
            Assert.Equal("Apple", Members.Field<AdvUILabel>(tile, "advUILabel").Text);
            Assert.Equal(2, Members.Field<UIImage>(tile, "uiImage").Image.Width);
        }
    }
}
