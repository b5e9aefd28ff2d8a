/*
 * Converts between Persian "yyyy/mm/dd" strings and readable dates.
 */
using System;
using System.Globalization;

namespace PocketAccountingComplement.Util
{
    class PersianDate
    {
        private static readonly string[] months = { "فروردین", "اردیبهشت", "خرداد", "تیر", "مرداد", "شهریور",
                                                    "مهر", "آبان", "آذر", "دی", "بهمن", "اسفند" };

        /// <summary>
        /// "1405/09/27" gives "27 آذر 1405".
        /// </summary>
        public static string alPhaForm(string date)
        {
            string[] parts = date.Split('/');
            // The day is parsed to drop its leading zero, and the 1-based month picks a name:
            // "1405/01/05" gives "5 فروردین 1405". A month outside 1 to 12 throws.
            return int.Parse(parts[2]) + " " + months[int.Parse(parts[1]) - 1] + " " + parts[0];
        }

        /// <summary>
        /// Today as "yyyy/mm/dd" in the Persian calendar.
        /// </summary>
        public static string today()
        {
            PersianCalendar pc = new PersianCalendar();
            DateTime now = DateTime.Now;
            // Read from local time and zero-padded, so month 9 gives "09" and the first four
            // characters are the year.
            return string.Format("{0:0000}/{1:00}/{2:00}", pc.GetYear(now), pc.GetMonth(now), pc.GetDayOfMonth(now));
        }
    }
}
