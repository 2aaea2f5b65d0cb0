/*
 * Holds one data-transmission option as a stored value plus its translated text. EndOperation and
 * Serial are the known stored keys, and Default returns EndOperation.
 */
using System;

namespace TransmissionManager.DBStore.PluginTransmissionManager
{
    internal class DataTransmission
    {
        internal static readonly String EndOperation = "val_EndOperation";
        /// <summary>
        /// Same literal as WeighingRequest.Serial, so the two keys compare equal as strings.
        /// </summary>
        internal static readonly String Serial = "val_Serial";

        private String pValue;
        private String pTranslation;

        internal DataTransmission(String value, String translation)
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

        public String Translated {
            get { return pTranslation; }
            set { pTranslation = value; }
        }

        public static String Default
        {
            get { return EndOperation; }
        }
    }
}
