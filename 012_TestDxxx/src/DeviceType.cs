/*
 * Detects the device model once from the high nibble of two debug registers read through
 * option_io, using primary screen height to tell the 1050 and 2050 variants apart, and caches the
 * result statically.
 */
using System;
using System.Windows.Forms;

namespace TestDxxx
{
	class DeviceType
	{
		public enum DeviceTypeEnum
		{
			NOT_INIT = 0,
			UNKNOWN=1,
			DD1050 = 2,
			DD2050 = 3,
			DD1010 = 4,
			DD1050X = 5,
			DD2050X =6,

		}

		private static DeviceTypeEnum pType = DeviceTypeEnum.NOT_INIT;

		public static DeviceTypeEnum Type
		{
			get
			{
				if (pType != DeviceTypeEnum.NOT_INIT)
					return pType;

				byte debugReg = (byte)option_io.Instance.GetDebugRegisterDD1010();
				// Only the high nibble counts, so a register read of 0xC7 masks to 0xC0 and
				// selects DD1010.
				if ((debugReg & 0xF0) == 0xC0)
				{
					pType = DeviceTypeEnum.DD1010;
					return pType;
				}
				debugReg = (byte)option_io.Instance.GetDebugRegisterDD1050X();
				if ((debugReg & 0xF0) == 0xD0)
				{
					if (Screen.PrimaryScreen.Bounds.Height < 500)
						pType = DeviceTypeEnum.DD1050X;
					else
						pType = DeviceTypeEnum.DD2050X;
					return pType;
				}

				// With neither register matching, a primary screen under 500 pixels high gives
				// DD1050, otherwise DD2050.
				if (Screen.PrimaryScreen.Bounds.Height < 500)
					pType = DeviceTypeEnum.DD1050;
				else
					pType = DeviceTypeEnum.DD2050;
				return pType;
			}
		}
	}
}
