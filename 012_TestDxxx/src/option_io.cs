using System;
using System.Runtime.InteropServices;


namespace TestDxxx {

    /// <summary>
    /// Singleton wrapper over the GIO1: and CIO1: stream drivers. Every public call branches on
    /// DeviceType.Type, so the IOCTL code chosen follows the model that is active at call time.
    /// </summary>
    internal class option_io {

        // General constants for IO routines

        private const uint          CREATE_NEW       = 1;
        private const uint          CREATE_ALWAYS    = 2;
        private const uint          OPEN_EXISTING    = 3;
        private const uint          OPEN_ALWAYS      = 4;
        private const uint          TRUNCATE_EXISTING= 5;
        private const uint          OPEN_FOR_LOADER  = 6;
        private const int           INVALID_HANDLE_VALUE = -1;

        // Macros declared in original Platform SDK (wdm.h) to compute IOCTL values

        private const uint          FILE_DEVICE_UNKNOWN = 0x00000022;
        private const uint          FILE_DEVICE_HAL     = 0x00000101;
        private const uint          FILE_DEVICE_CONSOLE = 0x00000102;
        private const uint          FILE_DEVICE_PSL     = 0x00000103;

        private const uint          METHOD_BUFFERED   = 0;
        private const uint          METHOD_IN_DIRECT  = 1;
        private const uint          METHOD_OUT_DIRECT = 2;
        private const uint          METHOD_NEITHER    = 3;

        private const uint          FILE_ANY_ACCESS     = 0;
        private const uint          FILE_READ_ACCESS    = ( 1 );    // file & pipe
        private const uint          FILE_WRITE_ACCESS   = ( 2 );    // file & pipe

        /// <summary>
        /// Same bit layout as the Windows CTL_CODE macro: device type in bits 16 and up, access in
        /// bits 14-15, function in bits 2-13, method in bits 0-1. Example: (0x22, 2134, 0, 0) gives
        /// 0x220000 | 0x2158 = 0x222158.
        /// </summary>
        private static uint CTL_CODE(uint DeviceType, uint Function, uint Method, uint Access)
        {
            // Function must fit in 12 bits (0..4095) and Method and Access in 2 bits each. A
            // larger value spills into the neighbouring field, because nothing here masks it.
            return (((DeviceType)<<16) | ((Access)<<14) | ((Function)<<2) | (Method));
        }


        [DllImport("coredll", SetLastError=true)]
        private static extern 
        IntPtr CreateFile(string lpFileName,uint dwDesiredAccess, uint dwShareMode,IntPtr lpSecurityAttributes,uint dwCreationDisposition,uint dwFlagsAndAttributes,IntPtr hTemplateFile);


        [DllImport("coredll", SetLastError=true)]
        private static extern 
        uint CloseHandle(IntPtr device);

        /// <summary>
        /// Handles and codes are passed as int, so callers cast IntPtr and uint down to 32 bits.
        /// This matches the 32-bit pointer size on Windows CE.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "DeviceIoControl", SetLastError = true)]
        internal static extern int 
        DeviceIoControlCE(
            int        hDevice,
            int   dwIoControlCode,
            byte[]  lpInBuffer,
            int    nInBufferSize,
            byte[] lpOutBuffer,
            int nOutBufferSize,
            ref int lpBytesReturned,
            IntPtr    lpOverlapped);



        // Instances of option_io

        private static readonly option_io instance = new option_io();

        public static option_io Instance
        {
            get{ return instance; }
        }

        // initial handle


        private IntPtr phGpio = new IntPtr(INVALID_HANDLE_VALUE);

        private IntPtr phCpld = new IntPtr(INVALID_HANDLE_VALUE);

        /// <summary>
        /// The driver is opened on first access and the handle is cached. If CreateFile fails it
        /// returns INVALID_HANDLE_VALUE, so the check runs again and the next access retries the
        /// open.
        /// </summary>
        public IntPtr hGpio
        {
            get
            {
                // Compared through ToInt32 because IntPtr(-1) is the sentinel that the field
                // starts with and that CreateFile returns on failure.
                if( phGpio.ToInt32() == INVALID_HANDLE_VALUE )
                {
                    phGpio = CreateFile("GIO1:",0,0,IntPtr.Zero, OPEN_ALWAYS,0,IntPtr.Zero);
                }

                return phGpio;
            }
        }

        /// <summary>
        /// Same lazy-open rule as hGpio, applied to the CIO1: driver.
        /// </summary>
        public IntPtr hCpld
        {
            get
            {
                if( phCpld.ToInt32() == INVALID_HANDLE_VALUE )
                {
                    phCpld = CreateFile("CIO1:",0, 0, IntPtr.Zero, OPEN_ALWAYS,0,IntPtr.Zero);
                }

                return phCpld;
            }
        }

        // Destructor

         ~option_io()
        {
            // The finalizer closes only handles that were actually opened. A handle that never
            // left the sentinel value is not passed to CloseHandle.
            if( phCpld.ToInt32() != INVALID_HANDLE_VALUE )    CloseHandle(phCpld);
            if( phGpio.ToInt32() != INVALID_HANDLE_VALUE )     CloseHandle(phGpio);
        }

        // ctl_code
        private uint IOCTL_CPLD_SET_VALUE_1010 =               CTL_CODE(FILE_DEVICE_UNKNOWN ,2134 ,METHOD_BUFFERED,FILE_ANY_ACCESS);
        private uint IOCTL_CPLD_GET_VALUE_1010 =               CTL_CODE(FILE_DEVICE_UNKNOWN ,2135 ,METHOD_BUFFERED,FILE_ANY_ACCESS);
        private uint IOCTL_CPLD_ACQUIRE_1010 =                 CTL_CODE(FILE_DEVICE_UNKNOWN ,2136 ,METHOD_BUFFERED,FILE_ANY_ACCESS);
        private uint IOCTL_CPLD_RELEASE_1010 =                 CTL_CODE(FILE_DEVICE_UNKNOWN ,2137 ,METHOD_BUFFERED,FILE_ANY_ACCESS);
        private uint IOCTL_CPLD_GET_FREE_STATUS_1010 =         CTL_CODE(FILE_DEVICE_UNKNOWN ,2138 ,METHOD_BUFFERED,FILE_ANY_ACCESS);
        private uint IOCTL_CPLD_GET_DRIVER_IFC_1010 =          CTL_CODE(FILE_DEVICE_UNKNOWN ,2139 ,METHOD_BUFFERED,FILE_ANY_ACCESS);
        private uint IOCTL_CPLD_GET_REGISTER_1010 =            CTL_CODE(FILE_DEVICE_UNKNOWN, 2140, METHOD_BUFFERED, FILE_ANY_ACCESS);
        private uint IOCTL_CPLD_SET_REGISTER_VALUE_1010 =      CTL_CODE(FILE_DEVICE_UNKNOWN ,2141 ,METHOD_BUFFERED,FILE_ANY_ACCESS);

