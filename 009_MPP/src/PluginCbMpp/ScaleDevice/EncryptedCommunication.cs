/*
 * Adds a CRC-16 check to each response from the base communication, so a payload is returned only
 * if its computed checksum matches the received one.
 */
using System;
using CbScaleCommunication;

namespace PluginCbMpp.ScaleDevice
{
    /// <summary>
    /// 数据包含CRC校验和的通信
    /// </summary>
    class EncryptedCommunication : LocalCommunication
    {
        protected override RESPONSE_STRUCT requestInfo(char instance, COMMAND_STRUCT command)
        {
            RESPONSE_STRUCT recData = base.requestInfo(instance, command);
            UInt16 checkSum = Cryptography.GetCRC16(recData.VarValue);
            // On a mismatch it throws instead of returning, so callers never receive the
            // unverified response.
            if (checkSum != recData.Checksum)
            {
                throw new Exception("Checksum not verified!");
            }
            return recData;
        }
    }
}
