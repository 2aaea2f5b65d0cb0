/*
 * Drives board I/O lines through two Windows CE stream drivers, opened lazily by device name:
 * CIO1: for the CPLD and GIO1: for the GPIO controller. Each set or test call packs the line
 * number into a byte buffer, plus the wanted level for writes. It sends the buffer with
 * DeviceIoControl, using an IOCTL code built by CTL_CODE. One shared instance, exposed through
 * Instance, keeps both handles. The backlight and display helpers combine line writes, and the
 * finalizer closes whichever handles were opened.
 */
using System;
using System.Runtime.InteropServices;

namespace Start
{
	internal class option_io
	{
		/// <summary>
		/// Enum values are passed unchanged to the drivers as line numbers. cpld_out has no member
		/// with value 0, and backlight_on and backlight_off treat 0 as "no second line".
		/// </summary>
		public enum cpld_out:uint {OUT1=3, OUT2=4, EN_I2C_SLOT0=5, EN_I2C_SLOT1=6, EN_I2C_SLOT2=7, EN_I2C_SLOT3=8,LCD_CPLD_VDDEN=9,
			LCD_BUFF_OE_NEG=10,LCD_GRAY_ON_OFF=11,LCD_CPLD_LAMP_ON=12,DISPL_N21V_SHDOWN=13,BUZZER=17};
		public enum cpld_in:uint {IN1=22, IN2=23};
		public enum gpio_line:uint {UART4_RS232_EN_L=103, UART4_RS485_TX_EN_H=101,UART4_RS485_RX_EN_L=106,UART4_TTL_BIL_EN_L=87,INPUT_KEY_CALIB=102,
			IRQ_SLOT_12=104,IRQ_SLOT_23=12,IRQ_SLOT_13=52,IRQ_EXT_KEYBD=100};
		public enum dac_address:byte{DAC_DIMMING_INVERTER=0x18,DAC_BRIGHT_LCD_STN=0x1a,DAC_LED_BACKLIGHT=0x4C};

		public enum CPLD_VALUE
		{
			CPLD_LOW = 0,
			CPLD_HIGH = 1
		};

		public enum GPIO_DIRECTION
		{
			GPIO_INPUT = 0,
			GPIO_OUTPUT = 1
		};

		public enum GPIO_VALUE
		{
			GPIO_LOW = 0,
			GPIO_HIGH = 1
		};

		/// <summary>
		/// The sequential layout gives the driver input a 4-byte line number followed by a 4-byte
		/// level, 8 bytes in all. statoGpio adds a 4-byte direction between them, for 12 bytes.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		public struct stato
		{
			public uint			dwGpioNum;
			public CPLD_VALUE	Val;
		};
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		public struct statoGpio
		{
			public uint			 dwGpioNum;
			public GPIO_DIRECTION Dir;
			public GPIO_VALUE	 Val;
		}
		/// <summary>
		/// These are the standard CreateFile creation-disposition values; the device opens below
		/// use OPEN_ALWAYS.
		/// </summary>
		private const UInt32 CREATE_NEW = 1;
		private const UInt32 CREATE_ALWAYS = 2;
		private const UInt32 OPEN_EXISTING = 3;
		private const UInt32 OPEN_ALWAYS = 4;
		private const UInt32 TRUNCATE_EXISTING = 5;
		private const UInt32 OPEN_FOR_LOADER = 6;
		private const int INVALID_HANDLE_VALUE = -1;

		/// <summary>
		/// Device-type, method and access values are the inputs that CTL_CODE packs into an IOCTL
		/// code.
		/// </summary>
		private const UInt32 FILE_DEVICE_UNKNOWN = 0x00000022;
		private const UInt32 FILE_DEVICE_HAL = 0x00000101;
		private const UInt32 FILE_DEVICE_CONSOLE = 0x00000102;
		private const UInt32 FILE_DEVICE_PSL = 0x00000103;

