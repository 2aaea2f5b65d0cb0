using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TestDxxx;

namespace Tests.TestDxxx
{
    /// <summary>
    /// Sets the device stand-in's model and option cards (its environment settings) and reads the
    /// test forms' result squares.
    /// </summary>
    static class Device
    {
        public static void Model(string model, string slot1 = null, string slot2 = null, string slot3 = null)
        {
            Environment.SetEnvironmentVariable("DEVICE_MODEL", model);
            Environment.SetEnvironmentVariable("DEVICE_SLOT1", slot1);
            Environment.SetEnvironmentVariable("DEVICE_SLOT2", slot2);
            Environment.SetEnvironmentVariable("DEVICE_SLOT3", slot3);
            // The model is detected once per program run; each test is a new "run". The 2050 models differ
            // from the 1050 ones only by their 800x600 screen, which the test host's is not: they are set as found.
            typeof(DeviceType).GetField("pType", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, model.StartsWith("DD2050") ? Enum.Parse(typeof(DeviceType.DeviceTypeEnum), model) : DeviceType.DeviceTypeEnum.NOT_INIT);
        }

        /// <summary>
        /// Calls the click handler of a service button that the form never shows, which no user can press.
        /// </summary>
        public static void ClickHidden(Form form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// The colour of the result square of the given name, or of a test dialog's only square (it has no name).
        /// </summary>
        public static Color Panel(Form form, string name = null)
        {
            return (name == null ? form.Controls.OfType<Panel>().Single() : form.Controls.Find(name, true).Single()).BackColor;
        }
    }
}
