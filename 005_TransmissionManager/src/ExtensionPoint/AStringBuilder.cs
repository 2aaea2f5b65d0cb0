using System;
using ScaleDefinition;

namespace TransmissionManager.ExtensionPoint
{
    /// <summary>
    /// A weight string a channel sends. Weights come from the scale as sign, value right-aligned
    /// in 8 characters, space, unit (" -12.345 kg"); the decimal separator is the stored key
    /// "val_Comma" or "val_point".
    /// </summary>
    public abstract class AStringBuilder
    {
        /// <summary>
        /// True when the string answers requests read from the channel.
        /// </summary>
        public bool ReceiveCommands { get; set; }

        /// <summary>
        /// The string for the scale ("X" is the current scale) and the request read, or null.
        /// </summary>
        public abstract String Create(String decimalSeparator, String scale, String input);

        /// <summary>
        /// Splits "-  12.345 kg" into the signed value "-12.345" and the unit "kg".
        /// </summary>
        public static void SplitUM(String value, ref String weight, ref String unitMeasure)
        {
            String text = value.TrimEnd();
            int space = text.LastIndexOf(' ');
            weight = text.Substring(0, space).Replace(" ", String.Empty);
            unitMeasure = text.Substring(space + 1);
        }

        protected String minusField(String weight)
        {
            return weight.StartsWith("-") ? "-" : " ";
        }

        /// <summary>
        /// The value without its sign, with the separator the channel asks for.
        /// </summary>
        protected String weightField(String weight, String decimalSeparator)
        {
            String value = weight.TrimStart('-');
            if (String.Equals(decimalSeparator, "val_Comma", StringComparison.OrdinalIgnoreCase))
            {
                return value.Replace('.', ',');
            }
            return value.Replace(',', '.');
        }

        /// <summary>
        /// "G" for a gross weight, "N" for a net one (a tare is taken).
        /// </summary>
        protected String weightKindField(IScaleData data)
        {
            return data.Net == data.Gross ? "G" : "N";
        }
    }
}
