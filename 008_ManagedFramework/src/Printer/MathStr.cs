using System.Text;

namespace ManagedFramework.Utility
{
    public static class MathStr
    {
        /// <summary>
        /// The numeric text of a weight string: sign, digits and decimal separator, without unit
        /// or blanks ("  -1.250 kg" gives "-1.250").
        /// </summary>
        public static string GetWeight(string weight)
        {
            StringBuilder number = new StringBuilder();
            foreach (char c in weight)
            {
                if (char.IsDigit(c) || c == '.' || c == ',' || (c == '-' && number.Length == 0))
                    number.Append(c);
            }
            return number.ToString();
        }
    }
}
