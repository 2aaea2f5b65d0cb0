namespace TransmissionManager.Logic
{
    #region

    using System;

    using DBStore.PluginTransmissionManager;

    #endregion

    /// <summary>
    /// The logic brametro.
    /// </summary>
    internal class LogicBrametro
#pragma warning restore 0693
    {
        #region Static Fields

        /// <summary>
        /// The instance.
        /// </summary>
        private static readonly LogicBrametro instance;
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes static members of the <see cref="LogicBrametro"/> class.
        /// </summary>
        static LogicBrametro()
        {
            // Created once at type load; Instance always returns this object, though the public
            // constructor still allows other instances.
            instance = new LogicBrametro();
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="LogicBrametro"/> class. 
        /// </summary>
        public LogicBrametro()
        {}

        #endregion

        #region Properties

        /// <summary>
        /// Gets the instance.
        /// </summary>
        public static LogicBrametro Instance
        {
            get
            {
                return instance;
            }
        }


        /// <summary>
        /// Gets or sets the progressivo.
        /// </summary>
        public int Progressivo
        {
            get
            {
                // The counter is kept as text in the terminal configuration; a non-numeric value
                // makes Convert.ToInt32 throw and a null gives 0.
                return Convert.ToInt32(ConfigFunctions.Instance.ConfigTerminalNumber.param_ProgressivoBrametro);
            }

            set
            {
                // Each assignment writes the whole terminal configuration to the repository at
                // once, so increments are persisted immediately.
                TerminalNumber conf = ConfigFunctions.Instance.ConfigTerminalNumber;
                conf.param_ProgressivoBrametro = Convert.ToString(value);
                ConfigFunctions.Instance.ConfigRepository.TerminalNumber.Update(conf);
            }
        }
        #endregion
    }
}
