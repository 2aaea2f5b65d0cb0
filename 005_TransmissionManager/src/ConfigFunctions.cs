namespace TransmissionManager
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    using DBStore.PluginTransmissionManager;

    /// <summary>
    /// The plugin's settings, read from its database (created or upgraded on first use). The MPP
    /// settings row and the terminal row are created with their defaults when missing, because the
    /// settings screen only updates.
    /// </summary>
    public class ConfigFunctions
    {
        public enum RichiestaPesaturaType
        {
            val_Auto,
            val_Key
        }

        public enum TrasmissioneDatiType
        {
            val_Automatic,
            val_EndOperation
        }

        public enum TipoRispostaType
        {
            val_Standard,
            val_Spec,
            val_NumeroTerminale,
            val_NumeroMatricola
        }

        private const string INSTANCE = "Mpp";

        private static ConfigFunctions instance;
        private static readonly object syncLock = new object();

        private ConfigRepository pConfigRepository = new ConfigRepository();
        private TerminalNumber pTerminalNumber;

        private ConfigFunctions()
        {
            if (File.Exists(EntityBase.DB_FullName))
            {
                DatabaseFile.CheckTables();
            }
            else
            {
                DatabaseFile.CreateDatabase();
            }

            ConfigMpp row = pConfigRepository.ConfigMpp.SelectByInstance(INSTANCE);
            if (row == null)
            {
                row = new ConfigMpp();
                row.Instance = INSTANCE;
                row.param_TipoRisposta = ConfigMppResponse.Default;
                row.param_NumeroTerminale = 0;
                row.param_MemorizzaTara = false;
                row.param_RichiestaPesatura = WeighingRequest.Default;
                row.param_TrasmissioneDati = DataTransmission.Default;
                row.Transmission = string.Empty;
                pConfigRepository.ConfigMpp.Create(row);
            }

            List<TerminalNumber> terminals = pConfigRepository.TerminalNumber.ToList();
            if (terminals == null)
            {
                pTerminalNumber = new TerminalNumber();
                pTerminalNumber.Instance = INSTANCE;
                pTerminalNumber.param_TerminalNumber = 0;
                pTerminalNumber.param_ProgressivoBrametro = "0";
                pConfigRepository.TerminalNumber.Create(pTerminalNumber);
            }
            else
            {
                pTerminalNumber = terminals[0];
            }
        }

        public static ConfigFunctions Instance
        {
            get
            {
                lock (syncLock)
                {
                    if (instance == null)
                    {
                        instance = new ConfigFunctions();
                    }
                    return instance;
                }
            }
        }

        public ConfigRepository ConfigRepository
        {
            get { return pConfigRepository; }
        }

        /// <summary>
        /// The MPP settings row as stored, a copy of its own for the settings screen to edit: only
        /// its Save reaches the settings in use.
        /// </summary>
        public ConfigMpp ConfigConfigMpp
        {
            get { return pConfigRepository.ConfigMpp.SelectByInstance(INSTANCE); }
        }

        public TerminalNumber ConfigTerminalNumber
        {
            get { return pTerminalNumber; }
        }

        /// <summary>
        /// A weighing requested from the line ("val_Serial") is automatic; the default is the key.
        /// </summary>
        public RichiestaPesaturaType RichiestaPesatura
        {
            get { return ConfigConfigMpp.param_RichiestaPesatura == WeighingRequest.Serial ? RichiestaPesaturaType.val_Auto : RichiestaPesaturaType.val_Key; }
        }

        /// <summary>
        /// Data sent on the line ("val_Serial") go at once; the default is at the end of the operation.
        /// </summary>
        public TrasmissioneDatiType TrasmissioneDati
        {
            get { return ConfigConfigMpp.param_TrasmissioneDati == DataTransmission.Serial ? TrasmissioneDatiType.val_Automatic : TrasmissioneDatiType.val_EndOperation; }
        }

        /// <summary>
        /// The stored keys differ in case ("val_standard"), so they are matched ignoring it.
        /// </summary>
        public TipoRispostaType TipoRisposta
        {
            get
            {
                string response = ConfigConfigMpp.param_TipoRisposta;
                if (string.IsNullOrEmpty(response))
                {
                    return TipoRispostaType.val_Standard;
                }
                return (TipoRispostaType)Enum.Parse(typeof(TipoRispostaType), response, true);
            }
        }

        public bool MemorizzaTara
        {
            get { return ConfigConfigMpp.param_MemorizzaTara == true; }
        }

        /// <summary>
        /// The terminal number of the MPP reply, 3 digits.
        /// </summary>
        public string NumeroTerminaleMpp
        {
            get { return (ConfigConfigMpp.param_NumeroTerminale ?? 0).ToString("000"); }
        }
    }
}
