/*
 * Opens the "I2C1:" device through coredll and works with three expansion slots and a keypad
 * option on an I2C bus. It identifies the card type in each slot and reads or writes 16-bit and
 * float registers. One shared static instance holds the device handle: it opens the handle lazily
 * and closes it in its finalizer. Slot numbers 1 to 3 map to bus addresses 112 to 114. The
 * register helpers pass that address, a register index and a 40-byte buffer to I2CReadMultipleByte
 * or I2CWriteMultipleByte, and count a return of exactly 1 as success. tipo_opzione reports only
 * what verifica_opzioni last stored.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace TestDxxx
{
    public partial class i2c_slot
    {
        /// <summary>
        /// Built from CTL_CODE: 0x22 &lt;&lt; 16 gives 0x220000 and 0x810 &lt;&lt; 2 gives 0x2040,
        /// so this code is 0x222040; the other three come out as 0x222044, 0x222080 and 0x222084.
        /// </summary>
        uint IOCTL_I2C_TRANSACT_1010 = CTL_CODE(0x00000022, 0x810, 0, 0);
        uint IOCTL_I2C_GET_DRIVER_IFC_1010 = CTL_CODE(0x00000022, 0x811, 0, 0);
        uint IOCTL_I2C_TRANSACT_XX50 = CTL_CODE(0x00000022, 0x820, 0, 0);
        uint IOCTL_I2C_GET_DRIVER_IFC_XX50 = CTL_CODE(0x00000022, 0x821, 0, 0);
        /// <summary>
        /// -1 equals INVALID_HANDLE_VALUE and marks "not open", both before the first open and
        /// after a failed CreateFile.
        /// </summary>
        IntPtr phI2c = new IntPtr(-1);
        /// <summary>
        /// Indexed by slot number minus one, and filled by verifica_opzioni. Until then every
        /// element is 0, the value of ESPANSIONE_6OUPUT_4INPUT.
        /// </summary>
        tipo_espansione[] option_card_type = new tipo_espansione[3];

        /// <summary>
        /// On failure CreateFile returns INVALID_HANDLE_VALUE, which leaves phI2c at -1 so the next
        /// hI2c access tries again.
        /// </summary>
        [DllImport("coredll", SetLastError = true)]
        static extern IntPtr CreateFile(
           String lpFileName,  // Pointer to name of the file
           uint dwDesiredAccess,       // Access (read/write) mode
           uint
           dwShareMode,     // Share mode
           IntPtr
           lpSecurityAttributes, // Pointer to security attributes
           uint dwCreationDisposition, // How to create
           uint
           dwFlagsAndAttributes, // File attributes
           IntPtr hTemplateFile    // Handle to
             // template file
           );

        [DllImport("coredll", SetLastError = true)]
        static extern uint CloseHandle(
          IntPtr device  // Handle to
            // device
          );

        /// <summary>
        /// Takes the device handle as an int, so an IntPtr handle such as hI2c must be converted
        /// with ToInt32 first.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "DeviceIoControl", SetLastError = true)]
        unsafe internal static extern int DeviceIoControlCE(
            int hDevice,           // handle to device
            int dwIoControlCode,   // operation
            byte[] lpInBuffer,        // input data buffer
            int nInBufferSize,     // size of input data buffer
            byte[] lpOutBuffer,       // output data buffer
            int nOutBufferSize, // size of output data buffer
            ref int lpBytesReturned, // byte count
            IntPtr lpOverlapped // overlapped information
        );

        const uint CPLD_IOCTL_INDEX_1010 = 0x850;
        const uint CPLD_IOCTL_INDEX_XX50 = 0x860;

        const uint CREATE_NEW = 1;
        const uint CREATE_ALWAYS = 2;
        const uint OPEN_EXISTING = 3;
        const uint OPEN_ALWAYS = 4;
        const uint TRUNCATE_EXISTING = 5;
        const uint OPEN_FOR_LOADER = 6;
        const int INVALID_HANDLE_VALUE = -1;

        const uint FILE_DEVICE_UNKNOWN = 0x00000022;
        const uint FILE_DEVICE_HAL = 0x00000101;
        const uint FILE_DEVICE_CONSOLE = 0x00000102;
        const uint FILE_DEVICE_PSL =    0x00000103;
        const uint METHOD_BUFFERED =      0;
        const uint METHOD_IN_DIRECT =     1;
        const uint METHOD_OUT_DIRECT =    2;
        const uint METHOD_NEITHER =       3;
        const uint FILE_ANY_ACCESS=             0;
        const uint FILE_READ_ACCESS=        0x0001;
        const uint FILE_WRITE_ACCESS=       0x0002;
        const uint I2C_IOCTL_INDEX_1010 = 0x810;
        const uint I2C_IOCTL_INDEX_XX50 = 0x820;

        const byte TIPO_ESPANSIONE_MASK = 0xf0;

        public enum i2c_slot_address : byte
        {
            SLOT1_I2C_ADDRESS = 112,
            SLOT2_I2C_ADDRESS = 113,
            SLOT3_I2C_ADDRESS = 114,
        }

        /// <summary>
        /// Card types are coded in the upper nibble of the slot's first register byte. INVALID_EXP
        /// is -1, which masking with 0xf0 can never produce, so it only signals a bad slot or a
        /// failed read.
        /// </summary>
        public enum tipo_espansione
        {
            ESPANSIONE_6OUPUT_4INPUT = 0x00,
            ESPANSIONE_SERIALE = 0x10,
            ESPANSIONE_HMS = 0x20,
            ESPANSIONE_12OUTPUT_8INPUT = 0x30,
            ESPANSIONE_DAC_ADC_IMPCOUNT = 0x40,
            ESPANSIONE_AUDIO = 0x80,
            INVALID_EXP = -1,
        };


        private static readonly i2c_slot instance = new i2c_slot();
        public static i2c_slot Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Packs the fields the way Windows I/O control codes are laid out: device type in bits 16
        /// and up, access in bits 14 to 15, function in bits 2 to 13 and method in bits 0 to 1.
        /// </summary>
        static uint CTL_CODE(uint DeviceType, uint Function, uint Method, uint Access)
        {
             return ((DeviceType <<16) | ((Access)<<14) | ((Function)<<2) | (Method));
        }

        /// <summary>
        /// Closes the driver handle only if it was opened successfully, since phI2c still being -1
        /// means there is nothing to close.
        /// </summary>
        ~i2c_slot()
        {
            if (phI2c.ToInt32() != -1)
                CloseHandle(phI2c);
        }


        public IntPtr hI2c
        {
            get
            {
                // Opens the device on first use with zero access and share flags and OPEN_ALWAYS,
                // then keeps returning the cached handle.
                if (phI2c.ToInt32() == -1)
                {
                    phI2c = CreateFile("I2C1:", 0, 0, IntPtr.Zero, OPEN_ALWAYS, 0, IntPtr.Zero);
                }
                return phI2c;
            }
        }

        // restituisce -1 se non esiste 
        public tipo_espansione tipo_opzione( int n_slot )
        {
            // Accepts slots 1 to 3 only; any other number gives INVALID_EXP without touching the
            // bus.
            if (n_slot > 0 && n_slot <= 3)
            {
                return option_card_type[n_slot - 1];
            }
            else
                return tipo_espansione.INVALID_EXP;
        }

        public void verifica_opzioni()
        {
            int i, c;
            c = 0;
            // Queries every slot through the shared instance. The first slot that reports a valid
            // card is read a second time, and that second result is the one stored; the flag c
            // keeps later slots to a single read.
            for( i = 0; i < 3; i++ ) {
                option_card_type[i] = i2c_slot.Instance.get_option_card(i + 1);
                if( c == 0 )
                    if( option_card_type[i] != tipo_espansione.INVALID_EXP ){
                        c = 1;
                        option_card_type[i] = i2c_slot.Instance.get_option_card(i + 1);
                    }
            }
         }




        public byte addr_exp(int slot_no)
        {
            switch(slot_no)
            {
                case 1:
                    return ((byte)i2c_slot.i2c_slot_address.SLOT1_I2C_ADDRESS);
                case 2:
                    return ((byte)i2c_slot.i2c_slot_address.SLOT2_I2C_ADDRESS);
                case 3:
                    return ((byte)i2c_slot.i2c_slot_address.SLOT3_I2C_ADDRESS);
                default:
                    // 0 is returned for slot numbers outside 1 to 3 and is then used as the bus
                    // address by the register helpers.
                    return 0;
            }
        }


        public tipo_espansione get_option_card(int slot_no)
        {
            int bytes_letti;
            byte addr;
            switch(slot_no)
            {
                case 1:
                    addr = (byte)i2c_slot.i2c_slot_address.SLOT1_I2C_ADDRESS;
                    break;
                case 2:
                    addr = (byte)i2c_slot.i2c_slot_address.SLOT2_I2C_ADDRESS;
                    break;
                case 3:
                    addr = (byte)i2c_slot.i2c_slot_address.SLOT3_I2C_ADDRESS;
                    break;
                default:
                    return tipo_espansione.INVALID_EXP;
            }
            byte[] I2CResponse = new byte [40];
            // Reads register 0 of the slot. Any positive count is taken as success.
            bytes_letti = I2CReadByte(addr, 0, I2CResponse);
            if (bytes_letti > 0)
                return (tipo_espansione)( I2CResponse[0]  & TIPO_ESPANSIONE_MASK);
            else
                return tipo_espansione.INVALID_EXP;
        }

        public int read_option_keybd()
        {
            int bytes_letti;
            byte[] I2CResponse = new byte[40];
            // Reads two bytes from bus address 16, register 0, into the buffer.
            bytes_letti = I2CReadMultipleByte(16, 0, I2CResponse, 2);
            if (bytes_letti != 0)
            {
                // Little-endian word, e.g. bytes 0x34 and 0x12 give 0x1234 = 4660. A failed read
                // and a zero word both return 0.
                return I2CResponse[0] + I2CResponse[1] * 256;
            }
            else
                return 0;
        }

        public bool test_option_keybd()
        {
            int bytes_letti;
            byte[] I2CResponse = new byte[40];
            bytes_letti = I2CReadMultipleByte(16, 0, I2CResponse, 2);

            // The outcome rests on read_option_keybd, which does its own read, so false covers
            // both a failed read and a keypad word of 0.
            if (read_option_keybd() != 0) return true;

            return false;
        }


        public decimal read_word_reg( int n_slot, byte address )
        {
            byte[] I2CResponse = new byte[40];
            // An unsigned little-endian word from 0 to 65535. Any return other than 1 gives 0.
            if (i2c_slot.Instance.I2CReadMultipleByte(i2c_slot.Instance.addr_exp(n_slot), address, I2CResponse, 2) == 1)
                return (I2CResponse[0] + I2CResponse[1] * 256);
            else
                return 0;
        }

        public decimal read_signed_word_reg(int n_slot, byte address)
        {
            byte[] I2CResponse = new byte[40];
            if (i2c_slot.Instance.I2CReadMultipleByte(i2c_slot.Instance.addr_exp(n_slot), address, I2CResponse, 2) == 1)
            {
                // Two's complement on the high byte: bytes 0x18 and 0xFC give 64536, and -(65536 -
                // 64536) = -1000.
                if (I2CResponse[1] <= 127 )
                    return (I2CResponse[0] + I2CResponse[1] * 256);
                else
                    return (-(65536 - (I2CResponse[0] + I2CResponse[1] * 256)));
            }
            else
                return 0;
        }


         public bool write_word_reg( int n_slot, byte address, decimal value)
        {
            byte[] wr_buf = new byte[40];
            UInt32 newValue;
            if( value < 0 )
                newValue = (ushort) ( 65536 + (Int16) value );
            else
                newValue = (UInt32)value;
            // Only the low 16 bits are stored, low byte first. The two following bytes are sent as
            // zero in a 4-byte write.
            wr_buf[0] = (byte)(newValue % 256);
            wr_buf[1] = (byte)(newValue / 256);
            wr_buf[2] = 0;
            wr_buf[3] = 0;
            if (i2c_slot.Instance.I2CWriteMultipleByte(i2c_slot.Instance.addr_exp(n_slot), address, wr_buf, 4) == 1) {
                return true;
            }
            else
            {
                return false;
            }
        }


        public decimal read_float_reg(int n_slot, byte adr)
        {
            byte[] I2CResponse = new byte[40];
            float x;
            decimal val;
            if (i2c_slot.Instance.I2CReadMultipleByte(i2c_slot.Instance.addr_exp(n_slot), adr, I2CResponse, 4) == 1)
            {
                // Reinterprets the four bytes as a float in the machine's byte order.
                x = BitConverter.ToSingle(I2CResponse, 0);
                try
                {
                    // The decimal conversion throws for NaN, infinity or magnitudes beyond
                    // decimal's range, and the catch turns those cases into 0.
                    val = (decimal)x;
                    return val;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            else
                return 0;
        }

        public bool write_float_reg(int n_slot, byte adr, decimal value )
        {
            byte[] wr_buf = new byte[40];
            float f = (float)value;
            // Skips the bus write when the register already reads back as the requested value. A
            // failed read returns 0, so it also matches a request of 0.
            if( read_float_reg( n_slot, adr ) == value )
                return true;

            byte[] b = BitConverter.GetBytes(f);
            int i = BitConverter.ToInt32( b, 0);
            // Splits the float's bit pattern low byte first, the same order read_float_reg
            // decodes.
            wr_buf[0] = (byte)(i & 0xFF);
            wr_buf[1] = (byte)((i >> 8) & 0xFF);
            wr_buf[2] = (byte)((i >> 16) & 0xFF);
            wr_buf[3] = (byte)((i >> 24) & 0xFF);
            if (i2c_slot.Instance.I2CWriteMultipleByte(i2c_slot.Instance.addr_exp(n_slot), adr, wr_buf, 4) == 1) {
                return true;
            }
            else
            {
                return false;
            }
        }



        /// <summary>
        /// Sequential layout keeps the fields in memory in declaration order. The pointer members
        /// are why the struct is unsafe.
        /// </summary>
        [StructLayout( LayoutKind.Sequential, CharSet = CharSet.Auto )]
        public unsafe struct I2CTRANSACTION
	    {
            public uint mTransactions;
            public uint mClkSpeed;
            public byte mDeviceAddr;
            public uint *mOpCode;
            public uint *mBufferOffset;
            public uint *mTransLen;
	        public uint mErrorCode;
            public byte *mBuffer;
	    }
	}
}
