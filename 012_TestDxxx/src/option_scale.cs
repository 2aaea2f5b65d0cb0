using System;

namespace TestDxxx
{
    /// <summary>
    /// Scale boards on the I2C bus (routed to the selected scale connector by the CPLD): board n
    /// answers at address 0x20 + n. Texts are ASCII, padded with zeros.
    /// </summary>
    public class option_scale
    {
        private const byte SCALE_I2C_BASE = 0x20;
        private const byte REG_SERIAL = 0x00;
        private const byte REG_DIP = 0x10;
        private const byte REG_FIRMWARE = 0x20;
        private const byte REG_NUMBER = 0x30;
        private const byte REG_INIT = 0x31;
        private const byte REG_RESET = 0x32;
        private const byte REG_COUNTS = 0x40;
        private const byte REG_CELLS = 0x50;
        private const int SERIAL_LEN = 10;
        private const int DIP_LEN = 8;
        private const int FIRMWARE_LEN = 16;

        private static readonly option_scale instance = new option_scale();

        public static option_scale Instance
        {
            get { return instance; }
        }

        private byte pSelectedScale = 1;

        /// <summary>
        /// Board (1..9) that the reads and writes address.
        /// </summary>
        public byte selected_scale
        {
            get { return pSelectedScale; }
            set { pSelectedScale = value; }
        }

        private byte address
        {
            get { return (byte)(SCALE_I2C_BASE + pSelectedScale); }
        }

        /// <summary>
        /// Reads len bytes of text into buf; returns the characters up to the first zero, 0 when the
        /// board does not answer.
        /// </summary>
        private int read_text(byte reg, byte[] buf, int len)
        {
            if (i2c_slot.Instance.I2CReadMultipleByte(address, reg, buf, len) != 1)
                return 0;
            int n = 0;
            while (n < len && buf[n] != 0)
                n++;
            return n;
        }

        public int leggi_serial_number(byte[] buf)
        {
            return read_text(REG_SERIAL, buf, SERIAL_LEN);
        }

        public int leggi_dip_switch(byte[] buf)
        {
            return read_text(REG_DIP, buf, DIP_LEN);
        }

        public int leggi_firmware_release(byte[] buf)
        {
            return read_text(REG_FIRMWARE, buf, FIRMWARE_LEN);
        }

        public bool scrivi_serial_number(byte[] serial)
        {
            return i2c_slot.Instance.I2CWriteMultipleByte(address, REG_SERIAL, serial, SERIAL_LEN) == 1;
        }

        public bool scrivi_scale_number(int number)
        {
            return i2c_slot.Instance.I2CWriteByte(address, REG_NUMBER, (byte)number) == 1;
        }

        /// <summary>
        /// Asks the board to load its default parameters; it acknowledges by reading back 1.
        /// </summary>
        public bool init_scale_param()
        {
            byte[] done = new byte[1];
            return i2c_slot.Instance.I2CWriteByte(address, REG_INIT, 1) == 1
                && i2c_slot.Instance.I2CReadByte(address, REG_INIT, done) == 1 && done[0] == 1;
        }

        public bool reset_scale()
        {
            return i2c_slot.Instance.I2CWriteByte(address, REG_RESET, 1) == 1;
        }

        /// <summary>
        /// A/D counts of the board (cell 0) or of one digital cell (1..4); false when the board does
        /// not answer.
        /// </summary>
        public bool leggi_conteggi(int cell, out int counts)
        {
            byte[] buf = new byte[4];
            counts = 0;
            byte reg = cell == 0 ? REG_COUNTS : (byte)(REG_CELLS + 4 * (cell - 1));
            if (i2c_slot.Instance.I2CReadMultipleByte(address, reg, buf, 4) != 1)
                return false;
            counts = BitConverter.ToInt32(buf, 0);
            return true;
        }
    }
}