        /// <summary>
        /// The 1050X codes use the same function numbers as the 1010 codes (2134-2141), so both
        /// give identical values. For example, SET_VALUE is 0x222158 in both. The names are kept
        /// apart so each model can be changed on its own.
        /// </summary>
        private uint IOCTL_CPLD_SET_VALUE_1050X =              CTL_CODE(FILE_DEVICE_UNKNOWN, 2134, METHOD_BUFFERED, FILE_ANY_ACCESS);
        private uint IOCTL_CPLD_GET_VALUE_1050X =              CTL_CODE(FILE_DEVICE_UNKNOWN, 2135, METHOD_BUFFERED, FILE_ANY_ACCESS);
        private uint IOCTL_CPLD_ACQUIRE_1050X =                CTL_CODE(FILE_DEVICE_UNKNOWN, 2136, METHOD_BUFFERED, FILE_ANY_ACCESS);
        private uint IOCTL_CPLD_RELEASE_1050X =                CTL_CODE(FILE_DEVICE_UNKNOWN, 2137, METHOD_BUFFERED, FILE_ANY_ACCESS);
        private uint IOCTL_CPLD_GET_FREE_STATUS_1050X =        CTL_CODE(FILE_DEVICE_UNKNOWN, 2138, METHOD_BUFFERED, FILE_ANY_ACCESS);
        private uint IOCTL_CPLD_GET_DRIVER_IFC_1050X =         CTL_CODE(FILE_DEVICE_UNKNOWN, 2139, METHOD_BUFFERED, FILE_ANY_ACCESS);
        private uint IOCTL_CPLD_GET_REGISTER_1050X =           CTL_CODE(FILE_DEVICE_UNKNOWN, 2140, METHOD_BUFFERED, FILE_ANY_ACCESS);
        private uint IOCTL_CPLD_SET_REGISTER_VALUE_1050X =     CTL_CODE(FILE_DEVICE_UNKNOWN, 2141, METHOD_BUFFERED, FILE_ANY_ACCESS);

        /// <summary>
        /// The XX50 family starts at 2150, so SET_VALUE_XX50 = 0x222198. There are no register
        /// get/set codes for this family, which is why the register methods do nothing on
        /// DD1050/DD2050.
        /// </summary>
        private uint IOCTL_CPLD_SET_VALUE_XX50 =               CTL_CODE(FILE_DEVICE_UNKNOWN, 2150, METHOD_BUFFERED, FILE_ANY_ACCESS);
        private uint IOCTL_CPLD_GET_VALUE_XX50 =               CTL_CODE(FILE_DEVICE_UNKNOWN, 2151, METHOD_BUFFERED, FILE_ANY_ACCESS);
        private uint IOCTL_CPLD_ACQUIRE_XX50 =                 CTL_CODE(FILE_DEVICE_UNKNOWN, 2152, METHOD_BUFFERED, FILE_ANY_ACCESS);
        private uint IOCTL_CPLD_RELEASE_XX50 =                 CTL_CODE(FILE_DEVICE_UNKNOWN, 2153, METHOD_BUFFERED, FILE_ANY_ACCESS);
        private uint IOCTL_CPLD_GET_FREE_STATUS_XX50 =         CTL_CODE(FILE_DEVICE_UNKNOWN, 2154, METHOD_BUFFERED, FILE_ANY_ACCESS);
        private uint IOCTL_CPLD_GET_DRIVER_IFC_XX50 =          CTL_CODE(FILE_DEVICE_UNKNOWN, 2155, METHOD_BUFFERED, FILE_ANY_ACCESS);


        /// <summary>
        /// 2088 gives 0x2220A0. DD1050X and DD2050X also use these 1010 GPIO codes.
        /// </summary>
        private uint IOCTL_GPIO_SET_VALUE_1010 =               CTL_CODE(FILE_DEVICE_UNKNOWN ,2088 ,METHOD_BUFFERED,FILE_ANY_ACCESS);
        private uint IOCTL_GPIO_GET_VALUE_1010 =               CTL_CODE(FILE_DEVICE_UNKNOWN ,2089 ,METHOD_BUFFERED,FILE_ANY_ACCESS);
        /// <summary>
        /// 2072 gives 0x222060. These are used only for DD1050 and DD2050.
        /// </summary>
        private uint IOCTL_GPIO_SET_VALUE_XX50 =               CTL_CODE(FILE_DEVICE_UNKNOWN ,2072 ,METHOD_BUFFERED,FILE_ANY_ACCESS);
        private uint IOCTL_GPIO_GET_VALUE_XX50 =               CTL_CODE(FILE_DEVICE_UNKNOWN, 2073, METHOD_BUFFERED, FILE_ANY_ACCESS);

        //Constant

        private const uint CPLD_IOCTL_INDEX_1010 = 2128;
        private const uint CPLD_IOCTL_INDEX_1050X = 2128;
        private const uint CPLD_IOCTL_INDEX_XX50 = 2144;
        private const uint CPLD_NOT_AVAILABLE = 10;
        private const uint GPIO_IOCTL_INDEX_1010 = 2080;
        private const uint GPIO_IOCTL_INDEX_XX50 = 2064;
        private const uint GPIO_NOT_AVAILABLE = 10;

        // ENUMERATIVES

        /// <summary>
        /// CPLD_VALUE: Represents the value of a pin.
        /// </summary>
        /// <param name="CPLD_LOW">Low state of the pin.</param>
        /// <param name="CPLD_HIGH">High state of the pin.</param>
        public enum CPLD_VALUE
        {
            CPLD_LOW =0,
            CPLD_HIGH =1,
        };

        /// <summary>
        /// GPIO_DIRECTION: Represents the direction of a GPIO pin.
        /// </summary>
        /// <param name="GPIO_INPUT">Input state.</param>
        /// <param name="GPIO_OUTPUT">Output state.</param>
        public enum GPIO_DIRECTION
        {
            GPIO_INPUT=0,
            GPIO_OUTPUT=1,
        };

