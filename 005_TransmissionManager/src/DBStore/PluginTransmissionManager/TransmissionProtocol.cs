/*
 * Describes one transmission protocol choice as a stored value with its translated text. The five
 * static fields name the protocols as stored, and Default picks CICLICO.
 */
using System;

namespace TransmissionManager.DBStore.PluginTransmissionManager
{
    internal class TransmissionProtocol
    {
        internal static readonly String CICLICO = "Ciclico";
        internal static readonly String ARICHIESTA = "ARichiesta";
        internal static readonly String AckNak = "AckNak";
        internal static readonly String COMANDIREMOTI = "ComandiRemoti";
        internal static readonly String BRAMETRO1 = "Brametro1";

        private String pValue;
        private String pTranslation;

        /// <summary>
        /// Both strings are kept as given. The public setters let callers change them later, so an
        /// instance is not fixed once built.
        /// </summary>
        internal TransmissionProtocol(String value, String translation)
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
            get { return CICLICO; }
        }
    }
}
