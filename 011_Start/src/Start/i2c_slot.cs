/*
 * Finds out which expansion card is plugged into each of three I2C slots, and reads and writes
 * 16-bit and floating-point registers on those cards through the Windows CE I2C driver opened as
 * "I2C1:". A single shared instance holds the driver handle, opened on first access, and a cache
 * of card types per slot. verifica_opzioni fills that cache by polling get_option_card, and
 * tipo_opzione only reads it back, so verifica_opzioni must run first. Slots 1 to 3 map to bus
 * addresses 0x70 to 0x72, and the word and float helpers count a transfer as good only when
 * I2CReadMultipleByte or I2CWriteMultipleByte returns 1.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;


namespace Start
{
    public unsafe partial class i2c_slot
    {
        /// <summary>
        /// Shared instance; the methods below call Instance for bus access, so they use this
        /// object's handle.
        /// </summary>
        private static readonly i2c_slot instance = new i2c_slot();
        [DllImport("coredll", SetLastError = true)]
        private static extern IntPtr CreateFile(string lpFileName,
                                                uint dwDesiredAccess,
                                                uint dwShareMode,
                                                IntPtr lpSecurityAttributes,
                                                uint dwCreationDisposition,
                                                uint dwFlagsAndAttributes,
                                                IntPtr hTemplateFile);
        [DllImport("coredll", SetLastError = true)]
        private static extern uint CloseHandle(IntPtr device);
        [DllImport("coredll.dll", EntryPoint = "DeviceIoControl", SetLastError = true)]
        internal static extern Int32 DeviceIoControlCE(Int32 hDevice,
                                                        Int32 dwIoControlCode,
                                                        Byte[] lpInBuffer,
                                                        Int32 nInBufferSize,
                                                        Byte[] lpOutBuffer,
                                                        Int32 nOutBufferSize,
                                                        ref Int32 lpBytesReturned,
                                                        IntPtr lpOverlapped);

        private const uint CPLD_IOCTL_INDEX_1010 = 0x0850;
        private const uint CPLD_IOCTL_INDEX_XX50 = 0x0860;

        private const uint I2C_IOCTL_INDEX_1010 = 0x0810;
        private const uint I2C_IOCTL_INDEX_XX50 = 0x0820;

        // Specifies that a device is to be located.
        // The driver of the device must already be installed.
        private const uint CREATE_NEW = 0x0001;

        // Specifies that the driver of the device is to be installed
        // and the device touched.
        private const uint CREATE_ALWAYS = 0x0002;

        // Opens an existing device as long as that device
        // is not already open.
        private const uint OPEN_EXISTING = 0x0003;

        // Opens a device and creates the device if the device is not present.
        private const uint OPEN_ALWAYS = 0x0004;

        // Opens a device and truncates (shortens) its length to zero bytes.
        private const uint TRUNCATE_EXISTING = 0x0005;

        // Used only in Pocket PCs. Grants the process
        // exclusive read/write access to the device.
        private const uint OPEN_FOR_LOADER = 0x0006;

        // C value returned to indicate failure
        // by the CreateFile function.
        private const int INVALID_HANDLE_VALUE = -1;
        private const UInt32 FILE_DEVICE_UNKNOWN = 0x00000022;
        private const UInt32 FILE_DEVICE_HAL = 0x00000101;
        private const UInt32 FILE_DEVICE_CONSOLE = 0x00000102;
        private const UInt32 FILE_DEVICE_PSL = 0x00000103;

        private const uint METHOD_BUFFERED = 0;
        private const uint METHOD_IN_DIRECT = 1;
        private const uint METHOD_OUT_DIRECT = 2;
        private const uint METHOD_NEITHER = 3;

        // Indicates to the driver that the caller wants to specify
        // parameters with any kind of access.
        private const uint FILE_ANY_ACCESS = 0;

        // Indicates that the caller wants to read data from the device.
        private const uint FILE_READ_ACCESS = 1;

        // Indicates that the caller wants to write data to the device.
        private const uint FILE_WRITE_ACCESS = 2;

        // Code to open a handle to an I2C driver's transact IOCTL.
        private uint IOCTL_I2C_TRANSACT_1010 = CTL_CODE(FILE_DEVICE_UNKNOWN,
                                                  I2C_IOCTL_INDEX_1010, METHOD_BUFFERED,
                                                  FILE_ANY_ACCESS);

        // Code to open a handle to an I2C driver's "get driver interface" IOCTL.
        private uint IOCTL_I2C_GET_DRIVER_IFC_1010 = CTL_CODE(FILE_DEVICE_UNKNOWN,
                                                  I2C_IOCTL_INDEX_1010 + 1, METHOD_BUFFERED,
                                                  FILE_ANY_ACCESS);

        // Code to open a handle to an I2C driver's transact IOCTL.
        private uint IOCTL_I2C_TRANSACT_XX50 = CTL_CODE(FILE_DEVICE_UNKNOWN,
                                                  I2C_IOCTL_INDEX_XX50, METHOD_BUFFERED,
                                                  FILE_ANY_ACCESS);

        // Code to open a handle to an I2C driver's "get driver interface" IOCTL.
        private uint IOCTL_I2C_GET_DRIVER_IFC_XX50 = CTL_CODE(FILE_DEVICE_UNKNOWN,
                                                  I2C_IOCTL_INDEX_XX50 + 1, METHOD_BUFFERED,
                                                  FILE_ANY_ACCESS);



        /// <summary>
        /// Packs a Windows device I/O control code: device type in bits 16 and up, access in bits
        /// 14-15, function in bits 2-13, method in bits 0-1. For FILE_DEVICE_UNKNOWN (0x22),
        /// function 0x810, buffered and any access: 0x220000 | 0x2040 = 0x222040; function 0x820
        /// gives 0x222080.
        /// </summary>
        private static uint CTL_CODE(uint DeviceType, uint Function,
                                     uint Method, uint Access)
        {
            return ((DeviceType << 16) | (Access << 14) | (Function << 2) | Method);
        }

        // Initialize an I2C request structure
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct I2CTRANSACTION
        {
            public uint mTransactions;		// number of transactions
            public uint mClkSpeed;		// I2C bus speed in kHz
            public byte mDeviceAddr;		// I2C device slave address
            public uint* mOpCode;	// OpCodes for I2C slave device
            public uint* mBufferOffset;    // location in pbBuffer for this transaction
            public uint* mTransLen;      // number of data bytes in transaction
            public uint mErrorCode;	        // I2C return code (I2CERR_xxx bit mask)
            public byte* mBuffer;     // Data to write to the device
        } ;

        // Handle to the I2C device object
        private IntPtr phI2c = (IntPtr)(-1);

        /// <summary>
        /// Opens the driver on first access and caches the handle. CreateFile returns -1 on
        /// failure, so a failed open leaves phI2c at -1 and the next access tries again.
        /// </summary>
        public IntPtr hI2c
            {
	            get 
                {
                if (phI2c.ToInt32() == -1)
                phI2c = CreateFile("I2C1:", 0, 0, IntPtr.Zero, OPEN_ALWAYS, 0, IntPtr.Zero);
                return phI2c;
                }
            }
        public enum i2c_slot_address : byte
	        {
	            SLOT1_I2C_ADDRESS =0x70,
                SLOT2_I2C_ADDRESS = 0x71,
                SLOT3_I2C_ADDRESS = 0x72,
	        };
        
        /// <summary>
        /// Card type codes sit in the upper four bits of the card's first register byte.
        /// INVALID_EXP (-1) can never result from masking and is used only to signal a read failure
        /// or a bad slot number.
        /// </summary>
        public enum tipo_espansione
	        {
	            ESPANSIONE_6OUPUT_4INPUT = 0,        
                ESPANSIONE_SERIALE = 0x10,            
                ESPANSIONE_HMS=0x20,        
                ESPANSIONE_DAC_ADC_IMPCOUNT = 0x40,           
                ESPANSIONE_AUDIO = 0x80,            
                INVALID_EXP = -1,
                ESPANSIONE_12OUTPUT_8INPUT = 0x30,
            
            
	        };
        /// <summary>
        /// Clears the low four bits, e.g. a raw byte 0x13 becomes 0x10, ESPANSIONE_SERIALE. A
        /// masked value with no named member, such as 0x50, is still returned as an unnamed enum
        /// value.
        /// </summary>
        const byte TIPO_ESPANSIONE_MASK =0xF0;

        public static i2c_slot Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Esegue la chiusura dell'istanza della classe
        /// </summary>
        ~i2c_slot()
        {
            // Closes the handle only if it was opened; it stays -1 when hI2c was never read or the
            // open failed.
            if (phI2c.ToInt32() != INVALID_HANDLE_VALUE)
                CloseHandle(phI2c);
        }

        /// <summary>
        /// Card type per slot, index = slot - 1. Until verifica_opzioni runs, every entry holds the
        /// default 0, which is ESPANSIONE_6OUPUT_4INPUT.
        /// </summary>
        tipo_espansione [] option_card_type = new tipo_espansione[3];
        

        /// <summary>
        /// Accepts only slots 1 to 3 and returns the cached type without touching the bus.
        /// </summary>
        public tipo_espansione tipo_opzione(int n_slot)
        {
            if (n_slot >0 && n_slot<=3)
                return option_card_type[n_slot-1];
            else
                return tipo_espansione.INVALID_EXP;
        
        }
        
        /// <summary>
        /// For each slot it reads the card type once. If that read gives INVALID_EXP, it tries up
        /// to five more rounds, sleeping 500 ms after each, so an empty slot costs about 2.5 s and
        /// three empty slots about 7.5 s.
        /// </summary>
        public void verifica_opzioni()
        {
            for ( int i =0; i<3; i++)
            {
                option_card_type[i] = Instance.get_option_card(i+1);
                for (int j = 0; j < 5 &&  option_card_type[i]== tipo_espansione.INVALID_EXP; j++ )
                {
                    tipo_espansione op_temp;
                    // Keeps reading until one read matches the stored value, that is until two
                    // reads in a row agree, and keeps that value; there is no limit on how many
                    // reads this takes.
                    for (	op_temp = Instance.get_option_card(i+1); 
                            option_card_type[i] != op_temp; 
                            op_temp = Instance.get_option_card(i+1))
                    {
                        option_card_type[i] = op_temp;
                    }
                    System.Threading.Thread.Sleep(500);
                }
            }
        }
        /// <summary>
        /// Same mapping as i2c_slot_address; any other slot gives address 0.
        /// </summary>
        public byte addr_exp(int slot_no)
        {
            switch (slot_no)
        {
            case 1:
                return (byte)0x70;
            case 2:
                return (byte)0x71;
            case 3:
                return (byte)0x72;
            default:
                return (byte)0;


        }
        
        }
        public tipo_espansione get_option_card(int slot_no)
        {
            byte addr;

            switch (slot_no)
            {
                case 1:
                    addr = (byte)i2c_slot_address.SLOT1_I2C_ADDRESS;
                    break;
                case 2:
                    addr = (byte)i2c_slot_address.SLOT2_I2C_ADDRESS;
                    break;
                case 3:
                    addr = (byte)i2c_slot_address.SLOT3_I2C_ADDRESS;
                    break;
                default:
                    return tipo_espansione.INVALID_EXP;
            }
            Byte [] tipo= new Byte[40];
            int res =I2CReadByte(addr,0,tipo);
            // Any positive result counts as success here, unlike the word and float helpers, which
            // need exactly 1.
            if (res > 0)
            {
                byte tipo_base = (byte)(tipo[0]);
                return (tipo_espansione)(tipo_base & TIPO_ESPANSIONE_MASK);


            }
            else
            return tipo_espansione.INVALID_EXP;
        
        }
        /// <summary>
        /// Reads two bytes from bus address 0x10, register 0, low byte first: 0x34 then 0x12 gives
        /// 0x1234. A failed read also returns 0, so 0 cannot be told apart from a failure.
        /// </summary>
        public int read_option_keybd()
        {
            Byte[] key = new Byte[40];
            int res = I2CReadMultipleByte(0x10,0x00, key, 2);
            if (res != 0)
            {
             return  key[0] + key[1] *0x100;
            }
            else
            return 0;
        
        }
        /// <summary>
        /// True only when read_option_keybd returns a nonzero value.
        /// </summary>
        public bool test_option_keybd()
        {
            Byte[] key = new Byte[40];
            int res = I2CReadMultipleByte(0x10,0x00, key, 2);
            if (read_option_keybd() !=0)
                return true;
            else
                return false;
        }


        /// <summary>
        /// Unsigned little-endian word, 0 to 65535: bytes 0x10, 0x27 give 10000. A failed read
        /// returns 0.
        /// </summary>
        public decimal read_word_reg(int n_slot, byte address)
        {
            Byte[] buffer = new Byte[40];
            if (Instance.I2CReadMultipleByte(Instance.addr_exp(n_slot), address, buffer, 2) == 1)
            {
                return buffer[0] + buffer[1] * 0x100;
            }
            else
                return 0;
        
        }
        /// <summary>
        /// Two's-complement word: when the high byte is above 0x7F, the value minus 0x10000 is
        /// returned. Bytes 0xFF, 0xFF give -(0x10000 - 0xFFFF) = -1; bytes 0x00, 0x80 give -32768.
        /// </summary>
        public decimal read_signed_word_reg(int n_slot, byte address)
        {
            Byte[] buffer = new Byte[40];
            if (Instance.I2CReadMultipleByte(Instance.addr_exp(n_slot), address, buffer, 2) == 1)
            {
                if (buffer[1] <= 0x7F)
                    return buffer[0] + buffer[1] * 0x100;
                else
                    return  -(0x10000-(buffer[0] + buffer[1] * 0x100));

            }
            else
                return 0;

        }

        /// <summary>
        /// Negative values go through (short), which truncates the fraction and throws
        /// OverflowException below -32768. For -1, 0x10000 + (-1) = 0xFFFF, so bytes FF FF are
        /// sent. Positive values are truncated to uint, and only the low 16 bits reach the card.
        /// Four bytes are written, the upper two always zero.
        /// </summary>
        public bool write_word_reg(int n_slot, byte address, decimal value)
        {
            Byte[] buffer = new Byte[40];
            uint tempv;
            if (value < 0)
                tempv = (uint)(0x10000 + (short)value);
            else
                tempv = (uint)value;


            buffer[0] = (byte)(tempv % 0x100);
            buffer[1] = (byte)(tempv / 0x100);
            buffer[2] = 0;
            buffer[3] = 0;
           
            if (Instance.I2CWriteMultipleByte(Instance.addr_exp(n_slot), address, buffer, 4) == 1)
            {
                return true;
            }
            else
                return false;

        }


        /// <summary>
        /// Takes the four bytes as a float in the platform's byte order. The float-to-decimal cast
        /// throws for NaN, infinity or values beyond decimal's range, and those give 0, as does a
        /// failed read.
        /// </summary>
        public decimal read_float_reg(int n_slot, byte adr)
        {
            Byte[] buffer = new Byte[40];
            
            float ft;
            decimal td ;

            if (Instance.I2CReadMultipleByte(Instance.addr_exp(n_slot), adr, buffer, 4) == 1){
                ft = BitConverter.ToSingle(buffer, 0);
                try
                {
                    td = (decimal)(float)ft;
                }
                catch (Exception)
                {
                    td = 0;
                }
            }
            else
                return 0;
            return td;


        }

        /// <summary>
        /// Reads the register first and skips the write when it already equals value. The
        /// comparison uses the decimal made from the stored float, so a value with more precision
        /// than a float holds never matches and is always written.
        /// </summary>
        public bool write_float_reg(int n_slot, byte adr, decimal value)
        {
            Byte[] buffer = new Byte[40];
            
            Single f = (Single)(float)value;
            
            if (read_float_reg(n_slot,adr) == value)
                return true;

            Byte [] x = BitConverter.GetBytes(f);
            
            
            uint temp_val = BitConverter.ToUInt32(x, 0);
            
           // Sends the float's bit pattern low byte first; 1.0f (0x3F800000) goes out as 00 00 80
           // 3F.
           buffer[0] = (byte)(temp_val % 0x100);
           buffer[1] = (byte)(temp_val / 0x100);
           buffer[2] = (byte)(temp_val / (0x100*0x100));
           buffer[3] = (byte)(temp_val / (0x100*0x100*0x100));
            
            
            if (Instance.I2CWriteMultipleByte(Instance.addr_exp(n_slot), adr, buffer, 4) == 1)
            {
                return true;
            }
            else
                return false;
        }
    }

}