        /// <summary>
        /// GPIO_VALUE: Represents the value of a GPIO pin.
        /// </summary>
        /// <param name="GPIO_LOW">>Low state of the pin.</param>
        /// <param name="GPIO_HIGH">>High state of the pin.</param>
        public enum GPIO_VALUE
        {
            GPIO_LOW=0,
            GPIO_HIGH=1,
        };

        /// <summary>
        /// cpld_in: Represents the list of cpld input pins.
        /// </summary>
        /// <param name="IN1">Input IN1 of cpld.</param>
        /// <param name="IN2">Input IN2 of cpld.</param>
        /// <param name="SEAL_SWITCH">SEAL_SWITCH: cpld input.</param>
        public enum cpld_in : uint
        {
            /// <summary>
            /// The pin numbers are the driver's line indexes, not bit positions. They are sent as a
            /// 4-byte int to the GET_VALUE codes.
            /// </summary>
            IN1 = 22,
            IN2 = 23,
            SEAL_SWITCH = 21,
            CPLD_IN1 = 31,
            CPLD_IN2 = 32,
        };

        /// <summary>
        /// cpld_in_1050X: Represents the list of cpld input pins.
        /// </summary>
        /// <param name="CONN_EXP0_SPIN">CONN_EXP0_SPIN pin number of cpld.</param>
        /// <param name="CONN_EXP1_SPIN">CONN_EXP1_SPIN pin number of cpld.</param>
        /// <param name="CONN_EXP2_SPIN">CONN_EXP2_SPIN pin number of cpld.</param>
        /// <param name="SEAL_SWITCH">SEAL_SWITCH pin number of cpld.</param>
        /// <param name="OPT_IN1">OPT_IN1 pin number of cpld.</param>
        /// <param name="OPT_IN2">OPT_IN2 pin number of cpld.</param>
        public enum cpld_in_1050X : uint
        {
            CONN_EXP0_SPIN = 27,
            CONN_EXP1_SPIN = 28,
            CONN_EXP2_SPIN = 29,
            SEAL_SWITCH = 30,
            OPT_IN1 = 31,
            OPT_IN2 = 32,
            GEN_IN1 = OPT_IN1,
            GEN_IN2 = OPT_IN2,
        };

        /// <summary>
        /// cpld_out_1010:  Represents the list of cpld output pins.
        /// </summary>
        /// <param name="EN_I2C_SLOT0">EN_I2C_SLOT0: pin number 0 of cpld.</param>
        /// <param name="EN_I2C_SLOT1">EN_I2C_SLOT1: pin number 1 of cpld.</param>
        /// <param name="EN_I2C_SLOT2">EN_I2C_SLOT2: pin number 2 of cpld.</param>
        /// <param name="EN_I2C_SLOT3">EN_I2C_SLOT3: pin number 3 of cpld.</param>
        /// <param name="LCD_EN_PWMDIMM">LCD_EN_PWMDIMM: pin number 8 of cpld.</param>
        /// <param name="BUZZER">BUZZER: pin number 13 of cpld.</param>
        /// <param name="OUT_AUX_JEXP1">OUT_AUX_JEXP1: pin number 14 of cpld.</param>
        /// <param name="OUT_AUX_JEXP2">OUT_AUX_JEXP2: pin number 15 of cpld.</param>
        /// <param name="LCD_BUFF_OE_NEG">LCD_BUFF_OE_NEG: pin number 4 of cpld.</param>
        /// <param name="LCD_CPLD_VDDEN">LCD_CPLD_VDDEN: pin number 6 of cpld.</param>
        /// <param name="EN_RS232_UART2">EN_RS232_UART2: pin number 9 of cpld.</param>
        /// <param name="EN_RS485_DE_UART2">EN_RS485_DE_UART2: pin number 10 of cpld.</param>
        /// <param name="EN_RS485_RE_UART2">EN_RS485_RE_UART2: pin number 11 of cpld.</param>
        public enum cpld_out_1010 : uint
        {
            EN_I2C_SLOT0 = 0,
            EN_I2C_SLOT1 = 1,
            EN_I2C_SLOT2 = 2,
            EN_I2C_SLOT3 = 3,                     
            LCD_EN_PWMDIMM = 8,                
            BUZZER = 13,                      
            OUT_AUX_JEXP1 = 14,              
            OUT_AUX_JEXP2 = 15,              
            /// <summary>
            /// Members are not in numeric order, and 5, 7 and 12 are unused. Each value is the pin
            /// number the driver expects, so reordering the members is harmless but renumbering
            /// them is not.
            /// </summary>
            LCD_BUFF_OE_NEG = 4,             
            LCD_CPLD_VDDEN = 6,               
            EN_RS232_UART2 = 9,              
            EN_RS485_DE_UART2 = 10,          
            EN_RS485_RE_UART2= 11,          
        };

