/*
 * Pairs a weighing-request option's stored value with its translated text. Serial and Key are the
 * stored keys, and Default returns Key.
 */
using System;

namespace TransmissionManager.DBStore.PluginTransmissionManager
{
    internal class WeighingRequest
    {
        /// <summary>
        /// Same literal as DataTransmission.Serial, so the two keys compare equal as strings.
        /// </summary>
        internal static readonly String Serial = "val_Serial";
        internal static readonly String Key = "val_Key";

        private String pValue;
        private String pTranslation;

        internal WeighingRequest(String value, String translation)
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
            get { return Key; }
        }
    }
}
