/*
 * Pairs a scale identifier with its display text. The constants are compile-time constants, and
 * "X" is the same literal that Cardinal.Create swaps for the current scale.
 */
using System;

namespace TransmissionManager.DBStore.PluginTransmissionManager
{
    class ScaleType
    {
        internal const String EMPTYSCALE = "";
        internal const String CURRENTSCALE = "X";

        private String pValue;
        private String pTranslation;

        /// <summary>
        /// With one argument, the value also serves as its own translation.
        /// </summary>
        internal ScaleType(String value)
        {
            pValue = pTranslation = value;
        }

        internal ScaleType(String value, String translation)
        {
            pTranslation = translation;
            pValue = value;
        }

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
    }
}