        /// <summary>
        /// cpld_out_1050X: Represents the list of cpld output pins.
        /// </summary>
        /// <param name="EN_I2C_SLOT0">EN_I2C_SLOT0: pin number0 of cpld.</param>
        /// <param name="EN_I2C_SLOT1">EN_I2C_SLOT1: pin number1 of cpld.</param>
        /// <param name="EN_I2C_SLOT2">EN_I2C_SLOT2: pin number2 of cpld.</param>
        /// <param name="EN_I2C_SLOT3">EN_I2C_SLOT3: pin number3 of cpld.</param>
        /// <param name="LCD_BUFF_OE_NEG">LCD_BUFF_OE_NEG: pin number4 of cpld.</param>
        /// <param name="LCD_CPLD_VDDEN">LCD_CPLD_VDDEN: pin number6 of cpld.</param>
        /// <param name="LCD_EN_PWMDIMM">LCD_EN_PWMDIMM: pin number8 of cpld.</param>
        /// <param name="UART2_RS232_EN">UART2_RS232_EN: pin number9 of cpld.</param>
        /// <param name="UART2_SERUPGRADE_EN">UART2_SERUPGRADE_EN: pin number10 of cpld.</param>
        /// <param name="EEP_WP">EEP_WP: pin number11 of cpld.</param>
        /// <param name="BUZZER">BUZZER: pin number12 of cpld.</param>
        /// <param name="OUT_AUX_JEXP1">OUT_AUX_JEXP1: pin number13 of cpld.</param>
        /// <param name="OUT_AUX_JEXP2">OUT_AUX_JEXP2: pin number14 of cpld.</param>
        /// <param name="OUT_AUX_JEXP3">OUT_AUX_JEXP3: pin number15 of cpld.</param>
        /// <param name="FAN_CTRL">FAN_CTRL: pin number16 of cpld.</param>
        /// <param name="PVT_OUT1">PVT_OUT1: pin number17 of cpld.</param>
        /// <param name="PVT_OUT2">PVT_OUT2: pin number18 of cpld.</param>
        /// <param name="HW_RST">HW_RST: pin number19 of cpld.</param>
        /// <param name="JEXP_RST">JEXP_RST: pin number20 of cpld.</param>
        /// <param name="FTDI_FORCEOFF">FTDI_FORCEOFF: pin number21 of cpld.</param>
        /// <param name="FTDI_RST">FTDI_RST: pin number22 of cpld.</param>
        /// <param name="UART3_RS422_EN">UART3_RS422_EN: pin number23 of cpld.</param>
        /// <param name="UART3_RS232_EN">UART3_RS232_EN: pin number24 of cpld.</param>
        /// <param name="UART3_RS485_EN">UART3_RS485_EN: pin number25 of cpld.</param>
        /// <param name="PCA_EN">PCA_EN: pin number26 of cpld.</param>
        public enum cpld_out_1050X : uint
        {
            /// <summary>
            /// LCD_CPLD_VDDEN is 6 here as in cpld_out_1010. display_on and display_off rely on
            /// this when they use the 1010 enum on 1050X models.
            /// </summary>
            EN_I2C_SLOT0 = 0,
            EN_I2C_SLOT1 = 1,
            EN_I2C_SLOT2 = 2,
            EN_I2C_SLOT3 = 3,
            LCD_BUFF_OE_NEG = 4,
            LCD_CPLD_VDDEN = 6,
            LCD_EN_PWMDIMM = 8,
            UART2_RS232_EN = 9,
            UART2_SERUPGRADE_EN = 10,
            EEP_WP = 11,
            BUZZER = 12,
            OUT_AUX_JEXP1 = 13,
            OUT_AUX_JEXP2 = 14,
            OUT_AUX_JEXP3 = 15,
            FAN_CTRL = 16,
            PVT_OUT1 = 17,
            PVT_OUT2 = 18,
            HW_RST = 19,
            JEXP_RST = 20,
            FTDI_FORCEOFF = 21,
            FTDI_RST = 22,
            UART3_RS422_EN = 23,
            UART3_RS232_EN = 24,
            UART3_RS485_EN = 25,
            PCA_EN = 26,
            GEN_OUT1 = PVT_OUT1,
            GEN_OUT2 = PVT_OUT2,
            LCD_EN_3V3 = 7,
            RS485_DE = 33,
            RS485_nRE = 34,
            RS232_M0 = 35,
            RS232_M1 = 36,
            RS232_M0FRC = 37,
        };

        /// <summary>
        /// cpld_out: the DD2050X names of the cpld output pins.
        /// </summary>
        public enum cpld_out : uint
        {
            CPLD_SER1_DTR = 9,
            CPLD_SER1_RTS = 10,
            CPLD_BUZZER = 12,
            CPLD_OUT1 = 17,
            CPLD_OUT2 = 18,
            CPLD_SER2_RS422 = 23,
            CPLD_SER2_DTR = 24,
            CPLD_SER2_RTS = 25,
        };

        /// <summary>
        /// cpld_regs_1050x: registers of the DD1050X cpld (register 0 reads the model, 3 is the
        /// backlight PWM).
        /// </summary>
        public enum cpld_regs_1050x : uint
        {
            OUTPUT_MSB = 0,
            PWM = 3,
        };

        /// <summary>
        /// cpld_reg: the DD2050X names of the cpld registers.
        /// </summary>
        public enum cpld_reg : uint
        {
            CPLD_CONFIG = 0,
            CPLD_DAC_BACKLIGHT = 3,
        };

        /// <summary>
        /// cpld_out_XX50: : Represents the list of cpld output pins.
        /// </summary>
        /// <param name="OUT1">OUT1: pin number3 of cpld.</param>
        /// <param name="OUT2">OUT2: pin number4 of cpld.</param>
        /// <param name="EN_I2C_SLOT0">EN_I2C_SLOT0: pin number5 of cpld.</param>
        /// <param name="EN_I2C_SLOT1">EN_I2C_SLOT1: pin number6 of cpld.</param>
        /// <param name="EN_I2C_SLOT2">EN_I2C_SLOT2: pin number7 of cpld.</param>
        /// <param name="EN_I2C_SLOT3">EN_I2C_SLOT3: pin number8 of cpld.</param>
        /// <param name="LCD_CPLD_VDDEN">LCD_CPLD_VDDEN: pin number9 of cpld.</param>
        /// <param name="LCD_BUFF_OE_NEG">LCD_BUFF_OE_NEG: pin number10 of cpld.</param>
        /// <param name="LCD_GRAY_ON_OFF">LCD_GRAY_ON_OFF: pin number11 of cpld.</param>
        /// <param name="LCD_CPLD_LAMP_ON">LCD_CPLD_LAMP_ON: pin number12 of cpld.</param>
        /// <param name="DISPL_N21V_SHDOWN">DISPL_N21V_SHDOWN: pin number13 of cpld.</param>
        /// <param name="BUZZER">BUZZER: pin number17 of cpld.</param>
        public enum cpld_out_XX50 : uint
        {
            /// <summary>
            /// No member is 0. backlight_on and backlight_off treat dac_enable2_XX50 == 0 as "no
            /// second enable pin configured".
            /// </summary>
            OUT1 = 3,
            OUT2 = 4,
            EN_I2C_SLOT0 = 5,
            EN_I2C_SLOT1 = 6,
            EN_I2C_SLOT2 = 7,
            EN_I2C_SLOT3 = 8,
            LCD_CPLD_VDDEN = 9,
            LCD_BUFF_OE_NEG = 10,
            LCD_GRAY_ON_OFF = 11,
            LCD_CPLD_LAMP_ON = 12,
            DISPL_N21V_SHDOWN = 13,
            BUZZER = 17,
        };

