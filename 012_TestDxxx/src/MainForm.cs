using System;
using System.Drawing;
using System.Windows.Forms;

namespace TestDxxx
{
    /// <summary>
    /// Start of the test program: stays hidden, opens the test form of the detected model and ends the
    /// program when that form closes.
    /// </summary>
    public class MainForm : Form
    {
        private bool pStarted;

        /// <summary>
        /// The test form of the model: DD1010 Form1010, DD1050X Form1050X, DD2050X Form2050X, DD2050
        /// Form2050, DD1050 FormXX50.
        /// </summary>
        public static Form CreateTestForm()
        {
            switch (DeviceType.Type)
            {
                case DeviceType.DeviceTypeEnum.DD1010:
                    return new Form1010();
                case DeviceType.DeviceTypeEnum.DD1050X:
                    return new Form1050X();
                case DeviceType.DeviceTypeEnum.DD2050X:
                    return new Form2050X();
                case DeviceType.DeviceTypeEnum.DD2050:
                    return new Form2050();
                default:
                    return new FormXX50();
            }
        }

        protected override void SetVisibleCore(bool value)
        {
            if (value && !pStarted)
            {
                pStarted = true;
                CreateHandle();
                BeginInvoke(new MethodInvoker(RunTestForm));
            }
            base.SetVisibleCore(false);
        }

        private void RunTestForm()
        {
            using (Form test = CreateTestForm())
            {
                // Windows CE shows a form over the whole screen from its top left corner.
                test.StartPosition = FormStartPosition.Manual;
                test.Location = new Point(0, 0);
                test.ShowDialog();
            }
            Close();
        }
    }
}
