using System;
using System.Windows.Forms;
using AdvUIDataManager;
using AdvUIDataManager.List;
using Renvaren.UIElements;
using Renvaren.UIElements.Controls;

namespace Examples
{
    /// <summary>
    /// A plugin's data-entry screen built from AdvUIDataManager's items: a text item and a date item (tap it for the
    /// date picker), each under its caption, and the page counter of a list of 13 rows, 6 a page, on its second page.
    /// Close prints what was entered.
    /// </summary>
    internal static class DataManagerExample
    {
        public static void Run()
        {
            TextBoxItem article = new TextBoxItem { Text = "Apples", MaxLength = 20 };
            article.UIHeaderControl.Text = "Article";
            DateTimeItem packed = new DateTimeItem();
            packed.UIHeaderControl.Text = "Packed on";
            ScrollDataManager pages = new ScrollDataManager(6);
            pages.NextPage(13);

            using (Form form = new Form { Text = "Data entry" })
            {
                UIButton close = new UIButton { Text = "Close" };
                close.Click += delegate { form.Close(); };
                UIUniformGrid grid = new UIUniformGrid { Rows = 6 };
                grid.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 5, 5, 5, 5, 0, 0);
                grid.Children.Add(article.UIHeaderControl);
                grid.Children.Add(article.UIControl);
                grid.Children.Add(packed.UIHeaderControl);
                grid.Children.Add(packed.UIControl);
                grid.Children.Add(new UILabel { Text = "List page " + pages.GetPagesNumberStringFormat(13) });
                grid.Children.Add(close);
                UIElementPanelControl panel = new UIElementPanelControl { Dock = DockStyle.Fill };
                panel.Children.Add(grid);
                form.Controls.Add(panel);
                form.ShowDialog();
            }
            Console.WriteLine("Article: " + article.Text + ", packed on: " + packed.UIControl.Text);
            article.Dispose();
            packed.Dispose();
        }
    }
}
