namespace TransmissionManager.Commands
{
    #region

    using System;

    using ExtensionPoint;

    #endregion

    /// <summary>
    /// Remote commands read from a channel: a request is the two-letter command followed by the
    /// scale it names, if any ("MP", "MP1", "MC").
    /// </summary>
    internal class RemoteCommands
    {
        private static readonly RemoteCommands instance = new RemoteCommands();

        public static RemoteCommands Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The reply to a request; a command no handler knows gets "??".
        /// </summary>
        public string Execute(string request, ITransmission transmission)
        {
            string name = request.Length > 2 ? request.Substring(0, 2) : request;
            if (!MppCMD.ValidCommand(name))
            {
                return "??";
            }

            return MppCMD.ExecuteCommand(name, string.Empty, request.Substring(name.Length), string.Empty, transmission);
        }

        /// <summary>
        /// Two hex digits: the XOR of the characters of the string.
        /// </summary>
        public string CalculateChecksum(string value)
        {
            int checksum = 0;
            foreach (char c in value)
            {
                checksum ^= c;
            }

            return (checksum & 0xFF).ToString("X2");
        }

        /// <summary>
        /// The scale an MPP weighing takes: the named one, or the current scale when none is named;
        /// "" when it is no scale of the terminal.
        /// </summary>
        public string GetScaleMpp(string bilancia)
        {
            string scale = string.IsNullOrEmpty(bilancia) ? TransmissionManager.CurrentScale : bilancia;
            return CbScale.ScaleDevice.ValidName(scale) ? scale : string.Empty;
        }
    }
}
