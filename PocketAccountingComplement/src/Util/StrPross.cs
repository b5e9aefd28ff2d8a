/*
 * Static string helpers for SQL quoting, testing whether text parses as a number, and reformatting
 * numbers without extra decimals.
 */
using System;

namespace PocketAccountingComplement.Util
{
    class StrPross
    {
        public static string quote(String s)
        {
            // Doubling each inner quote keeps it literal inside the quotes, so a'b becomes 'a''b'.
            return "'" + s.Replace("'", "''") + "'";
        }

        public static bool isNum(String s)
        {
            try
            {
                // Parses with the current culture. Any parse failure returns false.
                Double.Parse(s);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// An empty string gives "0". Otherwise at most three decimals are kept and trailing zeros
        /// are dropped, so "2.5000" becomes "2.5".
        /// </summary>
        public static String readableNO(String s)
        {
            if (s.Length == 0)
                return "0";
            else
                return string.Format("{0:###########0.###}", Convert.ToDouble(s));
        }

    }
}