		private const UInt32 METHOD_BUFFERED = 0;
		private const UInt32 METHOD_IN_DIRECT = 1;
		private const UInt32 METHOD_OUT_DIRECT = 2;
		private const UInt32 METHOD_NEITHER = 3;

		private const UInt32 FILE_ANY_ACCESS = 0;
		private const UInt32 FILE_READ_ACCESS = 1;
		private const UInt32 FILE_WRITE_ACCESS = 2;
		
		/// <summary>
		/// Base function numbers; each IOCTL below adds its own offset to them.
		/// </summary>
		private const UInt32 CPLD_IOCTL_INDEX = 2144; 
		private const uint CPLD_NOT_AVAILABLE = 10;
		
		private const UInt32 GPIO_IOCTL_INDEX = 2064;
		private const uint GPIO_NOT_AVAILABLE = 10;

		/// <summary>
		/// Worked example: FILE_DEVICE_UNKNOWN 0x22 and function 2144 + 6 = 2150 give (0x22
		/// &lt;&lt; 16) | (2150 &lt;&lt; 2) = 0x220000 | 0x2198 = 0x222198, since the buffered
		/// method and any-access values are both 0.
		/// </summary>
		private uint IOCTL_CPLD_SET_VALUE = CTL_CODE(FILE_DEVICE_UNKNOWN, CPLD_IOCTL_INDEX + 6, METHOD_BUFFERED, FILE_ANY_ACCESS);
		private uint IOCTL_CPLD_GET_VALUE = CTL_CODE(FILE_DEVICE_UNKNOWN, CPLD_IOCTL_INDEX + 7, METHOD_BUFFERED, FILE_ANY_ACCESS);
		private uint IOCTL_CPLD_ACQUIRE = CTL_CODE(FILE_DEVICE_UNKNOWN, CPLD_IOCTL_INDEX + 8, METHOD_BUFFERED, FILE_ANY_ACCESS);
		private uint IOCTL_CPLD_RELEASE = CTL_CODE(FILE_DEVICE_UNKNOWN, CPLD_IOCTL_INDEX + 9, METHOD_BUFFERED, FILE_ANY_ACCESS);
		private uint IOCTL_CPLD_GET_FREE_STATUS = CTL_CODE(FILE_DEVICE_UNKNOWN, CPLD_IOCTL_INDEX + 10, METHOD_BUFFERED, FILE_ANY_ACCESS); 
		private uint IOCTL_CPLD_GET_DRIVER_IFC = CTL_CODE(FILE_DEVICE_UNKNOWN, CPLD_IOCTL_INDEX + 11, METHOD_BUFFERED, FILE_ANY_ACCESS);

		private uint IOCTL_GPIO_SET_VALUE = CTL_CODE(FILE_DEVICE_UNKNOWN, GPIO_IOCTL_INDEX + 8, METHOD_BUFFERED, FILE_ANY_ACCESS);
		private uint IOCTL_GPIO_GET_VALUE = CTL_CODE(FILE_DEVICE_UNKNOWN, GPIO_IOCTL_INDEX + 9, METHOD_BUFFERED, FILE_ANY_ACCESS);

		[DllImport("coredll", SetLastError = true)]
		static extern IntPtr CreateFile(string lpFileName, UInt32 dwDesiredAccess, UInt32 dwShareMode,
				IntPtr lpSecurityAttributes, UInt32 dwCreationDisposition, UInt32 dwFlagsAndAttributes ,IntPtr hTemplateFile);

		[DllImport("coredll", SetLastError = true)]
		static extern UInt32 CloseHandle(IntPtr device);

		/// <summary>
		/// The handle and code are declared as int, so each call casts the IntPtr handles and uint
		/// codes.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint = "DeviceIoControl", SetLastError = true)]
		internal static extern int DeviceIoControlCE(int hDevice, int dwIoControlCode, byte[] lpInBuffer, int nInBufferSize, byte[] lpOutBuffer, int nOutBufferSize, ref int lpBytesReturned, IntPtr lpOverlapped);

