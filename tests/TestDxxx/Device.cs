using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using TestDxxx;

namespace Tests.TestDxxx
{
    /// <summary>
    /// Sets the device stand-in's model and option cards (its environment settings) and presses the
    /// test forms' buttons the way a user's click does.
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

        public static void Click(Form form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { null, EventArgs.Empty });
        }

        public static T Field<T>(object form, string name)
        {
            for (Type t = form.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (f != null)
                    return (T)f.GetValue(form);
            }
            throw new MissingFieldException(name);
        }

        public static Color Panel(Form form, string name)
        {
            return Field<Panel>(form, name).BackColor;
        }
    }
}
