using System;
using System.Reflection;
using System.Windows.Forms;
using Renvaren.UIElements;

namespace Tests
{
    /// <summary>
    /// The controls and state that the program's screens keep in their own (private) fields, and a tap on a control.
    /// </summary>
    public static class Members
    {
        public static T Field<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (f != null)
                    return (T)f.GetValue(owner);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// A tap on a control that the user can reach (shown and enabled): its Click, the toolkit's own for its elements.
        /// </summary>
        public static void Click(Control control)
        {
            Xunit.Assert.True(control.Visible && control.Enabled, control.Name + " " + control.Text + " is hidden or disabled");
            if (control is UIElement)
                typeof(UIElement).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(UIMouseEventArgs) }, null)
                    .Invoke(control, new object[] { new UIMouseEventArgs(1, 1) });
            else
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }
    }
}