        /// <summary>
        /// gpio_line: Represents the list of gpio lines.
        /// </summary>
        /// <param name="UART4_RS232_EN_L">UART4_RS232_EN_L: gpio number103.</param>
        /// <param name="UART4_RS485_TX_EN_H">UART4_RS485_TX_EN_H: gpio number101.</param>
        /// <param name="UART4_RS485_RX_EN_L">UART4_RS485_RX_EN_L: gpio number106.</param>
        /// <param name="UART4_TTL_BIL_EN_L">UART4_TTL_BIL_EN_L: gpio number87.</param>
        /// <param name="INPUT_KEY_CALIB">INPUT_KEY_CALIB: gpio number102.</param>
        /// <param name="IRQ_SLOT_12">IRQ_SLOT_12: gpio number104.</param>
        /// <param name="IRQ_SLOT_23">IRQ_SLOT_23: gpio number12.</param>
        /// <param name="IRQ_SLOT_13">IRQ_SLOT_13: gpio number52.</param>
        /// <param name="IRQ_EXT_KEYBD">IRQ_EXT_KEYBD: gpio number100.</param>
        public enum gpio_line: uint
        {
            UART4_RS232_EN_L = 103,
            UART4_RS485_TX_EN_H = 101,
            UART4_RS485_RX_EN_L = 106,
            UART4_TTL_BIL_EN_L = 87,
            INPUT_KEY_CALIB = 102,
            IRQ_SLOT_12 = 104,
            IRQ_SLOT_23 = 12,
            IRQ_SLOT_13 = 52,
            IRQ_EXT_KEYBD = 100,
        };

        /// <summary>
        /// dac_address_XX50: DAC address xx50.
        /// </summary>
        /// <param name="DAC_DIMMING_INVERTER">DAC_DIMMING_INVERTER.</param>
        /// <param name="DAC_BRIGHT_LCD_STN">DAC_BRIGHT_LCD_STN.</param>
        /// <param name="DAC_LED_BACKLIGHT">DAC_LED_BACKLIGHT.</param>
        public enum dac_address_XX50 : byte
        {
            DAC_DIMMING_INVERTER = 0x18,
            DAC_BRIGHT_LCD_STN = 0x1A,
            DAC_LED_BACKLIGHT = 0x4C,
        };

    
        /// <summary>
        /// Struct for setto method
        /// </summary>
        /// <param name="dwGpioNum">dwGpioNum uint.</param>
        /// <param name="Val">Val CPLD_VALUE.</param>
        [StructLayout(LayoutKind.Sequential,CharSet=CharSet.Auto)]
        public struct stato
        {
            public uint dwGpioNum;
            public CPLD_VALUE Val;
        }

        /// <summary>
        /// Struct for setgpio
        /// </summary>
        /// <param name="dwGpioNum">dwGpioNum uint.</param>
        /// <param name="Dir">Val GPIO_DIRECTION.</param>
        ///  <param name="Val">Val GPIO_VALUE.</param>
        [StructLayout(LayoutKind.Sequential,CharSet=CharSet.Auto)]
        public struct statoGpio
        {
            public uint dwGpioNum;
            public GPIO_DIRECTION Dir;
            public GPIO_VALUE Val;
        }

        /// <summary>
        /// Struct for setregisterreg method
        /// </summary>
        /// <param name="dwGpioNum">dwGpioNum uint8.</param>
        /// <param name="Val">Val byte.</param>
        public struct regValSetting
        {
            public byte dwGpioNum;
            public byte Val;
        }

        /// <summary>
        /// Configuration set by the caller before backlight calls. The fields keep their default of
        /// 0 until assigned.
        /// </summary>
        public dac_address_XX50 _dac_addr_XX50;
        
        public cpld_out_1010 _dac_enable_1010;
        public cpld_out_1050X _dac_enable_1050X;
        public cpld_out_XX50 _dac_enable_XX50;
        public cpld_out_XX50 _dac_enable2_XX50;

        public dac_address_XX50 dac_addr_XX50
        {
            get { return this._dac_addr_XX50; }
            set { this._dac_addr_XX50 = value; }
        }

        public cpld_out_1010 dac_enable_1010
        {
            get { return this._dac_enable_1010; }
            set { this._dac_enable_1010 = value; }
        }

        public cpld_out_1050X dac_enable_1050X
        {
            get { return this._dac_enable_1050X; }
            set { this._dac_enable_1050X = value; }
        }

        public cpld_out_XX50 dac_enable_XX50
        {
            get { return this._dac_enable_XX50; }
            set { this._dac_enable_XX50 = value; }
        }

        public cpld_out_XX50 dac_enable2_XX50
        {
            get { return this._dac_enable2_XX50; }
            set { this._dac_enable2_XX50 = value; }
        }



        /// <summary>
        /// Call display_on Details: Method to enable the display
        /// </summary>
        
        public void display_on()
        {
            set_output_cpld((uint)cpld_out_1010.LCD_CPLD_VDDEN,1);
                set_register_cpld(3,255);
        }

        /// <summary>
        /// Call display_off Details: Method to disable the display
        /// </summary>
        public void display_off()
        {
            // The register is cleared before the supply pin is dropped, the mirror of display_on.
            set_register_cpld(3,0);
                set_output_cpld((uint)cpld_out_1010.LCD_CPLD_VDDEN,0);
        }


        /// <summary>
        /// Call backlight_on Details: Method to enable the device backlight.
        /// </summary>
        public void backlight_on()
        {
            // Models not listed fall through without touching any pin.
            switch (DeviceType.Type)
            {
                case DeviceType.DeviceTypeEnum.DD1010:
                    // The enable pin is raised before display_on is called, so the backlight pin
                    // is set first.
                    set_output_cpld((uint)dac_enable_1010, 1);
                    display_on();
                    break;

                case DeviceType.DeviceTypeEnum.DD1050:
                case DeviceType.DeviceTypeEnum.DD2050:
                    // XX50 models switch only the enable pin or pins. They never call display_on,
                    // because the register write used there has no XX50 code.
                    set_output_cpld((uint)dac_enable_XX50, 1);
                    // The second pin is driven only when it has been configured (non-zero). It is
                    // set high here and low in backlight_off.
                    if (dac_enable2_XX50 != (cpld_out_XX50)0)
                        set_output_cpld((uint)dac_enable2_XX50, 1);
                    break;

                case DeviceType.DeviceTypeEnum.DD1050X:
                case DeviceType.DeviceTypeEnum.DD2050X:
                    set_output_cpld((uint)dac_enable_1050X, 1);
                    display_on();
                    break;
           }
        }

        /// <summary>
        /// Call backlight_off Details: Method to disable the device backlight.
        /// </summary>
        public void backlight_off()
        {
            switch (DeviceType.Type)
            {
                case DeviceType.DeviceTypeEnum.DD1010:
                    // The enable pin is lowered before display_off runs.
                    set_output_cpld((uint)dac_enable_1010, 0);
                    display_off();
                    break;

                case DeviceType.DeviceTypeEnum.DD1050:
                case DeviceType.DeviceTypeEnum.DD2050:
                    set_output_cpld((uint)dac_enable_XX50, 0);
                    if (dac_enable2_XX50 != (cpld_out_XX50)0)
                        set_output_cpld((uint)dac_enable2_XX50, 0);
                    break;

                case DeviceType.DeviceTypeEnum.DD1050X:
                case DeviceType.DeviceTypeEnum.DD2050X:
                    set_output_cpld((uint)dac_enable_1050X, 0);
                    display_off();
                    break;
            }
        }

