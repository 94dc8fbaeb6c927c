using System.Globalization;
using System.Numerics;

namespace MathTools.MathFunctions
{
    public static class Numbers
    {
        /// <summary>
        /// Reads a whole number. The pages treat -1, -2 and -3 as failure codes unless the text
        /// literally is that number: -1 for null or empty text, -2 for text that is not a whole
        /// number, -3 for a whole number outside int's range.
        /// </summary>
        public static int toInt(this string text)
        {
            if (string.IsNullOrEmpty(text))
                return -1;
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int value))
                return value;
            return BigInteger.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out _) ? -3 : -2;
        }

        /// <summary>
        /// Reads a non-negative whole number that fits in a ulong; anything else gives 0.
        /// </summary>
        public static ulong toULong(string text)
        {
            return ulong.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out ulong value) ? value : 0;
        }
    }
}
