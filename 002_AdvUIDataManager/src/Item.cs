using System;
using Renvaren.UIElements;

namespace AdvUIDataManager
{
    /// <summary>
    /// A data-entry item of a form: a caption (header) element and the input control that the subclass creates.
    /// </summary>
    public abstract class Item
    {
        private UIControl pUIControl;
        private UILabel pUIHeaderControl;

        protected abstract UIControl CreateUIControl();

        /// <summary>
        /// The input control, created on first use.
        /// </summary>
        public UIControl UIControl
        {
            get
            {
                if (pUIControl == null)
                    pUIControl = CreateUIControl();
                return pUIControl;
            }
        }

        /// <summary>
        /// The caption element shown above the control.
        /// </summary>
        public UILabel UIHeaderControl
        {
            get
            {
                if (pUIHeaderControl == null)
                    pUIHeaderControl = new UILabel();
                return pUIHeaderControl;
            }
        }

        /// <summary>
        /// Name of the item property that is bound to the record field.
        /// </summary>
        public string BindingPropertyName { get; set; }

        public virtual void Dispose()
        {
            if (pUIControl != null)
                pUIControl.Dispose();
            if (pUIHeaderControl != null)
                pUIHeaderControl.Dispose();
        }
    }

    /// <summary>
    /// Custom pictures of items and products: Images\&lt;name&gt;.png in the application's folder.
    /// </summary>
    internal static class Environment
    {
        public static System.Drawing.Image GetCustomImage(string name)
        {
            string file = Path.EnvironmentInfo.Instance.PluginFolder + "\\ManagedFramework\\Images\\" + name + ".png";
            return new System.Drawing.Bitmap(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(file)));
        }
    }
}
