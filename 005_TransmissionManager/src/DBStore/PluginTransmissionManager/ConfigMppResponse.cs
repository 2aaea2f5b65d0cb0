/*
 * Pairs a stored value with its translated text for one configuration-response option. The static
 * fields are the stored keys, and Default returns STANDARD.
 */
using System;

namespace TransmissionManager.DBStore.PluginTransmissionManager
{
    internal class ConfigMppResponse
    {
        internal static readonly String STANDARD = "val_standard";
        internal static readonly String SPEC = "val_Spec";
        internal static readonly String TERMINALNR = "val_NumeroTerminale";
        internal static readonly String SERIALNR = "val_NumeroMatricola";

        private String pValue;
        private String pTranslation;

        /// <summary>
        /// Both arguments are stored unchanged. Neither is checked, so null or empty strings pass
        /// straight through to Value and Translated.
        /// </summary>
        internal ConfigMppResponse(String value, String translation)
        {
            pTranslation = translation;
            pValue = value;
        }

        /// <summary>
        /// The message reported in database
        /// </summary>
        public String Value
        {
            get { return pValue; }
            set { pValue = value; }
        }

        public String Translated
        {
            get { return pTranslation; }
            set { pTranslation = value; }
        }

        public static String Default
        {
            get { return STANDARD;}
        }
    }
}
