/*
 * Inserts and removes the commas that group thousands in a number string.
 */
namespace PocketAccountingComplement.Util
{
    class ThousandSep
    {
        /// <summary>
        /// "1234567.5" gives "1,234,567.5" and "-1234" gives "-1,234".
        /// </summary>
        public static string addSeparators(string number)
        {
            string sign = number.StartsWith("-") ? "-" : "";
            string digits = number.Substring(sign.Length);
            int dot = digits.IndexOf('.');
            string intPart = dot < 0 ? digits : digits.Substring(0, dot);
            // For "1234567", i=4 gives "1234,567", i=1 gives "1,234,567", and i=-2 ends the loop.
            for (int i = intPart.Length - 3; i > 0; i -= 3)
                intPart = intPart.Insert(i, ",");
            // The fraction after the dot is kept unchanged.
            return sign + intPart + (dot < 0 ? "" : digits.Substring(dot));
        }

        public static string removeSeps(string number)
        {
            // Strips every comma, undoing addSeparators.
            return number.Replace(",", "");
        }
    }
}
