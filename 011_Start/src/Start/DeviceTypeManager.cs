using System.Windows.Forms;

namespace Start
{
    /// <summary>
    /// Terminal model, found once: the CPLD debug register names the DD1010 (0xC?) and the
    /// DD1050X/DD2050X (0xD?); otherwise, and between the X models, the screen height decides.
    /// </summary>
    internal class DeviceTypeManager
    {
        public enum DeviceType
        {
            NOT_INIT = 0,
            UNKNOWN = 1,
            DD1050 = 2,
            DD2050 = 3,
            DD1010 = 4,
            DD1050X = 5,
            DD2050X = 6,
        }

        /// <summary>
        /// IOCTL_CPLD_GET_REGISTER of the DD1010 and DD1050X drivers: CTL_CODE(0x22, 2140, 0, 0).
        /// </summary>
        private const int IOCTL_CPLD_GET_REGISTER = 0x222170;

        private static DeviceType pDevice = DeviceType.NOT_INIT;

        public static DeviceType Device
        {
            get
            {
                if (pDevice != DeviceType.NOT_INIT)
                    return pDevice;

                byte debugReg = (byte)ReadDebugRegister();
                bool small = Screen.PrimaryScreen.Bounds.Height < 500;
                if ((debugReg & 0xF0) == 0xC0)
                    pDevice = DeviceType.DD1010;
                else if ((debugReg & 0xF0) == 0xD0)
                    pDevice = small ? DeviceType.DD1050X : DeviceType.DD2050X;
                else
                    pDevice = small ? DeviceType.DD1050 : DeviceType.DD2050;
                return pDevice;
            }
        }

        /// <summary>
        /// Register 0 of the CPLD; 0 when the driver does not answer.
        /// </summary>
        private static int ReadDebugRegister()
        {
            byte[] register = new byte[4];
            byte[] value = new byte[4];
            int returned = 0;
            try
            {
                option_io.DeviceIoControlCE((int)option_io.Instance.hCpld, IOCTL_CPLD_GET_REGISTER, register, register.Length, value, value.Length, ref returned, System.IntPtr.Zero);
            }
            catch (System.Exception ex)
            {
                ApplicationLogger.WriteLog("Device type detection error: " + ex.Message);
            }
            return System.BitConverter.ToInt32(value, 0);
        }
    }
}