		/// <summary>
		/// Both handles start at INVALID_HANDLE_VALUE, which the hGpio and hCpld getters read as
		/// "not yet opened".
		/// </summary>
		private IntPtr phGpio = new IntPtr(INVALID_HANDLE_VALUE);
		private IntPtr phCpld = new IntPtr(INVALID_HANDLE_VALUE);

		private static readonly option_io instance = new option_io();

		/// <summary>
		/// Public fields backing the properties below. _dac_enable and _dac_enable2 pick the CPLD
		/// lines that the backlight methods switch.
		/// </summary>
		public dac_address _dac_addr;
		public cpld_out _dac_enable;
		public cpld_out _dac_enable2;

		public static option_io Instance {
			get { return instance;}
		}

		/// <summary>
		/// Packs the Windows IOCTL layout: device type in bits 16 and up, access in bits 14-15,
		/// function in bits 2-13 and method in bits 0-1.
		/// </summary>
		private static uint CTL_CODE(uint DeviceType, uint Function, uint Method, uint Access)
		{ 
			return (DeviceType << 16) | (Access << 14) | (Function << 2) | Method; 
		}
		
		public option_io()
		{}



		public dac_address dac_addr
		{
			get
			{
				return _dac_addr;
			}
			set 
			{
				_dac_addr = value;
			}
		}

		public cpld_out dac_enable
		{
			get
			{
				return _dac_enable;
			}
			set 
			{
				_dac_enable = value;
			}
		}
		public cpld_out dac_enable2
		{
			get
			{
				return _dac_enable2;
			}
			set
			{
				_dac_enable2 = value;
			}

		}

		/// <summary>
		/// Drives the first enable line high, and the second only when it has been set to a nonzero
		/// line.
		/// </summary>
		public void  backlight_on()
		{
			set_output_cpld(_dac_enable, 1);
			if (_dac_enable2 != 0)
				set_output_cpld(_dac_enable2, 1);
		}

		public void  backlight_off()
		{
			set_output_cpld(dac_enable, 0);
			if (dac_enable2 != 0)
				set_output_cpld(dac_enable2, 0);
		}

		/// <summary>
		/// Reads back only the first enable line.
		/// </summary>
		public bool test_backlight()
		{
			return test_output_cpld(dac_enable);
		}

		public void  display_on()
		{
			set_output_cpld(cpld_out.LCD_CPLD_VDDEN, 1);
			set_output_cpld(cpld_out.LCD_BUFF_OE_NEG, 0);
		}

		/// <summary>
		/// Switches the same two lines as display_on, in reverse order and with opposite levels.
		/// </summary>
		public void  display_off()
		{
			set_output_cpld(cpld_out.LCD_BUFF_OE_NEG, 1);
			set_output_cpld(cpld_out.LCD_CPLD_VDDEN, 0);
		}