        /// <summary>
        /// Call test_backlight Details: Method to test the pin that controls the backlight.
        /// </summary>
        public bool test_backlight()
        {
            // Reads back the backlight enable pin. The result is true only when the driver reports
            // it high (value 1). Unknown models return false.
            switch (DeviceType.Type)
            {
                case DeviceType.DeviceTypeEnum.DD1010:
                    return test_output_cpld((int)dac_enable_1010);
                
                case DeviceType.DeviceTypeEnum.DD1050:
                case DeviceType.DeviceTypeEnum.DD2050:
                    return test_output_cpld((int)dac_enable_XX50);

                case DeviceType.DeviceTypeEnum.DD1050X:
                case DeviceType.DeviceTypeEnum.DD2050X:
                    return test_output_cpld((int)dac_enable_1050X);
                default:
                return false;
            }
        }

        /// <summary>
        /// Call set_output_cpld Details: Method to set a pin of cpld with some value.
        /// </summary>
        public void set_output_cpld(uint line, byte cond)
        {
            int bres = 0;
            stato setz;
            setz.dwGpioNum = line;
            if( cond != 0 ) setz.Val = CPLD_VALUE.CPLD_HIGH; else setz.Val = CPLD_VALUE.CPLD_LOW;

            try
            {
                // The struct goes through unmanaged memory into a byte array, because the P/Invoke
                // signature takes byte[]. The buffer holds exactly the 8 bytes of stato.
                IntPtr    ptrLevel = Marshal.AllocCoTaskMem(Marshal.SizeOf(setz));
                Marshal.StructureToPtr(setz, ptrLevel, false);
                byte[]    buffLevel = new byte[Marshal.SizeOf(setz)];
                Marshal.Copy(ptrLevel, buffLevel, 0, Marshal.SizeOf(setz));
               

                switch (DeviceType.Type)
                {
                    case DeviceType.DeviceTypeEnum.DD1010:
                        // No output buffer is passed; a set operation returns nothing. The
                        // DeviceIoControl result and bres are not examined.
                        DeviceIoControlCE((int)hCpld, (int)IOCTL_CPLD_SET_VALUE_1010, buffLevel, Marshal.SizeOf(setz), null, 0, ref bres, IntPtr.Zero);
                        break;

                    case DeviceType.DeviceTypeEnum.DD1050:
                    case DeviceType.DeviceTypeEnum.DD2050:
                        DeviceIoControlCE((int)hCpld, (int)IOCTL_CPLD_SET_VALUE_XX50, buffLevel, Marshal.SizeOf(setz), null, 0, ref bres, IntPtr.Zero);
                        break;

                    case DeviceType.DeviceTypeEnum.DD1050X:
                    case DeviceType.DeviceTypeEnum.DD2050X:
                        DeviceIoControlCE((int)hCpld, (int)IOCTL_CPLD_SET_VALUE_1050X, buffLevel, Marshal.SizeOf(setz), null, 0, ref bres, IntPtr.Zero);
                        break;
                }

                // The unmanaged block is freed only on this path. Any exception is caught below
                // and discarded, so the caller never sees a failure.
                Marshal.FreeCoTaskMem(ptrLevel);
            }
            catch (Exception ex)
            {
                System.Exception Exc = ex;
            }
        }

        /// <summary>
        /// Sends the register number as a 4-byte int and returns the 4-byte int that the driver
        /// writes back. On DD1050/DD2050 no call is made, so the zero-filled buffer gives 0.
        /// </summary>
        public int get_register_cpld(int nreg)
        {
            int bres = 0;
            int nlin = nreg;// input register
            int nlineout = 0; // output register
            IntPtr pp0 = Marshal.AllocCoTaskMem(Marshal.SizeOf(nlineout));
            IntPtr pp1 = Marshal.AllocCoTaskMem(Marshal.SizeOf(nlin));
            Marshal.WriteInt32(pp1, nlin);
            byte[] bin = new byte[Marshal.SizeOf(nlin)];
            byte[] bout = new byte[Marshal.SizeOf(nlineout)];
            Marshal.Copy(pp1, bin, 0, Marshal.SizeOf(nlin));
            switch (DeviceType.Type)
            {
                case DeviceType.DeviceTypeEnum.DD1010:
                    DeviceIoControlCE((int)hCpld, (int)IOCTL_CPLD_GET_REGISTER_1010, bin, Marshal.SizeOf(nlin), bout, Marshal.SizeOf(nlineout), ref bres, IntPtr.Zero);
                    break;

                case DeviceType.DeviceTypeEnum.DD1050:
                case DeviceType.DeviceTypeEnum.DD2050:
                    break;

                case DeviceType.DeviceTypeEnum.DD1050X:
                case DeviceType.DeviceTypeEnum.DD2050X:
                    DeviceIoControlCE((int)hCpld, (int)IOCTL_CPLD_GET_REGISTER_1050X, bin, Marshal.SizeOf(nlin), bout, Marshal.SizeOf(nlineout), ref bres, IntPtr.Zero);
                    break;
            }
            // The byte result is routed through unmanaged memory so ReadInt32 can rebuild the int
            // in native byte order.
            Marshal.Copy(bout, 0, pp0, Marshal.SizeOf(nlineout));
            return Marshal.ReadInt32(pp0);
        }

        /// <summary>
        /// Same as get_register_cpld(0), but always uses the 1010 code regardless of the active
        /// model.
        /// </summary>
        public int GetDebugRegisterDD1010()
        {
            int bres = 0;
            int nlin = 0;// input register
            int nlineout = 0; // output register
            IntPtr pp0 = Marshal.AllocCoTaskMem(Marshal.SizeOf(nlineout));
            IntPtr pp1 = Marshal.AllocCoTaskMem(Marshal.SizeOf(nlin));
            Marshal.WriteInt32(pp1, nlin);
            byte[] bin = new byte[Marshal.SizeOf(nlin)];
            byte[] bout = new byte[Marshal.SizeOf(nlineout)];
            Marshal.Copy(pp1, bin, 0, Marshal.SizeOf(nlin));
            DeviceIoControlCE((int)hCpld, (int)IOCTL_CPLD_GET_REGISTER_1010, bin, Marshal.SizeOf(nlin), bout, Marshal.SizeOf(nlineout), ref bres, IntPtr.Zero);
            Marshal.Copy(bout, 0, pp0, Marshal.SizeOf(nlineout));
            return Marshal.ReadInt32(pp0);
        }

