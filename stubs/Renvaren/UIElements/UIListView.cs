// Stand-in for the Renvaren toolkit (outside code, no package serves it): list, image, button bar and roller elements of Renvaren.UIElements.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Renvaren.UIElements
{
    /// <summary>
    /// Shows one row per item of DataSource, top to bottom: a new instance of the DataTemplate's
    /// class, with the template's layout and colours, whose DataContext is the item.
    /// </summary>
    public class UIListView : UIControl
    {
        private UIControl pDataTemplate;
        private UIControl pSelectedDataTemplate;
        private object pDataSource;
        private List<UIControl> pRows = new List<UIControl>();

        public ScrollDirection AllowedScrollDirection { get; set; }

        public virtual UIControl DataTemplate
        {
            get { return pDataTemplate; }
            set { pDataTemplate = value; CreateRows(); }
        }

        public virtual UIControl SelectedDataTemplate
        {
            get { return pSelectedDataTemplate; }
            set { pSelectedDataTemplate = value; }
        }

        public object DataSource
        {
            get { return pDataSource; }
            set { pDataSource = value; CreateRows(); }
        }

        private void CreateRows()
        {
            SuspendLayout();
            foreach (UIControl row in pRows)
            {
                Controls.Remove(row);
                row.Dispose();
            }
            pRows.Clear();
            if (pDataTemplate != null && pDataSource is IEnumerable)
                foreach (object item in (IEnumerable)pDataSource)
                {
                    UIControl row = (UIControl)Activator.CreateInstance(pDataTemplate.GetType(), true);
                    row.Layout = pDataTemplate.Layout;
                    row.Size = pDataTemplate.Size;
                    row.ForeColor = pDataTemplate.ForeColor;
                    row.BackColor = pDataTemplate.BackColor;
                    row.DataContext = item;
                    pRows.Add(row);
                    Controls.Add(row);
                }
            ResumeLayout(true);
        }

        protected override void ArrangeChildren(Rectangle area)
        {
            int y = area.Y;
            foreach (UIControl row in pRows)
            {
                ElementLayout layout = row.Layout;
                int height = (layout != null && layout.Height > 0 ? layout.Height : row.Height)
                    + (layout != null ? layout.Margin.Top + layout.Margin.Bottom : 0);
                ArrangeChild(row, new Rectangle(area.X, y, area.Width, height));
                y += height;
            }
        }
    }

    /// <summary>
    /// A picture scaled to fit (keeping its proportions).
    /// </summary>
    public class UIImage : UIElement
    {
        private Image pImage;

        public ImageSizeMode ImageSizeMode { get; set; }

        protected override bool PassesTaps
        {
            get { return true; }
        }

        public Image Image
        {
            get { return pImage; }
            set { pImage = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle rect = ContentRectangle;
            if (pImage == null || rect.Width <= 0 || rect.Height <= 0) return;
            float scale = Math.Min((float)rect.Width / pImage.Width, (float)rect.Height / pImage.Height);
            int w = (int)(pImage.Width * scale), h = (int)(pImage.Height * scale);
            e.Graphics.DrawImage(pImage, rect.X + (rect.Width - w) / 2, rect.Y + (rect.Height - h) / 2, w, h);
        }
    }

    /// <summary>
    /// Base of the button bars: an item template and the check-change notification of an item.
    /// </summary>
    public class UIBaseButtonBar : UIControl
    {
        private UIButton pItemTemplate = new UIButton();

        public UIButton ItemTemplate
        {
            get { return pItemTemplate; }
        }

        protected virtual void OnItemCheckChanged(UIBarItemEventArgs e)
        {
            Invalidate();
        }

        public class UIBarItem
        {
            public string Text;
            public bool Check;
        }

        public class UIBarItemEventArgs : EventArgs
        {
            private UIBarItem pItem;

            public UIBarItemEventArgs(UIBarItem item)
            {
                pItem = item;
            }

            public UIBarItem Item { get { return pItem; } }
        }
    }

    /// <summary>
    /// A row of segments; nothing in the product fills it, so it only keeps the template.
    /// </summary>
    public class UISegmentedButtons : UIBaseButtonBar
    {
    }

    /// <summary>
    /// Date/time roller; the product only derives from it (to beep on a press).
    /// </summary>
    public class UIDateTimeRoller : UIControl
    {
    }
}
