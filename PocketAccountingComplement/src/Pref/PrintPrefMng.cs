/*
 * Reads and writes the invoice header and footer text in the application settings. The save
 * methods change only the in-memory values, which are written to storage when commitPref runs.
 */
using PocketAccountingComplement.Const;

namespace PocketAccountingComplement.Pref
{
    class PrintPrefMng
    {
        public static string getInvoiceHeader()
        {
            // The explicit cast throws if the stored setting is not a string.
            return (string)Properties.Settings.Default[CmplConst.CPref_InvHeader];
        }
        public static string getInvoiceFooter()
        {
            return (string)Properties.Settings.Default[CmplConst.CPref_InvFooter];
        }
        public static void saveInvoiceHeader(string strHeader)
        {
            Properties.Settings.Default[CmplConst.CPref_InvHeader] = strHeader;
        }
        public static void saveInvoiceFooter(string strFooter)
        {
            Properties.Settings.Default[CmplConst.CPref_InvFooter] = strFooter;
        }
        /// <summary>
        /// Writes the current settings values, including any header or footer set above, to
        /// persistent storage.
        /// </summary>
        public static void commitPref()
        {
            Properties.Settings.Default.Save();
        }
    }
}