        /// <summary>
        /// Same as GetDebugRegisterDD1010, using the 1050X code. The numeric IOCTL value is
        /// identical.
        /// </summary>
        public int GetDebugRegisterDD1050X()
        {
            int bres = 0;
            int nlin = 0;// input register
            int nlineout = 0; // output register

            IntPtr pp0 = Marshal.AllocCoTaskMem(Marshal.SizeOf(nlineout));
            IntPtr pp1 = Marshal.AllocCoTaskMem(Marshal.SizeOf(nlin));
            Marshal.WriteInt32(pp1, nlin);
            byte[] bin = new byte[Marshal.SizeOf(nlin)];
            byte[] bout = new byte[Marshal.SizeOf(nlineout)];
            Marshal.Copy(pp1, bin, 0, Marshal.SizeOf(nlin));
            DeviceIoControlCE((int)hCpld, (int)IOCTL_CPLD_GET_REGISTER_1050X, bin, Marshal.SizeOf(nlin), bout, Marshal.SizeOf(nlineout), ref bres, IntPtr.Zero);
            Marshal.Copy(bout, 0, pp0, Marshal.SizeOf(nlineout));
            return Marshal.ReadInt32(pp0);
        }

        /// <summary>
        /// Call set_register_cpld Details: Method to set a register of cpld with some value.
        /// </summary>
        public void set_register_cpld(uint regIndex, byte regVal)
        {
            int bres = 0;

            regValSetting setz;
            setz.dwGpioNum = (byte)regIndex;
            setz.Val = regVal;
            
            try
            {
                IntPtr    ptrLevel = Marshal.AllocCoTaskMem(Marshal.SizeOf(setz));
                Marshal.StructureToPtr(setz, ptrLevel, false);
                byte[]    buffLevel = new byte[Marshal.SizeOf(setz)];
                Marshal.Copy(ptrLevel, buffLevel, 0, Marshal.SizeOf(setz));
               

                switch (DeviceType.Type)
                {
                    case DeviceType.DeviceTypeEnum.DD1010:
                        DeviceIoControlCE((int)hCpld, (int)IOCTL_CPLD_SET_REGISTER_VALUE_1010, buffLevel, Marshal.SizeOf(setz), null, 0, ref bres, IntPtr.Zero);
                        break;

                    case DeviceType.DeviceTypeEnum.DD1050:
                    case DeviceType.DeviceTypeEnum.DD2050:
                        break;

                    case DeviceType.DeviceTypeEnum.DD1050X:
                    case DeviceType.DeviceTypeEnum.DD2050X:
                        DeviceIoControlCE((int)hCpld, (int)IOCTL_CPLD_SET_REGISTER_VALUE_1050X, buffLevel, Marshal.SizeOf(setz), null, 0, ref bres, IntPtr.Zero);
                        break;
                }

                Marshal.FreeCoTaskMem(ptrLevel);
            }
            catch (Exception ex)
            {
                System.Exception Exc = ex;
            }
        }

        /// <summary>
        /// Call test_input_cpld Details: Method to test the input pins of cpld.
        /// </summary>
        public bool test_input_cpld(int nlin)
        {
            int bres = 0;
            int nlineout = nlin;// output register
            int cv = (int)CPLD_VALUE.CPLD_LOW; // int: Marshal.SizeOf of a boxed enum throws on desktop/Mono

            IntPtr pp0 = Marshal.AllocCoTaskMem(Marshal.SizeOf(cv));
            IntPtr pp1 = Marshal.AllocCoTaskMem(Marshal.SizeOf(nlineout));
            Marshal.WriteInt32(pp1, nlineout);
            byte[] bin = new byte[Marshal.SizeOf(nlineout)];
            byte[] bout = new byte[Marshal.SizeOf(cv)];
            Marshal.Copy(pp1, bin, 0, Marshal.SizeOf(nlineout));

            switch (DeviceType.Type)
            {
                case DeviceType.DeviceTypeEnum.DD1010:
                    DeviceIoControlCE((int)hCpld, (int)IOCTL_CPLD_GET_VALUE_1010, bin, Marshal.SizeOf(nlineout), bout, Marshal.SizeOf(cv), ref bres, IntPtr.Zero);
                    break;

                case DeviceType.DeviceTypeEnum.DD1050:
                case DeviceType.DeviceTypeEnum.DD2050:
                    DeviceIoControlCE((int)hCpld, (int)IOCTL_CPLD_GET_VALUE_XX50, bin, Marshal.SizeOf(nlineout), bout, Marshal.SizeOf(cv), ref bres, IntPtr.Zero);
                    break;

                case DeviceType.DeviceTypeEnum.DD1050X:
                case DeviceType.DeviceTypeEnum.DD2050X:
                    DeviceIoControlCE((int)hCpld, (int)IOCTL_CPLD_GET_VALUE_1050X, bin, Marshal.SizeOf(nlineout), bout, Marshal.SizeOf(cv), ref bres, IntPtr.Zero);
                    break;
            }

            Marshal.Copy(bout, 0, pp0, Marshal.SizeOf(cv));

            // Any non-zero reading, not only 1, counts as "not low".
            if (Marshal.ReadInt32(pp0) == 0)
            {
                Marshal.FreeCoTaskMem(pp0);
                Marshal.FreeCoTaskMem(pp1);
                return true;
            }
            else
            {
                Marshal.FreeCoTaskMem(pp0);
                Marshal.FreeCoTaskMem(pp1);
                return false;
            }
        }

