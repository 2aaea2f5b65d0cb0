/*
 * Holds a separator choice as a stored value and its translated text. COMMA and POINT are the
 * stored keys, and COMMA is the default.
 */
using System;

namespace TransmissionManager.DBStore.PluginTransmissionManager
{
    internal class TransmissionSeparator
    {
        internal static readonly String COMMA = "val_Comma";
        internal static readonly String POINT = "val_point";

        private String pValue;
        private String pTranslation;

        internal TransmissionSeparator(String value, String translation)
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

        /// <summary>
        /// Returns the key string, not an instance, so callers get only the stored value.
        /// </summary>
        public static String Default
        {
            get { return COMMA; }
        }
    }
}