		/// <summary>
		/// Any nonzero cond means high. The struct is copied to unmanaged memory and from there
		/// into a byte array, because DeviceIoControlCE takes byte[]. The driver result is not
		/// checked and exceptions are caught silently, so a failed write is not reported.
		/// </summary>
		public void set_output_cpld(cpld_out line, byte cond)
		{
			stato status;
			int itest = 0;

			status.dwGpioNum = (uint) line;

			if (cond != 0)
				status.Val = CPLD_VALUE.CPLD_HIGH;
			else
				status.Val = CPLD_VALUE.CPLD_LOW;

			try
			{
				IntPtr pStatus = Marshal.AllocCoTaskMem(Marshal.SizeOf(status));
				Marshal.StructureToPtr(status, pStatus, false);
				byte[] data = new byte[Marshal.SizeOf(status)];
				Marshal.Copy(pStatus, data, 0, Marshal.SizeOf(status));

				DeviceIoControlCE((int)hCpld, (int)IOCTL_CPLD_SET_VALUE, data, Marshal.SizeOf(status), null, 0, ref itest, IntPtr.Zero);
				Marshal.FreeCoTaskMem(pStatus);
				
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// Sends the line number as a 4-byte input and reads a 4-byte level back. Returns true when
		/// the level is 0, so true means the input reads low; if the call writes nothing, the
		/// zeroed buffer also gives true.
		/// </summary>
		public bool test_input_cpld(cpld_in nlin)
		{
			int itest = 0;
			int writedata = (int) nlin;

			CPLD_VALUE ris = CPLD_VALUE.CPLD_LOW;
			IntPtr pStatus = Marshal.AllocCoTaskMem(Marshal.SizeOf(ris));
			IntPtr pWrData = Marshal.AllocCoTaskMem(Marshal.SizeOf(writedata));
			Marshal.WriteInt32(pWrData, writedata);

			byte[] dataWrite = new byte[Marshal.SizeOf(writedata)];
			byte[] dataStatus = new byte[Marshal.SizeOf(ris)];

			Marshal.Copy(pWrData, dataWrite, 0, Marshal.SizeOf(writedata));
			DeviceIoControlCE((int)hCpld, (int)IOCTL_CPLD_GET_VALUE, dataWrite, Marshal.SizeOf(writedata), dataStatus, Marshal.SizeOf(ris), ref itest, IntPtr.Zero);
			Marshal.Copy(dataStatus, 0, pStatus, Marshal.SizeOf(ris));

			if (Marshal.ReadInt32(pStatus) == 0)
			{
				Marshal.FreeCoTaskMem(pStatus);
				Marshal.FreeCoTaskMem(pWrData);
				return true;
			}
			else
			{
				Marshal.FreeCoTaskMem(pStatus);
				Marshal.FreeCoTaskMem(pWrData);
				return false;
			}
		}

		/// <summary>
		/// Same exchange on the CPLD driver, but here true means the line reads 1. A call that
		/// writes nothing gives false.
		/// </summary>
		public bool test_output_cpld(cpld_out nlin)
		{
			int itest = 0;
			int writedata = (int) nlin;

			CPLD_VALUE ris = CPLD_VALUE.CPLD_LOW;
			IntPtr pStatus = Marshal.AllocCoTaskMem(Marshal.SizeOf(ris));
			IntPtr pWrData = Marshal.AllocCoTaskMem(Marshal.SizeOf(writedata));
			Marshal.WriteInt32(pWrData, writedata);

			byte[] dataWrite = new byte[Marshal.SizeOf(writedata)];
			byte[] dataStatus = new byte[Marshal.SizeOf(ris)];

			Marshal.Copy(pWrData, dataWrite, 0, Marshal.SizeOf(writedata));
			DeviceIoControlCE((int)hCpld, (int)IOCTL_CPLD_GET_VALUE, dataWrite, Marshal.SizeOf(writedata), dataStatus, Marshal.SizeOf(ris), ref itest, IntPtr.Zero);
			Marshal.Copy(dataStatus, 0, pStatus, Marshal.SizeOf(ris));

			if (Marshal.ReadInt32(pStatus) == 1)
			{
				Marshal.FreeCoTaskMem(pStatus);
				Marshal.FreeCoTaskMem(pWrData);
				return true;
			}
			else
			{
				Marshal.FreeCoTaskMem(pStatus);
				Marshal.FreeCoTaskMem(pWrData);
				return false;
			}
		}

		/// <summary>
		/// Same packing as set_output_cpld, with the direction forced to output and the buffer sent
		/// to the GPIO driver.
		/// </summary>
		public void set_output_gpio(gpio_line line, byte cond)
		{
			statoGpio status;
			int itest = 0;
			status.Dir = GPIO_DIRECTION.GPIO_OUTPUT;
			status.dwGpioNum = (UInt32) line;

			if (cond != 0)
				status.Val = GPIO_VALUE.GPIO_HIGH;
			else
				status.Val = GPIO_VALUE.GPIO_LOW;

			try
			{
				IntPtr pStatus = Marshal.AllocCoTaskMem( Marshal.SizeOf(status));
				Marshal.StructureToPtr(status, pStatus, false);
				byte[] data = new byte[Marshal.SizeOf(status)];
				Marshal.Copy(pStatus, data, 0, Marshal.SizeOf(status));

				DeviceIoControlCE((int)hGpio, (int)IOCTL_GPIO_SET_VALUE, data, Marshal.SizeOf(status), null, 0, ref itest, IntPtr.Zero);
				Marshal.FreeCoTaskMem(pStatus);
				
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// Returns true when the GPIO driver reports level 1 for the line. A call that writes
		/// nothing gives false.
		/// </summary>
		public bool test_input_gpio(gpio_line line)
		{
			int itest = 0;
			int writedata = (int) line;

			GPIO_VALUE ris = GPIO_VALUE.GPIO_LOW;
			IntPtr pStatus = Marshal.AllocCoTaskMem( Marshal.SizeOf(ris));
			IntPtr pWrData = Marshal.AllocCoTaskMem( Marshal.SizeOf(writedata));
			Marshal.WriteInt32(pWrData, writedata);

			byte[] dataWrite = new byte[Marshal.SizeOf(writedata)];
			byte[] dataStatus = new byte[Marshal.SizeOf(ris)];

			Marshal.Copy(pWrData, dataWrite, 0, Marshal.SizeOf(writedata));
			DeviceIoControlCE((int)hGpio, (int)IOCTL_GPIO_GET_VALUE, dataWrite, Marshal.SizeOf(writedata), dataStatus, Marshal.SizeOf(ris), ref itest, IntPtr.Zero);
			Marshal.Copy(dataStatus, 0, pStatus, Marshal.SizeOf(ris));

			if (Marshal.ReadInt32(pStatus) == 1)
			{
				Marshal.FreeCoTaskMem(pStatus);
				Marshal.FreeCoTaskMem(pWrData);
				return true;
			}
			else
			{
				Marshal.FreeCoTaskMem(pStatus);
				Marshal.FreeCoTaskMem(pWrData);
				return false;
			}
		}

		/// <summary>
		/// Opens the driver on first use with no access flags and no sharing. A failed CreateFile
		/// returns INVALID_HANDLE_VALUE, so the next access tries the open again.
		/// </summary>
		public IntPtr hGpio 
		{
			get	{
				if (phGpio.ToInt32() == INVALID_HANDLE_VALUE)
				{       // GIO1: abilita la scheda di i/o IOEXP0.  Deve essere state abilitata
						// da driver.reg.
					phGpio = CreateFile("GIO1:", 
						0,
						0,
						IntPtr.Zero,
						OPEN_ALWAYS,
						0,
						IntPtr.Zero);
				}
				return phGpio;
			}
		}

		/// <summary>
		/// Same lazy open, with retry on failure, for the CPLD driver.
		/// </summary>
		public IntPtr hCpld
		{
			get
			{
				if (phCpld.ToInt32() == INVALID_HANDLE_VALUE)
				{       // CIO1: abilita la scheda di i/o CPLD0.  Deve essere state abilitata
						// da driver.reg.
					phCpld = CreateFile("CIO1:", 
						0,
						0,
						IntPtr.Zero,
						OPEN_ALWAYS,
						0,
						IntPtr.Zero);
				}
				return phCpld;
			}
		}

		/// <summary>
		/// Closes only the handles that were opened successfully.
		/// </summary>
		~option_io()
		{
		 	if (phCpld.ToInt32() != INVALID_HANDLE_VALUE)
				CloseHandle(phCpld);
		 	if (phGpio.ToInt32() != INVALID_HANDLE_VALUE)
				CloseHandle(phGpio);
		}


	}
}