        /// <summary>
        /// Call test_output_cpld Details: Method to test the output pins of cpld.
        /// </summary>
        public bool test_output_cpld(int nlin)
        {
            int bres = 0;
            int nlineout = nlin;// output register
            int cv = (int)CPLD_VALUE.CPLD_LOW; // int: Marshal.SizeOf of a boxed enum throws on desktop/Mono

            IntPtr pp0 = Marshal.AllocCoTaskMem(Marshal.SizeOf(cv));
            IntPtr pp1 = Marshal.AllocCoTaskMem(Marshal.SizeOf(nlineout));
            Marshal.WriteInt32(pp1, nlineout);
            byte[] bin = new byte[Marshal.SizeOf(nlineout)];
            byte[] bout = new byte[Marshal.SizeOf(cv)];
            Marshal.Copy(pp1, bin, 0, Marshal.SizeOf(nlineout));

            switch (DeviceType.Type)
            {
                case DeviceType.DeviceTypeEnum.DD1010:
                    DeviceIoControlCE((int)hCpld, (int)IOCTL_CPLD_GET_VALUE_1010, bin, Marshal.SizeOf(nlineout), bout, Marshal.SizeOf(cv), ref bres, IntPtr.Zero);
                    break;

                case DeviceType.DeviceTypeEnum.DD1050:
                case DeviceType.DeviceTypeEnum.DD2050:
                    DeviceIoControlCE((int)hCpld, (int)IOCTL_CPLD_GET_VALUE_XX50, bin, Marshal.SizeOf(nlineout), bout, Marshal.SizeOf(cv), ref bres, IntPtr.Zero);
                    break;

                case DeviceType.DeviceTypeEnum.DD1050X:
                case DeviceType.DeviceTypeEnum.DD2050X:
                    DeviceIoControlCE((int)hCpld, (int)IOCTL_CPLD_GET_VALUE_1050X, bin, Marshal.SizeOf(nlineout), bout, Marshal.SizeOf(cv), ref bres, IntPtr.Zero);
                    break;
            }

            Marshal.Copy(bout, 0, pp0, Marshal.SizeOf(cv));

            if (Marshal.ReadInt32(pp0) == 1)
            {
                Marshal.FreeCoTaskMem(pp0);
                Marshal.FreeCoTaskMem(pp1);
                return true;
            }
            else
            {
                Marshal.FreeCoTaskMem(pp0);
                Marshal.FreeCoTaskMem(pp1);
                return false;
            }
        }

        /// <summary>
        /// Call set_output_gpio Details: Method to set a pin of gpio with some value.
        /// </summary>
        public void set_output_gpio(gpio_line line, byte cond)
        {
            int bres = 0;
            statoGpio setz;
            setz.Dir = GPIO_DIRECTION.GPIO_OUTPUT;
            setz.dwGpioNum = (uint)line;
            // Any non-zero cond means high, as in set_output_cpld.
            if( cond != 0 ) setz.Val = GPIO_VALUE.GPIO_HIGH; else setz.Val = GPIO_VALUE.GPIO_LOW;

            try
            {
                IntPtr    ptrLevel = Marshal.AllocCoTaskMem(Marshal.SizeOf(setz));
                Marshal.StructureToPtr(setz, ptrLevel, false);
                byte[]    buffLevel = new byte[Marshal.SizeOf(setz)];
                Marshal.Copy(ptrLevel, buffLevel, 0, Marshal.SizeOf(setz));

                switch (DeviceType.Type)
                {
                    case DeviceType.DeviceTypeEnum.DD1010:
                        DeviceIoControlCE((int)hGpio, (int)IOCTL_GPIO_SET_VALUE_1010, buffLevel, Marshal.SizeOf(setz), null, 0, ref bres, IntPtr.Zero);
                        break;

                    case DeviceType.DeviceTypeEnum.DD1050:
                    case DeviceType.DeviceTypeEnum.DD2050:
                        DeviceIoControlCE((int)hGpio, (int)IOCTL_GPIO_SET_VALUE_XX50, buffLevel, Marshal.SizeOf(setz), null, 0, ref bres, IntPtr.Zero);
                        break;

                    case DeviceType.DeviceTypeEnum.DD1050X:
                    case DeviceType.DeviceTypeEnum.DD2050X:
                        // DD1050X/DD2050X share the 1010 GPIO code; only DD1050/DD2050 use the
                        // XX50 one.
                        DeviceIoControlCE((int)hGpio, (int)IOCTL_GPIO_SET_VALUE_1010, buffLevel, Marshal.SizeOf(setz), null, 0, ref bres, IntPtr.Zero);
                        break;
                }

                Marshal.FreeCoTaskMem(ptrLevel);
            }
            catch (Exception ex)
            {
                System.Exception Exc = ex;
            }
        }

        /// <summary>
        /// Call Test_input_gpio Details: Method to read a the input gpio pins.
        /// </summary>
        public bool test_input_gpio(gpio_line line)
        {
            int bres = 0;
            int nlineout = (int)line;
            int Gv = (int)GPIO_VALUE.GPIO_LOW; // int: Marshal.SizeOf of a boxed enum throws on desktop/Mono

            IntPtr pp0 = Marshal.AllocCoTaskMem(Marshal.SizeOf(Gv));
            IntPtr pp1 = Marshal.AllocCoTaskMem(Marshal.SizeOf(nlineout));
            Marshal.WriteInt32(pp1, nlineout);
            byte[] bin = new byte[Marshal.SizeOf(nlineout)];
            byte[] bout = new byte[Marshal.SizeOf(Gv)];
            Marshal.Copy(pp1, bin, 0, Marshal.SizeOf(nlineout));

            switch (DeviceType.Type)
            {
                case DeviceType.DeviceTypeEnum.DD1010:
                    DeviceIoControlCE((int)hGpio, (int)IOCTL_GPIO_GET_VALUE_1010, bin, Marshal.SizeOf(nlineout), bout, Marshal.SizeOf(Gv), ref bres, IntPtr.Zero);
                    break;

                case DeviceType.DeviceTypeEnum.DD1050:
                case DeviceType.DeviceTypeEnum.DD2050:
                    DeviceIoControlCE((int)hGpio, (int)IOCTL_GPIO_GET_VALUE_XX50, bin, Marshal.SizeOf(nlineout), bout, Marshal.SizeOf(Gv), ref bres, IntPtr.Zero);
                    break;

                case DeviceType.DeviceTypeEnum.DD1050X:
                case DeviceType.DeviceTypeEnum.DD2050X:
                    DeviceIoControlCE((int)hGpio, (int)IOCTL_GPIO_GET_VALUE_1010, bin, Marshal.SizeOf(nlineout), bout, Marshal.SizeOf(Gv), ref bres, IntPtr.Zero);
                    break;
            }

            Marshal.Copy(bout, 0, pp0, Marshal.SizeOf(Gv));

            // An unknown model makes no call, so the zeroed buffer gives false.
            if (Marshal.ReadInt32(pp0) == 1)
            {
                Marshal.FreeCoTaskMem(pp0);
                Marshal.FreeCoTaskMem(pp1);
                return true;
            }
            else
            {
                Marshal.FreeCoTaskMem(pp0);
                Marshal.FreeCoTaskMem(pp1);
                return false;
            }    
        }


    }
}
