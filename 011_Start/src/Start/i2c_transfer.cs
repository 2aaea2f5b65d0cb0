using System;

namespace Start
{
    /// <summary>
    /// Bus transfers through the I2C driver (I2C1:). A register read is two transactions in one
    /// request (write the register number, then read the data); a write is one transaction carrying
    /// the register number followed by the data. The driver fills mErrorCode (0 = acknowledged).
    /// </summary>
    public unsafe partial class i2c_slot
    {
        private const uint I2C_OPCODE_READ = 1;
        private const uint I2C_OPCODE_WRITE = 2;
        private const uint I2C_CLOCK_KHZ = 100;

        /// <summary>
        /// As for the CPLD and GPIO drivers: the 1010 code on DD1010/DD1050X/DD2050X, the XX50 code
        /// on DD1050/DD2050.
        /// </summary>
        private uint IOCTL_I2C_TRANSACT
        {
            get
            {
                switch (DeviceTypeManager.Device)
                {
                    case DeviceTypeManager.DeviceType.DD1050:
                    case DeviceTypeManager.DeviceType.DD2050:
                        return IOCTL_I2C_TRANSACT_XX50;
                    default:
                        return IOCTL_I2C_TRANSACT_1010;
                }
            }
        }

        /// <summary>
        /// Runs the transactions over data (each one's bytes follow the previous one's); 1 when the
        /// device acknowledged all of them, otherwise 0.
        /// </summary>
        private int Transact(byte addr, uint[] opCodes, uint[] lengths, byte[] data)
        {
            uint[] offsets = new uint[opCodes.Length];
            for (int i = 1; i < offsets.Length; i++)
                offsets[i] = offsets[i - 1] + lengths[i - 1];

            byte[] request = new byte[sizeof(I2CTRANSACTION)];
            int returned = 0;
            fixed (uint* pOpCodes = opCodes, pOffsets = offsets, pLengths = lengths)
            fixed (byte* pData = data, pRequest = request)
            {
                I2CTRANSACTION* transaction = (I2CTRANSACTION*)pRequest;
                transaction->mTransactions = (uint)opCodes.Length;
                transaction->mClkSpeed = I2C_CLOCK_KHZ;
                transaction->mDeviceAddr = addr;
                transaction->mOpCode = pOpCodes;
                transaction->mBufferOffset = pOffsets;
                transaction->mTransLen = pLengths;
                transaction->mBuffer = pData;
                int ok = DeviceIoControlCE(hI2c.ToInt32(), (int)IOCTL_I2C_TRANSACT, request, request.Length, request, request.Length, ref returned, IntPtr.Zero);
                return (ok != 0 && transaction->mErrorCode == 0) ? 1 : 0;
            }
        }

        public int I2CReadByte(byte addr, byte reg, byte[] buf)
        {
            return I2CReadMultipleByte(addr, reg, buf, 1);
        }

        public int I2CReadMultipleByte(byte addr, byte reg, byte[] buf, int n)
        {
            byte[] data = new byte[1 + n];
            data[0] = reg;
            int res = Transact(addr, new uint[] { I2C_OPCODE_WRITE, I2C_OPCODE_READ }, new uint[] { 1, (uint)n }, data);
            if (res == 1)
                Array.Copy(data, 1, buf, 0, n);
            return res;
        }

        public int I2CWriteMultipleByte(byte addr, byte reg, byte[] buf, int n)
        {
            byte[] data = new byte[1 + n];
            data[0] = reg;
            Array.Copy(buf, 0, data, 1, n);
            return Transact(addr, new uint[] { I2C_OPCODE_WRITE }, new uint[] { (uint)(1 + n) }, data);
        }
    }
}
