using System;

namespace CbScaleCommunication
{
    /// <summary>
    /// One request to the scale service: GET or SET of a variable, or EXEC of a command.
    /// </summary>
    public struct COMMAND_STRUCT
    {
        public string Command;

        public string VarName;

        public string VarValue;

        public COMMAND_STRUCT(string command, string varName, string varValue)
        {
            Command = command;
            VarName = varName;
            VarValue = varValue;
        }
    }

    /// <summary>
    /// The service's answer and the CRC-16 it computed over VarValue.
    /// </summary>
    public struct RESPONSE_STRUCT
    {
        public string VarValue;

        public UInt16 Checksum;
    }

    /// <summary>
    /// Link to the local scale service; instance '0' is the scale board itself, '1'... its scales.
    /// </summary>
    public class LocalCommunication
    {
        public const string ERROR_REPLY = "ERR";

        public string Get(char instance, string varName)
        {
            return requestInfo(instance, new COMMAND_STRUCT("GET", varName, string.Empty)).VarValue;
        }

        public bool Set(char instance, string varName, string value)
        {
            return requestInfo(instance, new COMMAND_STRUCT("SET", varName, value)).VarValue != ERROR_REPLY;
        }

        public bool Execute(char instance, string command, string value)
        {
            return requestInfo(instance, new COMMAND_STRUCT("EXEC", command, value)).VarValue != ERROR_REPLY;
        }

        /// <summary>
        /// The service answers with the frame "value;crc".
        /// </summary>
        protected virtual RESPONSE_STRUCT requestInfo(char instance, COMMAND_STRUCT command)
        {
            string frame = Bilancia.BilanciaService.Request(instance, command.Command, command.VarName, command.VarValue);
            int separator = frame.LastIndexOf(';');
            RESPONSE_STRUCT response;
            response.VarValue = frame.Substring(0, separator);
            response.Checksum = UInt16.Parse(frame.Substring(separator + 1));
            return response;
        }
    }
}
